#!/usr/bin/env bash
# Сборка и все тесты на чистой копии: ставит недостающее (apt), запускает заглушку сервера БД,
# собирает решение и прогоняет тесты под Mono (окна - под Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
missing=()
command -v mono >/dev/null || missing+=(mono-complete)
command -v xvfb-run >/dev/null || missing+=(xvfb xauth)
[ -x /usr/lib/postgresql/15/bin/postgres ] || missing+=(postgresql)
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" </dev/null
fi
export MONO_IOMAP=all
bash stubs/oracle-server/server.sh start
trap 'bash stubs/oracle-server/server.sh stop' EXIT
dotnet build BackEnd.slnx
xvfb-run -a dotnet test tests/Tests.csproj --no-build
