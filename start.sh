#!/usr/bin/env bash
# Starts the page: builds it, makes the SQLite file from the SQL files when it is missing, then runs
# fastcgi-mono-server4 and nginx on 127.0.0.1 (ports: PORT, default 8080, and FASTCGI_PORT, default
# 9000). "bash start.sh stop" stops both.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD/web
RUN=$ROOT/run
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
if [ "${1:-}" = stop ]; then
	nginx -p "$RUN" -c "$RUN/nginx.conf" -s stop || true
	kill "$(cat "$RUN/fastcgi.pid")" || true
	exit 0
fi
dotnet build src/UID02605A.csproj -nologo -v q
mkdir -p "$ROOT/App_Data" "$RUN"
[ -f "$ROOT/App_Data/UID02605A.db" ] || cat stubs/framework.sql src/UID02605A.sql | sqlite3 "$ROOT/App_Data/UID02605A.db" > /dev/null
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
	access_log $RUN/access.log;
	server {
		listen 127.0.0.1:$PORT;
		location / {
			fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME $ROOT\$fastcgi_script_name;
		}
	}
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$RUN" -c "$RUN/nginx.conf"
echo "Open http://127.0.0.1:$PORT/UID02605A.aspx?ZZLiveBlock=DEMO"
