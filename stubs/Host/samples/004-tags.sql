-- Sample tags for `Host control ElleLix.HistClient.UI.aaTagPicker` (part 004): run into the SQL Server
-- stand-in's history database file, e.g.
--   python3 -c "import sqlite3,sys; c=sqlite3.connect(sys.argv[1]); c.executescript(open(sys.argv[2]).read()); c.commit()" <folder>/Runtime.db stubs/Host/samples/004-tags.sql
INSERT INTO IOServer (IOServerKey, ComputerName, ApplicationName) VALUES (1, 'PLANT1', 'DASSIDirect');
INSERT INTO Topic (TopicKey, IOServerKey, Name) VALUES (1, 1, 'Line1');
INSERT INTO Tag (TagName, TagType, Description, IOServerKey, TopicKey, ItemName) VALUES
  ('Line1.Flow', 1, 'Inlet flow', 1, 1, 'F101'),
  ('Line1.Level', 1, 'Tank level', 1, 1, 'L201'),
  ('Line1.Temperature', 1, 'Reactor temperature', 1, 1, 'T301'),
  ('Line1.PumpRunning', 2, 'Feed pump running', 1, 1, 'P401'),
  ('Line1.ValveOpen', 2, 'Outlet valve open', 1, 1, 'V501'),
  ('Line1.BatchName', 3, 'Current batch', 1, 1, 'B601');
INSERT INTO AnalogTag (TagName) VALUES ('Line1.Flow'), ('Line1.Level'), ('Line1.Temperature');
INSERT INTO DiscreteTag (TagName) VALUES ('Line1.PumpRunning'), ('Line1.ValveOpen');
INSERT INTO StringTag (TagName) VALUES ('Line1.BatchName');
-- The tags go into the public "All Tags" group (NameKey 2).
INSERT INTO PublicGroupTag (NameKey, wwDomainTagKey, TagName) SELECT 2, wwDomainTagKey, TagName FROM TagRef WHERE TagName LIKE 'Line1.%';
