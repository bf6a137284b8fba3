#!/usr/bin/env bash
# Builds the site if needed and starts it: nginx on 127.0.0.1:$SOLNORO_PORT (default 8080) passing every
# request to fastcgi-mono-server4 (on 127.0.0.1:$SOLNORO_PORT+1), which runs src/Solnoro.WebApp on Mono. Ctrl-C stops both.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
site="$root/src/Solnoro.WebApp"
port="${SOLNORO_PORT:-8080}"
fcgi_port=$((port + 1))
run="$root/.run"
mkdir -p "$run"

if [ ! -f "$site/bin/Solnoro.WebApp.dll" ] || [ -n "$(find "$root/src" "$root/stubs" -newer "$site/bin/Solnoro.WebApp.dll" \( -name '*.cs' -o -name '*.csproj' \) -print -quit)" ]; then
    dotnet build "$site/Solnoro.WebApp.csproj" -nologo -v quiet
fi

cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $run/nginx-access.log;
    client_max_body_size 200m;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fcgi_port;
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi_port /loglevels=Standard > "$run/fastcgi.log" 2>&1 &
fcgi=$!
trap 'kill $fcgi 2>/dev/null; kill $(cat "$run/nginx.pid" 2>/dev/null) 2>/dev/null' EXIT INT TERM
echo "Solnoro on http://127.0.0.1:$port/"
nginx -c "$run/nginx.conf"
