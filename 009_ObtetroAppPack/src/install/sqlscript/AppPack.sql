-- AppPack.sql: the AppPack part's tables (friend links FLItem/FLUnit, site maps SMItem/SMSort), their
-- stored procedures and the rows it registers in Main's system tables (WebItem 104, Tool/ToolType
-- 10401..10499, the administrator's rights, its block style).
-- Run by the part's install wizard (InstallCtrl_Step4) after Main.sql; batches end at lines holding GO.
-- Ordering convention as in Main.sql: ListOrder DESC shows first; sp_Upd...Ord adds the step it is sent.
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[FLItem]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[FLItem] (
[FLItemID] [int] IDENTITY (1, 1) NOT NULL,
	[ItemName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_FLItem] PRIMARY KEY ([FLItemID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[FLUnit]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[FLUnit] (
[FLUnitID] [int] IDENTITY (1, 1) NOT NULL,
	[FLItemID] [int] NOT NULL DEFAULT (0),
	[LinkName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[LinkUrl] [varchar] (200) NOT NULL DEFAULT (''),
	[TargetMode] [tinyint] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_FLUnit] PRIMARY KEY ([FLUnitID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[SMItem]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[SMItem] (
[SMItemID] [int] IDENTITY (1, 1) NOT NULL,
	[ItemName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ItemInfo] [nvarchar] (500) NOT NULL DEFAULT (N''),
	[SortStyle] [tinyint] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SMItem] PRIMARY KEY ([SMItemID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[SMSort]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[SMSort] (
[SMSortID] [int] IDENTITY (1, 1) NOT NULL,
	[SortName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ParentID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (500) NOT NULL DEFAULT (''),
	[SMItemID] [int] NOT NULL DEFAULT (0),
	[LinkUrl] [varchar] (200) NOT NULL DEFAULT (''),
	[TargetMode] [tinyint] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SMSort] PRIMARY KEY ([SMSortID])
)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetFLItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetFLItem]
GO
CREATE PROCEDURE dbo.sp_GetFLItem
@FLItemID int
AS
SET NOCOUNT ON
SELECT * FROM [FLItem] WHERE [FLItemID] = @FLItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddFLItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddFLItem]
GO
CREATE PROCEDURE dbo.sp_AddFLItem
@ItemName nvarchar(50) = N'',
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [FLItem] ([ItemName], [IsDel], [ListOrder]) VALUES (@ItemName, ISNULL(@IsDel, 0), ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS FLItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFLItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFLItem]
GO
CREATE PROCEDURE dbo.sp_UpdFLItem
@FLItemID int,
@ItemName nvarchar(50) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [FLItem] SET
	[ItemName] = ISNULL(@ItemName, [ItemName]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [FLItemID] = @FLItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelFLItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelFLItem]
GO
CREATE PROCEDURE dbo.sp_DelFLItem
@FLItemID int
AS
SET NOCOUNT ON
DELETE FROM [FLUnit] WHERE [FLItemID] = @FLItemID
DELETE FROM [FLItem] WHERE [FLItemID] = @FLItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelFLItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelFLItem]
GO
CREATE PROCEDURE dbo.sp_PreDelFLItem
@FLItemID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [FLItem] SET [IsDel] = @IsDel WHERE [FLItemID] = @FLItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFLItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFLItem]
GO
CREATE PROCEDURE dbo.sp_ListFLItem
AS
SET NOCOUNT ON
SELECT * FROM [FLItem] ORDER BY [ListOrder] DESC, [FLItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFLItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFLItemOrd]
GO
CREATE PROCEDURE dbo.sp_ListFLItemOrd
AS
SET NOCOUNT ON
SELECT * FROM [FLItem] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [FLItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFLItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFLItemOrd]
GO
CREATE PROCEDURE dbo.sp_UpdFLItemOrd
@FLItemID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [FLItem] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [FLItemID] = @FLItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetFLUnit]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetFLUnit]
GO
CREATE PROCEDURE dbo.sp_GetFLUnit
@FLUnitID int
AS
SET NOCOUNT ON
SELECT * FROM [FLUnit] WHERE [FLUnitID] = @FLUnitID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddFLUnit]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddFLUnit]
GO
CREATE PROCEDURE dbo.sp_AddFLUnit
@FLItemID int = 0,
@LinkName nvarchar(50) = N'',
@LinkUrl varchar(200) = '',
@TargetMode tinyint = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [FLUnit] ([FLItemID], [LinkName], [LinkUrl], [TargetMode], [IsDel], [ListOrder])
VALUES (@FLItemID, @LinkName, ISNULL(@LinkUrl, ''), ISNULL(@TargetMode, 0), ISNULL(@IsDel, 0), ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS FLUnitID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFLUnit]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFLUnit]
GO
CREATE PROCEDURE dbo.sp_UpdFLUnit
@FLUnitID int,
@FLItemID int = NULL,
@LinkName nvarchar(50) = NULL,
@LinkUrl varchar(200) = NULL,
@TargetMode tinyint = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [FLUnit] SET
	[FLItemID] = ISNULL(@FLItemID, [FLItemID]),
	[LinkName] = ISNULL(@LinkName, [LinkName]),
	[LinkUrl] = ISNULL(@LinkUrl, [LinkUrl]),
	[TargetMode] = ISNULL(@TargetMode, [TargetMode]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [FLUnitID] = @FLUnitID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelFLUnit]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelFLUnit]
