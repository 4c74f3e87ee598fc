#!/usr/bin/env bash
# Stand-in for the customs system's SQL Server: starts Debian's PostgreSQL 15 on this machine, creates
# the program's role and database, and loads the schema and the stand-in data afresh. Run as root.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! pg_ctlcluster 15 main status >/dev/null 2>&1; then
    # a server killed with its machine leaves its socket lock behind, which blocks the next start
    rm -f /var/run/postgresql/.s.PGSQL.5432 /var/run/postgresql/.s.PGSQL.5432.lock
    pg_ctlcluster 15 main start
fi
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
select 'create role alpha login password ''alpha''' where not exists (select from pg_roles where rolname = 'alpha') \gexec
drop database if exists alpha;
create database alpha owner alpha;
SQL
PGPASSWORD=alpha psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U alpha -d alpha -f AlphaProcesoIXRONEXDA/sql/schema.sql -f stubs/datos.sql
