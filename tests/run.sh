#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs every test under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
dotnet build tests/OptiStore.Tests/OptiStore.Tests.csproj -v q -nologo
repo=$PWD
out=tests/OptiStore.Tests/bin/Debug/net48
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
(cd "$out" && MONO_IOMAP=all LANG=en_GB.UTF-8 xvfb-run -a env LD_PRELOAD="$repo/stubs/ptyshim.so" mono "$runner" OptiStore.Tests.dll -parallel none) | tee /tmp/optistore-tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+" /tmp/optistore-tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit "$rc"
