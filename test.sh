#!/usr/bin/env bash
# Builds BraviRa and runs its tests under Mono; installs what a new machine lacks.
# The last line printed is "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-complete"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $missing
fi

dotnet build tests/BraviRa.Tests -nologo -v q
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
mono "$runner" tests/BraviRa.Tests/bin/Debug/net48/BraviRa.Tests.dll -noshadow -nologo | tee /tmp/bravira-tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/bravira-tests.log | tail -1)
read -r total errors failed skipped <<<"$(echo "$summary" | tr -cs '0-9' ' ')"
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $status
