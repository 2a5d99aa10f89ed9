-- The kiosk tables that clsKioskRollPrt reads the printer's port and speed from.
-- kiosk: a kiosk's printer port as a number (3 for COM3) and its speed ("9600" or "9600 bps").
CREATE TABLE IF NOT EXISTS kiosk (
  KioskCOM VARCHAR(64) NOT NULL PRIMARY KEY,
  KioskJprinterPort VARCHAR(16),
  KioskJportSpeed VARCHAR(16)
);

-- kioskibwon: an admission kiosk's full printer port name in kib_etc1 and its speed in kib_etc4.
CREATE TABLE IF NOT EXISTS kioskibwon (
  kib_com VARCHAR(64) NOT NULL PRIMARY KEY,
  kib_etc1 VARCHAR(255),
  kib_etc4 VARCHAR(16)
);
