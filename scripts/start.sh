#!/usr/bin/env bash
# Installs what eSalesPro needs (Debian packages, NuGet restore), builds it, starts PostgreSQL, loads the
# schema where the database has none, and serves the site on http://127.0.0.1:$ESALESPRO_PORT (8080).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
run=$root/.run
port=${ESALESPRO_PORT:-8080}
mkdir -p "$run/tmp"

if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v pg_ctlcluster >/dev/null || ! command -v mcs >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete libmono-microsoft-web-infrastructure1.0-cil \
        mono-fastcgi-server4 nginx-light postgresql >/dev/null
fi

dotnet build "$root/src/eSalesPro.csproj" -nologo -v q

cluster=$(pg_lsclusters -h | head -n 1 | awk '{print $1" "$2}')
if ! pg_lsclusters -h | head -n 1 | grep -q online; then
    pg_ctlcluster $cluster start
    echo "$cluster" > "$run/postgres.started"
fi
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='esalespro'\"" | grep -q 1 ||
    su postgres -c "psql -qc \"CREATE ROLE esalespro LOGIN PASSWORD 'esalespro'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='esalespro'\"" | grep -q 1 ||
    su postgres -c "createdb -O esalespro esalespro"
export PGPASSWORD=esalespro
if [ -z "$(psql -h 127.0.0.1 -U esalespro -d esalespro -tAc "SELECT to_regclass('public.\"User\"')")" ]; then
    psql -h 127.0.0.1 -U esalespro -d esalespro -q -v ON_ERROR_STOP=1 -f "$root/src/Database/schema.sql" >/dev/null
fi

"$root/scripts/stop.sh" site
sed -e "s#@RUN@#$run#g" -e "s#@SITE@#$root/src#g" -e "s#@PORT@#$port#g" "$root/scripts/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf" -p "$run"
for i in $(seq 60); do
    if curl -fs -o /dev/null "http://127.0.0.1:$port/"; then
        echo "eSalesPro is served at http://127.0.0.1:$port/"
        exit 0
    fi
    sleep 1
done
echo "the site did not answer; see $run/fastcgi.log" >&2
exit 1
