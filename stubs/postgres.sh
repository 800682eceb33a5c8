#!/usr/bin/env bash
# Stand-in for SQL Server: the product's database is SQL Server, which can't be had on these
# machines, so a local PostgreSQL from Debian's package takes its place. Installs the package when
# it is missing, starts the local cluster and makes the login that appsettings.json names.
set -e
if ! ls /usr/lib/postgresql/*/bin/pg_ctl >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main
pg_ctlcluster "$version" main status >/dev/null 2>&1 || pg_ctlcluster "$version" main start
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'program'\"" | grep -q 1 ||
    su postgres -c "psql -c \"CREATE ROLE program LOGIN CREATEDB PASSWORD 'program'\""
