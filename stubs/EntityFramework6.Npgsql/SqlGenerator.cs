// Stand-in for the EntityFramework6.Npgsql package (not served here): writes PostgreSQL for the EF6 command
// trees that this program produces. Every relational node becomes a sub-select whose columns are named by
// their path in the row ("Extent1.Id" after a join); a binding's variable name is the alias of its input.
// Constants are sent as parameters (@c0, @c1, ...). Nodes that the program never produces are refused.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using NpgsqlTypes;

namespace Npgsql
{
    public class SqlGenerator
    {
        public readonly Dictionary<string, object> Constants = new Dictionary<string, object>();
        readonly Dictionary<string, List<string>> variables = new Dictionary<string, List<string>>();
        readonly Dictionary<string, string> groupVariables = new Dictionary<string, string>();
        int aliases;

        class Relation
        {
            public string Sql;
            public List<string> Columns;
        }

        public static NpgsqlDbType DbTypeOf(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.DateTime: return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Text;
            }
        }

        static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        static string Table(EntitySetBase set)
        {
            return Quote(set.Schema) + "." + Quote(set.Table ?? set.Name);
        }

        public string Generate(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree)
                return Query(((DbQueryCommandTree)tree).Query).Sql;
            if (tree is DbInsertCommandTree)
            {
                var insert = (DbInsertCommandTree)tree;
                Bind(insert.Target);
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                var sql = "INSERT INTO " + Table(((DbScanExpression)insert.Target.Expression).Target) + " AS " + Quote(insert.Target.VariableName) + (clauses.Count == 0 ? " DEFAULT VALUES" :
                    " (" + string.Join(", ", clauses.Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name))) + ") VALUES (" +
                    string.Join(", ", clauses.Select(c => Expr(c.Value))) + ")");
                return sql + Returning(insert.Returning);
            }
            if (tree is DbUpdateCommandTree)
            {
                var update = (DbUpdateCommandTree)tree;
                Bind(update.Target);
                var sets = update.SetClauses.Cast<DbSetClause>().Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name) + " = " + Expr(c.Value));
                return "UPDATE " + Table(((DbScanExpression)update.Target.Expression).Target) + " AS " + Quote(update.Target.VariableName) +
                    " SET " + string.Join(", ", sets) + " WHERE " + Expr(update.Predicate) + Returning(update.Returning);
            }
            var delete = (DbDeleteCommandTree)tree;
            Bind(delete.Target);
            return "DELETE FROM " + Table(((DbScanExpression)delete.Target.Expression).Target) + " AS " + Quote(delete.Target.VariableName) +
                " WHERE " + Expr(delete.Predicate);
        }

        string Returning(DbExpression returning)
        {
            if (returning == null)
                return "";
            var columns = new List<string>();
            var names = new List<string>();
            Flatten(returning, "", columns, names);
            return " RETURNING " + string.Join(", ", columns);
        }

        string From(DbExpressionBinding binding)
        {
            var input = Bind(binding);
            return " FROM (" + input.Sql + ") AS " + Quote(binding.VariableName);
        }

        Relation Bind(DbExpressionBinding binding)
        {
            var input = Query(binding.Expression);
            variables[binding.VariableName] = input.Columns;
            return input;
        }

        Relation Query(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    {
                        var set = ((DbScanExpression)e).Target;
                        return new Relation { Sql = "SELECT * FROM " + Table(set), Columns = set.ElementType.Members.Select(m => m.Name).ToList() };
                    }
                case DbExpressionKind.Filter:
                    {
                        var filter = (DbFilterExpression)e;
                        var from = From(filter.Input);
                        return new Relation { Sql = "SELECT *" + from + " WHERE " + Expr(filter.Predicate), Columns = variables[filter.Input.VariableName] };
                    }
                case DbExpressionKind.Project:
                    {
                        var project = (DbProjectExpression)e;
                        var from = From(project.Input);
                        var columns = new List<string>();
                        var names = new List<string>();
                        Flatten(project.Projection, "", columns, names);
                        return new Relation { Sql = "SELECT " + string.Join(", ", columns) + from, Columns = names };
                    }
                case DbExpressionKind.Sort:
                    {
                        var sort = (DbSortExpression)e;
                        var from = From(sort.Input);
                        return new Relation { Sql = "SELECT *" + from + " ORDER BY " + OrderBy(sort.SortOrder), Columns = variables[sort.Input.VariableName] };
                    }
                case DbExpressionKind.Limit:
                    {
                        var limit = (DbLimitExpression)e;
                        var input = Query(limit.Argument);
                        return new Relation { Sql = "SELECT * FROM (" + input.Sql + ") AS " + Quote("_t" + aliases++) + " LIMIT " + Expr(limit.Limit), Columns = input.Columns };
                    }
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    {
                        var join = (DbJoinExpression)e;
                        var kind = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ";
                        return Join(new[] { join.Left, join.Right }, kind, join.JoinCondition);
                    }
                case DbExpressionKind.GroupBy:
                    {
                        var group = (DbGroupByExpression)e;
                        var input = Query(group.Input.Expression);
                        variables[group.Input.VariableName] = input.Columns;
                        variables[group.Input.GroupVariableName] = input.Columns;
                        groupVariables[group.Input.GroupVariableName] = group.Input.VariableName;
                        var names = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties.Select(p => p.Name).ToList();
                        var keys = group.Keys.Select(Expr).ToList();
                        var values = keys.Concat(group.Aggregates.Select(Aggregate)).Select((v, i) => v + " AS " + Quote(names[i]));
                        return new Relation
                        {
                            Sql = "SELECT " + string.Join(", ", values) + " FROM (" + input.Sql + ") AS " + Quote(group.Input.VariableName) +
                                (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : ""),
                            Columns = names
                        };
                    }
            }
            // Other relational kinds, such as Skip, Distinct, UnionAll or Except, throw
            // NotSupportedException in this stub, whereas the real EntityFramework6.Npgsql
            // generator writes SQL for them.
            throw new NotSupportedException("Npgsql stand-in: no SQL for " + e.ExpressionKind);
        }

        Relation Join(IList<DbExpressionBinding> inputs, string kind, DbExpression condition)
        {
            var columns = new List<string>();
            var from = new List<string>();
            foreach (var binding in inputs)
            {
                var input = Bind(binding);
                from.Add("(" + input.Sql + ") AS " + Quote(binding.VariableName));
                columns.AddRange(input.Columns.Select(c => binding.VariableName + "." + c));
            }
            var select = columns.Select(c => { var dot = c.IndexOf('.'); return Quote(c.Substring(0, dot)) + "." + Quote(c.Substring(dot + 1)) + " AS " + Quote(c); });
            return new Relation
            {
                Sql = "SELECT " + string.Join(", ", select) + " FROM " + string.Join(kind, from) + " ON " + Expr(condition),
                Columns = columns
            };
        }

        string OrderBy(IList<DbSortClause> clauses)
        {
            return string.Join(", ", clauses.Select(c => Expr(c.Expression) + (c.Ascending ? " ASC" : " DESC")));
        }

        string Aggregate(DbAggregate aggregate)
        {
            // The aggregate's Distinct flag is not read here, so a distinct count comes out as a
            // plain count, unlike the real provider, which writes DISTINCT inside the call.
            return ((DbFunctionAggregate)aggregate).Function.Name.ToUpperInvariant() + "(" + string.Join(", ", aggregate.Arguments.Select(Expr)) + ")";
        }

        // Writes "value AS name" for every column of a row, nested rows as "outer.inner".
        void Flatten(DbExpression e, string prefix, List<string> columns, List<string> names)
        {
            if (e.ExpressionKind == DbExpressionKind.NewInstance && e.ResultType.EdmType is RowType)
            {
                var row = (RowType)e.ResultType.EdmType;
                var arguments = ((DbNewInstanceExpression)e).Arguments;
                for (int i = 0; i < arguments.Count; i++)
                    Flatten(arguments[i], prefix + (prefix == "" ? "" : ".") + row.Properties[i].Name, columns, names);
                return;
            }
            columns.Add(Expr(e) + " AS " + Quote(prefix));
            names.Add(prefix);
        }

        string Path(DbExpression e, out string variable)
        {
            var names = new List<string>();
            while (e.ExpressionKind == DbExpressionKind.Property)
            {
                names.Insert(0, ((DbPropertyExpression)e).Property.Name);
                e = ((DbPropertyExpression)e).Instance;
            }
            if (e.ExpressionKind != DbExpressionKind.VariableReference)
                throw new NotSupportedException("Npgsql stand-in: property of " + e.ExpressionKind);
            variable = ((DbVariableReferenceExpression)e).VariableName;
            if (groupVariables.ContainsKey(variable))
                variable = groupVariables[variable];
            return string.Join(".", names);
        }

        string Expr(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    {
                        var name = "c" + Constants.Count;
                        Constants[name] = ((DbConstantExpression)e).Value;
                        return "@" + name;
                    }
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property:
                    {
                        string variable;
                        var path = Path(e, out variable);
                        return Quote(variable) + "." + Quote(path);
                    }
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not: return "(NOT " + Expr(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull: return "(" + Expr(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Cast: return "CAST(" + Expr(((DbCastExpression)e).Argument) + " AS " + NpgsqlProviderManifest.StoreTypeName(((PrimitiveType)e.ResultType.EdmType).PrimitiveTypeKind) + ")";
            }
            // Arithmetic, LIKE, CASE and function-call expressions throw here, while the real
            // provider translates them into PostgreSQL.
            throw new NotSupportedException("Npgsql stand-in: no SQL for " + e.ExpressionKind);
        }

        string Binary(DbExpression e, string op)
        {
            return "(" + Expr(((DbBinaryExpression)e).Left) + op + Expr(((DbBinaryExpression)e).Right) + ")";
        }
    }
}
