-- FeedBack.sql: the FeedBack part's tables, stored procedures and the rows it registers in Main's
-- system tables (WebItem 103, Tool/ToolType 10301..10399, the administrator's rights).
-- Run by the part's install wizard (InstallCtrl_Step4) after Main.sql; batches end at lines holding GO.
-- Ordering convention as in Main.sql: ListOrder DESC shows first; sp_Upd...Ord adds the step it is sent.
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[FBItem]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[FBItem] (
	[FBItemID] [int] IDENTITY (1, 1) NOT NULL,
	[ItemName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ItemInfo] [nvarchar] (1000) NOT NULL DEFAULT (N''),
	[Status] [tinyint] NOT NULL DEFAULT (1),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[FBObject] [varchar] (500) NOT NULL DEFAULT (''),
	CONSTRAINT [PK_FBItem] PRIMARY KEY ([FBItemID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[FBType]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[FBType] (
	[FBTypeID] [int] IDENTITY (1, 1) NOT NULL,
	[FBItemID] [int] NOT NULL DEFAULT (0),
	[TypeName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_FBType] PRIMARY KEY ([FBTypeID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[FBObject]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[FBObject] (
	[FBObjectID] [int] IDENTITY (1, 1) NOT NULL,
	[ObjectName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_FBObject] PRIMARY KEY ([FBObjectID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[FBTopic]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[FBTopic] (
	[FBTopicID] [int] IDENTITY (1, 1) NOT NULL,
	[FBItemID] [int] NOT NULL DEFAULT (0),
	[FBTypeID] [int] NOT NULL DEFAULT (0),
	[FBObjectID] [int] NOT NULL DEFAULT (0),
	[Matter] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[SendUser] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[SendTime] [smalldatetime] NOT NULL DEFAULT (getdate()),
	[SendIP] [varchar] (50) NOT NULL DEFAULT (''),
	[SendUserInfo] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[NetContact] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[ContactWay] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[ReMatter] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[ReUserID] [int] NOT NULL DEFAULT (0),
	[ReTime] [smalldatetime] NOT NULL DEFAULT (getdate()),
	[IsDel] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_FBTopic] PRIMARY KEY ([FBTopicID])
)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetFBItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetFBItem]
GO
CREATE PROCEDURE dbo.sp_GetFBItem
@FBItemID int
AS
SET NOCOUNT ON
SELECT * FROM [FBItem] WHERE [FBItemID] = @FBItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddFBItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddFBItem]
GO
CREATE PROCEDURE dbo.sp_AddFBItem
@ItemName nvarchar(50) = N'',
@ItemInfo nvarchar(1000) = N'',
@Status tinyint = 1,
@ListOrder int = 0,
@IsDel int = 0,
@FBObject varchar(500) = ''
AS
SET NOCOUNT ON
INSERT INTO [FBItem] ([ItemName], [ItemInfo], [Status], [ListOrder], [IsDel], [FBObject])
VALUES (@ItemName, ISNULL(@ItemInfo, N''), ISNULL(@Status, 1), ISNULL(@ListOrder, 0), ISNULL(@IsDel, 0), ISNULL(@FBObject, ''))
SELECT CAST(SCOPE_IDENTITY() AS int) AS FBItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBItem]
GO
CREATE PROCEDURE dbo.sp_UpdFBItem
@FBItemID int,
@ItemName nvarchar(50) = NULL,
@ItemInfo nvarchar(1000) = NULL,
@Status tinyint = NULL,
@ListOrder int = NULL,
@IsDel int = NULL,
@FBObject varchar(500) = NULL
AS
SET NOCOUNT ON
UPDATE [FBItem] SET
	[ItemName] = ISNULL(@ItemName, [ItemName]),
	[ItemInfo] = ISNULL(@ItemInfo, [ItemInfo]),
	[Status] = ISNULL(@Status, [Status]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[FBObject] = ISNULL(@FBObject, [FBObject])
WHERE [FBItemID] = @FBItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelFBItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelFBItem]
GO
CREATE PROCEDURE dbo.sp_DelFBItem
@FBItemID int
AS
SET NOCOUNT ON
DELETE FROM [FBTopic] WHERE [FBItemID] = @FBItemID
DELETE FROM [FBType] WHERE [FBItemID] = @FBItemID
DELETE FROM [FBItem] WHERE [FBItemID] = @FBItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelFBItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelFBItem]
GO
CREATE PROCEDURE dbo.sp_PreDelFBItem
@FBItemID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [FBItem] SET [IsDel] = @IsDel WHERE [FBItemID] = @FBItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBItem]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBItem]
GO
CREATE PROCEDURE dbo.sp_ListFBItem
AS
SET NOCOUNT ON
SELECT * FROM [FBItem] ORDER BY [ListOrder] DESC, [FBItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBItemOrd]
GO
CREATE PROCEDURE dbo.sp_UpdFBItemOrd
@FBItemID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [FBItem] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [FBItemID] = @FBItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBItemMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBItemMgt]
GO
CREATE PROCEDURE dbo.sp_ListFBItemMgt
AS
SET NOCOUNT ON
SELECT * FROM [FBItem] ORDER BY [ListOrder] DESC, [FBItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBItemOrd]
GO
CREATE PROCEDURE dbo.sp_ListFBItemOrd
AS
SET NOCOUNT ON
SELECT * FROM [FBItem] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [FBItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetFBType]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetFBType]
GO
CREATE PROCEDURE dbo.sp_GetFBType
@FBTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [FBType] WHERE [FBTypeID] = @FBTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddFBType]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddFBType]
GO
CREATE PROCEDURE dbo.sp_AddFBType
@FBItemID int = 0,
@TypeName nvarchar(50) = N'',
@ListOrder int = 0,
@IsDel int = 0
AS
SET NOCOUNT ON
INSERT INTO [FBType] ([FBItemID], [TypeName], [ListOrder], [IsDel])
VALUES (@FBItemID, @TypeName, ISNULL(@ListOrder, 0), ISNULL(@IsDel, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS FBTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBType]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBType]
GO
CREATE PROCEDURE dbo.sp_UpdFBType
@FBTypeID int,
@FBItemID int = NULL,
@TypeName nvarchar(50) = NULL,
@ListOrder int = NULL,
@IsDel int = NULL
AS
SET NOCOUNT ON
UPDATE [FBType] SET
	[FBItemID] = ISNULL(@FBItemID, [FBItemID]),
	[TypeName] = ISNULL(@TypeName, [TypeName]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsDel] = ISNULL(@IsDel, [IsDel])
