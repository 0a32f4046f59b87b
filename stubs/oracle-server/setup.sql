-- Заглушка (stand-in) словаря сервера Oracle на PostgreSQL: только то, что запрашивает код.
-- Применяется скриптом server.sh к базе xe при каждом запуске (повторно - без вреда).
-- Переменная psql pw - пароль роли sys.

set client_min_messages = warning;
alter role sys password :'pw';

-- Роли Oracle, которые выдаёт код
do $$
declare
    р text;
begin
    foreach р in array array['dba', 'resource', 'connect'] loop
        if not exists (select 1 from pg_roles where rolname = р) then
            execute format('create role %I', р);
        end if;
    end loop;
end
$$;

-- Таблица dual
create table if not exists public.dual (dummy varchar(1));
insert into public.dual select 'X' where not exists (select 1 from public.dual);
grant select on public.dual to public;

-- Пользователь Oracle - роль с входом и схема того же имени; имена, как их показывает Oracle, в верхнем регистре
-- (тип name сравнивается в сопоставлении "C", поэтому перед upper он приводится к сопоставлению базы)
create or replace view public.all_users as
    select upper(r.rolname::text collate "default")::varchar as username, r.oid::bigint::numeric as user_id
    from pg_roles r
    where r.rolcanlogin;

create or replace view public.all_tables as
    select upper(t.schemaname::text collate "default")::varchar as owner, upper(t.tablename::text collate "default")::varchar as table_name
    from pg_tables t;

create or replace view public.all_tab_cols as
    select upper(c.table_schema::text collate "default")::varchar as owner, upper(c.table_name::text collate "default")::varchar as table_name,
           upper(c.column_name::text collate "default")::varchar as column_name, upper(c.data_type)::varchar as data_type,
           c.ordinal_position::numeric as column_id
    from information_schema.columns c;

-- Объекты текущей схемы (схема пользователя, под которым выполняется запрос)
create or replace view public.user_objects as
    select upper(c.relname::text collate "default")::varchar as object_name,
           (case c.relkind when 'r' then 'TABLE' when 'p' then 'TABLE' when 'v' then 'VIEW'
                           when 'm' then 'VIEW' when 'S' then 'SEQUENCE' else 'INDEX' end)::varchar as object_type
    from pg_class c
    where c.relnamespace = current_schema()::regnamespace
      and c.relkind in ('r', 'p', 'v', 'm', 'S', 'i')
      -- последовательность столбца удаляется вместе с таблицей
      and not exists (select 1 from pg_depend d where d.classid = 'pg_class'::regclass and d.objid = c.oid and d.deptype in ('a', 'i'))
    union all
    select upper(p.proname::text collate "default")::varchar, (case p.prokind when 'p' then 'PROCEDURE' else 'FUNCTION' end)::varchar
    from pg_proc p
    where p.pronamespace = current_schema()::regnamespace;

create or replace function public.sys_context(пространство text, параметр text) returns varchar
language sql stable as $$
    select case when lower(пространство) <> 'userenv' then null
                when lower(параметр) = 'server_host' then coalesce(nullif(current_setting('oracle.server_host', true), ''), host(inet_server_addr()))
                when lower(параметр) = 'instance_name' then current_database()
                when lower(параметр) in ('session_user', 'current_user', 'current_schema') then upper(current_user)
           end::varchar
$$;

create or replace view public."v$instance" as
    select sys_context('userenv', 'instance_name') as instance_name, sys_context('userenv', 'server_host') as host_name;

create or replace function public.nvl(значение anycompatible, замена anycompatible) returns anycompatible
language sql immutable as $$ select coalesce(значение, замена) $$;

-- decode(выражение, искомое1, результат1, ... [, по_умолчанию]) для строк. Без совпадения и без значения
-- по умолчанию - пустая строка: в Oracle она и есть null, а сцепление || в Oracle null пропускает
create or replace function public.decode(выражение text, variadic пары text[]) returns text
language plpgsql immutable as $$
declare
    и int := 1;
begin
    while и < coalesce(array_length(пары, 1), 0) loop
        if выражение is not distinct from пары[и] then
            return пары[и + 1];
        end if;
        и := и + 2;
    end loop;
    if и = array_length(пары, 1) then
        return пары[и];
    end if;
    return '';
end
$$;

grant select on public.all_users, public.all_tables, public.all_tab_cols, public.user_objects, public."v$instance" to public;

create schema if not exists dbms_assert;
grant usage on schema dbms_assert to public;

create or replace function dbms_assert.simple_sql_name(имя text) returns varchar
language plpgsql immutable as $$
begin
    if имя is null or not (имя ~ '^[[:alpha:]][[:alnum:]_$#]*$' or имя ~ '^"[^"]+"$') then
        raise exception 'ORA-44003: invalid SQL name' using errcode = '42602';
    end if;
    return имя;
end
$$;

-- Операторы create/alter/drop user, которых в PostgreSQL нет: строятся здесь по параметрам.
-- Имя приводится к нижнему регистру только в латинице - так PostgreSQL сам приводит имена без кавычек
create or replace function public.oracle_name(имя text) returns text
language sql immutable as $$ select translate(имя, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') $$;

create or replace function public.oracle_create_user(имя text, пароль text) returns void
language plpgsql as $$
begin
    execute format('create role %I login password %L', oracle_name(имя), пароль);
    execute format('create schema %I authorization %I', oracle_name(имя), oracle_name(имя));
end
$$;

create or replace function public.oracle_alter_user(имя text, пароль text) returns void
language plpgsql as $$
begin
    execute format('alter role %I password %L', oracle_name(имя), пароль);
end
$$;

create or replace function public.oracle_drop_user(имя text) returns void
language plpgsql as $$
begin
    execute format('drop schema if exists %I cascade', oracle_name(имя));
    execute format('drop owned by %I cascade', oracle_name(имя));
    execute format('drop role %I', oracle_name(имя));
end
$$;

revoke execute on function public.oracle_create_user(text, text), public.oracle_alter_user(text, text), public.oracle_drop_user(text) from public;

-- Как в Oracle, владелец таблицы или представления - пользователь, в схеме которого оно создано,
-- и когда его создает DBA (иначе сам пользователь, например его exp, не может их прочитать)
create or replace function public.oracle_owner() returns event_trigger
language plpgsql as $$
declare
    объект record;
begin
    for объект in select * from pg_event_trigger_ddl_commands() where object_type in ('table', 'view') loop
        if (select rolsuper from pg_roles where rolname = current_user)
           and exists (select 1 from pg_roles where rolname = объект.schema_name and rolname <> current_user) then
            execute format('alter %s %s owner to %I', объект.object_type, объект.object_identity, объект.schema_name);
        end if;
    end loop;
end
$$;

drop event trigger if exists oracle_owner;
create event trigger oracle_owner on ddl_command_end when tag in ('CREATE TABLE', 'CREATE VIEW')
    execute function public.oracle_owner();
