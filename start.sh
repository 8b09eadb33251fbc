#!/usr/bin/env bash
# Starts the screens on this machine: PostgreSQL (creating the database, schema and settings rows
# when missing), the build, and src/ served by fastcgi-mono-server4 behind nginx on 127.0.0.1.
# PORT is the one setting for the web port (default 8080). stop.sh stops the web host.
set -euo pipefail
cd "$(dirname "$0")"
root="$PWD"
run="$root/run"
port="${PORT:-8080}"
fastcgi_port=$((port + 1000))
mkdir -p "$run" src/App_Data

# PostgreSQL
# A server that is still shutting down counts as running: keep checking until one is ready.
for _ in $(seq 60); do
    pg_isready -q -h 127.0.0.1 && break
    pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start || true
    sleep 1
done
pg_isready -h 127.0.0.1
as_postgres() { su postgres -c "psql -q -tA -c \"$1\""; }
[ "$(as_postgres "SELECT 1 FROM pg_roles WHERE rolname = 'allegro'")" = 1 ] \
    || as_postgres "CREATE ROLE allegro LOGIN PASSWORD 'allegro'"
[ "$(as_postgres "SELECT 1 FROM pg_database WHERE datname = 'allegro'")" = 1 ] \
    || as_postgres "CREATE DATABASE allegro OWNER allegro ENCODING 'UTF8' TEMPLATE template0"
export PGPASSWORD=allegro
if [ "$(psql -q -tA -h 127.0.0.1 -U allegro -d allegro -c "SELECT to_regclass('company') IS NOT NULL")" != t ]; then
    psql -q -h 127.0.0.1 -U allegro -d allegro -v ON_ERROR_STOP=1 -f db/schema.sql -f db/settings.sql
fi

# Build (output to src/bin)
dotnet build src/Norrivio.Allegro.FI.csproj -nologo -v q

# Web host
"$root/stop.sh"
fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:$fastcgi_port >>"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"
cat >"$run/nginx.conf" <<CONF
user root;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    include /etc/nginx/mime.types;
    server {
        listen 127.0.0.1:$port;
        root $root/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$fastcgi_port;
        }
    }
}
CONF
nginx -c "$run/nginx.conf"
for _ in $(seq 120); do
    curl -s -m 10 -o /dev/null "http://127.0.0.1:$port/Common.js" && break
    sleep 1
done
echo "http://127.0.0.1:$port/FI_FA_13_S01.aspx"
