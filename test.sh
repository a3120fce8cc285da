#!/bin/bash
# Builds every project and runs all tests under a virtual display.
set -e
cd "$(dirname "$0")"
dotnet build HybridFoamatic.slnx -v q -nologo
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The tests' settings start empty on each run, as on a new machine.
TEST_HOME="$(mktemp -d)"
trap 'rm -rf "$TEST_HOME"' EXIT
HOME="$TEST_HOME" xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" tests/bin/Debug/net48/Tests.dll -parallel none "$@"
