// Stand-in for the EntityFramework6.Npgsql package, which NuGet does not serve here: the DbProviderServices
// that Web.config names for the invariant "Npgsql". It hands EF6 the provider manifest and turns the command
// trees of this program's queries and saves into PostgreSQL commands for the real Npgsql ADO.NET provider.
// No migrations, no database creation, no stored procedures.
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var generator = new SqlGenerator();
            var command = new NpgsqlCommand(generator.Generate(commandTree));
            foreach (var parameter in commandTree.Parameters)
            {
                var p = new NpgsqlParameter { ParameterName = parameter.Key };
                var kind = ((PrimitiveType)parameter.Value.EdmType).PrimitiveTypeKind;
                p.NpgsqlDbType = SqlGenerator.DbTypeOf(kind);
                command.Parameters.Add(p);
            }
            foreach (var constant in generator.Constants)
            {
                command.Parameters.Add(new NpgsqlParameter(constant.Key, constant.Value));
            }
            return CreateCommandDefinition(command);
        }
    }
}