GO
CREATE PROCEDURE dbo.sp_DelFLUnit
@FLUnitID int
AS
SET NOCOUNT ON
DELETE FROM [FLUnit] WHERE [FLUnitID] = @FLUnitID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelFLUnit]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelFLUnit]
GO
CREATE PROCEDURE dbo.sp_PreDelFLUnit
@FLUnitID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [FLUnit] SET [IsDel] = @IsDel WHERE [FLUnitID] = @FLUnitID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFLUnit]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFLUnit]
GO
CREATE PROCEDURE dbo.sp_ListFLUnit
AS
SET NOCOUNT ON
SELECT * FROM [FLUnit] ORDER BY [ListOrder] DESC, [FLUnitID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFLUnitOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFLUnitOrd]
GO
CREATE PROCEDURE dbo.sp_UpdFLUnitOrd
@FLUnitID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [FLUnit] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [FLUnitID] = @FLUnitID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFLUnitMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFLUnitMgt]
GO
CREATE PROCEDURE dbo.sp_ListFLUnitMgt
@FLItemID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [FLUnit] WHERE [FLItemID] = @FLItemID ORDER BY [ListOrder] DESC, [FLUnitID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFLUnitByItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFLUnitByItemOrd]
GO
CREATE PROCEDURE dbo.sp_ListFLUnitByItemOrd
@FLItemID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [FLUnit] WHERE [FLItemID] = @FLItemID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [FLUnitID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopFLUnitOrdByCon]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopFLUnitOrdByCon]
GO
CREATE PROCEDURE dbo.sp_TopFLUnitOrdByCon
@TopCon int = 10,
@FLItemID int = 0
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) * FROM [FLUnit] WHERE [FLItemID] = @FLItemID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [FLUnitID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetSMItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetSMItem]
GO
CREATE PROCEDURE dbo.sp_GetSMItem
@SMItemID int
AS
SET NOCOUNT ON
SELECT * FROM [SMItem] WHERE [SMItemID] = @SMItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddSMItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddSMItem]
GO
CREATE PROCEDURE dbo.sp_AddSMItem
@ItemName nvarchar(50) = N'',
@ItemInfo nvarchar(500) = N'',
@SortStyle tinyint = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [SMItem] ([ItemName], [ItemInfo], [SortStyle], [IsDel], [ListOrder])
VALUES (@ItemName, ISNULL(@ItemInfo, N''), ISNULL(@SortStyle, 0), ISNULL(@IsDel, 0), ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS SMItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdSMItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdSMItem]
GO
CREATE PROCEDURE dbo.sp_UpdSMItem
@SMItemID int,
@ItemName nvarchar(50) = NULL,
@ItemInfo nvarchar(500) = NULL,
@SortStyle tinyint = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [SMItem] SET
	[ItemName] = ISNULL(@ItemName, [ItemName]),
	[ItemInfo] = ISNULL(@ItemInfo, [ItemInfo]),
	[SortStyle] = ISNULL(@SortStyle, [SortStyle]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [SMItemID] = @SMItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelSMItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelSMItem]
