#!/usr/bin/env bash
# Builds, starts what the tests need (start.sh), runs the xunit tests over HTTP, and stops the web host.
set -uo pipefail
cd "$(dirname "$0")"
./start.sh || exit 1
dotnet test tests/FI_FA_13.Tests.csproj -nologo
rc=$?
./stop.sh
exit $rc
