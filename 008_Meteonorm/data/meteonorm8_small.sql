-- Location database of the climate program, in its smallest form: a few weather stations,
-- cities, Swiss cities and one design reference year, with the columns LocationsImporter and
-- LocationRepository read. meteonorm8_small.sqlite is made from this file:
--   sqlite3 meteonorm8_small.sqlite < meteonorm8_small.sql
-- Izzonedb holds the time zone with inverted sign (UTC+1 is -1); Lokaldb the situation
-- (0 open, 4 city); Stypdb the LocationDBTypes value.
CREATE TABLE dorlatra0xt_stations (ID INTEGER PRIMARY KEY, snamedb TEXT, lat REAL, lon REAL, alt REAL, Izzonedb REAL,
  Lokaldb INTEGER, wmonr REAL, Stypdb INTEGER, g1yearbeg INTEGER, g1yearend INTEGER, g2yearbeg INTEGER, g2yearend INTEGER,
  tyearbeg INTEGER, tyearend INTEGER, yn_gh1 INTEGER, yn_gh2 INTEGER, yn_ta1 INTEGER, yn_ta2 INTEGER, yn_ff1 INTEGER, yn_ff2 INTEGER,
  yn_dd INTEGER, yn_rr1 INTEGER, yn_rr2 INTEGER, yn_td1 INTEGER, yn_td2 INTEGER, yn_rd INTEGER, yn_sd INTEGER);
INSERT INTO dorlatra0xt_stations VALUES (1, 'Bern-Zollikofen', 46.99, 7.46, 553, -1, 0, 66310, 1, 1981, 2000, 1991, 2010, 2000, 2019, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
INSERT INTO dorlatra0xt_stations VALUES (2, 'Zuerich-Fluntern', 47.38, 8.57, 556, -1, 4, 66600, 1, 1981, 2000, 1991, 2010, 2000, 2019, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
INSERT INTO dorlatra0xt_stations VALUES (3, 'Geneve-Cointrin', 46.25, 6.13, 411, -1, 0, 67000, 1, 1981, 2000, 1991, 2010, 2000, 2019, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
INSERT INTO dorlatra0xt_stations VALUES (4, 'Madrid', 40.41, -3.68, 667, -1, 4, 82210, 1, 1981, 2000, 1991, 2010, 2000, 2019, 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0);
INSERT INTO dorlatra0xt_stations VALUES (5, 'New York JFK', 40.65, -73.78, 4, 5, 0, 744860, 1, 1981, 2000, 1991, 2010, 2000, 2019, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0);
INSERT INTO dorlatra0xt_stations VALUES (6, 'Saentis', 47.25, 9.34, 2502, -1, 0, 66800, 2, 0, 0, 0, 0, 2000, 2019, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1);

CREATE TABLE dorlatra0xt_gh (wmonr REAL, y2 REAL, src INTEGER);
INSERT INTO dorlatra0xt_gh VALUES (66310, 2000, 1);
INSERT INTO dorlatra0xt_gh VALUES (66310, 2010, 2);
INSERT INTO dorlatra0xt_gh VALUES (66600, 2010, 1);
INSERT INTO dorlatra0xt_gh VALUES (82210, 2010, 2);

CREATE TABLE mn50_cities (SIndexdb INTEGER PRIMARY KEY, snamedb TEXT, lat REAL, lon REAL, alt REAL, Izzonedb REAL, Lokaldb REAL);
INSERT INTO mn50_cities VALUES (400, 'Sydney', -33.87, 151.21, 19, -10, 4);
INSERT INTO mn50_cities VALUES (1288, 'London', 51.51, -0.13, 11, 0, 4);
INSERT INTO mn50_cities VALUES (1524, 'Berlin', 52.52, 13.40, 34, -1, 4);
INSERT INTO mn50_cities VALUES (2182, 'Tokyo', 35.68, 139.77, 6, -9, 4);
INSERT INTO mn50_cities VALUES (2460, 'Paris', 48.86, 2.35, 35, -1, 4);
INSERT INTO mn50_cities VALUES (3001, 'Nairobi', -1.29, 36.82, 1661, -3, 0);

CREATE TABLE KS_TREG7 (SIndexdb INTEGER PRIMARY KEY, snamedb TEXT, lat REAL, lon REAL, alt REAL, Izzonedb REAL, Lokaldb REAL);
INSERT INTO KS_TREG7 VALUES (7001, 'Luzern', 47.05, 8.31, 436, -1, 4);
INSERT INTO KS_TREG7 VALUES (7002, 'Basel', 47.56, 7.59, 260, -1, 4);

CREATE TABLE DRY_Stations (SIndexdb REAL, snamedb TEXT, lat REAL, lon REAL, alt REAL, Izzonedb REAL, Lokaldb REAL,
  IZRMdb REAL, Skuerzeldb TEXT, STypdb REAL, wmo REAL, MetBasdb TEXT);
INSERT INTO DRY_Stations VALUES (50, 'Bern-Liebefeld DRY', 46.93, 7.42, 565, 1, 0, 0, 'BER', 1, 66310, '1984-2003');
INSERT INTO DRY_Stations VALUES (130, 'Lugano DRY', 46.00, 8.96, 273, 1, 0, 0, 'LUG', 11, 67700, '1991-2010');
