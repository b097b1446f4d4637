# Shared pieces of start.sh and test.sh (sourced): install the Debian packages, build, and start and
# stop PostgreSQL, the stand-ins, fastcgi-mono-server4 and nginx on 127.0.0.1.
# All state lives under .run/; every service started is stopped again by its pid.

ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
RUN=$ROOT/.run
PACKAGES="mono-complete mono-fastcgi-server4 nginx-light postgresql curl openssl"
PG_URL="Host=127.0.0.1;Port=55432;Username=postgres;Password=postgres;Database=timecheck"
export PGPASSWORD=postgres LC_COLLATE=C
STARTED=()   # names of the services started, in order; each has .run/<name>.pid

die() { echo "error: $*" >&2; exit 1; }

install_packages() {
    local p missing=()
    for p in $PACKAGES; do
        dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "ok installed" || missing+=("$p")
    done
    [ ${#missing[@]} -eq 0 ] && return 0
    echo "Installing ${missing[*]}"
    export DEBIAN_FRONTEND=noninteractive
    apt-get update && apt-get install -y "${missing[@]}"
}

build_all() {
    dotnet build "$ROOT/Web" -nologo -v quiet -clp:NoSummary || die "Web build failed"
    if [ -d "$ROOT/stubs/TdsServer" ]; then
        dotnet build -c Release "$ROOT/stubs/TdsServer" -nologo -v quiet -clp:NoSummary || die "TdsServer build failed"
    fi
}

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

# wait_port PORT SECONDS NAME: waits until the port accepts connections.
wait_port() {
    local i
    for ((i = 0; i < $2 * 5; i++)); do
        port_open "$1" && return 0
        [ -n "${3:-}" ] && ! kill -0 "$(cat "$RUN/$3.pid")" 2>/dev/null && die "$3 exited, see .run/$3.log"
        sleep 0.2
    done
    die "nothing listens on 127.0.0.1:$1 after $2 s${3:+ ($3, see .run/$3.log)}"
}

# start_bg NAME PORT COMMAND...: runs COMMAND in the background, output to .run/NAME.log.
start_bg() {
    local name=$1 port=$2; shift 2
    port_open "$port" && die "port $port is already in use"
    "$@" > "$RUN/$name.log" 2>&1 &
    echo $! > "$RUN/$name.pid"
    STARTED+=("$name")
    wait_port "$port" 120 "$name"
}

# Runs a command as the postgres OS user when we are root (PostgreSQL refuses to run as root).
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

# A fresh cluster in .run/pg on 127.0.0.1:55432 with password auth, and a fresh database timecheck
# loaded from Database/*.sql and then from each folder given, in name order.
start_postgres() {
    local bin data=$RUN/pg dir f
    bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
    port_open 55432 && die "port 55432 is already in use"
    [ -L "$data" ] && rm -rf "$(readlink "$data")"
    rm -rf "$data" && mkdir -p "$data"
    if [ "$(id -u)" = 0 ]; then
        chown postgres:postgres "$data"
        # The postgres user must reach the cluster; where a parent folder bars it, keep it in /tmp.
        if ! runuser -u postgres -- test -w "$data"; then
            rm -rf "$data" && data=$(mktemp -d /tmp/timecheck-pg.XXXXXX) && chown postgres:postgres "$data"
            ln -s "$data" "$RUN/pg"
        fi
    fi
    echo postgres > "$data.pw" && chmod 644 "$data.pw"
    as_pg "$bin/initdb" -D "$data" -U postgres -E UTF8 --locale=C --auth=scram-sha-256 --pwfile="$data.pw" \
        > "$RUN/initdb.log" 2>&1 || die "initdb failed, see .run/initdb.log"
    rm -f "$data.pw"
    as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w -t 60 \
        -o "-c listen_addresses=127.0.0.1 -p 55432 -c unix_socket_directories=''" start > /dev/null \
        || die "PostgreSQL did not start, see .run/pg/server.log"
    STARTED+=(postgres)
    psql -h 127.0.0.1 -p 55432 -U postgres -q -c "CREATE DATABASE timecheck" || die "createdb failed"
    for dir in "$ROOT/Database" "$@"; do
        for f in "$dir"/*.sql; do
            [ -f "$f" ] || continue
            psql -h 127.0.0.1 -p 55432 -U postgres -d timecheck -q -v ON_ERROR_STOP=1 -f "$f" > /dev/null \
                || die "loading ${f#$ROOT/} failed"
        done
    done
}

# Everything, in order: PostgreSQL with the database (plus the test-data folders given), the SQL
# Server stand-in, the SMTP sink, the site under fastcgi-mono-server4, nginx; then one warm-up GET.
start_all() {
    mkdir -p "$RUN/nginx"
    rm -rf "$RUN/tmp" && mkdir -p "$RUN/tmp"
    start_postgres "$@"
    if [ -d "$ROOT/stubs/TdsServer" ]; then
        start_bg tds 14330 dotnet "$ROOT/stubs/TdsServer/bin/Release/net10.0/TdsServer.dll" \
            --listen 127.0.0.1:14330 --pg "$PG_URL"
    fi
    start_bg devices 8091 python3 -u "$ROOT/stubs/devices/device_server.py" 8091
    start_bg smtp 2525 python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525
    start_bg olservices 8099 python3 -u "$ROOT/stubs/OLServices/ol_services.py" 127.0.0.1:8099
    start_bg ai 8090 python3 -u "$ROOT/stubs/AI/ai_server.py" 127.0.0.1:8090
    # Twilio's API (https://api.twilio.com) through its stand-in: the site's HTTPS goes through the
    # stand-in as a proxy, and Mono trusts the stand-in's test authority from its user store.
    rm -rf "$RUN/twilio" "$RUN/mono-config"
    start_bg twilio 8096 python3 -u "$ROOT/stubs/Twilio/twilio_server.py" 127.0.0.1:8096 "$RUN/twilio" "$RUN/mono-config"
    MONO_IOMAP=all TMPDIR="$RUN/tmp" XDG_CONFIG_HOME="$RUN/mono-config" https_proxy=http://127.0.0.1:8096 no_proxy=127.0.0.1,localhost \
        start_bg fastcgi 9000 fastcgi-mono-server4 "/applications=/:$ROOT/Web/" /socket=tcp:127.0.0.1:9000
    start_bg nginx 8080 nginx -p "$ROOT/" -c host/nginx.conf -e .run/nginx-error.log
    # Mono compiles the markup on the first request, which takes a while.
    echo "Warming up the site..."
    curl -s -o "$RUN/warmup.html" -m 600 http://127.0.0.1:8080/Index.aspx || die "the site does not answer"
}

# Stops what start_all started, last first, each by its pid.
stop_all() {
    local i n name pid
    set +e
    for ((i = ${#STARTED[@]} - 1; i >= 0; i--)); do
        name=${STARTED[i]}
        if [ "$name" = postgres ]; then
            pid=$(head -1 "$RUN/pg/postmaster.pid" 2>/dev/null) || continue
        else
            pid=$(cat "$RUN/$name.pid" 2>/dev/null) || continue
        fi
        # PostgreSQL's fast shutdown is SIGINT; SIGTERM would wait for its clients.
        kill -s "$([ "$name" = postgres ] && echo INT || echo TERM)" "$pid" 2>/dev/null || continue
        for ((n = 0; n < 50; n++)); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
        kill -9 "$pid" 2>/dev/null || true
    done
    STARTED=()
}