WHERE [FBTypeID] = @FBTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelFBType]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelFBType]
GO
CREATE PROCEDURE dbo.sp_DelFBType
@FBTypeID int
AS
SET NOCOUNT ON
DELETE FROM [FBType] WHERE [FBTypeID] = @FBTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelFBType]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelFBType]
GO
CREATE PROCEDURE dbo.sp_PreDelFBType
@FBTypeID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [FBType] SET [IsDel] = @IsDel WHERE [FBTypeID] = @FBTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBType]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBType]
GO
CREATE PROCEDURE dbo.sp_ListFBType
AS
SET NOCOUNT ON
SELECT * FROM [FBType] ORDER BY [ListOrder] DESC, [FBTypeID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBTypeOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBTypeOrd]
GO
CREATE PROCEDURE dbo.sp_UpdFBTypeOrd
@FBTypeID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [FBType] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [FBTypeID] = @FBTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBTypeMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBTypeMgt]
GO
CREATE PROCEDURE dbo.sp_ListFBTypeMgt
@FBItemID int
AS
SET NOCOUNT ON
SELECT * FROM [FBType] WHERE [FBItemID] = @FBItemID ORDER BY [ListOrder] DESC, [FBTypeID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBTypeOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBTypeOrd]
GO
CREATE PROCEDURE dbo.sp_ListFBTypeOrd
@FBItemID int
AS
SET NOCOUNT ON
SELECT * FROM [FBType] WHERE [FBItemID] = @FBItemID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [FBTypeID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetFBObject]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetFBObject]
GO
CREATE PROCEDURE dbo.sp_GetFBObject
@FBObjectID int
AS
SET NOCOUNT ON
SELECT * FROM [FBObject] WHERE [FBObjectID] = @FBObjectID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddFBObject]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddFBObject]
GO
CREATE PROCEDURE dbo.sp_AddFBObject
@ObjectName nvarchar(50) = N'',
@ListOrder int = 0,
@IsDel int = 0
AS
SET NOCOUNT ON
INSERT INTO [FBObject] ([ObjectName], [ListOrder], [IsDel])
VALUES (@ObjectName, ISNULL(@ListOrder, 0), ISNULL(@IsDel, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS FBObjectID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBObject]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBObject]
GO
CREATE PROCEDURE dbo.sp_UpdFBObject
@FBObjectID int,
@ObjectName nvarchar(50) = NULL,
@ListOrder int = NULL,
@IsDel int = NULL
AS
SET NOCOUNT ON
UPDATE [FBObject] SET
	[ObjectName] = ISNULL(@ObjectName, [ObjectName]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsDel] = ISNULL(@IsDel, [IsDel])
