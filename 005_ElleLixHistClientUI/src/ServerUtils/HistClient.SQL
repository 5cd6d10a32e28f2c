-- Database objects the history client needs on the history database (installed through
-- aaServerNotifications when the server reports them missing): the report-site tables that
-- publishing reads and writes, the annotation procedures and the manual-insert procedures.
IF OBJECT_ID('zalleDorReportSite') IS NULL
CREATE TABLE zalleDorReportSite (
    ReportSiteKey int IDENTITY(1,1) PRIMARY KEY,
    WISSiteName nvarchar(256) NULL,
    SiteURL nvarchar(512) NULL,
    SiteVersion nvarchar(32) NULL)
GO
IF OBJECT_ID('zalleDorReportsFolder') IS NULL
CREATE TABLE zalleDorReportsFolder (
    ReportFolderKey int IDENTITY(1,1) PRIMARY KEY,
    ReportSiteKey int NOT NULL,
    Description nvarchar(256) NULL,
    ReportType int NOT NULL DEFAULT 1,
    Disabled int NOT NULL DEFAULT 0)
GO
IF OBJECT_ID('zalleDorReport') IS NULL
CREATE TABLE zalleDorReport (
    ReportKey int IDENTITY(1,1) PRIMARY KEY,
    ReportSiteKey int NOT NULL,
    ReportFolderKey int NOT NULL,
    Name nvarchar(256) NOT NULL,
    ReportType int NOT NULL,
    FileName nvarchar(260) NULL,
    Description nvarchar(512) NULL,
    LastRun datetime NULL,
    ReportData text NULL,
    Published int NOT NULL DEFAULT 0,
    ApplicationType int NULL,
    LockdownOptions nvarchar(1024) NULL)
GO
IF OBJECT_ID('aaAnnotationInsert') IS NOT NULL DROP PROCEDURE aaAnnotationInsert
GO
CREATE PROCEDURE aaAnnotationInsert @UserKey int = NULL, @TagName nvarchar(256), @Content nvarchar(1000), @DateTime datetime, @Value float = NULL AS
    INSERT INTO Annotation (UserKey, TagName, DateTime, Content, Value) VALUES (ISNULL(@UserKey, USER_ID()), @TagName, @DateTime, @Content, @Value)
    RETURN SCOPE_IDENTITY()
GO
IF OBJECT_ID('aaAnnotationUpdate') IS NOT NULL DROP PROCEDURE aaAnnotationUpdate
GO
CREATE PROCEDURE aaAnnotationUpdate @AnnotationKey int, @UserKey int = NULL, @TagName nvarchar(256), @Content nvarchar(1000), @DateTime datetime, @Value float = NULL AS
    UPDATE Annotation SET UserKey = ISNULL(@UserKey, USER_ID()), TagName = @TagName, Content = @Content, DateTime = @DateTime, Value = @Value WHERE AnnotationKey = @AnnotationKey
GO
IF OBJECT_ID('aaAnnotationDelete') IS NOT NULL DROP PROCEDURE aaAnnotationDelete
GO
CREATE PROCEDURE aaAnnotationDelete @AnnotationKey int AS
    DELETE FROM Annotation WHERE AnnotationKey = @AnnotationKey
GO
IF OBJECT_ID('aaManualTagInsert') IS NOT NULL DROP PROCEDURE aaManualTagInsert
GO
CREATE PROCEDURE aaManualTagInsert @TagName nvarchar(256), @DateTime datetime, @Value float, @Quality int = 0, @QualityDetail int = 192 AS
    INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES (@DateTime, @TagName, @Value, @Value, @Quality, @QualityDetail, @QualityDetail)
GO
IF OBJECT_ID('aaManualTagSingleValueInsert') IS NOT NULL DROP PROCEDURE aaManualTagSingleValueInsert
GO
CREATE PROCEDURE aaManualTagSingleValueInsert @TagName nvarchar(256), @DateTime datetime, @Value float AS
    INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES (@DateTime, @TagName, @Value, @Value, 0, 192, 192)
GO
