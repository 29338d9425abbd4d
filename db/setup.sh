#!/usr/bin/env bash
# Starts MariaDB where it is not running, creates the databases shop (the designer's) and
# shop_server (the shop on the web server) and their user, and loads schema, procedures and seed
# into both. Run again, it leaves a working database behind.
set -euo pipefail
cd "$(dirname "$0")"

if ! mysqladmin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
  for _ in $(seq 1 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
  mysqladmin ping --silent >/dev/null
fi

mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS shop CHARACTER SET utf8mb4 COLLATE utf8mb4_czech_ci;
CREATE DATABASE IF NOT EXISTS shop_server CHARACTER SET utf8mb4 COLLATE utf8mb4_czech_ci;
CREATE USER IF NOT EXISTS 'shop'@'127.0.0.1' IDENTIFIED BY 'shop';
CREATE USER IF NOT EXISTS 'shop'@'localhost' IDENTIFIED BY 'shop';
GRANT ALL PRIVILEGES ON shop.* TO 'shop'@'127.0.0.1', 'shop'@'localhost';
GRANT ALL PRIVILEGES ON shop_server.* TO 'shop'@'127.0.0.1', 'shop'@'localhost';
-- The licence's count of concurrent users reads every account's sessions on the database.
GRANT PROCESS ON *.* TO 'shop'@'127.0.0.1', 'shop'@'localhost';
FLUSH PRIVILEGES;
SQL

for database in shop shop_server; do
  for file in schema.sql procedures.sql seed.sql; do
    [ -f "$file" ] && mysql --default-character-set=utf8mb4 "$database" < "$file"
  done
done
echo "MariaDB ready: databases shop and shop_server, user shop"
