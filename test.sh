#!/usr/bin/env bash
# Builds BraviRa and runs its tests under Mono; installs what a new machine lacks (see site.sh),
# creates a fresh test database "bravira_test" and serves a copy of the site on it at
# http://127.0.0.1:${TEST_PORT:-8081}/ for the page tests, stopped afterwards.
# The last line printed is "N passed, N failed".
set -euo pipefail
source "$(dirname "$0")/site.sh"
cd "$ROOT"
port=${TEST_PORT:-8081}

install_packages
start_postgres
create_database bravira_test fresh
build
dotnet build tests/BraviRa.Tests -nologo -v q

app=/tmp/bravira-test-app
rm -rf "$app" && mkdir -p "$app"
(cd src && tar --exclude=./obj -cf - .) | (cd "$app" && tar -xf -)
sed -i 's/Database=bravira;/Database=bravira_test;/' "$app/web.config"
trap 'stop_site $port' EXIT
start_site "$app" "$port"

runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
BRAVIRA_URL="http://127.0.0.1:$port/" mono "$runner" tests/BraviRa.Tests/bin/Debug/net48/BraviRa.Tests.dll -noshadow -nologo | tee /tmp/bravira-tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/bravira-tests.log | tail -1)
read -r total errors failed skipped <<<"$(echo "$summary" | tr -cs '0-9' ' ')"
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $status
