#!/usr/bin/env bash
# Stops the web host that start.sh started (nginx and fastcgi-mono-server4). PostgreSQL keeps running.
cd "$(dirname "$0")"
[ -f run/nginx.pid ] && nginx -c "$PWD/run/nginx.conf" -s stop 2>/dev/null
[ -f run/fastcgi.pid ] && kill "$(cat run/fastcgi.pid)" 2>/dev/null
rm -f run/fastcgi.pid
sleep 1
exit 0
