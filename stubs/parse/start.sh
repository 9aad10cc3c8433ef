#!/usr/bin/env bash
# Starts the app's cloud on this machine: PostgreSQL with PostGIS, parse-server on localhost:1337/parse
# (log: parse-server.log beside this script), and the sample data (seed.json), loaded once. Safe to run twice.
set -euo pipefail
cd "$(dirname "$0")"
export PARSE_APP_ID=${PARSE_APP_ID:-valdalor} PARSE_MASTER_KEY=${PARSE_MASTER_KEY:-valdalor-master}
export PARSE_SERVER_URL=${PARSE_SERVER_URL:-http://localhost:1337/parse}

if ! dpkg -s postgresql-15-postgis-3 >/dev/null 2>&1; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql-15-postgis-3 >/dev/null
fi
[ -d node_modules/parse-server ] || npm ci --no-audit --no-fund --loglevel=error

pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h localhost; do sleep 0.5; done
psql_() { su postgres -c "psql -qtAc \"$1\""; }
[ "$(psql_ "SELECT 1 FROM pg_roles WHERE rolname='parse'")" = 1 ] || psql_ "CREATE ROLE parse LOGIN SUPERUSER PASSWORD 'parse'"
[ "$(psql_ "SELECT 1 FROM pg_database WHERE datname='valdalor'")" = 1 ] || psql_ "CREATE DATABASE valdalor OWNER parse"
su postgres -c "psql -qd valdalor -c 'CREATE EXTENSION IF NOT EXISTS postgis'"

if ! curl -sf "$PARSE_SERVER_URL/health" >/dev/null; then
  nohup node_modules/.bin/parse-server --appId "$PARSE_APP_ID" --masterKey "$PARSE_MASTER_KEY" \
    --databaseURI postgres://parse:parse@localhost:5432/valdalor --serverURL "$PARSE_SERVER_URL" \
    --port 1337 --mountPath /parse > parse-server.log 2>&1 < /dev/null &
  for i in $(seq 120); do curl -sf "$PARSE_SERVER_URL/health" >/dev/null && break; sleep 0.5; done
  curl -sf "$PARSE_SERVER_URL/health" >/dev/null || { tail -20 parse-server.log; exit 1; }
fi
node seed.js
echo "cloud ready at $PARSE_SERVER_URL"