WHERE [FBObjectID] = @FBObjectID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelFBObject]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelFBObject]
GO
CREATE PROCEDURE dbo.sp_DelFBObject
@FBObjectID int
AS
SET NOCOUNT ON
DELETE FROM [FBObject] WHERE [FBObjectID] = @FBObjectID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelFBObject]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelFBObject]
GO
CREATE PROCEDURE dbo.sp_PreDelFBObject
@FBObjectID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [FBObject] SET [IsDel] = @IsDel WHERE [FBObjectID] = @FBObjectID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBObject]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBObject]
GO
CREATE PROCEDURE dbo.sp_ListFBObject
AS
SET NOCOUNT ON
SELECT * FROM [FBObject] ORDER BY [ListOrder] DESC, [FBObjectID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBObjectOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBObjectOrd]
GO
CREATE PROCEDURE dbo.sp_UpdFBObjectOrd
@FBObjectID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [FBObject] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [FBObjectID] = @FBObjectID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBObjectMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBObjectMgt]
GO
CREATE PROCEDURE dbo.sp_ListFBObjectMgt
AS
SET NOCOUNT ON
SELECT * FROM [FBObject] ORDER BY [ListOrder] DESC, [FBObjectID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBObjectOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBObjectOrd]
GO
CREATE PROCEDURE dbo.sp_ListFBObjectOrd
AS
SET NOCOUNT ON
SELECT * FROM [FBObject] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [FBObjectID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBObjectByGroup]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBObjectByGroup]
GO
CREATE PROCEDURE dbo.sp_ListFBObjectByGroup
@FBObjects varchar(500) = ''
AS
SET NOCOUNT ON
SELECT * FROM [FBObject]
WHERE [IsDel] = 0 AND ',' + @FBObjects + ',' LIKE '%,' + CAST([FBObjectID] AS varchar(12)) + ',%'
ORDER BY [ListOrder] DESC, [FBObjectID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetFBTopic]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetFBTopic]
GO
CREATE PROCEDURE dbo.sp_GetFBTopic
@FBTopicID int
AS
SET NOCOUNT ON
SELECT * FROM [FBTopic] WHERE [FBTopicID] = @FBTopicID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddFBTopic]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddFBTopic]
GO
CREATE PROCEDURE dbo.sp_AddFBTopic
@FBItemID int = 0,
@FBTypeID int = 0,
@FBObjectID int = 0,
@Matter nvarchar(4000) = N'',
@SendUser nvarchar(50) = N'',
@SendTime smalldatetime = NULL,
@SendIP varchar(50) = '',
@SendUserInfo nvarchar(200) = N'',
@NetContact nvarchar(100) = N'',
@ContactWay nvarchar(200) = N'',
@ReMatter nvarchar(4000) = N'',
@ReUserID int = 0,
@ReTime smalldatetime = NULL,
@IsDel int = 0
AS
SET NOCOUNT ON
INSERT INTO [FBTopic] ([FBItemID], [FBTypeID], [FBObjectID], [Matter], [SendUser], [SendTime], [SendIP], [SendUserInfo], [NetContact], [ContactWay], [ReMatter], [ReUserID], [ReTime], [IsDel])
VALUES (@FBItemID, ISNULL(@FBTypeID, 0), ISNULL(@FBObjectID, 0), ISNULL(@Matter, N''), ISNULL(@SendUser, N''), ISNULL(@SendTime, GETDATE()), ISNULL(@SendIP, ''), ISNULL(@SendUserInfo, N''), ISNULL(@NetContact, N''), ISNULL(@ContactWay, N''), ISNULL(@ReMatter, N''), ISNULL(@ReUserID, 0), ISNULL(@ReTime, GETDATE()), ISNULL(@IsDel, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS FBTopicID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBTopic]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBTopic]
GO
CREATE PROCEDURE dbo.sp_UpdFBTopic
@FBTopicID int,
@FBItemID int = NULL,
@FBTypeID int = NULL,
@FBObjectID int = NULL,
@Matter nvarchar(4000) = NULL,
@SendUser nvarchar(50) = NULL,
@SendTime smalldatetime = NULL,
@SendIP varchar(50) = NULL,
@SendUserInfo nvarchar(200) = NULL,
@NetContact nvarchar(100) = NULL,
@ContactWay nvarchar(200) = NULL,
@ReMatter nvarchar(4000) = NULL,
@ReUserID int = NULL,
@ReTime smalldatetime = NULL,
@IsDel int = NULL
AS
SET NOCOUNT ON
UPDATE [FBTopic] SET
	[FBItemID] = ISNULL(@FBItemID, [FBItemID]),
	[FBTypeID] = ISNULL(@FBTypeID, [FBTypeID]),
	[FBObjectID] = ISNULL(@FBObjectID, [FBObjectID]),
	[Matter] = ISNULL(@Matter, [Matter]),
	[SendUser] = ISNULL(@SendUser, [SendUser]),
	[SendTime] = ISNULL(@SendTime, [SendTime]),
	[SendIP] = ISNULL(@SendIP, [SendIP]),
	[SendUserInfo] = ISNULL(@SendUserInfo, [SendUserInfo]),
	[NetContact] = ISNULL(@NetContact, [NetContact]),
	[ContactWay] = ISNULL(@ContactWay, [ContactWay]),
	[ReMatter] = ISNULL(@ReMatter, [ReMatter]),
	[ReUserID] = ISNULL(@ReUserID, [ReUserID]),
	[ReTime] = ISNULL(@ReTime, [ReTime]),
	[IsDel] = ISNULL(@IsDel, [IsDel])
