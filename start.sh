#!/bin/bash
# Builds if needed, starts the program's database and the update-server stand-in (stopped again
# when the program ends) and runs the program under Mono.
# Needs a display (on a machine without one: xvfb-run ./start.sh).
cd "$(dirname "$0")"
. ./db.sh
. stubs/UpdateServer/server.sh
export MONO_IOMAP=all
[ -f bin/Debug/net48/QuickCalc.exe ] || dotnet build QuickCalc.csproj -c Debug -nologo -v q || exit 1
[ -f "$QC_UPDATEBIN/UpdateServer.exe" ] || dotnet build stubs/UpdateServer/UpdateServer.csproj -c Debug -nologo -v q || exit 1
stubs/Win32/build.sh bin/Debug/net48 || exit 1
qc_db_start QuickCalc || exit 1
qc_updates_start || exit 1
trap qc_updates_stop EXIT
mono bin/Debug/net48/QuickCalc.exe "$@"
