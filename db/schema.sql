-- Tables of the designer's database (shop) and of the shop on the server (shop_server).
-- Run again, each table is built anew empty; db/seed.sql fills them.
SET NAMES utf8mb4;

DROP TABLE IF EXISTS DSG_SQLConfig;
CREATE TABLE DSG_SQLConfig (
  Section VARCHAR(200) NOT NULL,
  ValueName VARCHAR(200) NOT NULL,
  Value TEXT NULL,
  PRIMARY KEY (Section, ValueName)
);
