-- User database of the locations used for the interpolation of monthly values (copied to the
-- user directory at start). stnuser2013.sqlite is made from this file:
--   sqlite3 stnuser2013.sqlite < stnuser2013.sql
CREATE TABLE KS_USER (id INTEGER PRIMARY KEY AUTOINCREMENT, SNamedb TEXT, guid TEXT UNIQUE, lat REAL, lon REAL, alt REAL,
  gh_1 REAL, gh_2 REAL, gh_3 REAL, gh_4 REAL, gh_5 REAL, gh_6 REAL, gh_7 REAL, gh_8 REAL, gh_9 REAL, gh_10 REAL, gh_11 REAL, gh_12 REAL);
