#!/usr/bin/env bash
# Installs PostgreSQL where it is absent, starts it, creates afresh the role and the database that
# src/config.xml names (its password decrypted with dbKey) and loads db/schema.sql.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v pg_ctlcluster >/dev/null || ! command -v openssl >/dev/null; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql openssl
fi
read -r ver cluster _ < <(pg_lsclusters -h)
pg_ctlcluster "$ver" "$cluster" status >/dev/null || pg_ctlcluster "$ver" "$cluster" start
export PGOPTIONS="-c client_min_messages=warning"

node() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" src/config.xml; }
conn=$(node dbConnStr)
part() { tr ';' '\n' <<<"$conn" | sed -n "s/^ *$1 *= *//p"; }
host=$(part Host); port=$(part Port); db=$(part Database); user=$(part Username)
key=$(printf %s "$(node dbKey)" | openssl md5 -r | cut -d' ' -f1)
pass=$(printf '%s\n' "${conn#*Password=}" | openssl enc -d -des-ede -K "$key" -a -A)

runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -p "$port" -v db="$db" -v user="$user" -v pass="$pass" <<'SQL'
drop database if exists :"db";
drop role if exists :"user";
create role :"user" login password :'pass';
create database :"db" owner :"user" encoding 'UTF8' template template0;
SQL
PGPASSWORD="$pass" psql -q -v ON_ERROR_STOP=1 -h "$host" -p "$port" -U "$user" -d "$db" -f db/schema.sql
echo "database $db ready on $host:$port"