WHERE [FBTopicID] = @FBTopicID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelFBTopic]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelFBTopic]
GO
CREATE PROCEDURE dbo.sp_DelFBTopic
@FBTopicID int
AS
SET NOCOUNT ON
DELETE FROM [FBTopic] WHERE [FBTopicID] = @FBTopicID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelFBTopic]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelFBTopic]
GO
CREATE PROCEDURE dbo.sp_PreDelFBTopic
@FBTopicID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [FBTopic] SET [IsDel] = @IsDel WHERE [FBTopicID] = @FBTopicID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListFBTopic]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListFBTopic]
GO
CREATE PROCEDURE dbo.sp_ListFBTopic
AS
SET NOCOUNT ON
SELECT * FROM [FBTopic] ORDER BY [FBTopicID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageFBTopicMgt]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageFBTopicMgt]
GO
CREATE PROCEDURE dbo.sp_PageFBTopicMgt
@FBItemID int,
@FBTypeID int = 0,
@FBObjectID int = 0,
@ReUserID int = 0,
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [FBTopic]
WHERE [FBTopicID] NOT IN (SELECT TOP (@Skip) [FBTopicID] FROM [FBTopic] WHERE [FBItemID] = @FBItemID AND (@FBTypeID = 0 OR [FBTypeID] = @FBTypeID) AND (@FBObjectID = 0 OR [FBObjectID] = @FBObjectID) AND (@ReUserID = 0 OR [ReUserID] = @ReUserID) ORDER BY [FBTopicID] DESC) AND [FBItemID] = @FBItemID AND (@FBTypeID = 0 OR [FBTypeID] = @FBTypeID) AND (@FBObjectID = 0 OR [FBObjectID] = @FBObjectID) AND (@ReUserID = 0 OR [ReUserID] = @ReUserID)
ORDER BY [FBTopicID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageFBTopicMgtCon]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageFBTopicMgtCon]
GO
CREATE PROCEDURE dbo.sp_PageFBTopicMgtCon
@FBItemID int,
@FBTypeID int = 0,
@FBObjectID int = 0,
@ReUserID int = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [FBTopic] WHERE [FBItemID] = @FBItemID AND (@FBTypeID = 0 OR [FBTypeID] = @FBTypeID) AND (@FBObjectID = 0 OR [FBObjectID] = @FBObjectID) AND (@ReUserID = 0 OR [ReUserID] = @ReUserID)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdFBTopicRe]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdFBTopicRe]
GO
CREATE PROCEDURE dbo.sp_UpdFBTopicRe
@FBTopicID int,
@ReMatter nvarchar(4000) = N'',
@ReUserID int = 0,
@ReTime smalldatetime = NULL
AS
SET NOCOUNT ON
UPDATE [FBTopic] SET [ReMatter] = ISNULL(@ReMatter, N''), [ReUserID] = ISNULL(@ReUserID, 0), [ReTime] = ISNULL(@ReTime, GETDATE()) WHERE [FBTopicID] = @FBTopicID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageFBTopicByItemOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageFBTopicByItemOrd]
GO
CREATE PROCEDURE dbo.sp_PageFBTopicByItemOrd
@FBItemID int,
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [FBTopic]
WHERE [FBTopicID] NOT IN (SELECT TOP (@Skip) [FBTopicID] FROM [FBTopic] WHERE [FBItemID] = @FBItemID AND [IsDel] = 0 ORDER BY [FBTopicID] DESC) AND [FBItemID] = @FBItemID AND [IsDel] = 0
ORDER BY [FBTopicID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageFBTopicByItemOrdCon]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageFBTopicByItemOrdCon]
GO
CREATE PROCEDURE dbo.sp_PageFBTopicByItemOrdCon
@FBItemID int
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [FBTopic] WHERE [FBItemID] = @FBItemID AND [IsDel] = 0
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageFBTopicByItemReOrd]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageFBTopicByItemReOrd]
GO
CREATE PROCEDURE dbo.sp_PageFBTopicByItemReOrd
@FBItemID int,
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [FBTopic]
WHERE [FBTopicID] NOT IN (SELECT TOP (@Skip) [FBTopicID] FROM [FBTopic] WHERE [FBItemID] = @FBItemID AND [IsDel] = 0 AND [ReUserID] > 0 ORDER BY [FBTopicID] DESC) AND [FBItemID] = @FBItemID AND [IsDel] = 0 AND [ReUserID] > 0
ORDER BY [FBTopicID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageFBTopicByItemReOrdCon]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageFBTopicByItemReOrdCon]
GO
CREATE PROCEDURE dbo.sp_PageFBTopicByItemReOrdCon
@FBItemID int
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [FBTopic] WHERE [FBItemID] = @FBItemID AND [IsDel] = 0 AND [ReUserID] > 0
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopFBTopicByIP]') AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopFBTopicByIP]
GO
CREATE PROCEDURE dbo.sp_TopFBTopicByIP
@SendIP varchar(50) = ''
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [FBTopic] WHERE [SendIP] = @SendIP ORDER BY [SendTime] DESC, [FBTopicID] DESC
GO
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 103)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (103, N'反馈', 'FeedBack', 97, 0, 1, 1)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 103 AND [SiteCodeNo] = 1)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 103, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 103 AND [SiteCodeNo] = 2)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 103, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 103 AND [SiteCodeNo] = 3)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 103, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 103 AND [SiteCodeNo] = 4)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 103, 0)
GO
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10301)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10301, N'反馈管理', 0, 10301, 1, 1)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10302)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10302, N'反馈设置', 0, 10302, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10301)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10301, 10301, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 10, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10302)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10302, 10301, N'反馈项目', '/FBMgt/FBItemList.aspx', 0, 9, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10303)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10303, 10301, N'添加项目', '/FBMgt/FBItemMgt.aspx', 0, 8, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10304)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10304, 10301, N'反馈类型', '/FBMgt/FBTypeList.aspx', 0, 7, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10305)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10305, 10301, N'类型编辑', '/FBMgt/FBTypeMgt.aspx', 0, 6, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10306)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10306, 10301, N'反馈对象', '/FBMgt/FBObjectList.aspx', 0, 5, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10307)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10307, 10301, N'添加对象', '/FBMgt/FBObjectMgt.aspx', 0, 4, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10308)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10308, 10301, N'留言列表', '/FBMgt/FBTopicList.aspx', 0, 3, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10309)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10309, 10301, N'留言回复', '/FBMgt/FBTopicMgt.aspx', 0, 2, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10310)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10310, 10302, N'站点菜单', '/BasicMgt/SiteMenuMgt.aspx', 0, 5, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10311)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10311, 10302, N'菜单项目', '/BasicMgt/SiteMenuItem.aspx', 0, 4, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10312)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10312, 10302, N'模块样式', '/BasicMgt/ModelStyleList.aspx', 0, 3, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10313)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10313, 10302, N'样式编辑', '/BasicMgt/ModelStyleMgt.aspx', 0, 2, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10314)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10314, 10301, N'证书提示', '/LicenseMgt/LicenseUp.aspx', 0, 1, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10315)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10315, 10302, N'菜单列表', '/BasicMgt/SiteMenuList.aspx', 0, 1, 1, 0)
GO
-- The administrator (power 10000) gets both tool groups: appended to its list, which other parts extend too.
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '')
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10301' ELSE [ToolTypeID] + ',10301' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10301,%'
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10302' ELSE [ToolTypeID] + ',10302' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10302,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10301)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10301,10302,10303,10304,10305,10306,10307,10308,10309,10314', 10301)
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10302)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10310,10311,10312,10313,10315', 10302)
GO
