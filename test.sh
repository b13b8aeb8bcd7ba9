#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono on the current X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Aldero.Tests/Aldero.Tests.csproj -nologo -v q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
export MONO_IOMAP=all
set +e
mono "$runner" tests/Aldero.Tests/bin/Aldero.Tests.dll -noappdomain -parallel none | tee /tmp/aldero-tests.log
rc=${PIPESTATUS[0]}
set -e
# xunit prints "Total: N, Errors: N, Failed: N, Skipped: N"
line=$(grep -aE 'Total: [0-9]+' /tmp/aldero-tests.log | tail -n 1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
