#!/bin/bash
# Starts the PostgreSQL that the library needs: installs it from Debian's packages where it is
# missing, starts it, creates the role and database iot (password iot) and loads schema.sql
# where the tables are missing.
set -e
cd "$(dirname "$0")"
compgen -G "/usr/lib/postgresql/*/bin/postgres" >/dev/null || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql; }
[ -n "$(pg_lsclusters -h)" ] || pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -1)" main
read -r version cluster _ < <(pg_lsclusters -h)
pg_ctlcluster "$version" "$cluster" status >/dev/null || pg_ctlcluster "$version" "$cluster" start
as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -tAc "$1"; }
[ -n "$(as_postgres "select 1 from pg_roles where rolname = 'iot'")" ] || as_postgres "create role iot login password 'iot'"
[ -n "$(as_postgres "select 1 from pg_database where datname = 'iot'")" ] || as_postgres "create database iot owner iot"
export PGPASSWORD=iot PGOPTIONS="-c client_min_messages=warning"
iot() { psql -h localhost -U iot -d iot -v ON_ERROR_STOP=1 -q "$@"; }
[ "$(iot -tAc "select count(*) from pg_tables where schemaname = 'public' and tablename in ('area', 'iot_company', 'iot_apilog',
  'iot_emailvalidationlog', 'iot_loginlog', 'iot_user', 'iot_usergroup', 'iot_userlog', 'iot_ssiotdictionary', 'iot_ssiotdictionarypower')")" = 10 ] \
  || iot -f schema.sql
