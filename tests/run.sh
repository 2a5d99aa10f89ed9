#!/bin/bash
# Builds the library and runs its tests: starts Debian's MariaDB when none answers, loads
# src/schema.sql into the database wellalin_test, builds the serial printer stand-in, then runs
# dotnet test under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
if ! mysqladmin ping >/dev/null 2>&1; then
    (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS wellalin_test; CREATE USER IF NOT EXISTS 'kiosk'@'localhost' IDENTIFIED BY 'kiosk'; GRANT ALL ON wellalin_test.* TO 'kiosk'@'localhost';"
mysql wellalin_test < src/schema.sql
stubs/serialprinter/printer.sh
export KIOSK_DB="Server=localhost;Uid=kiosk;Pwd=kiosk;SslMode=None" KIOSK_DBDIR=wellalin_test
LD_PRELOAD=$PWD/stubs/serialprinter/ptymodem.so xvfb-run -a dotnet test tests
