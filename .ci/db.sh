#!/usr/bin/env bash
# Starts the MariaDB that the program's given connection values name: 127.0.0.1:3308, user root with the
# password written in ZENRIREN.UpdateDB's UpdateHelper.cs, database ppserver (created empty, then given the base schema).
# Safe to run again: a server already answering on the port is left as it is.
# ZR_DB_DIR (default /var/tmp/zenriren-mariadb) holds the data files.
set -euo pipefail
here=$(cd "$(dirname "$0")/.." && pwd)
dir=${ZR_DB_DIR:-/var/tmp/zenriren-mariadb}
pw=$(grep -o 'Pwd=[^;]*' "$here/ZENRIREN.UpdateDB/src/UpdateHelper.cs" | head -1 | cut -d= -f2)
sock="$dir/mysqld.sock"
if ! mariadb-admin --socket="$sock" -uroot -p"$pw" ping >/dev/null 2>&1; then
  if [ ! -d "$dir/data/mysql" ]; then
    mkdir -p "$dir/data"; chown -R mysql:mysql "$dir"
    mariadb-install-db --user=mysql --datadir="$dir/data" --auth-root-authentication-method=normal >/dev/null
  fi
  chown -R mysql:mysql "$dir"
  (mariadbd --user=mysql --datadir="$dir/data" --socket="$sock" --port=3308 --bind-address=127.0.0.1 \
     --lower-case-table-names=1 --sql-mode=NO_ENGINE_SUBSTITUTION --character-set-server=utf8mb4 \
     --pid-file="$dir/mysqld.pid" --log-error="$dir/error.log" >/dev/null 2>&1 &)
  for i in $(seq 1 60); do
    mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break
    mariadb-admin --socket="$sock" -uroot -p"$pw" ping >/dev/null 2>&1 && break
    sleep 1
  done
  mariadb --socket="$sock" -uroot -p"$pw" -e "select 1" >/dev/null 2>&1 || mariadb --socket="$sock" -uroot <<SQL
CREATE USER IF NOT EXISTS 'root'@'127.0.0.1' IDENTIFIED BY '$pw';
GRANT ALL PRIVILEGES ON *.* TO 'root'@'127.0.0.1' WITH GRANT OPTION;
ALTER USER 'root'@'localhost' IDENTIFIED BY '$pw';
FLUSH PRIVILEGES;
SQL
fi
mariadb --socket="$sock" -uroot -p"$pw" -e "CREATE DATABASE IF NOT EXISTS ppserver DEFAULT CHARACTER SET utf8"
schema="$here/ZENRIREN.UpdateDB/sql/base_schema.sql"
[ -f "$schema" ] && mariadb --socket="$sock" -uroot -p"$pw" ppserver < "$schema"
echo "MariaDB on 127.0.0.1:3308 with database ppserver"
