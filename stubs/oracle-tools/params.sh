# Заменитель (stand-in): разбор параметров exp/imp вида ключ=значение для заменителей exp и imp.
# userid=ПОЛЬЗОВАТЕЛЬ/ПАРОЛЬ[@ХОСТ[:ПОРТ][/БД]]; по умолчанию 127.0.0.1, 1521, xe.
for arg in "$@"; do
    value=${arg#*=}
    case ${arg%%=*} in
        userid|USERID) userid=$value ;;
        file|FILE) file=$value ;;
        log|LOG) logfile=$value ;;
        owner|OWNER) owner=$value ;;
    esac
done
user=${userid%%/*}
rest=${userid#*/}
export PGPASSWORD=${rest%%@*}
addr=""
[[ $rest == *@* ]] && addr=${rest#*@}
db=xe
[[ $addr == */* ]] && db=${addr#*/} && addr=${addr%%/*}
port=1521
[[ $addr == *:* ]] && port=${addr#*:} && addr=${addr%%:*}
host=${addr:-127.0.0.1}
owner=${owner:-$user}