GO
CREATE PROCEDURE dbo.sp_DelSMItem
@SMItemID int
AS
SET NOCOUNT ON
DELETE FROM [SMSort] WHERE [SMItemID] = @SMItemID
DELETE FROM [SMItem] WHERE [SMItemID] = @SMItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelSMItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelSMItem]
GO
CREATE PROCEDURE dbo.sp_PreDelSMItem
@SMItemID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [SMItem] SET [IsDel] = @IsDel WHERE [SMItemID] = @SMItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListSMItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListSMItem]
GO
CREATE PROCEDURE dbo.sp_ListSMItem
AS
SET NOCOUNT ON
SELECT * FROM [SMItem] ORDER BY [ListOrder] DESC, [SMItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListSMItemMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListSMItemMgt]
GO
CREATE PROCEDURE dbo.sp_ListSMItemMgt
AS
SET NOCOUNT ON
SELECT * FROM [SMItem] ORDER BY [ListOrder] DESC, [SMItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListSMItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListSMItemOrd]
GO
CREATE PROCEDURE dbo.sp_ListSMItemOrd
AS
SET NOCOUNT ON
SELECT * FROM [SMItem] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [SMItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdSMItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdSMItemOrd]
GO
CREATE PROCEDURE dbo.sp_UpdSMItemOrd
@SMItemID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [SMItem] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [SMItemID] = @SMItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetSMSort]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetSMSort]
GO
CREATE PROCEDURE dbo.sp_GetSMSort
@SMSortID int
AS
SET NOCOUNT ON
SELECT * FROM [SMSort] WHERE [SMSortID] = @SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddSMSort]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddSMSort]
GO
CREATE PROCEDURE dbo.sp_AddSMSort
@SortName nvarchar(50) = N'',
@ParentID int = 0,
@SortPath varchar(500) = '',
@SMItemID int = 0,
@LinkUrl varchar(200) = '',
@TargetMode tinyint = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [SMSort] ([SortName], [ParentID], [SortPath], [SMItemID], [LinkUrl], [TargetMode], [IsDel], [ListOrder])
VALUES (@SortName, ISNULL(@ParentID, 0), ISNULL(@SortPath, ''), ISNULL(@SMItemID, 0), ISNULL(@LinkUrl, ''), ISNULL(@TargetMode, 0), ISNULL(@IsDel, 0), ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdSMSort]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdSMSort]
GO
CREATE PROCEDURE dbo.sp_UpdSMSort
@SMSortID int,
@SortName nvarchar(50) = NULL,
@ParentID int = NULL,
@SortPath varchar(500) = NULL,
@SMItemID int = NULL,
@LinkUrl varchar(200) = NULL,
@TargetMode tinyint = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [SMSort] SET
	[SortName] = ISNULL(@SortName, [SortName]),
	[ParentID] = ISNULL(@ParentID, [ParentID]),
	[SortPath] = ISNULL(@SortPath, [SortPath]),
	[SMItemID] = ISNULL(@SMItemID, [SMItemID]),
	[LinkUrl] = ISNULL(@LinkUrl, [LinkUrl]),
	[TargetMode] = ISNULL(@TargetMode, [TargetMode]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [SMSortID] = @SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdSMSortMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdSMSortMgt]
GO
CREATE PROCEDURE dbo.sp_UpdSMSortMgt
@SMSortID int,
@SortName nvarchar(50) = NULL,
@LinkUrl varchar(200) = NULL,
@TargetMode tinyint = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [SMSort] SET
	[SortName] = ISNULL(@SortName, [SortName]),
	[LinkUrl] = ISNULL(@LinkUrl, [LinkUrl]),
	[TargetMode] = ISNULL(@TargetMode, [TargetMode]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [SMSortID] = @SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelSMSort]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelSMSort]
