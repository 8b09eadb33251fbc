#!/usr/bin/env bash
# Installs the Debian packages the screens need: Mono (build of the pages at run time and the host),
# fastcgi-mono-server4, nginx and PostgreSQL. Does nothing when they are already there.
set -euo pipefail
if command -v mono >/dev/null && command -v fastcgi-mono-server4 >/dev/null && command -v nginx >/dev/null \
    && command -v pg_ctlcluster >/dev/null && command -v curl >/dev/null; then
    exit 0
fi
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-devel mono-fastcgi-server4 nginx-light postgresql curl
