# Sourced by start.sh and test.sh: the update-server stand-in on 127.0.0.1:$QC_UPDATEPORT (the
# address of the UpdateServer setting in App.config), its folder in .update-server/ beside the
# scripts: the published builds under Release3.0/ and Internal3.0/, the error reports in errors.log.
QC_UPDATEPORT="${QC_UPDATEPORT:-54380}"
QC_UPDATEDIR="${QC_UPDATEDIR:-$(cd "$(dirname "${BASH_SOURCE[0]}")/../.." && pwd)/.update-server}"
QC_UPDATEBIN="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/bin/Debug/net48"
QC_UPDATEPID=

qc_updates_start() {
    # a build newer than the program's version (3.0.0.0) on both channels
    for channel in Release3.0 Internal3.0; do
        mkdir -p "$QC_UPDATEDIR/$channel/3.0.1.0" || return 1
        cp "$QC_UPDATEBIN/QuickCalcSetup.exe" "$QC_UPDATEDIR/$channel/3.0.1.0/" || return 1
        echo "QuickCalc 3.0.1.0: a newer build published by the update-server stand-in" > "$QC_UPDATEDIR/$channel/3.0.1.0/description.txt"
    done
    mono "$QC_UPDATEBIN/UpdateServer.exe" "$QC_UPDATEPORT" "$QC_UPDATEDIR" >>"$QC_UPDATEDIR/server.log" 2>&1 &
    QC_UPDATEPID=$!
    for i in $(seq 100); do
        (echo >"/dev/tcp/127.0.0.1/$QC_UPDATEPORT") 2>/dev/null && return 0
        kill -0 "$QC_UPDATEPID" 2>/dev/null || break
        sleep 0.1
    done
    echo "the update-server stand-in did not start (see $QC_UPDATEDIR/server.log)" >&2
    return 1
}

qc_updates_stop() {
    [ -n "$QC_UPDATEPID" ] && kill "$QC_UPDATEPID" 2>/dev/null
    QC_UPDATEPID=
}
