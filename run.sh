#!/bin/bash
# ./run.sh build | start | stop | test  (see README.md)
# The site (src/) runs on Mono's ASP.NET under fastcgi-mono-server4, with nginx in front on 127.0.0.1:$PORT.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
RUN=${RUN_DIR:-/tmp/backend-site-$PORT}

build() {
  local packages="curl mono-devel libmono-sqlite4.0-cil mono-fastcgi-server4 nginx-light python3-pytest python3-requests python3-selenium chromium chromium-driver"
  if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
  fi
  if [ ! -f "$ROOT/tools/roslyn/vbc.exe" ]; then
    dotnet restore "$ROOT/tools/roslyn.csproj" --packages "$ROOT/tools/packages"
    cp -r "$ROOT/tools/packages/microsoft.net.compilers.toolset/4.14.0/tasks/net472" "$ROOT/tools/roslyn"
  fi
  mkdir -p "$ROOT/src/bin"
  mcs -nologo -target:library -r:System.Web.dll -r:System.Data.dll -out:"$ROOT/src/bin/Telerik.Web.UI.dll" "$ROOT/stubs/Telerik.Web.UI.cs"
  mcs -nologo -target:library -out:"$ROOT/src/bin/LicenseServer.dll" "$ROOT/stubs/LicenseServer.cs"
  (cd "$ROOT" && npm ci --no-audit --no-fund --loglevel=error)
  local js="$ROOT/src/App_JScript" npm="$ROOT/node_modules"
  cp "$npm/jquery/jquery.min.js" "$js/jquery-1.9.1.min.js"
  cp "$npm/clipboard/dist/clipboard.min.js" "$js/clipboard.min.js"
  cat "$npm/pace-js/pace.min.js" "$js/cs_library.js" > "$js/cs_library-8136.min.js"
}

start() {
  mkdir -p "$RUN"
  cat > "$RUN/nginx.conf" <<EOF
pid $RUN/nginx.pid;
error_log $RUN/nginx.err;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  client_max_body_size 50m;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT/src;
    charset utf-8;
    location ~* ^/(App_Data|App_Code|bin)/ { return 404; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
EOF
  PATH="$ROOT/tools:$PATH" VBNC_SHIM_LOG="$RUN/vbnc.log" nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" \
    /socket=tcp:127.0.0.1:$((PORT + 1)) > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
  nginx -e "$RUN/nginx.err" -c "$RUN/nginx.conf"
  for _ in $(seq 1 240); do   # the first request compiles App_Code and the page
    [ "$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/folder.aspx")" = 200 ] && { echo "site: http://127.0.0.1:$PORT/folder.aspx?FolderID=1"; return; }
    sleep 0.5
  done
  echo "site did not start: see $RUN" >&2; return 1
}

stop() {
  [ -f "$RUN/nginx.pid" ] && nginx -e "$RUN/nginx.err" -c "$RUN/nginx.conf" -s stop
  local pid
  pid=$(cat "$RUN/fastcgi.pid" 2>/dev/null) && kill "$pid" && while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
  rm -f "$RUN/fastcgi.pid"
}

case ${1:-} in
  build) build ;;
  start) start ;;
  stop) stop ;;
  test)
    build
    export BACKEND_DB="$RUN/test.db" SITE_URL="http://127.0.0.1:$PORT/"
    rm -f "$BACKEND_DB"
    trap stop EXIT
    start
    /usr/bin/python3 -m pytest -q "$ROOT/tests" ;;
  *) echo "usage: $0 build|start|stop|test" >&2; exit 2 ;;
esac
