#!/usr/bin/env bash
# Installs what this machine lacks to build, run and test the studio: Mono, Xvfb, MariaDB.
set -euo pipefail
missing=()
command -v mono >/dev/null || missing+=(mono-complete)
command -v xvfb-run >/dev/null || missing+=(xvfb xauth)
command -v mysqld_safe >/dev/null || missing+=(mariadb-server)
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y "${missing[@]}"
fi
# MariaDB on localhost, for the tests that need a server.
if ! mariadb-admin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe --user=mysql >/dev/null 2>&1 &)
  for _ in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
