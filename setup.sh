#!/usr/bin/env bash
# Installs what the program, its stand-ins and tests need, starts PostgreSQL, loads the database
# once, builds, and installs the dbsrv10 stand-in in /Program Files/SQLAny10. Safe to run again.
set -e
cd "$(dirname "$0")"
packages="mono-devel xvfb xauth postgresql psmisc chromium"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
service postgresql start
if ! runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'callhistory'" | grep -q 1; then
    runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 < src/callhistory.sql
fi
dotnet build src
dotnet build stubs/dbsrv10 -o "/Program Files/SQLAny10"
