#!/usr/bin/env bash
# Builds the program and its tests, starts the controller stand-in on a virtual serial port
# (stubs/controller.sh) and runs the tests under Mono (xunit console runner, Xvfb for the forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/NORDATRO.Tests/NORDATRO.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export NORDATRO_TEST_PORT=${NORDATRO_TEST_PORT:-/dev/ttyUSB9}
exec 3< <(exec stubs/controller.sh "$NORDATRO_TEST_PORT" 1)
controller=$!
trap 'kill $controller 2>/dev/null; wait $controller 2>/dev/null || true' EXIT
while read -r line <&3 && [ "${line%% *}" != READY ]; do :; done
# System.xml and the data folders of a test run go to a fresh home folder
export HOME="$(mktemp -d)" LD_PRELOAD="$PWD/stubs/ptyshim.so" MONO_IOMAP=all
log="$HOME/xunit.log"
rc=0
xvfb-run -a mono "$runner" tests/NORDATRO.Tests/bin/Debug/net48/NORDATRO.Tests.dll 2>&1 | tee "$log" || rc=$?
# the summary as a plain "N passed, N failed" line
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  awk '{ printf "%d passed, %d failed, %d skipped\n", $1-$2-$3-$4, $2+$3, $4 }'
exit $rc
