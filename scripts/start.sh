#!/usr/bin/env bash
# Starts TestOnline on this machine: installs what is missing (Debian packages), builds, starts MariaDB
# (data in .data/mariadb), loads src/Database when the database is new (RELOAD_DB=1 reloads it),
# starts the SQL Server stand-in (stubs/SqlServerStandIn), fastcgi-mono-server4 and nginx on 127.0.0.1.
# Running it again restarts the stand-in and the site; MariaDB keeps running.
set -eu
cd "$(dirname "$0")/.."
ROOT=$(pwd)
WEB=$ROOT/src/TestOnlineWebApp
SOCK=/tmp/testonline-mariadb.sock
DATA=$ROOT/.data/mariadb
LOG=/tmp/testonline

if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mariadbd >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete mono-fastcgi-server4 nginx mariadb-server >"$LOG-apt.log"
fi

dotnet build TestOnline.slnx -v q -nologo

stop() { [ -f "$LOG-$1.pid" ] && kill -- "-$(cat "$LOG-$1.pid")" 2>/dev/null && sleep 1 || true; rm -f "$LOG-$1.pid"; }
wait_for() { for _ in $(seq 1 60); do eval "$1" >/dev/null 2>&1 && return 0; sleep 1; done; echo "timed out: $1" >&2; return 1; }

if ! mariadb-admin -S "$SOCK" ping >/dev/null 2>&1; then
  [ -d "$DATA/mysql" ] || { mkdir -p "$DATA"; mariadb-install-db --no-defaults --datadir="$DATA" --user=root >"$LOG-mariadb-install.log"; }
  setsid mariadbd --no-defaults --datadir="$DATA" --socket="$SOCK" --port=3307 --bind-address=127.0.0.1 --user=root \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_unicode_ci --pid-file="$LOG-mariadb.pid" >"$LOG-mariadb.log" 2>&1 < /dev/null &
  wait_for "mariadb-admin -S $SOCK ping"
fi
SQL="mariadb -S $SOCK --default-character-set=utf8mb4"
if [ "${RELOAD_DB:-0}" = 1 ] || ! $SQL -e "USE TestOnline" 2>/dev/null; then
  $SQL -e "DROP DATABASE IF EXISTS TestOnline; CREATE DATABASE TestOnline CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
    CREATE USER IF NOT EXISTS 'testonline'@'127.0.0.1' IDENTIFIED BY 'TestOnline@123';
    CREATE USER IF NOT EXISTS 'testonline'@'localhost' IDENTIFIED BY 'TestOnline@123';
    GRANT ALL ON TestOnline.* TO 'testonline'@'127.0.0.1'; GRANT ALL ON TestOnline.* TO 'testonline'@'localhost';"
  for f in src/Database/*.sql; do [ -e "$f" ] && $SQL TestOnline < "$f" >>"$LOG-db-load.log"; done
fi

stop standin
setsid dotnet stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll >"$LOG-standin.log" 2>&1 < /dev/null &
echo $! >"$LOG-standin.pid"
wait_for "bash -c 'echo > /dev/tcp/127.0.0.1/14330'"

stop fastcgi
MONO_IOMAP=all setsid fastcgi-mono-server4 --socket=tcp:127.0.0.1:9000 --applications=/:"$WEB" >"$LOG-fastcgi.log" 2>&1 < /dev/null &
echo $! >"$LOG-fastcgi.pid"
cat >"$LOG-nginx.conf" <<CONF
daemon off; pid $LOG-nginx-master.pid; error_log $LOG-nginx.log;
events {}
http { access_log off; client_max_body_size 100m;
  server { listen 127.0.0.1:8080; root $WEB;
    location / { fastcgi_pass 127.0.0.1:9000; include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_param PATH_INFO ""; } } }
CONF
stop nginx
setsid nginx -c "$LOG-nginx.conf" >>"$LOG-nginx.log" 2>&1 < /dev/null &
echo $! >"$LOG-nginx.pid"
wait_for "bash -c 'echo > /dev/tcp/127.0.0.1/9000'"
curl -s -o /dev/null -m 120 http://127.0.0.1:8080/ThiTrucTuyen.aspx || true
echo "TestOnline: http://127.0.0.1:8080/ThiTrucTuyen.aspx"
