#!/bin/bash
# Starts the site: the database and the SQL Server stand-in (stubs/start-db.sh), ASP.NET on Mono's
# fastcgi-mono-server4 over the web root WebSite/src, and nginx in front on 127.0.0.1:8080.
# Pids and logs go under $RUN_DIR (default /tmp/dallalia); stop with: kill $(cat /tmp/dallalia/*.pid)
set -euo pipefail
cd "$(dirname "$0")/.."
export RUN_DIR=${RUN_DIR:-/tmp/dallalia}
bash stubs/start-db.sh
dotnet build WebSite/WebSite.csproj -v q -nologo
setsid fastcgi-mono-server4 /applications=/:"$PWD/WebSite/src" /socket=tcp:127.0.0.1:9000 \
    > "$RUN_DIR/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$RUN_DIR/fastcgi.pid"
sed "s|@WEBROOT@|$PWD/WebSite/src|" WebSite/nginx.conf > "$RUN_DIR/nginx.conf"
nginx -p "$RUN_DIR" -c "$RUN_DIR/nginx.conf" > "$RUN_DIR/nginx.log" 2>&1 < /dev/null
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/Default.aspx && break; sleep 1; done
curl -sf -o /dev/null http://127.0.0.1:8080/Default.aspx
echo "site ready: open http://127.0.0.1:8080/Default.aspx"
