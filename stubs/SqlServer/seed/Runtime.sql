-- Stand-in for the history server's database "Runtime" (the history server is a host product and is
-- not rebuilt): the tables that the history client (parts 001 and 003) queries, in SQLite's spelling,
-- run once into Runtime.db when the SQL Server stand-in starts. Tags, history values and annotations
-- are the data that callers and tests insert; only the version, the schema version and the roots of
-- the group trees are given here.

-- Versions read at log-on ("major,minor,build,patch") and the client schema version (zalleDorSchemaVersion).
CREATE TABLE SystemParameter (Name nvarchar(50) PRIMARY KEY, Value sql_variant, Editable bit DEFAULT 1, Description nvarchar(255));
INSERT INTO SystemParameter (Name, Value, Description) VALUES ('HistorianVersion', '11,0,0,0', 'Version of the history server');
INSERT INTO SystemParameter (Name, Value, Description) VALUES ('SystemVersion', '11,0,0,0', 'Version of the database');
INSERT INTO SystemParameter (Name, Value, Description) VALUES ('zalleDorSchemaVersion', '6', 'Version of the history client objects');

-- Tag definitions; each tag is in the public group All Tags (NameKey 2).
CREATE TABLE Tag (wwTagKey integer PRIMARY KEY AUTOINCREMENT, TagName nvarchar(256) NOT NULL UNIQUE,
  TagType int NOT NULL DEFAULT 1, Description nvarchar(512), DateCreated datetime DEFAULT CURRENT_TIMESTAMP,
  StorageType smallint DEFAULT 2, AcquisitionType int DEFAULT 1, IOServerKey int, StorageNodeKey int DEFAULT 1,
  TopicKey int, ItemName nvarchar(256), wwDomainTagKey int);
CREATE TABLE TagRef (TagName nvarchar(256) NOT NULL, wwTagKey int, wwDomainTagKey int, ServerKey int DEFAULT 1);
CREATE TRIGGER TagRefInsert AFTER INSERT ON Tag BEGIN
  UPDATE Tag SET wwDomainTagKey = NEW.wwTagKey WHERE wwTagKey = NEW.wwTagKey AND wwDomainTagKey IS NULL;
  INSERT INTO TagRef (TagName, wwTagKey, wwDomainTagKey) VALUES (NEW.TagName, NEW.wwTagKey, IFNULL(NEW.wwDomainTagKey, NEW.wwTagKey));
  INSERT INTO PublicGroupTag (NameKey, wwDomainTagKey, TagName) VALUES (2, IFNULL(NEW.wwDomainTagKey, NEW.wwTagKey), NEW.TagName);
END;
CREATE TRIGGER TagRefDelete AFTER DELETE ON Tag BEGIN
  DELETE FROM TagRef WHERE wwTagKey = OLD.wwTagKey;
  DELETE FROM PublicGroupTag WHERE TagName = OLD.TagName;
END;
CREATE TABLE EngineeringUnit (EUKey integer PRIMARY KEY AUTOINCREMENT, Unit nvarchar(32) NOT NULL);
CREATE TABLE AnalogTag (TagName nvarchar(256) PRIMARY KEY, EUKey int, MinEU float DEFAULT 0, MaxEU float DEFAULT 100,
  MinRaw float DEFAULT 0, MaxRaw float DEFAULT 100, RawType int DEFAULT 3, InterpolationType tinyint DEFAULT 254);
CREATE TABLE Message (MessageKey integer PRIMARY KEY AUTOINCREMENT, Message0 nvarchar(64), Message1 nvarchar(64));
CREATE TABLE DiscreteTag (TagName nvarchar(256) PRIMARY KEY, MessageKey int);
CREATE TABLE StringTag (TagName nvarchar(256) PRIMARY KEY, MaxLength int DEFAULT 128);
CREATE TABLE AnalogSummaryTag (TagName nvarchar(256) PRIMARY KEY, EUKey int, MinEU float, MaxEU float, MinRaw float, MaxRaw float);
CREATE TABLE ReplicationTag (TagName nvarchar(256) PRIMARY KEY, SourceTag nvarchar(256), SourceServer nvarchar(256));
CREATE TABLE ReplicationServer (ReplicationServerKey int PRIMARY KEY, ReplicationServerName nvarchar(256));
CREATE TABLE ReplicationTagEntity (SourceTagName nvarchar(256), DestinationTagName nvarchar(256), ReplicationServerKey int);
CREATE TABLE StorageNode (StorageNodeKey integer PRIMARY KEY AUTOINCREMENT, ComputerName nvarchar(64));
CREATE TABLE IOServer (IOServerKey integer PRIMARY KEY AUTOINCREMENT, StorageNodeKey int DEFAULT 1,
  ComputerName nvarchar(64), ApplicationName nvarchar(64));
