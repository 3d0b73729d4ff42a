#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono on a virtual display.
# Prints a closing line "N passed, N failed"; exits non-zero when the build or a test fails.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/LanriRex.Tests -c Release -nologo -v q || exit 1
work=$(mktemp -d)
runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472 -name xunit.console.exe | head -1)
MONO_IOMAP=all AppData="$work/appdata" MONO_REGISTRY_PATH="$work/registry" PATH="$PWD/stubs/bin:$PATH" \
  xvfb-run -a -s "-screen 0 1024x768x24" \
  mono "$runner" tests/LanriRex.Tests/bin/Release/net48/LanriRex.Tests.dll -noshadow -parallel none \
  | tee "$work/out.txt"
rc=${PIPESTATUS[0]}
total=$(grep -oE "Total: [0-9]+" "$work/out.txt" | tail -1 | grep -oE "[0-9]+")
failed=$(grep -oE "Failed: [0-9]+" "$work/out.txt" | tail -1 | grep -oE "[0-9]+")
errors=$(grep -oE "Errors: [0-9]+" "$work/out.txt" | tail -1 | grep -oE "[0-9]+")
failed=$(( ${failed:-0} + ${errors:-0} ))
echo "$(( ${total:-0} - failed )) passed, $failed failed"
[ "$rc" -eq 0 ] && [ "${total:-0}" -gt 0 ]
