#!/usr/bin/env bash
# Builds, starts what the tests need (start.sh), runs the xunit tests over HTTP, and stops the web host.
set -uo pipefail
cd "$(dirname "$0")"
./start.sh || exit 1
dotnet test tests/FI_FA_13.Tests.csproj -nologo | tee run/test.log
rc=${PIPESTATUS[0]}
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\2 passed, \1 failed, \3 skipped/p' run/test.log
./stop.sh
exit $rc
