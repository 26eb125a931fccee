#!/bin/bash
# Installs Debian's Firebird 3 server where it is missing, starts it, and creates the database
# .db/NAME.fdb from db/schema.sql when it is missing (always with --fresh).
# Source it to get VELDEREL_DB, the connection string the console stand-in and the tests use:
#   source scripts/db.sh [--fresh] [NAME]      (NAME defaults to velderel)
set -e
VELDEREL_ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
velderel_fresh=0
if [ "$1" = "--fresh" ]; then velderel_fresh=1; shift; fi
velderel_name=${1:-velderel}

if ! command -v isql-fb >/dev/null || [ ! -x /usr/sbin/fbguard ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq firebird3.0-server >/dev/null
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null; then
    mkdir -p /run/firebird3.0
    chown firebird:firebird /run/firebird3.0
    su -s /bin/sh firebird -c "/usr/sbin/fbguard -daemon -forever"
    for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.2; done
fi

velderel_password=$(sed -n 's/^ISC_PASSWORD="\{0,1\}\([^"]*\)"\{0,1\}$/\1/p' /etc/firebird/3.0/SYSDBA.password)
velderel_file=$VELDEREL_ROOT/.db/$velderel_name.fdb
mkdir -p "$VELDEREL_ROOT/.db"
chown firebird:firebird "$VELDEREL_ROOT/.db"
if [ $velderel_fresh = 1 ] || [ ! -f "$velderel_file" ]; then
    rm -f "$velderel_file"
    { echo "CREATE DATABASE 'localhost:$velderel_file' USER 'SYSDBA' PASSWORD '$velderel_password' DEFAULT CHARACTER SET UTF8;"
      cat "$VELDEREL_ROOT/db/schema.sql"; } | isql-fb -q -b -ch UTF8 >/dev/null
fi
export VELDEREL_DB="DataSource=localhost;Database=$velderel_file;User=SYSDBA;Password=$velderel_password;Charset=UTF8"
set +e
