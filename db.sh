# Sourced by start.sh and test.sh: a PostgreSQL of the program's own on 127.0.0.1, its data in
# .pgdata/ beside this file (initdb on first use), with the program's role and database.
QC_ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
QC_PGDATA="${QC_PGDATA:-$QC_ROOT/.pgdata}"
QC_PGPORT="${QC_PGPORT:-54320}"
QC_PGBIN="${QC_PGBIN:-$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)}"
QC_DB_STARTED=0

qc_pg() {  # runs a PostgreSQL program as the postgres user when we are root (initdb refuses root)
    if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi
}

qc_db_start() {
    if [ ! -s "$QC_PGDATA/PG_VERSION" ]; then
        mkdir -p "$QC_PGDATA"
        [ "$(id -u)" = 0 ] && chown postgres: "$QC_PGDATA"
        chmod 700 "$QC_PGDATA"
        qc_pg "$QC_PGBIN/initdb" -D "$QC_PGDATA" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null || return 1
    fi
    if ! qc_pg "$QC_PGBIN/pg_ctl" -D "$QC_PGDATA" status >/dev/null 2>&1; then
        qc_pg "$QC_PGBIN/pg_ctl" -D "$QC_PGDATA" -w -l "$QC_PGDATA/server.log" \
            -o "-c listen_addresses=127.0.0.1 -p $QC_PGPORT -c unix_socket_directories=$QC_PGDATA" start >/dev/null || return 1
        QC_DB_STARTED=1
    fi
    local psql=("$QC_PGBIN/psql" -h 127.0.0.1 -p "$QC_PGPORT" -U postgres -v ON_ERROR_STOP=1 -qtA)
    "${psql[@]}" -d postgres -c "SELECT 1 FROM pg_roles WHERE rolname='quickcalc'" | grep -q 1 ||
        "${psql[@]}" -d postgres -c "CREATE ROLE quickcalc LOGIN CREATEDB PASSWORD 'quickcalc'"
    for db in "$@"; do
        "${psql[@]}" -d postgres -c "SELECT 1 FROM pg_database WHERE datname='$db'" | grep -q 1 ||
            "${psql[@]}" -d postgres -c "CREATE DATABASE \"$db\" OWNER quickcalc" || return 1
        # A new (empty) database gets the program's tables, with its migrations recorded as applied.
        "${psql[@]}" -U quickcalc -d "$db" -c "SELECT to_regclass('dbo.__migrationhistory') IS NOT NULL" | grep -q t ||
            "${psql[@]}" -U quickcalc -d "$db" -f "$QC_ROOT/003_QCDatabase/src/QCDatabase/Migrations/Schema.sql" >/dev/null || return 1
    done
}

qc_db_stop() {
    [ "$QC_DB_STARTED" = 1 ] && qc_pg "$QC_PGBIN/pg_ctl" -D "$QC_PGDATA" -m fast stop >/dev/null
    QC_DB_STARTED=0
}
