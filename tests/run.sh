#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (xunit console runner, Xvfb for the forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/NORDATRO.Tests/NORDATRO.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# System.xml and the data folders of a test run go to a fresh home folder
export HOME="$(mktemp -d)"
xvfb-run -a mono "$runner" tests/NORDATRO.Tests/bin/Debug/net48/NORDATRO.Tests.dll
