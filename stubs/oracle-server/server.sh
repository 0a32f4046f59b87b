#!/bin/bash
# Заглушка (stand-in) сервера Oracle: кластер PostgreSQL 15, к которому обращается
# заглушка сборки Oracle.DataAccess. Настоящего сервера Oracle здесь нет.
#
#   server.sh start   создаёт (при первом запуске) и запускает кластер; уже запущен - ничего не делает
#   server.sh stop    останавливает кластер
#
# Настройки (переменные окружения):
#   ORACLE_STANDIN_DATA          каталог данных кластера (вне git), по умолчанию <временный каталог>/oracle-standin-1521
#   ORACLE_STANDIN_SYS_PASSWORD  пароль роли sys, по умолчанию sys
# Слушает 127.0.0.1:1521, база xe, суперпользователь sys.
set -euo pipefail

SCRIPT_DIR=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
PGBIN=/usr/lib/postgresql/15/bin
PORT=1521
DATA=${ORACLE_STANDIN_DATA:-$(dirname "$(mktemp -u)")/oracle-standin-$PORT}
PASSWORD=${ORACLE_STANDIN_SYS_PASSWORD:-sys}

# PostgreSQL не работает от root: от root всё выполняется под пользователем postgres
as_postgres() {
    if [ "$(id -u)" = 0 ]; then
        runuser -u postgres -- "$@"
    else
        "$@"
    fi
}

running() {
    [ -f "$DATA/PG_VERSION" ] && as_postgres "$PGBIN/pg_ctl" status -D "$DATA" >/dev/null 2>&1
}

action=${1:-}
case "$action" in
start)
    if [ ! -x "$PGBIN/postgres" ]; then
        DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql </dev/null
    fi
    if ! running; then
        if [ ! -f "$DATA/PG_VERSION" ]; then
            mkdir -p "$DATA"
            if [ "$(id -u)" = 0 ]; then chown postgres: "$DATA"; fi
            chmod 700 "$DATA"
            as_postgres "$PGBIN/initdb" -D "$DATA" -U sys --encoding=UTF8 --locale=C.UTF-8 \
                --auth-local=trust --auth-host=scram-sha-256 >/dev/null
            {
                echo "listen_addresses = '127.0.0.1'"
                echo "port = $PORT"
                echo "unix_socket_directories = '$DATA'"
            } | as_postgres tee -a "$DATA/postgresql.conf" >/dev/null
        fi
        # имя машины для sys_context('userenv','server_host') и v$instance: localhost, так как
        # сервер слушает только 127.0.0.1 (Mono сопоставляет имени машины адрес ее сетевого интерфейса),
        # а менеджер схем пишет это имя в Приложение.zalnovel, по которому подключается клиент
        as_postgres "$PGBIN/pg_ctl" start -w -t 60 -D "$DATA" -l "$DATA/server.log" \
            -o "-c oracle.server_host=localhost" >/dev/null
    fi
    if ! as_postgres env PGHOST="$DATA" PGPORT=$PORT "$PGBIN/psql" -U sys -d postgres -tAc "select 1 from pg_database where datname = 'xe'" | grep -q 1; then
        as_postgres env PGHOST="$DATA" PGPORT=$PORT "$PGBIN/createdb" -U sys xe
    fi
    as_postgres env PGHOST="$DATA" PGPORT=$PORT "$PGBIN/psql" -U sys -d xe -q -v ON_ERROR_STOP=1 -v pw="$PASSWORD" \
        -f - < "$SCRIPT_DIR/setup.sql"
    echo "Заглушка сервера Oracle запущена: 127.0.0.1:$PORT, база xe, данные $DATA"
    ;;
stop)
    if running; then
        as_postgres "$PGBIN/pg_ctl" stop -w -D "$DATA" -m fast >/dev/null
    fi
    echo "Заглушка сервера Oracle остановлена"
    ;;
*)
    echo "использование: $0 start|stop" >&2
    exit 2
    ;;
esac
