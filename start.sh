#!/usr/bin/env bash
# Builds the site and starts MariaDB, fastcgi-mono-server4 and nginx on 127.0.0.1:${PORT:-8080}.
# FRESH=1 drops and recreates the database first.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
run="$root/run"
site="$root/site"
mkdir -p "$run/tmp"

dotnet build CallcentermaskeCY.csproj -nologo -v q

# Database
if ! mariadb -e 'SELECT 1' >/dev/null 2>&1; then
    service mariadb start >/dev/null 2>&1 || (mysqld_safe >"$run/mariadb.log" 2>&1 &)
    for _ in $(seq 60); do mariadb -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
fi
[ "${FRESH:-}" = 1 ] && mariadb -e 'DROP DATABASE IF EXISTS dbo'
mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS dbo;
CREATE USER IF NOT EXISTS 'callcenter'@'127.0.0.1' IDENTIFIED BY 'callcenter';
CREATE USER IF NOT EXISTS 'callcenter'@'localhost' IDENTIFIED BY 'callcenter';
GRANT ALL ON dbo.* TO 'callcenter'@'127.0.0.1';
GRANT ALL ON dbo.* TO 'callcenter'@'localhost';
SQL
has_admins=$(mariadb -N -B -e "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='dbo' AND table_name='Admins'")
if [ "$has_admins" = 0 ]; then
    if [ -f db/schema.sql ]; then mariadb dbo < db/schema.sql; else echo "db/schema.sql missing" >&2; fi
fi

# Stop what an earlier run started
for name in nginx fastcgi; do
    pidfile="$run/$name.pid"
    if [ -f "$pidfile" ]; then
        pid=$(cat "$pidfile")
        if kill "$pid" 2>/dev/null; then
            for _ in $(seq 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
            kill -9 "$pid" 2>/dev/null || true
        fi
        rm -f "$pidfile"
    fi
done

# fastcgi-mono-server4
MONO_IOMAP=all setsid fastcgi-mono-server4 "/applications=/:$site/" "/socket=tcp:127.0.0.1:$FCGI_PORT" \
    /loglevels=Standard /printlog >"$run/fastcgi.log" 2>&1 </dev/null &
echo $! >"$run/fastcgi.pid"

# nginx
sed -e "s|@RUN@|$run|g" -e "s|@SITE@|$site|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI@|$FCGI_PORT|g" \
    host/nginx.conf >"$run/nginx.conf"
nginx -e "$run/nginx-error.log" -p "$run" -c "$run/nginx.conf"

# Wait for the first answer (Mono compiles the site on the first request)
url="http://127.0.0.1:$PORT/"
end=$((SECONDS + 60))
while [ "$SECONDS" -lt "$end" ]; do
    code=$(curl -s -o /dev/null -m 60 -w '%{http_code}' "$url" || true)
    case "$code" in 000|502|503|504) sleep 1 ;; *) echo "site answers on $url ($code)"; exit 0 ;; esac
done
echo "site does not answer on $url; see run/fastcgi.log" >&2
exit 1
