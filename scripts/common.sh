# Shared by scripts/test.sh and scripts/start.sh: installs what the build, the tests and the
# program need and is missing here (Debian's packages), and starts and stops PostgreSQL and the
# SQL Server stand-in (stubs/sqlserver), the customs portal's stand-in (stubs/afip) and the update
# server's (stubs/update).
cd "$(dirname "${BASH_SOURCE[0]}")/.."
SUDO=$([ "$(id -u)" -eq 0 ] || echo sudo)
RUN=${MISOP_RUN:-/tmp/misoperaciones}
PG_PUERTO=${MISOP_PG_PUERTO:-55432}
STANDIN=stubs/sqlserver/bin/Debug/net10.0/SqlServerStandIn.dll
PORTAL=stubs/afip/bin/Debug/net10.0/AfipStandIn.dll
# The program is written for its users' culture, which reads dates day first (dd/MM/yyyy).
IDIOMA=es_AR.UTF-8

instalar_faltantes() {
    local faltan=()
    command -v mono >/dev/null || faltan+=(mono-devel)
    command -v Xvfb >/dev/null || faltan+=(xvfb)
    ls -d /usr/lib/postgresql/*/bin >/dev/null 2>&1 || faltan+=(postgresql)
    if [ ${#faltan[@]} -gt 0 ]; then
        $SUDO apt-get update
        DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y "${faltan[@]}"
    fi
    PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
}

# PostgreSQL refuses to run as root: then it runs as the postgres user.
como_postgres() {
    if [ "$(id -u)" -eq 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi
}

psql_local() {
    "$PGBIN/psql" -h 127.0.0.1 -p "$PG_PUERTO" -U postgres -v ON_ERROR_STOP=1 -q "$@"
}

# Starts PostgreSQL on 127.0.0.1:$PG_PUERTO unless it runs already; PG_INICIADO=1 when started here.
iniciar_postgres() {
    mkdir -p "$RUN/backup"
    [ "$(id -u)" -eq 0 ] && chown postgres "$RUN" "$RUN/backup"
    [ -f "$RUN/pg/PG_VERSION" ] || como_postgres "$PGBIN/initdb" -D "$RUN/pg" -A trust -U postgres -E UTF8 >/dev/null
    PG_INICIADO=0
    if ! como_postgres "$PGBIN/pg_ctl" -D "$RUN/pg" status >/dev/null 2>&1; then
        como_postgres "$PGBIN/pg_ctl" -D "$RUN/pg" -l "$RUN/pg.log" -w \
            -o "-p $PG_PUERTO -k $RUN -c listen_addresses=127.0.0.1" start >/dev/null
        PG_INICIADO=1
    fi
}

detener_postgres() {
    como_postgres "$PGBIN/pg_ctl" -D "$RUN/pg" -m fast stop >/dev/null
}

# crear_base NOMBRE: a new database with the program's schema (Mis.Operaciones.Datos/sql).
crear_base() {
    echo 'CREATE DATABASE :"base";' | psql_local -d postgres -v base="$1"
    psql_local -d "$1" -f Mis.Operaciones.Datos/sql/01_tablas.sql -f Mis.Operaciones.Datos/sql/02_procedimientos.sql
    echo "ALTER DATABASE :\"base\" SET misoperaciones.directorio_backup = :'dir';" | psql_local -d "$1" -v base="$1" -v dir="$RUN/backup"
}

existe_base() {
    [ "$(echo "SELECT 1 FROM pg_database WHERE datname = :'base';" | psql_local -d postgres -tA -v base="$1")" = 1 ]
}

# iniciar_standin PUERTO BASE: the SQL Server stand-in on 127.0.0.1:PUERTO over database BASE.
iniciar_standin() {
    dotnet "$STANDIN" --puerto "$1" --postgres "Host=127.0.0.1;Port=$PG_PUERTO;Username=postgres;Database=$2" \
        >"$RUN/standin-$1.log" 2>&1 &
    echo $! >"$RUN/standin-$1.pid"
    esperar "$1" "SQL Server" "$RUN/standin-$1.log"
}

# esperar PUERTO NOMBRE LOG: waits until the stand-in of NOMBRE listens on 127.0.0.1:PUERTO.
esperar() {
    for _ in $(seq 50); do
        (echo >"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 0.2
    done
    echo "El stand-in de $2 no arrancó; ver $3" >&2
    return 1
}

# iniciar_portal PUERTO: the customs portal's stand-in on localhost:PUERTO (appSettings HostDummy).
iniciar_portal() {
    dotnet "$PORTAL" --puerto "$1" >"$RUN/portal-$1.log" 2>&1 &
    echo $! >"$RUN/standin-$1.pid"
    esperar "$1" "AFIP" "$RUN/portal-$1.log"
}

# iniciar_actualizaciones PUERTO CARPETA: the update server's stand-in on localhost:PUERTO
# (appSettings ServidorActualizaciones), publishing CARPETA/versionapp.xml.
iniciar_actualizaciones() {
    python3 stubs/update/servidor.py --puerto "$1" --carpeta "$2" >"$RUN/actualizaciones-$1.log" 2>&1 &
    echo $! >"$RUN/standin-$1.pid"
    esperar "$1" "actualizaciones" "$RUN/actualizaciones-$1.log"
}

# Starts Xvfb on display :99 when there is no display; XVFB_PID is then set.
iniciar_pantalla() {
    [ -n "$DISPLAY" ] && return 0
    Xvfb :99 -screen 0 1280x800x24 >"$RUN/xvfb.log" 2>&1 &
    XVFB_PID=$!
    export DISPLAY=:99
    sleep 1
}

detener_standin() {
    [ -f "$RUN/standin-$1.pid" ] && kill "$(cat "$RUN/standin-$1.pid")" 2>/dev/null
    rm -f "$RUN/standin-$1.pid"
}

# Stops what this script started: the stand-ins on the ports given, Xvfb, and PostgreSQL if it
# started it.
detener_todo() {
    for puerto in "$@"; do detener_standin "$puerto"; done
    [ -n "$XVFB_PID" ] && kill "$XVFB_PID" 2>/dev/null
    [ "$PG_INICIADO" = 1 ] && detener_postgres
    return 0
}
