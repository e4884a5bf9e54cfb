#!/bin/bash
# Starts the database for a local run or the tests: MariaDB in a throwaway data folder with
# DallaLia/sql/schema.sql loaded, and the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433
# in front of it. Processes write their pid and log under $RUN_DIR (default /tmp/dallalia).
set -euo pipefail
cd "$(dirname "$0")/.."
RUN_DIR=${RUN_DIR:-/tmp/dallalia}
kill $(cat "$RUN_DIR"/*.pid 2> /dev/null) 2> /dev/null || true
rm -f "$RUN_DIR"/*.pid
sleep 1
rm -rf "$RUN_DIR/db" && mkdir -p "$RUN_DIR/db"
DB="$RUN_DIR/db"
mariadb-install-db --no-defaults --user=root --datadir="$DB" --skip-test-db > "$RUN_DIR/mariadb-install.log"
setsid mariadbd --no-defaults --user=root --datadir="$DB" --socket="$DB/sock" --skip-networking \
    --character-set-server=utf8mb4 --pid-file="$RUN_DIR/mariadb.pid" > "$RUN_DIR/mariadb.log" 2>&1 < /dev/null &
for i in $(seq 60); do mariadb-admin --no-defaults --socket="$DB/sock" ping > /dev/null 2>&1 && break; sleep 0.5; done
mariadb --no-defaults --socket="$DB/sock" -uroot --default-character-set=utf8mb4 < DallaLia/sql/schema.sql

dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo
setsid dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 1433 \
    "Server=$DB/sock;Protocol=Unix;User ID=board;Password=board;Database=DallaLia" > "$RUN_DIR/sqlserver.log" 2>&1 < /dev/null &
echo $! > "$RUN_DIR/sqlserver.pid"
for i in $(seq 60); do (echo > /dev/tcp/127.0.0.1/1433) 2> /dev/null && break; sleep 0.5; done
(echo > /dev/tcp/127.0.0.1/1433) 2> /dev/null
echo "database ready: SQL Server stand-in on 127.0.0.1:1433"
