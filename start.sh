#!/bin/bash
# Starts the site on http://127.0.0.1:8080/login.aspx: Mono's FastCGI server behind nginx, both on
# 127.0.0.1. Creates App_Data/lawoa.db from App_Data/schema.sql when it is missing. Ctrl-C (or a
# TERM signal) ends both servers by their process ids.
# Settings (environment): LAWOA_PORT (8080), LAWOA_FCGI_PORT (LAWOA_PORT + 1000),
# LAWOA_SITE_ROOT (LawOA.Web/src), LAWOA_RUN_DIR (.run: nginx config, temp files, logs).
set -e
cd "$(dirname "$0")"
SITE_ROOT="$(realpath "${LAWOA_SITE_ROOT:-LawOA.Web/src}")"
PORT="${LAWOA_PORT:-8080}"
FCGI_PORT="${LAWOA_FCGI_PORT:-$((PORT + 1000))}"
RUN_DIR="$(realpath -m "${LAWOA_RUN_DIR:-.run}")"
mkdir -p "$RUN_DIR" "$SITE_ROOT/misdata"
if [ ! -f "$SITE_ROOT/App_Data/lawoa.db" ]; then
    sqlite3 "$SITE_ROOT/App_Data/lawoa.db" < "$SITE_ROOT/App_Data/schema.sql"
fi
cat > "$RUN_DIR/nginx.conf" <<EOF
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx_error.log;
events { worker_connections 256; }
http {
    access_log off;
    client_max_body_size 50m;
    client_body_temp_path $RUN_DIR/client_body;
    fastcgi_temp_path $RUN_DIR/fastcgi;
    proxy_temp_path $RUN_DIR/proxy;
    uwsgi_temp_path $RUN_DIR/uwsgi;
    scgi_temp_path $RUN_DIR/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE_ROOT;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
EOF
fastcgi-mono-server4 /applications=/:"$SITE_ROOT" /socket=tcp:127.0.0.1:$FCGI_PORT >> "$RUN_DIR/mono.log" 2>&1 &
MONO_PID=$!
nginx -q -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" -g 'daemon off;' &
NGINX_PID=$!
stop() {
    kill "$NGINX_PID" "$MONO_PID" 2>/dev/null || true
    wait "$NGINX_PID" "$MONO_PID" 2>/dev/null || true
    exit 0
}
trap stop INT TERM
echo "LawOA: http://127.0.0.1:$PORT/login.aspx (stop with Ctrl-C)"
wait -n "$NGINX_PID" "$MONO_PID" || true
stop
