-- SiteStats.sql: the SiteStats part's tables, stored procedures and the rows it registers in Main's
-- system tables (WebItem 107, Tool/ToolType 10701..10799, the administrator's rights, and the
-- statistics switch SiteService 10701). Run by the part's install wizard (InstallCtrl_Step4) after
-- Main.sql; batches end at lines holding GO.
-- NetStats holds one row a day (STDate, yyyymmdd) and hour (STHour, 0..23): visits and new visitor IPs.
-- NetStatsIP holds the visitor addresses already counted on a day.
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[NetStats]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[NetStats] (
	[NetStatsID] [int] IDENTITY (1, 1) NOT NULL,
	[STDate] [int] NOT NULL DEFAULT (0),
	[STHour] [tinyint] NOT NULL DEFAULT (0),
	[VisitCon] [int] NOT NULL DEFAULT (0),
	[IPCon] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_NetStats] PRIMARY KEY ([NetStatsID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[NetStatsIP]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[NetStatsIP] (
	[NetStatsIPID] [int] IDENTITY (1, 1) NOT NULL,
	[IPADD] [varchar] (50) NOT NULL DEFAULT (''),
	[StatsDate] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_NetStatsIP] PRIMARY KEY ([NetStatsIPID])
)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetNetStats]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetNetStats]
GO
CREATE PROCEDURE dbo.sp_GetNetStats
@NetStatsID int
AS
SET NOCOUNT ON
SELECT * FROM [NetStats] WHERE [NetStatsID] = @NetStatsID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddNetStats]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddNetStats]
GO
CREATE PROCEDURE dbo.sp_AddNetStats
@STDate int = 0,
@STHour tinyint = 0,
@VisitCon int = 0,
@IPCon int = 0
AS
SET NOCOUNT ON
INSERT INTO [NetStats] ([STDate], [STHour], [VisitCon], [IPCon])
VALUES (ISNULL(@STDate, 0), ISNULL(@STHour, 0), ISNULL(@VisitCon, 0), ISNULL(@IPCon, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS NetStatsID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdNetStats]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdNetStats]
GO
CREATE PROCEDURE dbo.sp_UpdNetStats
@NetStatsID int,
@STDate int = NULL,
@STHour tinyint = NULL,
@VisitCon int = NULL,
@IPCon int = NULL
AS
SET NOCOUNT ON
UPDATE [NetStats] SET
	[STDate] = ISNULL(@STDate, [STDate]),
	[STHour] = ISNULL(@STHour, [STHour]),
	[VisitCon] = ISNULL(@VisitCon, [VisitCon]),
	[IPCon] = ISNULL(@IPCon, [IPCon])
WHERE [NetStatsID] = @NetStatsID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelNetStats]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelNetStats]
GO
CREATE PROCEDURE dbo.sp_DelNetStats
@NetStatsID int
AS
SET NOCOUNT ON
DELETE FROM [NetStats] WHERE [NetStatsID] = @NetStatsID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListNetStats]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListNetStats]
GO
CREATE PROCEDURE dbo.sp_ListNetStats
AS
SET NOCOUNT ON
SELECT * FROM [NetStats] ORDER BY [STDate] DESC, [STHour] ASC
GO
-- One visit (and, when the visitor's IP is new that day, one IP) added to the row of its day and hour.
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddNetStatsForStats]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddNetStatsForStats]
GO
CREATE PROCEDURE dbo.sp_AddNetStatsForStats
@STDate int,
@STHour tinyint = 0,
@VisitCon int = 1,
@IPCon int = 0
AS
SET NOCOUNT ON
IF EXISTS (SELECT * FROM [NetStats] WHERE [STDate] = @STDate AND [STHour] = @STHour)
	UPDATE [NetStats] SET [VisitCon] = [VisitCon] + ISNULL(@VisitCon, 0), [IPCon] = [IPCon] + ISNULL(@IPCon, 0)
	WHERE [STDate] = @STDate AND [STHour] = @STHour
ELSE
	INSERT INTO [NetStats] ([STDate], [STHour], [VisitCon], [IPCon])
	VALUES (@STDate, ISNULL(@STHour, 0), ISNULL(@VisitCon, 0), ISNULL(@IPCon, 0))