-- Hierarchical names of the tags that come from objects (attribute name = tag name).
CREATE TABLE aaAttributeData (AttributeName nvarchar(256) PRIMARY KEY, HierarchicalAttributeName nvarchar(512));
CREATE TABLE Topic (TopicKey integer PRIMARY KEY AUTOINCREMENT, IOServerKey int, StorageNodeKey int DEFAULT 1, Name nvarchar(64));

-- Stored values. The retrieval columns (ww*) hold the options a row was retrieved with.
CREATE TABLE History (DateTime datetime NOT NULL, TagName nvarchar(256) NOT NULL, Value float, vValue sql_variant,
  Quality tinyint DEFAULT 0, QualityDetail int DEFAULT 192, OPCQuality int DEFAULT 192, StateTime float,
  wwTagKey int, wwRetrievalMode nvarchar(16), wwResolution int, wwCycleCount int, wwRowCount int,
  wwVersion nvarchar(16), wwTimeZone nvarchar(50), wwTimeStampRule nvarchar(20), wwInterpolationType nvarchar(20),
  wwQualityRule nvarchar(20), wwTimeDeadband int, wwValueDeadband float, wwStateCalc nvarchar(20),
  wwFilter nvarchar(512), wwEdgeDetection nvarchar(16), wwValueSelector nvarchar(20));
CREATE INDEX HistoryTagTime ON History (TagName, DateTime);

-- Annotations, their users and the current user key (USER_ID()).
CREATE TABLE UserDetail (UserKey integer PRIMARY KEY AUTOINCREMENT, UserName nvarchar(256) NOT NULL);
INSERT INTO UserDetail (UserKey, UserName) VALUES (0, 'public');
INSERT INTO UserDetail (UserKey, UserName) VALUES (1, 'dbo');
CREATE TABLE Annotation (AnnotationKey integer PRIMARY KEY AUTOINCREMENT, UserKey int NOT NULL DEFAULT 1,
  TagName nvarchar(256) NOT NULL, DateTime datetime NOT NULL, DateCreated datetime DEFAULT CURRENT_TIMESTAMP,
  Content nvarchar(1000), Value float);

-- Limits and snapshot tags.
CREATE TABLE Context (ContextKey integer PRIMARY KEY AUTOINCREMENT, Description nvarchar(64));
INSERT INTO Context (ContextKey, Description) VALUES (1, 'Normal');
CREATE TABLE LimitName (LimitNameKey integer PRIMARY KEY AUTOINCREMENT, Name nvarchar(64), Description nvarchar(256));
CREATE TABLE "Limit" (TagName nvarchar(256), ContextKey int, LimitNameKey int, Value float, Priority int, Checked bit, Description nvarchar(256));
CREATE TABLE SnapshotTag (EventTagName nvarchar(256), TagName nvarchar(256), TagType int);

-- Time zones by name (runtime.dbo.TimeZone).
CREATE TABLE TimeZone (TimeZoneKey integer PRIMARY KEY AUTOINCREMENT, TimeZone nvarchar(50), RegistryName nvarchar(50));

-- Tag group trees: the public tree and each user's private tree (Type 1 = group), and the tags in them.
CREATE TABLE PublicNameSpace (NameKey integer PRIMARY KEY AUTOINCREMENT, Type int NOT NULL DEFAULT 1,
  Name nvarchar(290) NOT NULL, ParentKey int NOT NULL, ObjectKey int DEFAULT 0);
CREATE TABLE PrivateNameSpace (NameKey integer PRIMARY KEY AUTOINCREMENT, Type int NOT NULL DEFAULT 1,
  Name nvarchar(290) NOT NULL, ParentKey int NOT NULL, ObjectKey int DEFAULT 0, UserKey int NOT NULL DEFAULT 1);
CREATE TABLE PublicGroupTag (NameKey int NOT NULL, wwDomainTagKey int NOT NULL, TagName nvarchar(256));
CREATE TABLE PrivateGroupTag (NameKey int NOT NULL, wwDomainTagKey int NOT NULL, TagName nvarchar(256));
INSERT INTO PublicNameSpace (NameKey, Type, Name, ParentKey) VALUES (1, 1, 'Public Groups', 0);
INSERT INTO PublicNameSpace (NameKey, Type, Name, ParentKey) VALUES (2, 1, 'All Tags', 1);
INSERT INTO PrivateNameSpace (NameKey, Type, Name, ParentKey, UserKey) VALUES (1000000, 1, 'Private Groups', 0, 1);

