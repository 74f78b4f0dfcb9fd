#!/usr/bin/env bash
# Builds the library, the stand-ins, the example and the tests, then runs the tests under Mono and Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q
dotnet build tests/Tests.csproj -nologo -v q
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
export FONTCONFIG_FILE="$PWD/fonts.conf" MONO_IOMAP=all APPTEST_PREFERENCE_FILE="$(mktemp -d)/preference.xml"
set +e
out=$(mktemp)
timeout 1800 xvfb-run -a mono "$runner" bin/ApplicationTest.Tests.dll -noshadow -parallel none | tee "$out"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E 'Total: [0-9]+' "$out" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "${total:-0}" -gt 0 ] || { echo "no tests ran"; exit 1; }
exit $rc