GO
CREATE PROCEDURE dbo.sp_DelSMSort
@SMSortID int
AS
SET NOCOUNT ON
DELETE FROM [SMSort] WHERE [SMSortID] = @SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelSMSortChild]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelSMSortChild]
GO
CREATE PROCEDURE dbo.sp_DelSMSortChild
@SortPath varchar(500)
AS
SET NOCOUNT ON
IF ISNULL(@SortPath, '') <> ''
DELETE FROM [SMSort] WHERE [SortPath] LIKE @SortPath + '%'
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelSMSort]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelSMSort]
GO
CREATE PROCEDURE dbo.sp_PreDelSMSort
@SMSortID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [SMSort] SET [IsDel] = @IsDel WHERE [SMSortID] = @SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDeleteSMSortChild]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDeleteSMSortChild]
GO
CREATE PROCEDURE dbo.sp_PreDeleteSMSortChild
@SortPath varchar(500),
@IsDel int = 1
AS
SET NOCOUNT ON
IF ISNULL(@SortPath, '') <> ''
UPDATE [SMSort] SET [IsDel] = @IsDel WHERE [SortPath] LIKE @SortPath + '%'
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListSMSort]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListSMSort]
GO
CREATE PROCEDURE dbo.sp_ListSMSort
AS
SET NOCOUNT ON
SELECT * FROM [SMSort] ORDER BY [SortPath] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdSMSortOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdSMSortOrd]
GO
CREATE PROCEDURE dbo.sp_UpdSMSortOrd
@SMSortID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [SMSort] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [SMSortID] = @SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdSMSortPath]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdSMSortPath]
GO
CREATE PROCEDURE dbo.sp_UpdSMSortPath
@SMSortID int,
@SortPath varchar(500) = ''
AS
SET NOCOUNT ON
UPDATE [SMSort] SET [SortPath] = @SortPath WHERE [SMSortID] = @SMSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListSMSortByItemMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListSMSortByItemMgt]
GO
CREATE PROCEDURE dbo.sp_ListSMSortByItemMgt
@SMItemID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [SMSort] WHERE [SMItemID] = @SMItemID ORDER BY [SortPath] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListSMSortByItemIDMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListSMSortByItemIDMgt]
GO
CREATE PROCEDURE dbo.sp_ListSMSortByItemIDMgt
@ParentID int = 0,
@SMItemID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [SMSort] WHERE [ParentID] = @ParentID AND [SMItemID] = @SMItemID ORDER BY [ListOrder] DESC, [SMSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListSMSortByItemIDOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListSMSortByItemIDOrd]
GO
CREATE PROCEDURE dbo.sp_ListSMSortByItemIDOrd
@ParentID int = 0,
@SMItemID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [SMSort] WHERE [ParentID] = @ParentID AND [SMItemID] = @SMItemID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [SMSortID] ASC
GO
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 104)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (104, N'辅助', 'AppPack', 96, 0, 1, 1)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 104 AND [SiteCodeNo] = 1)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 104, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 104 AND [SiteCodeNo] = 2)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 104, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 104 AND [SiteCodeNo] = 3)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 104, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 104 AND [SiteCodeNo] = 4)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 104, 0)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10401)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10401, N'辅助管理', 0, 10401, 1, 1)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10402)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10402, N'辅助设置', 0, 10402, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10401)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10401, 10401, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 10, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10402)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10402, 10401, N'友情链接', '/AppMgt/FLItemList.aspx', 0, 9, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10403)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10403, 10401, N'添加链接组', '/AppMgt/FLItemMgt.aspx', 0, 8, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10404)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10404, 10401, N'链接列表', '/AppMgt/FLUnitList.aspx', 0, 7, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10405)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10405, 10401, N'链接编辑', '/AppMgt/FLUnitMgt.aspx', 0, 6, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10406)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10406, 10401, N'网站地图', '/AppMgt/SMItemList.aspx', 0, 5, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10407)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10407, 10401, N'添加地图', '/AppMgt/SMItemMgt.aspx', 0, 4, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10408)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10408, 10401, N'地图分类', '/AppMgt/SMSortList.aspx', 0, 3, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10409)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10409, 10401, N'分类编辑', '/AppMgt/SMSortMgt.aspx', 0, 2, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10410)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10410, 10401, N'证书提示', '/LicenseMgt/LicenseUp.aspx', 0, 1, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10411)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10411, 10402, N'站点菜单', '/BasicMgt/SiteMenuMgt.aspx', 0, 8, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10412)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10412, 10402, N'菜单项目', '/BasicMgt/SiteMenuItem.aspx', 0, 7, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10413)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10413, 10402, N'菜单列表', '/BasicMgt/SiteMenuList.aspx', 0, 6, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10414)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10414, 10402, N'模块样式', '/BasicMgt/ModelStyleList.aspx', 0, 5, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10415)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10415, 10402, N'样式编辑', '/BasicMgt/ModelStyleMgt.aspx', 0, 4, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10416)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10416, 10402, N'模块绑定', '/BasicMgt/DefaultModelItem.aspx', 0, 3, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10417)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10417, 10402, N'模块编辑', '/BasicMgt/DefaultModelMgt.aspx', 0, 2, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10418)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10418, 10402, N'模块列表', '/BasicMgt/DefaultModelList.aspx', 0, 1, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '')
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10401' ELSE [ToolTypeID] + ',10401' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10401,%'
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10402' ELSE [ToolTypeID] + ',10402' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10402,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10401)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10401,10402,10403,10404,10405,10406,10407,10408,10409,10410', 10401)
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10402)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10411,10412,10413,10414,10415,10416,10417,10418', 10402)
GO
IF NOT EXISTS (SELECT * FROM [ModelStyle] WHERE [WebItemID] = 104 AND [StyleNo] = 1)
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (104, 1, N'<ul>[LoopStart]<li><a href="{LinkUrl}" target="_blank">{LinkName}</a></li>[LoopEnd]</ul>[MoreStart]<a href="[MoreUrl]">更多</a>[MoreEnd]', 'LinkName,LinkUrl')
GO
