#!/usr/bin/env bash
# Builds the add-in, the Excel stand-in and the tests, then runs the tests under Mono in a virtual
# X display (the tools are WinForms windows). Ends with a line "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")"
dotnet build tests/Data_Arranger.Tests -c Release -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
status=0
xvfb-run -a mono "$runner" tests/Data_Arranger.Tests/bin/Release/net48/Data_Arranger.Tests.dll -noshadow | tee /tmp/data_arranger_tests.txt || status=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/tests: \1 passed, \3 failed/p' /tmp/data_arranger_tests.txt |
  awk '{ $2 = $2 - $4; print }'
exit $status
