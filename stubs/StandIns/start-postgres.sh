#!/bin/bash
# Starts PostgreSQL (Debian's postgresql package), the database behind the SQL Server stand-in, and
# sets up its login and database: user nav / password navpw, database navdb, with setup.sql.
# Run as root: ./stubs/StandIns/start-postgres.sh
set -e
version=$(ls /usr/lib/postgresql | sort -n | tail -1)
[ -d "/etc/postgresql/$version/main" ] || pg_createcluster "$version" main
pg_ctlcluster "$version" main status >/dev/null 2>&1 || pg_ctlcluster "$version" main start
su postgres -c "psql -q -c \"DO \\\$\\\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'nav') THEN CREATE ROLE nav LOGIN PASSWORD 'navpw'; END IF; END\\\$\\\$;\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'navdb'\"" | grep -q 1 || su postgres -c "createdb -O nav navdb"
PGPASSWORD=navpw psql -h 127.0.0.1 -U nav -d navdb -q -f "$(dirname "$0")/setup.sql"
