-- Stand-in for the alarm database "WWAlmDb" (written by the alarm logger, a host product that is not
-- rebuilt): the alarm and event history that the alarm grid (021) reads in its database modes through
-- the SQL data provider (041) as "select * from v_NewAlarmEventHistoryInternal ...". Run once into
-- WWAlmDb.db when the SQL Server stand-in starts; rows are what callers and tests insert.
CREATE TABLE AlarmEventHistory (
  EventStamp integer PRIMARY KEY AUTOINCREMENT,
  AlarmID nvarchar(64) NOT NULL,
  UTCTime datetime NOT NULL,
  TimeOAT datetime, TimeLCT datetime, TimeLCTOAT datetime,
  AlarmDuration bigint DEFAULT 0, UnAckDuration nvarchar(32),
  TagName nvarchar(329), "Group" nvarchar(329), Provider nvarchar(329), Node nvarchar(64),
  Class nvarchar(16), Type nvarchar(16), State nvarchar(16), Priority int DEFAULT 500,
  Value nvarchar(128), "Limit" nvarchar(128),
  Operator nvarchar(64), OperatorDomain nvarchar(64), OperatorFullName nvarchar(128), OperatorNode nvarchar(64),
  TagComment nvarchar(256), AlarmComment nvarchar(256),
  User1 float DEFAULT 0, User2 float DEFAULT 0, User3 nvarchar(128));
CREATE INDEX AlarmEventHistoryTime ON AlarmEventHistory (UTCTime);
CREATE VIEW v_NewAlarmEventHistoryInternal AS SELECT * FROM AlarmEventHistory;
