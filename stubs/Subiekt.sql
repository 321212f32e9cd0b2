-- Stand-in for Subiekt GT's SQL Server database: only the tables and columns that SumatorZD reads and SFERA's
-- stand-in writes, in SQLite, with a few sample rows. adr_TypAdresu 1 is a contractor's main address;
-- dok_Typ 15 is an order to a supplier (ZD), 16 an order from a customer (ZK).
CREATE TABLE kh__Kontrahent (kh_Id INTEGER PRIMARY KEY, kh_Symbol VARCHAR(20));
CREATE TABLE adr__Ewid (adr_Id INTEGER PRIMARY KEY, adr_IdObiektu INTEGER, adr_TypAdresu INTEGER,
  adr_Nazwa VARCHAR(50), adr_Adres VARCHAR(60), adr_Miejscowosc VARCHAR(40));
CREATE TABLE dok__Dokument (dok_Id INTEGER PRIMARY KEY, dok_Typ INTEGER, dok_Nr INTEGER, dok_NrPelny VARCHAR(30),
  dok_DataWyst DATETIME, dok_OdbiorcaId INTEGER, dok_PersonelId INTEGER);
CREATE TABLE dok_Pozycja (ob_Id INTEGER PRIMARY KEY, ob_DokHanId INTEGER, ob_TowId INTEGER, ob_Ilosc NUMERIC);

INSERT INTO kh__Kontrahent VALUES (1, 'HURT'), (2, 'ALFA'), (3, 'BETA'), (4, 'DELTA');
INSERT INTO adr__Ewid VALUES
  (1, 1, 1, 'Budmat Hurtownia', 'ul. Długa 5', 'Warszawa'),
  (2, 1, 2, 'Budmat Magazyn', 'ul. Krótka 1', 'Wieliczka'),
  (3, 2, 1, 'Zakład Alfa', 'ul. Polna 12', 'Kraków'),
  (4, 3, 1, 'Beta S.A.', 'ul. Leśna 3', 'Lublin'),
  (5, 4, 1, 'Delta Sp. z o.o.', 'al. Wodna 7', 'Gdańsk');
INSERT INTO dok__Dokument VALUES
  (1, 15, 1, 'ZD 1/2026', '2026-12-01', 1, 1),
  (2, 15, 2, 'ZD 2/2026', '2026-12-02', 2, 1),
  (3, 15, 3, 'ZD 3/2026', '2026-12-03', 4, 1),
  (4, 16, 1, 'ZK 1/2026', '2026-12-04', 3, 1);
INSERT INTO dok_Pozycja VALUES (1, 1, 10, 5), (2, 1, 11, 2), (3, 2, 10, 3), (4, 2, 12, 4), (5, 3, 11, 1.5), (6, 4, 10, 9);
