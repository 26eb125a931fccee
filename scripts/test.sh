#!/bin/bash
# Builds the add-in and runs its tests under Mono and Xvfb, on a fresh database made from the
# schema. Installs and starts what it needs.
cd "$(dirname "$0")/.." || exit 1
source scripts/setup.sh
source scripts/db.sh --fresh test
dotnet build -v q -nologo tests/VeldeRel.Tests.csproj || exit 1
xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net462/xunit.console.exe \
    tests/bin/Debug/net48/VeldeRel.Tests.dll -noappdomain "$@" | tee .db/test.log
status=${PIPESTATUS[0]}
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' .db/test.log |
    awk '{ print $1 - $2 - $3 " passed, " $2 + $3 " failed" }'
exit $status