GO
-- The hours of one day, one row an hour that had visits.
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListNetStatsByDay]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListNetStatsByDay]
GO
CREATE PROCEDURE dbo.sp_ListNetStatsByDay
@STDate int
AS
SET NOCOUNT ON
SELECT [STDate], [STHour], CAST(SUM([VisitCon]) AS int) AS VisitCon, CAST(SUM([IPCon]) AS int) AS IPCon
FROM [NetStats] WHERE [STDate] = @STDate
GROUP BY [STDate], [STHour]
ORDER BY [STHour] ASC
GO
-- The days between two dates (yyyymmdd, both included), latest first, with their totals.
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListNetStatsBySel]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListNetStatsBySel]
GO
CREATE PROCEDURE dbo.sp_ListNetStatsBySel
@StartDate int,
@EndDate int
AS
SET NOCOUNT ON
SELECT [STDate], CAST(SUM([VisitCon]) AS int) AS TtlVisit, CAST(SUM([IPCon]) AS int) AS TtlIP
FROM [NetStats] WHERE [STDate] >= @StartDate AND [STDate] <= @EndDate
GROUP BY [STDate]
ORDER BY [STDate] DESC
GO
-- The totals between two dates (a month, as the index page sends them).
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetNetStatsConByMon]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetNetStatsConByMon]
GO
CREATE PROCEDURE dbo.sp_GetNetStatsConByMon
@StartDate int,
@EndDate int
AS
SET NOCOUNT ON
SELECT CAST(ISNULL(SUM([VisitCon]), 0) AS int) AS TtlVisit, CAST(ISNULL(SUM([IPCon]), 0) AS int) AS TtlIP
FROM [NetStats] WHERE [STDate] >= @StartDate AND [STDate] <= @EndDate
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetNetStatsIP]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetNetStatsIP]
GO
CREATE PROCEDURE dbo.sp_GetNetStatsIP
@NetStatsIPID int
AS
SET NOCOUNT ON
SELECT * FROM [NetStatsIP] WHERE [NetStatsIPID] = @NetStatsIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddNetStatsIP]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddNetStatsIP]
GO
CREATE PROCEDURE dbo.sp_AddNetStatsIP
@IPADD varchar(50) = '',
@StatsDate int = 0
AS
SET NOCOUNT ON
INSERT INTO [NetStatsIP] ([IPADD], [StatsDate]) VALUES (ISNULL(@IPADD, ''), ISNULL(@StatsDate, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS NetStatsIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdNetStatsIP]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdNetStatsIP]
GO
CREATE PROCEDURE dbo.sp_UpdNetStatsIP
@NetStatsIPID int,
@IPADD varchar(50) = NULL,
@StatsDate int = NULL
AS
SET NOCOUNT ON
UPDATE [NetStatsIP] SET
	[IPADD] = ISNULL(@IPADD, [IPADD]),
	[StatsDate] = ISNULL(@StatsDate, [StatsDate])
WHERE [NetStatsIPID] = @NetStatsIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelNetStatsIP]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelNetStatsIP]
GO
CREATE PROCEDURE dbo.sp_DelNetStatsIP
@NetStatsIPID int
AS
SET NOCOUNT ON
DELETE FROM [NetStatsIP] WHERE [NetStatsIPID] = @NetStatsIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListNetStatsIP]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListNetStatsIP]
GO
CREATE PROCEDURE dbo.sp_ListNetStatsIP
AS
SET NOCOUNT ON
SELECT * FROM [NetStatsIP] ORDER BY [StatsDate] DESC, [NetStatsIPID] ASC
GO
-- 1 when the address is new on that day (it is then recorded), 0 when it was already counted.
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ChkNetStatsIP]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ChkNetStatsIP]
GO
CREATE PROCEDURE dbo.sp_ChkNetStatsIP
@IPADD varchar(50),
@StatsDate int
AS
SET NOCOUNT ON
IF EXISTS (SELECT * FROM [NetStatsIP] WHERE [IPADD] = @IPADD AND [StatsDate] = @StatsDate)
	SELECT CAST(0 AS tinyint) AS IsNew
ELSE
BEGIN
	INSERT INTO [NetStatsIP] ([IPADD], [StatsDate]) VALUES (@IPADD, @StatsDate)
	SELECT CAST(1 AS tinyint) AS IsNew
END
GO
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 107)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (107, N'统计', 'SiteStats', 93, 0, 0, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 107 AND [SiteCodeNo] = 1)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 107, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 107 AND [SiteCodeNo] = 2)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 107, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 107 AND [SiteCodeNo] = 3)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 107, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 107 AND [SiteCodeNo] = 4)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 107, 0)
GO
-- The statistics switch that DoStats.aspx and NetStatsIndex read: on once the part is installed.
IF NOT EXISTS (SELECT * FROM [SiteService] WHERE [SiteServiceID] = 10701)
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) VALUES (10701, N'站点流量统计', 1)
GO
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10701)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10701, N'流量统计', 0, 10701, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10701)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10701, 10701, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 4, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10702)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10702, 10701, N'统计报告', '/NetStatsMgt/NetStatsIndex.aspx', 0, 3, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10703)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10703, 10701, N'今日流量', '/NetStatsMgt/NetStatsHour.aspx', 0, 2, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10704)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10704, 10701, N'证书提示', '/LicenseMgt/LicenseUp.aspx', 0, 1, 1, 0)
GO
-- The administrator (power 10000) gets the tool group: appended to its list, which other parts extend too.
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '')
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10701' ELSE [ToolTypeID] + ',10701' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10701,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10701)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10701,10702,10703,10704', 10701)
GO
