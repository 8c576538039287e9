#!/usr/bin/env bash
# Stops what scripts/start.sh started, by PID: the site (fastcgi server and nginx) and, unless called
# with "site", the PostgreSQL cluster if start.sh was the one that started it.
root=$(cd "$(dirname "$0")/.." && pwd)
run=$root/.run
for name in nginx fastcgi; do
    if [ -f "$run/$name.pid" ]; then
        kill "$(cat "$run/$name.pid")" 2>/dev/null
        rm -f "$run/$name.pid"
    fi
done
sleep 1
if [ "${1:-}" != site ] && [ -f "$run/postgres.started" ]; then
    pg_ctlcluster $(cat "$run/postgres.started") stop
    rm -f "$run/postgres.started"
fi
exit 0
