#!/usr/bin/env bash
# Starts BraviRa for use:  ./site.sh start [PORT]   (default 8080; serves src/ on http://127.0.0.1:PORT/)
#                 stops it: ./site.sh stop [PORT]
# On a new machine it installs the Debian packages it needs, starts PostgreSQL, creates the
# database "bravira" from db/ when it is missing, and builds. test.sh uses the same steps.
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
DB_USER=bravira
DB_PASSWORD=bravira

install_packages() {
    local missing
    missing=$(for p in mono-complete mono-fastcgi-server4 nginx-light postgresql curl; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
    if [ -n "$missing" ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $missing
    fi
}

start_postgres() {
    service postgresql start >/dev/null
    until su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1; do sleep 1; done
    su postgres -c "psql -qAtc \"select 1 from pg_roles where rolname='$DB_USER'\"" | grep -q 1 ||
        su postgres -c "psql -qc \"create role $DB_USER login password '$DB_PASSWORD'\""
}

# create_database NAME [fresh]: creates NAME from db/ when it is missing (or always, with fresh).
create_database() {
    local name=$1
    if [ "${2:-}" = fresh ]; then su postgres -c "dropdb --if-exists $name"; fi
    if ! su postgres -c "psql -qAtc \"select 1 from pg_database where datname='$name'\"" | grep -q 1; then
        su postgres -c "createdb -O $DB_USER $name"
        for f in "$ROOT/stubs/SqlServerOnPostgres/setup.sql" "$ROOT/db/schema.sql" "$ROOT/db/seed.sql"; do
            PGPASSWORD=$DB_PASSWORD psql -h 127.0.0.1 -U $DB_USER -d "$name" -q -v ON_ERROR_STOP=1 -f "$f"
        done
    fi
}

build() {
    dotnet build "$ROOT/src/BraviRa.csproj" -nologo -v q
}

# start_site APPDIR PORT: fastcgi-mono-server4 on PORT+1000 behind nginx on 127.0.0.1:PORT.
start_site() {
    local app=$1 port=$2 run=/tmp/bravira-$2
    stop_site "$port"
    mkdir -p "$run"
    cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $app;
        location / {
            index Default.aspx;
            fastcgi_pass 127.0.0.1:$((port + 1000));
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO \$fastcgi_script_name;
            fastcgi_param HTTP_HOST \$host:\$server_port;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    nohup fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:$((port + 1000)) \
        /logfile="$run/fastcgi.log" > "$run/fastcgi.out" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    nginx -c "$run/nginx.conf" -p "$run"
    for _ in $(seq 1 120); do
        case $(curl -s -o /dev/null -w "%{http_code}" "http://127.0.0.1:$port/Ixletor/Default.aspx") in 000|502) ;; *) return 0 ;; esac
        sleep 1
    done
    echo "site on port $port did not answer; see $run" >&2
    return 1
}

stop_site() {
    local run=/tmp/bravira-$1 pid
    for f in "$run/nginx.pid" "$run/fastcgi.pid"; do
        [ -f "$f" ] || continue
        pid=$(cat "$f")
        kill "$pid" 2>/dev/null || true
        for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
        rm -f "$f"
    done
}

if [ "${BASH_SOURCE[0]}" = "$0" ]; then
    port=${2:-8080}
    case "${1:-}" in
        start)
            install_packages
            start_postgres
            create_database bravira
            build
            start_site "$ROOT/src" "$port"
            echo "BraviRa is at http://127.0.0.1:$port/ (stop it with: ./site.sh stop $port)"
            ;;
        stop) stop_site "$port" ;;
        *) echo "usage: ./site.sh start|stop [PORT]" >&2; exit 2 ;;
    esac
fi