-- Reports published by the history client (005's publishing form; the columns of 005's
-- ServerUtils/HistClient.SQL). Sites and folders belong to the report web site and are not seeded.
CREATE TABLE zalleDorReportSite (ReportSiteKey integer PRIMARY KEY AUTOINCREMENT, WISSiteName nvarchar(256),
  SiteURL nvarchar(512), SiteVersion nvarchar(32));
CREATE TABLE zalleDorReportsFolder (ReportFolderKey integer PRIMARY KEY AUTOINCREMENT, ReportSiteKey int NOT NULL,
  Description nvarchar(256), ReportType int NOT NULL DEFAULT 1, Disabled int NOT NULL DEFAULT 0);
CREATE TABLE zalleDorReport (ReportKey integer PRIMARY KEY AUTOINCREMENT, ReportSiteKey int NOT NULL,
  ReportFolderKey int NOT NULL, Name nvarchar(256) NOT NULL, ReportType int NOT NULL, FileName nvarchar(260),
  Description nvarchar(512), LastRun datetime, ReportData text, Published int NOT NULL DEFAULT 0,
  ApplicationType int, LockdownOptions nvarchar(1024));

-- Stored procedures (run by the stand-in's HistoryTsql.cs: the body runs with the arguments as its
-- parameters; RETURN gives the value of EXEC @result = name).
CREATE TABLE sys_procedures (name nvarchar(128) PRIMARY KEY, definition ntext NOT NULL);
INSERT INTO sys_procedures VALUES ('aaAnnotationInsert', 'CREATE PROCEDURE aaAnnotationInsert @UserKey int = NULL, @TagName nvarchar(256), @Content nvarchar(1000), @DateTime datetime, @Value float = NULL AS
  INSERT INTO Annotation (UserKey, TagName, DateTime, Content, Value) VALUES (ISNULL(@UserKey, USER_ID()), @TagName, @DateTime, @Content, @Value)
  RETURN SCOPE_IDENTITY()');
INSERT INTO sys_procedures VALUES ('aaAnnotationUpdate', 'CREATE PROCEDURE aaAnnotationUpdate @AnnotationKey int, @UserKey int = NULL, @TagName nvarchar(256), @Content nvarchar(1000), @DateTime datetime, @Value float = NULL AS
  UPDATE Annotation SET UserKey = ISNULL(@UserKey, USER_ID()), TagName = @TagName, Content = @Content, DateTime = @DateTime, Value = @Value WHERE AnnotationKey = @AnnotationKey');
INSERT INTO sys_procedures VALUES ('aaAnnotationDelete', 'CREATE PROCEDURE aaAnnotationDelete @AnnotationKey int AS
  DELETE FROM Annotation WHERE AnnotationKey = @AnnotationKey');
INSERT INTO sys_procedures VALUES ('aaManualTagInsert', 'CREATE PROCEDURE aaManualTagInsert @TagName nvarchar(256), @DateTime datetime, @Value float, @Quality int = 0, @QualityDetail int = 192 AS
  INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES (@DateTime, @TagName, @Value, @Value, @Quality, @QualityDetail, @QualityDetail)');
INSERT INTO sys_procedures VALUES ('aaManualTagSingleValueInsert', 'CREATE PROCEDURE aaManualTagSingleValueInsert @TagName nvarchar(256), @DateTime datetime, @Value float AS
  INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES (@DateTime, @TagName, @Value, @Value, 0, 192, 192)');
-- The partner of a redundant pair, from the HistorianPartner system parameter (no row: no partner).
INSERT INTO sys_procedures VALUES ('aaGetHistorianPartners', 'CREATE PROCEDURE aaGetHistorianPartners AS
  SELECT Partner = CAST(Value AS nvarchar) FROM SystemParameter WHERE Name = ''HistorianPartner''');
-- Group trees: rows of (Type, Name, PKey, ParentKey); groups added, renamed and deleted; tags (leaves) added and removed.
INSERT INTO sys_procedures VALUES ('ww_PublicNSSelect', 'CREATE PROCEDURE ww_PublicNSSelect AS
  SELECT Type, Name, PKey = NameKey, ParentKey FROM PublicNameSpace ORDER BY Name');
INSERT INTO sys_procedures VALUES ('ww_PrivateNSSelect', 'CREATE PROCEDURE ww_PrivateNSSelect AS
  SELECT Type, Name, PKey = NameKey, ParentKey FROM PrivateNameSpace WHERE UserKey IN (0, USER_ID()) ORDER BY Name');
INSERT INTO sys_procedures VALUES ('ww_PublicNSAddGroup', 'CREATE PROCEDURE ww_PublicNSAddGroup @Name nvarchar(290), @ParentKey int, @Type int AS
  INSERT INTO PublicNameSpace (Type, Name, ParentKey) SELECT @Type, @Name, @ParentKey WHERE NOT EXISTS (SELECT 1 FROM PublicNameSpace WHERE ParentKey = @ParentKey AND Name = @Name)');
INSERT INTO sys_procedures VALUES ('ww_PrivateNSAddGroup', 'CREATE PROCEDURE ww_PrivateNSAddGroup @Name nvarchar(290), @ParentKey int, @Type int AS
  INSERT INTO PrivateNameSpace (Type, Name, ParentKey, UserKey) SELECT @Type, @Name, @ParentKey, USER_ID() WHERE NOT EXISTS (SELECT 1 FROM PrivateNameSpace WHERE ParentKey = @ParentKey AND Name = @Name AND UserKey = USER_ID())');
INSERT INTO sys_procedures VALUES ('ww_PublicNSUpdateGroup', 'CREATE PROCEDURE ww_PublicNSUpdateGroup @NameKey int, @Name nvarchar(290), @Type int AS
  UPDATE PublicNameSpace SET Name = @Name WHERE NameKey = @NameKey AND ParentKey <> 0');
INSERT INTO sys_procedures VALUES ('ww_PrivateNSUpdateGroup', 'CREATE PROCEDURE ww_PrivateNSUpdateGroup @NameKey int, @Name nvarchar(290), @Type int AS
  UPDATE PrivateNameSpace SET Name = @Name WHERE NameKey = @NameKey AND ParentKey <> 0 AND UserKey = USER_ID()');
INSERT INTO sys_procedures VALUES ('ww_PublicNSDeleteGroup', 'CREATE PROCEDURE ww_PublicNSDeleteGroup @NameKey int AS
  DELETE FROM PublicNameSpace WHERE NameKey = @NameKey AND ParentKey <> 0');
INSERT INTO sys_procedures VALUES ('ww_PrivateNSDeleteGroup', 'CREATE PROCEDURE ww_PrivateNSDeleteGroup @NameKey int AS
  DELETE FROM PrivateNameSpace WHERE NameKey = @NameKey AND ParentKey <> 0 AND UserKey = USER_ID()');
INSERT INTO sys_procedures VALUES ('ww_PublicNSAddLeaf', 'CREATE PROCEDURE ww_PublicNSAddLeaf @wwTagKey int, @NameKey int, @ServerKey int = 1 AS
  INSERT INTO PublicGroupTag (NameKey, wwDomainTagKey, TagName) SELECT @NameKey, wwDomainTagKey, TagName FROM TagRef WHERE wwTagKey = @wwTagKey
    AND NOT EXISTS (SELECT 1 FROM PublicGroupTag g WHERE g.NameKey = @NameKey AND g.wwDomainTagKey = TagRef.wwDomainTagKey)');
INSERT INTO sys_procedures VALUES ('ww_PrivateNSAddLeaf', 'CREATE PROCEDURE ww_PrivateNSAddLeaf @wwTagKey int, @NameKey int, @ServerKey int = 1 AS
  INSERT INTO PrivateGroupTag (NameKey, wwDomainTagKey, TagName) SELECT @NameKey, wwDomainTagKey, TagName FROM TagRef WHERE wwTagKey = @wwTagKey
    AND NOT EXISTS (SELECT 1 FROM PrivateGroupTag g WHERE g.NameKey = @NameKey AND g.wwDomainTagKey = TagRef.wwDomainTagKey)');
INSERT INTO sys_procedures VALUES ('ww_PublicNSDeleteLeaf', 'CREATE PROCEDURE ww_PublicNSDeleteLeaf @NameKey int, @wwTagKey int AS
  DELETE FROM PublicGroupTag WHERE NameKey = @NameKey AND wwDomainTagKey IN (SELECT wwDomainTagKey FROM TagRef WHERE wwTagKey = @wwTagKey)');
INSERT INTO sys_procedures VALUES ('ww_PrivateNSDeleteLeaf', 'CREATE PROCEDURE ww_PrivateNSDeleteLeaf @NameKey int, @wwTagKey int AS
  DELETE FROM PrivateGroupTag WHERE NameKey = @NameKey AND wwDomainTagKey IN (SELECT wwDomainTagKey FROM TagRef WHERE wwTagKey = @wwTagKey)');
