#!/usr/bin/env bash
# Starts the shop site (this folder) on 127.0.0.1: fastcgi-mono-server4 on a local socket and
# nginx on port 8080 (PORT=... to change), both in the background, with their configuration,
# sockets and logs in a temporary directory; prints the address of scripts/shop.aspx and returns.
# Builds the Shop assembly into bin/ first. Run again, it stops the instance it started before
# on the same port. The database comes from db/setup.sh.
set -euo pipefail
cd "$(dirname "$0")"
web=$(pwd)
port=${PORT:-8080}
state="${TMPDIR:-/tmp}/shop-web-$port"

dotnet build ../Shop/Shop.csproj -nologo -v q >/dev/null
mkdir -p bin
cp ../Shop/bin/Debug/net48/*.dll bin/

if [ -d "$state" ]; then
  [ -f "$state/nginx.pid" ] && kill "$(cat "$state/nginx.pid")" 2>/dev/null || true
  [ -f "$state/fastcgi.pid" ] && kill "$(cat "$state/fastcgi.pid")" 2>/dev/null || true
  sleep 1
  rm -rf "$state"
fi
mkdir -p "$state"

cat > "$state/nginx.conf" <<CONF
user root;
worker_processes 1;
pid $state/nginx.pid;
error_log $state/nginx-error.log;
events { worker_connections 64; }
http {
  include /etc/nginx/mime.types;
  access_log $state/nginx-access.log;
  client_body_temp_path $state/body;
  fastcgi_temp_path $state/fastcgi;
  proxy_temp_path $state/proxy;
  uwsgi_temp_path $state/uwsgi;
  scgi_temp_path $state/scgi;
  client_max_body_size 10m;
  server {
    listen 127.0.0.1:$port;
    root $web;
    location ~ ^/(bin|App_Data|App_Code)/ { deny all; }
    location ~ (\.config|\.cs|\.sh|\.ascx)\$ { deny all; }
    location ~ \.(aspx|ashx|asmx|axd)\$ {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass unix:$state/fastcgi.sock;
    }
  }
}
CONF

MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$web" /socket=unix:"$state/fastcgi.sock" \
  /logfile="$state/fastcgi.log" </dev/null >"$state/fastcgi.out" 2>&1 &
echo $! > "$state/fastcgi.pid"
for _ in $(seq 1 30); do [ -S "$state/fastcgi.sock" ] && break; sleep 0.5; done
chmod 666 "$state/fastcgi.sock" 2>/dev/null || true
nginx -c "$state/nginx.conf" -p "$state" 2>>"$state/nginx-error.log"
echo "http://127.0.0.1:$port/scripts/shop.aspx"
