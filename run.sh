#!/bin/bash
# Builds the site, starts the SQL Server stand-in (stubs/SqlServer), then the site:
# fastcgi-mono-server4 serving web/ behind nginx, all on 127.0.0.1. Prints the site's address.
#   ./run.sh          build and start (PORT, default 80; SQLSTUB_PORT, default 1433;
#                     SQLSTUB_SA_PASSWORD, default Obtetro#2026)
#   ./run.sh stop     stop what an earlier ./run.sh started
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
PORT=${PORT:-80}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}
export SQLSTUB_PORT=${SQLSTUB_PORT:-1433}
export SQLSTUB_SA_PASSWORD=${SQLSTUB_SA_PASSWORD:-Obtetro#2026}

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
    for p in fcgi sqlstub; do
        [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
        rm -f "$RUN/$p.pid"
    done
    sleep 1
}

wait_port() {
    for _ in $(seq 1 120); do
        (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 0.5
    done
    echo "nothing listens on 127.0.0.1:$1" >&2
    return 1
}

if [ "$1" = "stop" ]; then stop; exit 0; fi
stop
mkdir -p "$RUN"
dotnet build Obtetro.csproj -nologo -v q
dotnet build stubs/SqlServer -c Release -nologo -v q -o "$RUN/sqlstub"

dotnet "$RUN/sqlstub/SqlServerStub.dll" --port "$SQLSTUB_PORT" --sa-password "$SQLSTUB_SA_PASSWORD" \
    --data "$RUN/sqldata" > "$RUN/sqlstub.log" 2>&1 &
echo $! > "$RUN/sqlstub.pid"
wait_port "$SQLSTUB_PORT"

MONO_IOMAP=all setsid fastcgi-mono-server4 /applications=/:"$ROOT/web" \
    /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false > "$RUN/fcgi.log" 2>&1 < /dev/null &
echo $! > "$RUN/fcgi.pid"
wait_port "$FCGI_PORT"

sed -e "s|@RUN@|$RUN|g" -e "s|@ROOT@|$ROOT|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" \
    nginx.conf.in > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"
wait_port "$PORT"
echo "http://127.0.0.1:$PORT/"
