#!/usr/bin/env bash
# Starts this machine's PostgreSQL 15 and makes the app's role and databases, with the schema loaded
# (evterel for the app, evterel_test for the tests). Safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
command -v pg_ctlcluster >/dev/null || { apt-get update && apt-get install -y postgresql; }
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtA $*"; }
[ -n "$(as_postgres "-c \"select 1 from pg_roles where rolname = 'evterel'\"")" ] ||
    as_postgres "-c \"create role evterel login password 'evterel'\""
for db in evterel evterel_test; do
    [ -n "$(as_postgres "-c \"select 1 from pg_database where datname = '$db'\"")" ] ||
        as_postgres "-c \"create database $db owner evterel\""
    PGPASSWORD=evterel PGOPTIONS="-c client_min_messages=warning" psql -v ON_ERROR_STOP=1 -q -h localhost -U evterel -d "$db" -f src/DAL/schema.sql
done
