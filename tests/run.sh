#!/usr/bin/env bash
# Builds the program and the tests, runs the tests under Mono inside Xvfb, and ends with the line
# "N passed, N failed". Exits non-zero when the build fails or a test fails.
set -u
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v q CyraRel_Export_Import_ML045.Tests.csproj || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp -d)
export MONO_IOMAP=all
xvfb-run -a mono "$runner" bin/Release/net48/CyraRel_Export_Import_ML045.Tests.dll -noshadow -parallel none -xml "$out/results.xml"
rc=$?
count() { grep -o " $1=\"[0-9]*\"" "$out/results.xml" 2>/dev/null | head -1 | tr -dc 0-9; }
passed=$(count passed); failed=$(( $(count failed || true) + $(count errors || true) + 0 ))
[ -z "$passed" ] && { passed=0; failed=$((failed + 1)); }
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
