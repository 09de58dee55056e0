#!/bin/bash
# Builds everything, starts the test database and the update-server stand-in, runs the tests under
# Mono in xvfb and stops both again. Last line: "N passed, N failed"; exit code: the runner's.
set -o pipefail
cd "$(dirname "$0")"
. ./db.sh
. stubs/UpdateServer/server.sh
export MONO_IOMAP=all
dotnet build QuickCalc.sln -c Debug -nologo -v q || exit 1
stubs/Win32/build.sh bin/Debug/net48 tests/QuickCalc.Tests/bin/Debug/net48 || exit 1
qc_db_start QuickCalcTest || { echo "0 passed, 1 failed"; exit 1; }
trap 'qc_db_stop; qc_updates_stop' EXIT
qc_updates_start || { echo "0 passed, 1 failed"; exit 1; }
# The tests keep the program's settings, folders and log in a fresh folder of their own.
rm -rf .test-home
export XDG_CONFIG_HOME="$PWD/.test-home/config" XDG_DATA_HOME="$PWD/.test-home/data"
# The runner runs from the tests' folder, so that this is the program's startup folder (where it
# starts the remote-support stand-in from). Each test's start and end is printed; a run that hangs
# prints every thread's stack (Mono does on SIGQUIT) after 30 minutes and is stopped.
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/QuickCalc.Tests/bin/Debug/net48/ || exit 1
runner=tests/QuickCalc.Tests/bin/Debug/net48/xunit.console.exe
xvfb-run -a -s "-screen 0 1600x1000x24" timeout -s QUIT -k 60 1800 mono "$runner" tests/QuickCalc.Tests/bin/Debug/net48/QuickCalc.Tests.dll \
    -noshadow -verbose "$@" 2>&1 | tee .test-output.txt
rc=${PIPESTATUS[0]}
totals=$(grep -a -E "Total: [0-9]+" .test-output.txt | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$totals")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$totals")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$totals")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$totals")
total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}; skipped=${skipped:-0}
passed=$((total - failed - skipped))
[ "$rc" != 0 ] && [ "$failed" = 0 ] && failed=1
echo "$passed passed, $((failed + errors)) failed"
exit $rc
