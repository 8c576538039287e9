#!/usr/bin/env bash
# Starts everything (scripts/start.sh), runs the tests against the running site, then stops what it started.
set -uo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
"$root/scripts/start.sh" || exit 1
dotnet test "$root/tests" -nologo
status=$?
"$root/scripts/stop.sh"
exit $status
