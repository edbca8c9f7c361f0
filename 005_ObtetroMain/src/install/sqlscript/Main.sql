-- Main.sql: the system tables every part reads, their stored procedures and the seed rows.
-- Run by the install wizard (InstallCtrl_Step4): batches are split on lines holding GO.
-- Ordering convention: ListOrder DESC shows first; sp_Upd...Ord adds the step it is sent (1 = up, -1 = down).
-- Tool and ToolType ids carry their part: Main uses 1..99, a part with WebItemID N uses N*100+1..N*100+99.
CREATE TABLE [dbo].[WebItem] (
	[WebItemID] [int] NOT NULL,
	[ItemName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ItemClip] [varchar] (50) NOT NULL DEFAULT (''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[IsModel] [tinyint] NOT NULL DEFAULT (1),
	[IsMenu] [tinyint] NOT NULL DEFAULT (1),
	CONSTRAINT [PK_WebItem] PRIMARY KEY ([WebItemID])
)
GO
CREATE TABLE [dbo].[UserPower] (
	[UserPowerID] [int] NOT NULL,
	[PowerName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[PowerMemo] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[Icon] [int] NOT NULL DEFAULT (0),
	[IsShow] [bit] NOT NULL DEFAULT (1),
	CONSTRAINT [PK_UserPower] PRIMARY KEY ([UserPowerID])
)
GO
CREATE TABLE [dbo].[UserInfo] (
	[UserInfoID] [int] IDENTITY (1, 1) NOT NULL,
	[UserName] [nvarchar] (50) NOT NULL,
	[Password] [varchar] (100) NOT NULL DEFAULT (''),
	[Email] [varchar] (100) NOT NULL DEFAULT (''),
	[UserPowerID] [int] NOT NULL DEFAULT (2),
	CONSTRAINT [PK_UserInfo] PRIMARY KEY ([UserInfoID]),
	CONSTRAINT [UQ_UserInfo_UserName] UNIQUE ([UserName])
)
GO
CREATE TABLE [dbo].[UserItemPower] (
	[UserItemPowerID] [int] IDENTITY (1, 1) NOT NULL,
	[WebItemID] [int] NOT NULL DEFAULT (0),
	[UserInfoID] [int] NOT NULL DEFAULT (0),
	[UserPowerID] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_UserItemPower] PRIMARY KEY ([UserItemPowerID])
)
GO
CREATE TABLE [dbo].[ToolType] (
	[ToolTypeID] [int] NOT NULL,
	[ToolTypeName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[Icon] [int] NOT NULL DEFAULT (0),
	[IsShow] [bit] NOT NULL DEFAULT (1),
	CONSTRAINT [PK_ToolType] PRIMARY KEY ([ToolTypeID])
)
GO
CREATE TABLE [dbo].[Tool] (
	[ToolID] [int] NOT NULL,
	[ToolTypeID] [int] NOT NULL DEFAULT (0),
	[ToolName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ToolUrl] [varchar] (200) NOT NULL DEFAULT (''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[Icon] [int] NOT NULL DEFAULT (0),
	[IsShow] [bit] NOT NULL DEFAULT (1),
	CONSTRAINT [PK_Tool] PRIMARY KEY ([ToolID])
)
GO
CREATE TABLE [dbo].[UserPowerToolType] (
	[UserPowerToolTypeID] [int] IDENTITY (1, 1) NOT NULL,
	[UserPowerID] [int] NOT NULL DEFAULT (0),
	[ToolTypeID] [varchar] (2000) NOT NULL DEFAULT (''),
	CONSTRAINT [PK_UserPowerToolType] PRIMARY KEY ([UserPowerToolTypeID])
)
GO
CREATE TABLE [dbo].[UserPowerTool] (
	[UserPowerToolID] [int] IDENTITY (1, 1) NOT NULL,
	[UserPowerID] [int] NOT NULL DEFAULT (0),
	[ToolID] [varchar] (2000) NOT NULL DEFAULT (''),
	[ToolTypeID] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_UserPowerTool] PRIMARY KEY ([UserPowerToolID])
)
GO
CREATE TABLE [dbo].[SiteMenu] (
	[SiteMenuID] [int] IDENTITY (1, 1) NOT NULL,
	[MenuName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[LinkUrl] [varchar] (200) NOT NULL DEFAULT (''),
	[TargetMode] [tinyint] NOT NULL DEFAULT (0),
	[WebItemID] [int] NOT NULL DEFAULT (0),
	[TableID] [int] NOT NULL DEFAULT (0),
	[TableName] [varchar] (50) NOT NULL DEFAULT (''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[ShowMode] [tinyint] NOT NULL DEFAULT (0),
	[HighLight] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SiteMenu] PRIMARY KEY ([SiteMenuID])
)
GO
CREATE TABLE [dbo].[SiteCode] (
	[SiteCodeID] [int] IDENTITY (1, 1) NOT NULL,
	[SiteCodeNo] [int] NOT NULL DEFAULT (0),
	[CodeName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[CodeBody] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[DefaultCode] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[OpenStatus] [tinyint] NOT NULL DEFAULT (0),
	[WebItemID] [int] NOT NULL DEFAULT (0),
	[IsRule] [tinyint] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SiteCode] PRIMARY KEY ([SiteCodeID])
)
GO
CREATE TABLE [dbo].[SiteFile] (
	[SiteFileID] [int] IDENTITY (1, 1) NOT NULL,
	[ImgName] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[FileExt] [varchar] (10) NOT NULL DEFAULT (''),
	[WebItemID] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SiteFile] PRIMARY KEY ([SiteFileID])
)
GO
CREATE TABLE [dbo].[SiteService] (
	[SiteServiceID] [int] NOT NULL,
	[ServiceName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[IsOpen] [tinyint] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SiteService] PRIMARY KEY ([SiteServiceID])
)
GO
CREATE TABLE [dbo].[SiteSkin] (
	[SiteSkinID] [int] IDENTITY (1, 1) NOT NULL,
	[SkinName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[SkinVersion] [varchar] (20) NOT NULL DEFAULT (''),
	[ImgExt] [varchar] (10) NOT NULL DEFAULT (''),
	[IsDefault] [tinyint] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SiteSkin] PRIMARY KEY ([SiteSkinID])
)
GO
CREATE TABLE [dbo].[SiteModel] (
	[SiteModelID] [int] IDENTITY (1, 1) NOT NULL,
	[ModelName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[IsDefault] [tinyint] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_SiteModel] PRIMARY KEY ([SiteModelID])
)
GO
CREATE TABLE [dbo].[ModelPage] (
	[ModelPageID] [int] IDENTITY (1, 1) NOT NULL,
	[PageName] [varchar] (50) NOT NULL DEFAULT (''),
	[PageInfo] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_ModelPage] PRIMARY KEY ([ModelPageID])
)
GO
CREATE TABLE [dbo].[ModelStyle] (
	[ModelStyleID] [int] IDENTITY (1, 1) NOT NULL,
	[WebItemID] [int] NOT NULL DEFAULT (0),
	[StyleNo] [tinyint] NOT NULL DEFAULT (0),
	[StyleCode] [nvarchar] (3000) NOT NULL DEFAULT (N''),
	[TableColumn] [varchar] (500) NOT NULL DEFAULT (''),
	CONSTRAINT [PK_ModelStyle] PRIMARY KEY ([ModelStyleID])
)
GO
CREATE TABLE [dbo].[DefaultModel] (
	[DefaultModelID] [int] IDENTITY (1, 1) NOT NULL,
	[ModelPageID] [int] NOT NULL DEFAULT (0),
	[ModelName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ModelPlace] [tinyint] NOT NULL DEFAULT (0),
	[ModelWidth] [varchar] (20) NOT NULL DEFAULT (''),
	[ModelHeight] [varchar] (20) NOT NULL DEFAULT (''),
	[ClassType] [varchar] (50) NOT NULL DEFAULT (''),
	[WebItemID] [int] NOT NULL DEFAULT (0),
	[TableID] [int] NOT NULL DEFAULT (0),
	[TableName] [varchar] (50) NOT NULL DEFAULT (''),
	[BindCon] [int] NOT NULL DEFAULT (0),
	[BindMode] [tinyint] NOT NULL DEFAULT (0),
	[BindTCut] [int] NOT NULL DEFAULT (0),
	[BindCCut] [int] NOT NULL DEFAULT (0),
	[TableColumn] [varchar] (500) NOT NULL DEFAULT (''),
	[ShowType] [tinyint] NOT NULL DEFAULT (0),
	[StyleCode] [nvarchar] (3000) NOT NULL DEFAULT (N''),
	[Style] [tinyint] NOT NULL DEFAULT (0),
	[StyleString] [varchar] (500) NOT NULL DEFAULT (''),
	[CustomText] [nvarchar] (3000) NOT NULL DEFAULT (N''),
	[ModelMode] [tinyint] NOT NULL DEFAULT (0),
	[ImgLink] [varchar] (200) NOT NULL DEFAULT (''),
	[ImgExt] [varchar] (10) NOT NULL DEFAULT (''),
	[IsMore] [tinyint] NOT NULL DEFAULT (0),
	[MoreUrl] [varchar] (200) NOT NULL DEFAULT (''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[IsTitle] [tinyint] NOT NULL DEFAULT (0),
	[BindImg] [varchar] (50) NOT NULL DEFAULT (''),
	[BindTitle] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[BindContent] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[BindLink] [varchar] (200) NOT NULL DEFAULT (''),
	[BindImgWidth] [varchar] (20) NOT NULL DEFAULT (''),
	[BindUIWidth] [varchar] (20) NOT NULL DEFAULT (''),
	[BindDate] [tinyint] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_DefaultModel] PRIMARY KEY ([DefaultModelID])
)
GO
CREATE TABLE [dbo].[LanPack] (
	[LanPackID] [int] IDENTITY (1, 1) NOT NULL,
	[LanName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[XmlName] [varchar] (50) NOT NULL DEFAULT (''),
	[IsUse] [tinyint] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_LanPack] PRIMARY KEY ([LanPackID])
)
GO
CREATE TABLE [dbo].[MessageSet] (
	[MessageSetID] [int] NOT NULL,
	[Content] [nvarchar] (500) NOT NULL DEFAULT (N''),
	[Memo] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[Icon] [varchar] (100) NOT NULL DEFAULT (''),
	[MessageType] [tinyint] NOT NULL DEFAULT (1),
	CONSTRAINT [PK_MessageSet] PRIMARY KEY ([MessageSetID])
)
GO
CREATE TABLE [dbo].[HtmlCreat] (
	[HtmlCreatID] [int] IDENTITY (1, 1) NOT NULL,
	[PageName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[BasePage] [varchar] (200) NOT NULL DEFAULT (''),
	[PageParam] [varchar] (200) NOT NULL DEFAULT (''),
	[PageMode] [tinyint] NOT NULL DEFAULT (0),
	[TtlConSql] [varchar] (1000) NOT NULL DEFAULT (''),
	[PageRule] [varchar] (200) NOT NULL DEFAULT (''),
	[LookFor] [varchar] (200) NOT NULL DEFAULT (''),
	[SendTo] [varchar] (200) NOT NULL DEFAULT (''),
	[LastID] [int] NOT NULL DEFAULT (0),
	[LastTime] [datetime] NOT NULL DEFAULT (GETDATE()),
	[WebItemID] [int] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HtmlCreat] PRIMARY KEY ([HtmlCreatID])
)
GO
CREATE TABLE [dbo].[WebInfo] (
	[WebInfoID] [int] IDENTITY (1, 1) NOT NULL,
	[Title] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[Content] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[GoUrl] [varchar] (200) NOT NULL DEFAULT (''),
	[OpenMode] [tinyint] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[Icon] [int] NOT NULL DEFAULT (0),
	[IsShow] [bit] NOT NULL DEFAULT (1),
	CONSTRAINT [PK_WebInfo] PRIMARY KEY ([WebInfoID])
)
GO
CREATE TABLE [dbo].[CssItem] (
	[CssItemID] [int] NOT NULL,
	[ItemName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[HtmlCode] [varchar] (50) NOT NULL DEFAULT (''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_CssItem] PRIMARY KEY ([CssItemID])
)
GO
CREATE TABLE [dbo].[CssItemProperty] (
	[CssItemPropertyID] [int] IDENTITY (1, 1) NOT NULL,
	[SiteSkinID] [int] NOT NULL DEFAULT (0),
	[CssItemID] [int] NOT NULL DEFAULT (0),
	[PropertyName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[PropertyValue] [varchar] (200) NOT NULL DEFAULT (''),
	[FormName] [varchar] (50) NOT NULL DEFAULT (''),
	[FormCode] [varchar] (1000) NOT NULL DEFAULT (''),
	[CodeValue] [varchar] (200) NOT NULL DEFAULT (''),
	[DefaultValue] [varchar] (200) NOT NULL DEFAULT (''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_CssItemProperty] PRIMARY KEY ([CssItemPropertyID])
)
GO
CREATE TABLE [dbo].[Icon] (
	[IconID] [int] IDENTITY (1, 1) NOT NULL,
	[IconType] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[IconName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[IconFile] [varchar] (100) NOT NULL DEFAULT (''),
	CONSTRAINT [PK_Icon] PRIMARY KEY ([IconID])
)
GO
CREATE PROCEDURE dbo.sp_GetWebItem
@WebItemID int
AS
SET NOCOUNT ON
SELECT * FROM [WebItem] WHERE [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_AddWebItem
@WebItemID int = 0,
@ItemName nvarchar(50) = N'',
@ItemClip varchar(50) = '',
@ListOrder int = 0,
@IsDel int = 0,
@IsModel tinyint = 1,
@IsMenu tinyint = 1
AS
SET NOCOUNT ON
IF @WebItemID IS NULL OR @WebItemID = 0
	SELECT @WebItemID = ISNULL(MAX([WebItemID]), 0) + 1 FROM [WebItem]
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu])
VALUES (@WebItemID, @ItemName, @ItemClip, @ListOrder, @IsDel, @IsModel, @IsMenu)
GO
CREATE PROCEDURE dbo.sp_UpdWebItem
@WebItemID int,
@ItemName nvarchar(50) = NULL,
@ItemClip varchar(50) = NULL,
@ListOrder int = NULL,
@IsDel int = NULL,
@IsModel tinyint = NULL,
@IsMenu tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [WebItem] SET
	[ItemName] = ISNULL(@ItemName, [ItemName]),
	[ItemClip] = ISNULL(@ItemClip, [ItemClip]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[IsModel] = ISNULL(@IsModel, [IsModel]),
	[IsMenu] = ISNULL(@IsMenu, [IsMenu])
WHERE [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_DelWebItem
@WebItemID int
AS
SET NOCOUNT ON
DELETE FROM [WebItem] WHERE [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_PreDelWebItem
@WebItemID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [WebItem] SET [IsDel] = @IsDel WHERE [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_UpdWebItemOrd
@WebItemID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [WebItem] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_ListWebItem
AS
SET NOCOUNT ON
SELECT * FROM [WebItem] WHERE [WebItemID] > 0 ORDER BY [ListOrder] DESC, [WebItemID] ASC
GO
CREATE PROCEDURE dbo.sp_ListWebItemOrd
AS
SET NOCOUNT ON
SELECT * FROM [WebItem] WHERE [WebItemID] > 0 AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [WebItemID] ASC
GO
CREATE PROCEDURE dbo.sp_ListWebItemMgt
AS
SET NOCOUNT ON
SELECT * FROM [WebItem] WHERE [WebItemID] > 0 ORDER BY [ListOrder] DESC, [WebItemID] ASC
GO
CREATE PROCEDURE dbo.sp_ListWebItemForMenu
AS
SET NOCOUNT ON
SELECT * FROM [WebItem] WHERE [WebItemID] > 0 AND [IsDel] = 0 AND [IsMenu] = 1 ORDER BY [ListOrder] DESC, [WebItemID] ASC
GO
CREATE PROCEDURE dbo.sp_ListWebItemForModel
AS
SET NOCOUNT ON
SELECT * FROM [WebItem] WHERE [WebItemID] > 0 AND [IsDel] = 0 AND [IsModel] = 1 ORDER BY [ListOrder] DESC, [WebItemID] ASC
GO
CREATE PROCEDURE dbo.sp_GetUserPower
@UserPowerID int
AS
SET NOCOUNT ON
SELECT * FROM [UserPower] WHERE [UserPowerID] = @UserPowerID
GO
CREATE PROCEDURE dbo.sp_AddUserPower
@UserPowerID int = 0,
@PowerName nvarchar(50) = N'',
@PowerMemo nvarchar(200) = N'',
@IsDel int = 0,
@ListOrder int = 0,
@Icon int = 0,
@IsShow bit = 1
AS
SET NOCOUNT ON
IF @UserPowerID IS NULL OR @UserPowerID = 0
	SELECT @UserPowerID = ISNULL(MAX([UserPowerID]), 0) + 1 FROM [UserPower]
INSERT INTO [UserPower] ([UserPowerID], [PowerName], [PowerMemo], [IsDel], [ListOrder], [Icon], [IsShow])
VALUES (@UserPowerID, @PowerName, @PowerMemo, @IsDel, @ListOrder, @Icon, @IsShow)
GO
CREATE PROCEDURE dbo.sp_UpdUserPower
@UserPowerID int,
@PowerName nvarchar(50) = NULL,
@PowerMemo nvarchar(200) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL,
@Icon int = NULL,
@IsShow bit = NULL
AS
SET NOCOUNT ON
UPDATE [UserPower] SET
	[PowerName] = ISNULL(@PowerName, [PowerName]),
	[PowerMemo] = ISNULL(@PowerMemo, [PowerMemo]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[Icon] = ISNULL(@Icon, [Icon]),
	[IsShow] = ISNULL(@IsShow, [IsShow])
WHERE [UserPowerID] = @UserPowerID
GO
CREATE PROCEDURE dbo.sp_DelUserPower
@UserPowerID int
AS
SET NOCOUNT ON
DELETE FROM [UserPower] WHERE [UserPowerID] = @UserPowerID
GO
CREATE PROCEDURE dbo.sp_PreDelUserPower
@UserPowerID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [UserPower] SET [IsDel] = @IsDel WHERE [UserPowerID] = @UserPowerID
GO
CREATE PROCEDURE dbo.sp_ListUserPower
AS
SET NOCOUNT ON
SELECT * FROM [UserPower] ORDER BY [ListOrder] ASC, [UserPowerID] ASC
GO
CREATE PROCEDURE dbo.sp_ListUserPowerMgt
AS
SET NOCOUNT ON
SELECT * FROM [UserPower] WHERE [IsDel] = 0 ORDER BY [ListOrder] ASC, [UserPowerID] ASC
GO
CREATE PROCEDURE dbo.sp_ListUserPowerByOrder
@UserPowerID int = 20000
AS
SET NOCOUNT ON
SELECT * FROM [UserPower] WHERE [IsDel] = 0 AND [UserPowerID] <= @UserPowerID ORDER BY [ListOrder] ASC, [UserPowerID] ASC
GO
CREATE PROCEDURE dbo.sp_GetUserInfo
@UserInfoID int
AS
SET NOCOUNT ON
SELECT * FROM [UserInfo] WHERE [UserInfoID] = @UserInfoID
GO
CREATE PROCEDURE dbo.sp_AddUserInfo
@UserName nvarchar(50),
@Password varchar(100) = '',
@Email varchar(100) = '',
@UserPowerID int = 2
AS
SET NOCOUNT ON
INSERT INTO [UserInfo] ([UserName], [Password], [Email], [UserPowerID])
VALUES (@UserName, @Password, @Email, @UserPowerID)
SELECT CAST(SCOPE_IDENTITY() AS int) AS UserInfoID
GO
CREATE PROCEDURE dbo.sp_AddUserInfoForTran
@UserInfoID int = 0,
@UserName nvarchar(50),
@Password varchar(100) = '',
@Email varchar(100) = '',
@UserPowerID int = 2
AS
SET NOCOUNT ON
IF @UserInfoID > 0 AND NOT EXISTS (SELECT [UserInfoID] FROM [UserInfo] WHERE [UserInfoID] = @UserInfoID)
BEGIN
	SET IDENTITY_INSERT [UserInfo] ON
	INSERT INTO [UserInfo] ([UserInfoID], [UserName], [Password], [Email], [UserPowerID])
	VALUES (@UserInfoID, @UserName, @Password, @Email, @UserPowerID)
	SET IDENTITY_INSERT [UserInfo] OFF
	SELECT @UserInfoID AS UserInfoID
END
ELSE
BEGIN
	INSERT INTO [UserInfo] ([UserName], [Password], [Email], [UserPowerID])
	VALUES (@UserName, @Password, @Email, @UserPowerID)
	SELECT CAST(SCOPE_IDENTITY() AS int) AS UserInfoID
END
GO
CREATE PROCEDURE dbo.sp_UpdUserInfo
@UserInfoID int,
@UserName nvarchar(50) = NULL,
@Password varchar(100) = NULL,
@Email varchar(100) = NULL,
@UserPowerID int = NULL
AS
SET NOCOUNT ON
UPDATE [UserInfo] SET
	[UserName] = ISNULL(@UserName, [UserName]),
	[Password] = ISNULL(@Password, [Password]),
	[Email] = ISNULL(@Email, [Email]),
	[UserPowerID] = ISNULL(@UserPowerID, [UserPowerID])
WHERE [UserInfoID] = @UserInfoID
GO
CREATE PROCEDURE dbo.sp_DelUserInfo
@UserInfoID int
AS
SET NOCOUNT ON
DELETE FROM [UserInfo] WHERE [UserInfoID] = @UserInfoID
GO
CREATE PROCEDURE dbo.sp_UpdUserInfoPass
@UserInfoID int,
@Password varchar(100)
AS
SET NOCOUNT ON
UPDATE [UserInfo] SET [Password] = @Password WHERE [UserInfoID] = @UserInfoID
GO
CREATE PROCEDURE dbo.sp_UpdUserInfoEmail
@UserInfoID int,
@Email varchar(100)
AS
SET NOCOUNT ON
UPDATE [UserInfo] SET [Email] = @Email WHERE [UserInfoID] = @UserInfoID
GO
CREATE PROCEDURE dbo.sp_UpdUserInfoPower
@UserInfoID int,
@UserPowerID int
AS
SET NOCOUNT ON
UPDATE [UserInfo] SET [UserPowerID] = @UserPowerID WHERE [UserInfoID] = @UserInfoID
GO
CREATE PROCEDURE dbo.sp_GetUserInfoByUserName
@UserName nvarchar(50)
AS
SET NOCOUNT ON
SELECT * FROM [UserInfo] WHERE [UserName] = @UserName
GO
CREATE PROCEDURE dbo.sp_UserInfoSignIn
@UserName nvarchar(50),
@Password varchar(100)
AS
SET NOCOUNT ON
SELECT u.[UserInfoID], u.[UserName], u.[Password], u.[Email], u.[UserPowerID], p.[PowerName] FROM [UserInfo] u LEFT JOIN [UserPower] p ON p.[UserPowerID] = u.[UserPowerID]
WHERE u.[UserName] = @UserName AND u.[Password] = @Password
GO
CREATE PROCEDURE dbo.sp_ListUserInfo
AS
SET NOCOUNT ON
SELECT u.[UserInfoID], u.[UserName], u.[Password], u.[Email], u.[UserPowerID], p.[PowerName] FROM [UserInfo] u LEFT JOIN [UserPower] p ON p.[UserPowerID] = u.[UserPowerID] ORDER BY u.[UserInfoID] DESC
GO
CREATE PROCEDURE dbo.sp_ListUserInfoByName
@UserName nvarchar(50) = N''
AS
SET NOCOUNT ON
SELECT u.[UserInfoID], u.[UserName], u.[Password], u.[Email], u.[UserPowerID], p.[PowerName] FROM [UserInfo] u LEFT JOIN [UserPower] p ON p.[UserPowerID] = u.[UserPowerID]
WHERE u.[UserName] LIKE '%' + @UserName + '%'
ORDER BY u.[UserInfoID] DESC
GO
CREATE PROCEDURE dbo.sp_PageUserInfo
@PageSize int = 15,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 15
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) u.[UserInfoID], u.[UserName], u.[Password], u.[Email], u.[UserPowerID], p.[PowerName]
FROM [UserInfo] u LEFT JOIN [UserPower] p ON p.[UserPowerID] = u.[UserPowerID]
WHERE u.[UserInfoID] NOT IN (SELECT TOP (@Skip) [UserInfoID] FROM [UserInfo] ORDER BY [UserInfoID] DESC)
ORDER BY u.[UserInfoID] DESC
GO
CREATE PROCEDURE dbo.sp_PageUserInfoCon
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [UserInfo]
GO
CREATE PROCEDURE dbo.sp_PageUserInfoByPower
@UserPowerID int,
@PageSize int = 15,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 15
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) u.[UserInfoID], u.[UserName], u.[Password], u.[Email], u.[UserPowerID], p.[PowerName]
FROM [UserInfo] u LEFT JOIN [UserPower] p ON p.[UserPowerID] = u.[UserPowerID]
WHERE u.[UserInfoID] NOT IN (SELECT TOP (@Skip) [UserInfoID] FROM [UserInfo] WHERE [UserPowerID] = @UserPowerID ORDER BY [UserInfoID] DESC) AND u.[UserPowerID] = @UserPowerID
ORDER BY u.[UserInfoID] DESC
GO
CREATE PROCEDURE dbo.sp_PageUserInfoByPowerCon
@UserPowerID int
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [UserInfo] WHERE [UserPowerID] = @UserPowerID
GO
CREATE PROCEDURE dbo.sp_PageUserInfoSearchUserName
@UserName nvarchar(50) = N'',
@UserPowerID int = 0,
@PageSize int = 15,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 15
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) u.[UserInfoID], u.[UserName], u.[Password], u.[Email], u.[UserPowerID], p.[PowerName]
FROM [UserInfo] u LEFT JOIN [UserPower] p ON p.[UserPowerID] = u.[UserPowerID]
WHERE u.[UserInfoID] NOT IN (SELECT TOP (@Skip) [UserInfoID] FROM [UserInfo] WHERE [UserName] LIKE '%' + @UserName + '%' AND (@UserPowerID <= 2 OR [UserPowerID] = @UserPowerID) ORDER BY [UserInfoID] DESC) AND u.[UserName] LIKE '%' + @UserName + '%' AND (@UserPowerID <= 2 OR u.[UserPowerID] = @UserPowerID)
ORDER BY u.[UserInfoID] DESC
GO
CREATE PROCEDURE dbo.sp_PageUserInfoSearchUserNameCon
@UserName nvarchar(50) = N'',
@UserPowerID int = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [UserInfo] WHERE [UserName] LIKE '%' + @UserName + '%' AND (@UserPowerID <= 2 OR [UserPowerID] = @UserPowerID)
GO
CREATE PROCEDURE dbo.sp_GetUserItemPower
@UserItemPowerID int
AS
SET NOCOUNT ON
SELECT * FROM [UserItemPower] WHERE [UserItemPowerID] = @UserItemPowerID
GO
CREATE PROCEDURE dbo.sp_AddUserItemPower
@WebItemID int = 0,
@UserInfoID int = 0,
@UserPowerID int = 0
AS
SET NOCOUNT ON
INSERT INTO [UserItemPower] ([WebItemID], [UserInfoID], [UserPowerID])
VALUES (@WebItemID, @UserInfoID, @UserPowerID)
SELECT CAST(SCOPE_IDENTITY() AS int) AS UserItemPowerID
GO
CREATE PROCEDURE dbo.sp_UpdUserItemPower
@UserItemPowerID int = 0,
@WebItemID int,
@UserInfoID int,
@UserPowerID int
AS
SET NOCOUNT ON
IF @UserItemPowerID > 0
	UPDATE [UserItemPower] SET [WebItemID] = @WebItemID, [UserInfoID] = @UserInfoID, [UserPowerID] = @UserPowerID
	WHERE [UserItemPowerID] = @UserItemPowerID
ELSE
BEGIN
	IF EXISTS (SELECT [UserItemPowerID] FROM [UserItemPower] WHERE [WebItemID] = @WebItemID AND [UserInfoID] = @UserInfoID)
		UPDATE [UserItemPower] SET [UserPowerID] = @UserPowerID
		WHERE [WebItemID] = @WebItemID AND [UserInfoID] = @UserInfoID
	ELSE
		INSERT INTO [UserItemPower] ([WebItemID], [UserInfoID], [UserPowerID])
		VALUES (@WebItemID, @UserInfoID, @UserPowerID)
END
GO
CREATE PROCEDURE dbo.sp_DelUserItemPower
@UserItemPowerID int
AS
SET NOCOUNT ON
DELETE FROM [UserItemPower] WHERE [UserItemPowerID] = @UserItemPowerID
GO
CREATE PROCEDURE dbo.sp_ListUserItemPower
AS
SET NOCOUNT ON
SELECT i.[UserItemPowerID], i.[WebItemID], i.[UserInfoID], i.[UserPowerID], u.[UserName], w.[ItemName], p.[PowerName] FROM [UserItemPower] i LEFT JOIN [UserInfo] u ON u.[UserInfoID] = i.[UserInfoID] LEFT JOIN [WebItem] w ON w.[WebItemID] = i.[WebItemID] LEFT JOIN [UserPower] p ON p.[UserPowerID] = i.[UserPowerID] ORDER BY i.[UserItemPowerID] DESC
GO
CREATE PROCEDURE dbo.sp_ListUserItemPowerByUser
@UserInfoID int
AS
SET NOCOUNT ON
SELECT i.[UserItemPowerID], i.[WebItemID], i.[UserInfoID], i.[UserPowerID], u.[UserName], w.[ItemName], p.[PowerName] FROM [UserItemPower] i LEFT JOIN [UserInfo] u ON u.[UserInfoID] = i.[UserInfoID] LEFT JOIN [WebItem] w ON w.[WebItemID] = i.[WebItemID] LEFT JOIN [UserPower] p ON p.[UserPowerID] = i.[UserPowerID] WHERE i.[UserInfoID] = @UserInfoID ORDER BY i.[WebItemID] ASC
GO
CREATE PROCEDURE dbo.sp_ListUserItemPowerByUserItem
@WebItemID int,
@UserInfoID int
AS
SET NOCOUNT ON
SELECT i.[UserItemPowerID], i.[WebItemID], i.[UserInfoID], i.[UserPowerID], u.[UserName], w.[ItemName], p.[PowerName] FROM [UserItemPower] i LEFT JOIN [UserInfo] u ON u.[UserInfoID] = i.[UserInfoID] LEFT JOIN [WebItem] w ON w.[WebItemID] = i.[WebItemID] LEFT JOIN [UserPower] p ON p.[UserPowerID] = i.[UserPowerID] WHERE i.[WebItemID] = @WebItemID AND i.[UserInfoID] = @UserInfoID
GO
CREATE PROCEDURE dbo.sp_PageUserItemPowerByPower
@UserPowerID int,
@PageSize int = 15,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 15
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) i.[UserItemPowerID], i.[WebItemID], i.[UserInfoID], i.[UserPowerID], u.[UserName], w.[ItemName], p.[PowerName]
FROM [UserItemPower] i LEFT JOIN [UserInfo] u ON u.[UserInfoID] = i.[UserInfoID] LEFT JOIN [WebItem] w ON w.[WebItemID] = i.[WebItemID] LEFT JOIN [UserPower] p ON p.[UserPowerID] = i.[UserPowerID]
WHERE i.[UserItemPowerID] NOT IN (SELECT TOP (@Skip) [UserItemPowerID] FROM [UserItemPower] WHERE [UserPowerID] = @UserPowerID ORDER BY [UserItemPowerID] DESC) AND i.[UserPowerID] = @UserPowerID
ORDER BY i.[UserItemPowerID] DESC
GO
CREATE PROCEDURE dbo.sp_PageUserItemPowerByPowerCon
@UserPowerID int
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [UserItemPower] WHERE [UserPowerID] = @UserPowerID
GO
CREATE PROCEDURE dbo.sp_GetToolType
@ToolTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [ToolType] WHERE [ToolTypeID] = @ToolTypeID
GO
CREATE PROCEDURE dbo.sp_AddToolType
@ToolTypeID int = 0,
@ToolTypeName nvarchar(50) = N'',
@IsDel int = 0,
@ListOrder int = 0,
@Icon int = 0,
@IsShow bit = 1
AS
SET NOCOUNT ON
IF @ToolTypeID IS NULL OR @ToolTypeID = 0
	SELECT @ToolTypeID = ISNULL(MAX([ToolTypeID]), 0) + 1 FROM [ToolType]
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow])
VALUES (@ToolTypeID, @ToolTypeName, @IsDel, @ListOrder, @Icon, @IsShow)
GO
CREATE PROCEDURE dbo.sp_UpdToolType
@ToolTypeID int,
@ToolTypeName nvarchar(50) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL,
@Icon int = NULL,
@IsShow bit = NULL
AS
SET NOCOUNT ON
UPDATE [ToolType] SET
	[ToolTypeName] = ISNULL(@ToolTypeName, [ToolTypeName]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[Icon] = ISNULL(@Icon, [Icon]),
	[IsShow] = ISNULL(@IsShow, [IsShow])
WHERE [ToolTypeID] = @ToolTypeID
GO
CREATE PROCEDURE dbo.sp_DelToolType
@ToolTypeID int
AS
SET NOCOUNT ON
DELETE FROM [ToolType] WHERE [ToolTypeID] = @ToolTypeID
GO
CREATE PROCEDURE dbo.sp_PreDelToolType
@ToolTypeID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [ToolType] SET [IsDel] = @IsDel WHERE [ToolTypeID] = @ToolTypeID
GO
CREATE PROCEDURE dbo.sp_ListToolType
AS
SET NOCOUNT ON
SELECT * FROM [ToolType] ORDER BY [ListOrder] ASC, [ToolTypeID] ASC
GO
CREATE PROCEDURE dbo.sp_ListToolTypeByOrder
AS
SET NOCOUNT ON
SELECT * FROM [ToolType] WHERE [IsDel] = 0 ORDER BY [ListOrder] ASC, [ToolTypeID] ASC
GO
CREATE PROCEDURE dbo.sp_ListToolTypeByUserPowerID
@UserPowerID int
AS
SET NOCOUNT ON
SELECT t.* FROM [ToolType] t, [UserPowerToolType] u
WHERE u.[UserPowerID] = @UserPowerID AND t.[IsDel] = 0
AND ',' + u.[ToolTypeID] + ',' LIKE '%,' + CAST(t.[ToolTypeID] AS varchar(12)) + ',%'
ORDER BY t.[ListOrder] ASC, t.[ToolTypeID] ASC
GO
CREATE PROCEDURE dbo.sp_JoinToolTypeByUserPower
@UserPowerID int
AS
SET NOCOUNT ON
SELECT t.* FROM [ToolType] t, [UserPowerToolType] u
WHERE u.[UserPowerID] = @UserPowerID AND t.[IsDel] = 0 AND t.[IsShow] = 1
AND ',' + u.[ToolTypeID] + ',' LIKE '%,' + CAST(t.[ToolTypeID] AS varchar(12)) + ',%'
ORDER BY t.[ListOrder] ASC, t.[ToolTypeID] ASC
GO
CREATE PROCEDURE dbo.sp_GetTool
@ToolID int
AS
SET NOCOUNT ON
SELECT * FROM [Tool] WHERE [ToolID] = @ToolID
GO
CREATE PROCEDURE dbo.sp_AddTool
@ToolID int = 0,
@ToolTypeID int = 0,
@ToolName nvarchar(50) = N'',
@ToolUrl varchar(200) = '',
@IsDel int = 0,
@ListOrder int = 0,
@Icon int = 0,
@IsShow bit = 1
AS
SET NOCOUNT ON
IF @ToolID IS NULL OR @ToolID = 0
	SELECT @ToolID = ISNULL(MAX([ToolID]), 0) + 1 FROM [Tool]
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow])
VALUES (@ToolID, @ToolTypeID, @ToolName, @ToolUrl, @IsDel, @ListOrder, @Icon, @IsShow)
GO
CREATE PROCEDURE dbo.sp_UpdTool
@ToolID int,
@ToolTypeID int = NULL,
@ToolName nvarchar(50) = NULL,
@ToolUrl varchar(200) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL,
@Icon int = NULL,
@IsShow bit = NULL
AS
SET NOCOUNT ON
UPDATE [Tool] SET
	[ToolTypeID] = ISNULL(@ToolTypeID, [ToolTypeID]),
	[ToolName] = ISNULL(@ToolName, [ToolName]),
	[ToolUrl] = ISNULL(@ToolUrl, [ToolUrl]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[Icon] = ISNULL(@Icon, [Icon]),
	[IsShow] = ISNULL(@IsShow, [IsShow])
WHERE [ToolID] = @ToolID
GO
CREATE PROCEDURE dbo.sp_DelTool
@ToolID int
AS
SET NOCOUNT ON
DELETE FROM [Tool] WHERE [ToolID] = @ToolID
GO
CREATE PROCEDURE dbo.sp_PreDelTool
@ToolID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [Tool] SET [IsDel] = @IsDel WHERE [ToolID] = @ToolID
GO
CREATE PROCEDURE dbo.sp_ListTool
AS
SET NOCOUNT ON
SELECT * FROM [Tool] ORDER BY [ListOrder] ASC, [ToolID] ASC
GO
CREATE PROCEDURE dbo.sp_ListToolListOrder
AS
SET NOCOUNT ON
SELECT * FROM [Tool] WHERE [IsDel] = 0 ORDER BY [ListOrder] ASC, [ToolID] ASC
GO
CREATE PROCEDURE dbo.sp_ListToolByToolTypeID
@ToolTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [Tool] WHERE [ToolTypeID] = @ToolTypeID AND [IsDel] = 0 AND [IsShow] = 1 ORDER BY [ListOrder] ASC, [ToolID] ASC
GO
CREATE PROCEDURE dbo.sp_ListToolByToolTypeIDListOrder
@ToolTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [Tool] WHERE [ToolTypeID] = @ToolTypeID ORDER BY [ListOrder] ASC, [ToolID] ASC
GO
CREATE PROCEDURE dbo.sp_JoinToolByUserPower
@ToolID varchar(2000) = ''
AS
SET NOCOUNT ON
SELECT * FROM [Tool]
WHERE [IsDel] = 0 AND [IsShow] = 1
AND ',' + @ToolID + ',' LIKE '%,' + CAST([ToolID] AS varchar(12)) + ',%'
ORDER BY [ListOrder] ASC, [ToolID] ASC
GO
CREATE PROCEDURE dbo.sp_GetToolByUrl
@ToolUrl varchar(200),
@WebItemID int = 0
AS
SET NOCOUNT ON
SELECT TOP 1 [ToolID], [ToolTypeID], [ToolName], [ToolUrl] FROM [Tool]
WHERE [ToolUrl] = @ToolUrl AND [IsDel] = 0
AND [ToolID] >= @WebItemID * 100 AND [ToolID] < @WebItemID * 100 + 100
ORDER BY [ToolID] ASC
GO
CREATE PROCEDURE dbo.sp_GetUserPowerToolType
@UserPowerToolTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [UserPowerToolType] WHERE [UserPowerToolTypeID] = @UserPowerToolTypeID
GO
CREATE PROCEDURE dbo.sp_AddUserPowerToolType
@UserPowerID int = 0,
@ToolTypeID varchar(2000) = ''
AS
SET NOCOUNT ON
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID])
VALUES (@UserPowerID, @ToolTypeID)
SELECT CAST(SCOPE_IDENTITY() AS int) AS UserPowerToolTypeID
GO
CREATE PROCEDURE dbo.sp_UpdUserPowerToolType
@UserPowerToolTypeID int,
@UserPowerID int = NULL,
@ToolTypeID varchar(2000) = NULL
AS
SET NOCOUNT ON
UPDATE [UserPowerToolType] SET
	[UserPowerID] = ISNULL(@UserPowerID, [UserPowerID]),
	[ToolTypeID] = ISNULL(@ToolTypeID, [ToolTypeID])
WHERE [UserPowerToolTypeID] = @UserPowerToolTypeID
GO
CREATE PROCEDURE dbo.sp_DelUserPowerToolType
@UserPowerToolTypeID int
AS
SET NOCOUNT ON
DELETE FROM [UserPowerToolType] WHERE [UserPowerToolTypeID] = @UserPowerToolTypeID
GO
CREATE PROCEDURE dbo.sp_ListUserPowerToolType
AS
SET NOCOUNT ON
SELECT * FROM [UserPowerToolType] ORDER BY [UserPowerID] ASC
GO
CREATE PROCEDURE dbo.sp_GetUserPowerToolTypeByUserPowerID
@UserPowerID int
AS
SET NOCOUNT ON
SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = @UserPowerID
GO
CREATE PROCEDURE dbo.sp_GetUserPowerTool
@UserPowerToolID int
AS
SET NOCOUNT ON
SELECT * FROM [UserPowerTool] WHERE [UserPowerToolID] = @UserPowerToolID
GO
CREATE PROCEDURE dbo.sp_AddUserPowerTool
@UserPowerID int = 0,
@ToolID varchar(2000) = '',
@ToolTypeID int = 0
AS
SET NOCOUNT ON
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID])
VALUES (@UserPowerID, @ToolID, @ToolTypeID)
SELECT CAST(SCOPE_IDENTITY() AS int) AS UserPowerToolID
GO
CREATE PROCEDURE dbo.sp_UpdUserPowerTool
@UserPowerToolID int,
@UserPowerID int = NULL,
@ToolID varchar(2000) = NULL,
@ToolTypeID int = NULL
AS
SET NOCOUNT ON
UPDATE [UserPowerTool] SET
	[UserPowerID] = ISNULL(@UserPowerID, [UserPowerID]),
	[ToolID] = ISNULL(@ToolID, [ToolID]),
	[ToolTypeID] = ISNULL(@ToolTypeID, [ToolTypeID])
WHERE [UserPowerToolID] = @UserPowerToolID
GO
CREATE PROCEDURE dbo.sp_DelUserPowerTool
@UserPowerToolID int
AS
SET NOCOUNT ON
DELETE FROM [UserPowerTool] WHERE [UserPowerToolID] = @UserPowerToolID
GO
CREATE PROCEDURE dbo.sp_ListUserPowerTool
AS
SET NOCOUNT ON
SELECT * FROM [UserPowerTool] ORDER BY [UserPowerID] ASC, [ToolTypeID] ASC
GO
CREATE PROCEDURE dbo.sp_ListUserPowerToolByUserPower
@UserPowerID int
AS
SET NOCOUNT ON
SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = @UserPowerID ORDER BY [ToolTypeID] ASC
GO
CREATE PROCEDURE dbo.sp_GetUserPowerToolByUserPower
@UserPowerID int,
@ToolTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = @UserPowerID AND [ToolTypeID] = @ToolTypeID
GO
CREATE PROCEDURE dbo.sp_GetSiteMenu
@SiteMenuID int
AS
SET NOCOUNT ON
SELECT * FROM [SiteMenu] WHERE [SiteMenuID] = @SiteMenuID
GO
CREATE PROCEDURE dbo.sp_AddSiteMenu
@MenuName nvarchar(50) = N'',
@LinkUrl varchar(200) = '',
@TargetMode tinyint = 0,
@WebItemID int = 0,
@TableID int = 0,
@TableName varchar(50) = '',
@IsDel int = 0,
@ListOrder int = 0,
@ShowMode tinyint = 0,
@HighLight int = 0
AS
SET NOCOUNT ON
INSERT INTO [SiteMenu] ([MenuName], [LinkUrl], [TargetMode], [WebItemID], [TableID], [TableName], [IsDel], [ListOrder], [ShowMode], [HighLight])
VALUES (@MenuName, @LinkUrl, @TargetMode, @WebItemID, @TableID, @TableName, @IsDel, @ListOrder, @ShowMode, @HighLight)
SELECT CAST(SCOPE_IDENTITY() AS int) AS SiteMenuID
GO
CREATE PROCEDURE dbo.sp_UpdSiteMenu
@SiteMenuID int,
@MenuName nvarchar(50) = NULL,
@LinkUrl varchar(200) = NULL,
@TargetMode tinyint = NULL,
@WebItemID int = NULL,
@TableID int = NULL,
@TableName varchar(50) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL,
@ShowMode tinyint = NULL,
@HighLight int = NULL
AS
SET NOCOUNT ON
UPDATE [SiteMenu] SET
	[MenuName] = ISNULL(@MenuName, [MenuName]),
	[LinkUrl] = ISNULL(@LinkUrl, [LinkUrl]),
	[TargetMode] = ISNULL(@TargetMode, [TargetMode]),
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[TableID] = ISNULL(@TableID, [TableID]),
	[TableName] = ISNULL(@TableName, [TableName]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[ShowMode] = ISNULL(@ShowMode, [ShowMode]),
	[HighLight] = ISNULL(@HighLight, [HighLight])
WHERE [SiteMenuID] = @SiteMenuID
GO
CREATE PROCEDURE dbo.sp_UpdSiteMenuMgt
@SiteMenuID int,
@MenuName nvarchar(50) = NULL,
@LinkUrl varchar(200) = NULL,
@TargetMode tinyint = NULL,
@WebItemID int = NULL,
@ListOrder int = NULL,
@ShowMode tinyint = NULL,
@HighLight int = NULL
AS
SET NOCOUNT ON
UPDATE [SiteMenu] SET
	[MenuName] = ISNULL(@MenuName, [MenuName]),
	[LinkUrl] = ISNULL(@LinkUrl, [LinkUrl]),
	[TargetMode] = ISNULL(@TargetMode, [TargetMode]),
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[ShowMode] = ISNULL(@ShowMode, [ShowMode]),
	[HighLight] = ISNULL(@HighLight, [HighLight])
WHERE [SiteMenuID] = @SiteMenuID
GO
CREATE PROCEDURE dbo.sp_UpdSiteMenuTable
@SiteMenuID int,
@WebItemID int = NULL,
@TableID int = NULL
AS
SET NOCOUNT ON
UPDATE [SiteMenu] SET
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[TableID] = ISNULL(@TableID, [TableID])
WHERE [SiteMenuID] = @SiteMenuID
GO
CREATE PROCEDURE dbo.sp_DelSiteMenu
@SiteMenuID int
AS
SET NOCOUNT ON
DELETE FROM [SiteMenu] WHERE [SiteMenuID] = @SiteMenuID
GO
CREATE PROCEDURE dbo.sp_PreDelSiteMenu
@SiteMenuID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [SiteMenu] SET [IsDel] = @IsDel WHERE [SiteMenuID] = @SiteMenuID
GO
CREATE PROCEDURE dbo.sp_UpdSiteMenuOrd
@SiteMenuID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [SiteMenu] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [SiteMenuID] = @SiteMenuID
GO
CREATE PROCEDURE dbo.sp_ListSiteMenu
AS
SET NOCOUNT ON
SELECT * FROM [SiteMenu] ORDER BY [ListOrder] DESC, [SiteMenuID] ASC
GO
CREATE PROCEDURE dbo.sp_ListSiteMenuMgt
@ShowMode tinyint = 0
AS
SET NOCOUNT ON
SELECT * FROM [SiteMenu] WHERE (@ShowMode = 0 OR [ShowMode] = @ShowMode) ORDER BY [ListOrder] DESC, [SiteMenuID] ASC
GO
CREATE PROCEDURE dbo.sp_ListSiteMenuOrd
@ShowMode tinyint = 0
AS
SET NOCOUNT ON
SELECT * FROM [SiteMenu] WHERE [ShowMode] = @ShowMode AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [SiteMenuID] ASC
GO
CREATE PROCEDURE dbo.sp_GetSiteCode
@SiteCodeID int
AS
SET NOCOUNT ON
SELECT * FROM [SiteCode] WHERE [SiteCodeID] = @SiteCodeID
GO
CREATE PROCEDURE dbo.sp_AddSiteCode
@SiteCodeNo int = 0,
@CodeName nvarchar(50) = N'',
@CodeBody nvarchar(4000) = N'',
@DefaultCode nvarchar(4000) = N'',
@OpenStatus tinyint = 0,
@WebItemID int = 0,
@IsRule tinyint = 0
AS
SET NOCOUNT ON
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule])
VALUES (@SiteCodeNo, @CodeName, @CodeBody, @DefaultCode, @OpenStatus, @WebItemID, @IsRule)
SELECT CAST(SCOPE_IDENTITY() AS int) AS SiteCodeID
GO
CREATE PROCEDURE dbo.sp_UpdSiteCode
@SiteCodeID int,
@SiteCodeNo int = NULL,
@CodeName nvarchar(50) = NULL,
@CodeBody nvarchar(4000) = NULL,
@DefaultCode nvarchar(4000) = NULL,
@OpenStatus tinyint = NULL,
@WebItemID int = NULL,
@IsRule tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [SiteCode] SET
	[SiteCodeNo] = ISNULL(@SiteCodeNo, [SiteCodeNo]),
	[CodeName] = ISNULL(@CodeName, [CodeName]),
	[CodeBody] = ISNULL(@CodeBody, [CodeBody]),
	[DefaultCode] = ISNULL(@DefaultCode, [DefaultCode]),
	[OpenStatus] = ISNULL(@OpenStatus, [OpenStatus]),
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[IsRule] = ISNULL(@IsRule, [IsRule])
WHERE [SiteCodeID] = @SiteCodeID
GO
CREATE PROCEDURE dbo.sp_DelSiteCode
@SiteCodeID int
AS
SET NOCOUNT ON
DELETE FROM [SiteCode] WHERE [SiteCodeID] = @SiteCodeID
GO
CREATE PROCEDURE dbo.sp_ListSiteCode
AS
SET NOCOUNT ON
SELECT * FROM [SiteCode] ORDER BY [WebItemID] ASC, [SiteCodeNo] ASC
GO
CREATE PROCEDURE dbo.sp_ListSiteCodeByNo
@WebItemID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [SiteCode] WHERE [WebItemID] = @WebItemID ORDER BY [SiteCodeNo] ASC
GO
CREATE PROCEDURE dbo.sp_GetSiteCodeByNoID
@SiteCodeNo int,
@WebItemID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [SiteCode] WHERE [SiteCodeNo] = @SiteCodeNo AND [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_TopSiteCodeByNo
@SiteCodeNo int
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [SiteCode] WHERE [SiteCodeNo] = @SiteCodeNo ORDER BY [WebItemID] ASC, [SiteCodeID] ASC
GO
CREATE PROCEDURE dbo.sp_UpdSiteCodeBody
@SiteCodeNo int,
@CodeBody nvarchar(4000) = N'',
@WebItemID int = 0
AS
SET NOCOUNT ON
UPDATE [SiteCode] SET [CodeBody] = @CodeBody WHERE [SiteCodeNo] = @SiteCodeNo AND [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_UpdSiteCodeStatus
@SiteCodeNo int,
@OpenStatus tinyint = 0,
@WebItemID int = 0
AS
SET NOCOUNT ON
UPDATE [SiteCode] SET [OpenStatus] = @OpenStatus WHERE [SiteCodeNo] = @SiteCodeNo AND [WebItemID] = @WebItemID
GO
CREATE PROCEDURE dbo.sp_GetSiteFile
@SiteFileID int
AS
SET NOCOUNT ON
SELECT * FROM [SiteFile] WHERE [SiteFileID] = @SiteFileID
GO
CREATE PROCEDURE dbo.sp_AddSiteFile
@ImgName nvarchar(200) = N'',
@FileExt varchar(10) = '',
@WebItemID int = 0
AS
SET NOCOUNT ON
INSERT INTO [SiteFile] ([ImgName], [FileExt], [WebItemID])
VALUES (@ImgName, @FileExt, @WebItemID)
SELECT CAST(SCOPE_IDENTITY() AS int) AS SiteFileID
GO
CREATE PROCEDURE dbo.sp_UpdSiteFile
@SiteFileID int,
@ImgName nvarchar(200) = NULL,
@FileExt varchar(10) = NULL,
@WebItemID int = NULL
AS
SET NOCOUNT ON
UPDATE [SiteFile] SET
	[ImgName] = ISNULL(@ImgName, [ImgName]),
	[FileExt] = ISNULL(@FileExt, [FileExt]),
	[WebItemID] = ISNULL(@WebItemID, [WebItemID])
WHERE [SiteFileID] = @SiteFileID
GO
CREATE PROCEDURE dbo.sp_UpdSiteFileMgt
@SiteFileID int,
@ImgName nvarchar(200) = NULL
AS
SET NOCOUNT ON
UPDATE [SiteFile] SET
	[ImgName] = ISNULL(@ImgName, [ImgName])
WHERE [SiteFileID] = @SiteFileID
GO
CREATE PROCEDURE dbo.sp_UpdSiteFileExt
@SiteFileID int,
@ImgName nvarchar(200) = NULL,
@FileExt varchar(10) = NULL
AS
SET NOCOUNT ON
UPDATE [SiteFile] SET
	[ImgName] = ISNULL(@ImgName, [ImgName]),
	[FileExt] = ISNULL(@FileExt, [FileExt])
WHERE [SiteFileID] = @SiteFileID
GO
CREATE PROCEDURE dbo.sp_DelSiteFile
@SiteFileID int
AS
SET NOCOUNT ON
DELETE FROM [SiteFile] WHERE [SiteFileID] = @SiteFileID
GO
CREATE PROCEDURE dbo.sp_ListSiteFile
AS
SET NOCOUNT ON
SELECT * FROM [SiteFile] ORDER BY [SiteFileID] DESC
GO
CREATE PROCEDURE dbo.sp_PageSiteFileNameSearch
@ImgName nvarchar(200) = N'',
@WebItemID int = 0,
@PageSize int = 15,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 15
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) f.*
FROM [SiteFile] f
WHERE f.[SiteFileID] NOT IN (SELECT TOP (@Skip) [SiteFileID] FROM [SiteFile] WHERE [ImgName] LIKE '%' + @ImgName + '%' AND (@WebItemID < 0 OR [WebItemID] = @WebItemID) ORDER BY [SiteFileID] DESC) AND f.[ImgName] LIKE '%' + @ImgName + '%' AND (@WebItemID < 0 OR f.[WebItemID] = @WebItemID)
ORDER BY f.[SiteFileID] DESC
GO
CREATE PROCEDURE dbo.sp_PageSiteFileNameSearchCon
@ImgName nvarchar(200) = N'',
@WebItemID int = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [SiteFile] WHERE [ImgName] LIKE '%' + @ImgName + '%' AND (@WebItemID < 0 OR [WebItemID] = @WebItemID)
GO
CREATE PROCEDURE dbo.sp_PageSiteFileNameSearchImg
@ImgName nvarchar(200) = N'',
@WebItemID int = 0,
@PageSize int = 15,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 15
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) f.*
FROM [SiteFile] f
WHERE f.[SiteFileID] NOT IN (SELECT TOP (@Skip) [SiteFileID] FROM [SiteFile] WHERE [ImgName] LIKE '%' + @ImgName + '%' AND (@WebItemID < 0 OR [WebItemID] = @WebItemID) AND [FileExt] IN ('jpg', 'jpeg', 'gif', 'png', 'bmp') ORDER BY [SiteFileID] DESC) AND f.[ImgName] LIKE '%' + @ImgName + '%' AND (@WebItemID < 0 OR f.[WebItemID] = @WebItemID) AND f.[FileExt] IN ('jpg', 'jpeg', 'gif', 'png', 'bmp')
ORDER BY f.[SiteFileID] DESC
GO
CREATE PROCEDURE dbo.sp_PageSiteFileNameSearchImgCon
@ImgName nvarchar(200) = N'',
@WebItemID int = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [SiteFile] WHERE [ImgName] LIKE '%' + @ImgName + '%' AND (@WebItemID < 0 OR [WebItemID] = @WebItemID) AND [FileExt] IN ('jpg', 'jpeg', 'gif', 'png', 'bmp')
GO
CREATE PROCEDURE dbo.sp_GetSiteService
@SiteServiceID int
AS
SET NOCOUNT ON
SELECT * FROM [SiteService] WHERE [SiteServiceID] = @SiteServiceID
GO
CREATE PROCEDURE dbo.sp_AddSiteService
@SiteServiceID int = 0,
@ServiceName nvarchar(50) = N'',
@IsOpen tinyint = 0
AS
SET NOCOUNT ON
IF @SiteServiceID IS NULL OR @SiteServiceID = 0
	SELECT @SiteServiceID = ISNULL(MAX([SiteServiceID]), 0) + 1 FROM [SiteService]
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen])
VALUES (@SiteServiceID, @ServiceName, @IsOpen)
GO
CREATE PROCEDURE dbo.sp_UpdSiteService
@SiteServiceID int,
@ServiceName nvarchar(50) = NULL,
@IsOpen tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [SiteService] SET
	[ServiceName] = ISNULL(@ServiceName, [ServiceName]),
	[IsOpen] = ISNULL(@IsOpen, [IsOpen])
WHERE [SiteServiceID] = @SiteServiceID
GO
CREATE PROCEDURE dbo.sp_UpdSiteServiceOpen
@SiteServiceID int,
@IsOpen tinyint
AS
SET NOCOUNT ON
UPDATE [SiteService] SET [IsOpen] = @IsOpen WHERE [SiteServiceID] = @SiteServiceID
GO
CREATE PROCEDURE dbo.sp_DelSiteService
@SiteServiceID int
AS
SET NOCOUNT ON
DELETE FROM [SiteService] WHERE [SiteServiceID] = @SiteServiceID
GO
CREATE PROCEDURE dbo.sp_ListSiteService
AS
SET NOCOUNT ON
SELECT * FROM [SiteService] ORDER BY [SiteServiceID] ASC
GO
CREATE PROCEDURE dbo.sp_GetSiteSkin
@SiteSkinID int
AS
SET NOCOUNT ON
SELECT * FROM [SiteSkin] WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_AddSiteSkin
@SkinName nvarchar(50) = N'',
@SkinVersion varchar(20) = '',
@ImgExt varchar(10) = '',
@IsDefault tinyint = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [SiteSkin] ([SkinName], [SkinVersion], [ImgExt], [IsDefault], [IsDel], [ListOrder])
VALUES (@SkinName, @SkinVersion, @ImgExt, @IsDefault, @IsDel, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS SiteSkinID
GO
CREATE PROCEDURE dbo.sp_UpdSiteSkin
@SiteSkinID int,
@SkinName nvarchar(50) = NULL,
@SkinVersion varchar(20) = NULL,
@ImgExt varchar(10) = NULL,
@IsDefault tinyint = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [SiteSkin] SET
	[SkinName] = ISNULL(@SkinName, [SkinName]),
	[SkinVersion] = ISNULL(@SkinVersion, [SkinVersion]),
	[ImgExt] = ISNULL(@ImgExt, [ImgExt]),
	[IsDefault] = ISNULL(@IsDefault, [IsDefault]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_UpdSiteSkinMgt
@SiteSkinID int,
@SkinName nvarchar(50) = NULL,
@SkinVersion varchar(20) = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [SiteSkin] SET
	[SkinName] = ISNULL(@SkinName, [SkinName]),
	[SkinVersion] = ISNULL(@SkinVersion, [SkinVersion]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_UpdSiteSkinImgExt
@SiteSkinID int,
@ImgExt varchar(10) = NULL
AS
SET NOCOUNT ON
UPDATE [SiteSkin] SET
	[ImgExt] = ISNULL(@ImgExt, [ImgExt])
WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_UpdSiteSkinDefault
@SiteSkinID int,
@IsDefault tinyint = 1
AS
SET NOCOUNT ON
IF @IsDefault = 1
	UPDATE [SiteSkin] SET [IsDefault] = 0 WHERE [SiteSkinID] <> @SiteSkinID
UPDATE [SiteSkin] SET [IsDefault] = @IsDefault WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_DelSiteSkin
@SiteSkinID int
AS
SET NOCOUNT ON
DELETE FROM [SiteSkin] WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_PreDelSiteSkin
@SiteSkinID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [SiteSkin] SET [IsDel] = @IsDel WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_UpdSiteSkinOrd
@SiteSkinID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [SiteSkin] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_ListSiteSkin
AS
SET NOCOUNT ON
SELECT * FROM [SiteSkin] ORDER BY [ListOrder] DESC, [SiteSkinID] ASC
GO
CREATE PROCEDURE dbo.sp_ListSiteSkinMgt
AS
SET NOCOUNT ON
SELECT * FROM [SiteSkin] ORDER BY [ListOrder] DESC, [SiteSkinID] ASC
GO
CREATE PROCEDURE dbo.sp_ListSiteSkinOrd
AS
SET NOCOUNT ON
SELECT * FROM [SiteSkin] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [SiteSkinID] ASC
GO
CREATE PROCEDURE dbo.sp_GetSiteModel
@SiteModelID int
AS
SET NOCOUNT ON
SELECT * FROM [SiteModel] WHERE [SiteModelID] = @SiteModelID
GO
CREATE PROCEDURE dbo.sp_AddSiteModel
@ModelName nvarchar(50) = N'',
@IsDefault tinyint = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [SiteModel] ([ModelName], [IsDefault], [IsDel], [ListOrder])
VALUES (@ModelName, @IsDefault, @IsDel, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS SiteModelID
GO
CREATE PROCEDURE dbo.sp_UpdSiteModel
@SiteModelID int,
@ModelName nvarchar(50) = NULL,
@IsDefault tinyint = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [SiteModel] SET
	[ModelName] = ISNULL(@ModelName, [ModelName]),
	[IsDefault] = ISNULL(@IsDefault, [IsDefault]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [SiteModelID] = @SiteModelID
GO
CREATE PROCEDURE dbo.sp_UpdSiteModelDefault
@SiteModelID int,
@IsDefault tinyint = 1
AS
SET NOCOUNT ON
IF @IsDefault = 1
	UPDATE [SiteModel] SET [IsDefault] = 0 WHERE [SiteModelID] <> @SiteModelID
UPDATE [SiteModel] SET [IsDefault] = @IsDefault WHERE [SiteModelID] = @SiteModelID
GO
CREATE PROCEDURE dbo.sp_DelSiteModel
@SiteModelID int
AS
SET NOCOUNT ON
DELETE FROM [SiteModel] WHERE [SiteModelID] = @SiteModelID
GO
CREATE PROCEDURE dbo.sp_PreDelSiteModel
@SiteModelID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [SiteModel] SET [IsDel] = @IsDel WHERE [SiteModelID] = @SiteModelID
GO
CREATE PROCEDURE dbo.sp_UpdSiteModelOrd
@SiteModelID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [SiteModel] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [SiteModelID] = @SiteModelID
GO
CREATE PROCEDURE dbo.sp_ListSiteModel
AS
SET NOCOUNT ON
SELECT * FROM [SiteModel] ORDER BY [ListOrder] DESC, [SiteModelID] ASC
GO
CREATE PROCEDURE dbo.sp_ListSiteModelOrd
AS
SET NOCOUNT ON
SELECT * FROM [SiteModel] ORDER BY [ListOrder] DESC, [SiteModelID] ASC
GO
CREATE PROCEDURE dbo.sp_GetModelPage
@ModelPageID int
AS
SET NOCOUNT ON
SELECT * FROM [ModelPage] WHERE [ModelPageID] = @ModelPageID
GO
CREATE PROCEDURE dbo.sp_AddModelPage
@PageName varchar(50) = '',
@PageInfo nvarchar(100) = N'',
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [ModelPage] ([PageName], [PageInfo], [ListOrder])
VALUES (@PageName, @PageInfo, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS ModelPageID
GO
CREATE PROCEDURE dbo.sp_UpdModelPage
@ModelPageID int,
@PageName varchar(50) = NULL,
@PageInfo nvarchar(100) = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [ModelPage] SET
	[PageName] = ISNULL(@PageName, [PageName]),
	[PageInfo] = ISNULL(@PageInfo, [PageInfo]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [ModelPageID] = @ModelPageID
GO
CREATE PROCEDURE dbo.sp_DelModelPage
@ModelPageID int
AS
SET NOCOUNT ON
DELETE FROM [ModelPage] WHERE [ModelPageID] = @ModelPageID
GO
CREATE PROCEDURE dbo.sp_UpdModelPageOrd
@ModelPageID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [ModelPage] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [ModelPageID] = @ModelPageID
GO
CREATE PROCEDURE dbo.sp_ListModelPage
AS
SET NOCOUNT ON
SELECT * FROM [ModelPage] ORDER BY [ListOrder] DESC, [ModelPageID] ASC
GO
CREATE PROCEDURE dbo.sp_GetModelStyle
@ModelStyleID int
AS
SET NOCOUNT ON
SELECT * FROM [ModelStyle] WHERE [ModelStyleID] = @ModelStyleID
GO
CREATE PROCEDURE dbo.sp_AddModelStyle
@WebItemID int = 0,
@StyleNo tinyint = 0,
@StyleCode nvarchar(3000) = N'',
@TableColumn varchar(500) = ''
AS
SET NOCOUNT ON
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn])
VALUES (@WebItemID, @StyleNo, @StyleCode, @TableColumn)
SELECT CAST(SCOPE_IDENTITY() AS int) AS ModelStyleID
GO
CREATE PROCEDURE dbo.sp_UpdModelStyle
@ModelStyleID int,
@WebItemID int = NULL,
@StyleNo tinyint = NULL,
@StyleCode nvarchar(3000) = NULL,
@TableColumn varchar(500) = NULL
AS
SET NOCOUNT ON
UPDATE [ModelStyle] SET
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[StyleNo] = ISNULL(@StyleNo, [StyleNo]),
	[StyleCode] = ISNULL(@StyleCode, [StyleCode]),
	[TableColumn] = ISNULL(@TableColumn, [TableColumn])
WHERE [ModelStyleID] = @ModelStyleID
GO
CREATE PROCEDURE dbo.sp_DelModelStyle
@ModelStyleID int
AS
SET NOCOUNT ON
DELETE FROM [ModelStyle] WHERE [ModelStyleID] = @ModelStyleID
GO
CREATE PROCEDURE dbo.sp_ListModelStyle
AS
SET NOCOUNT ON
SELECT * FROM [ModelStyle] ORDER BY [WebItemID] ASC, [StyleNo] ASC, [ModelStyleID] ASC
GO
CREATE PROCEDURE dbo.sp_ListModelStyleByItem
@WebItemID int
AS
SET NOCOUNT ON
SELECT * FROM [ModelStyle] WHERE [WebItemID] = @WebItemID ORDER BY [StyleNo] ASC, [ModelStyleID] ASC
GO
CREATE PROCEDURE dbo.sp_ListModelStyleByItemNo
@WebItemID int,
@StyleNo tinyint
AS
SET NOCOUNT ON
SELECT * FROM [ModelStyle] WHERE [WebItemID] = @WebItemID AND [StyleNo] = @StyleNo ORDER BY [ModelStyleID] ASC
GO
CREATE PROCEDURE dbo.sp_GetDefaultModel
@DefaultModelID int
AS
SET NOCOUNT ON
SELECT * FROM [DefaultModel] WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_AddDefaultModel
@ModelPageID int = 0,
@ModelName nvarchar(50) = N'',
@ModelPlace tinyint = 0,
@ModelWidth varchar(20) = '',
@ModelHeight varchar(20) = '',
@ClassType varchar(50) = '',
@WebItemID int = 0,
@TableID int = 0,
@TableName varchar(50) = '',
@BindCon int = 0,
@BindMode tinyint = 0,
@BindTCut int = 0,
@BindCCut int = 0,
@TableColumn varchar(500) = '',
@ShowType tinyint = 0,
@StyleCode nvarchar(3000) = N'',
@Style tinyint = 0,
@StyleString varchar(500) = '',
@CustomText nvarchar(3000) = N'',
@ModelMode tinyint = 0,
@ImgLink varchar(200) = '',
@ImgExt varchar(10) = '',
@IsMore tinyint = 0,
@MoreUrl varchar(200) = '',
@IsDel int = 0,
@ListOrder int = 0,
@IsTitle tinyint = 0,
@BindImg varchar(50) = '',
@BindTitle nvarchar(50) = N'',
@BindContent nvarchar(50) = N'',
@BindLink varchar(200) = '',
@BindImgWidth varchar(20) = '',
@BindUIWidth varchar(20) = '',
@BindDate tinyint = 0
AS
SET NOCOUNT ON
INSERT INTO [DefaultModel] ([ModelPageID], [ModelName], [ModelPlace], [ModelWidth], [ModelHeight], [ClassType], [WebItemID], [TableID], [TableName], [BindCon], [BindMode], [BindTCut], [BindCCut], [TableColumn], [ShowType], [StyleCode], [Style], [StyleString], [CustomText], [ModelMode], [ImgLink], [ImgExt], [IsMore], [MoreUrl], [IsDel], [ListOrder], [IsTitle], [BindImg], [BindTitle], [BindContent], [BindLink], [BindImgWidth], [BindUIWidth], [BindDate])
VALUES (@ModelPageID, @ModelName, @ModelPlace, @ModelWidth, @ModelHeight, @ClassType, @WebItemID, @TableID, @TableName, @BindCon, @BindMode, @BindTCut, @BindCCut, @TableColumn, @ShowType, @StyleCode, @Style, @StyleString, @CustomText, @ModelMode, @ImgLink, @ImgExt, @IsMore, @MoreUrl, @IsDel, @ListOrder, @IsTitle, @BindImg, @BindTitle, @BindContent, @BindLink, @BindImgWidth, @BindUIWidth, @BindDate)
SELECT CAST(SCOPE_IDENTITY() AS int) AS DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModel
@DefaultModelID int,
@ModelPageID int = NULL,
@ModelName nvarchar(50) = NULL,
@ModelPlace tinyint = NULL,
@ModelWidth varchar(20) = NULL,
@ModelHeight varchar(20) = NULL,
@ClassType varchar(50) = NULL,
@WebItemID int = NULL,
@TableID int = NULL,
@TableName varchar(50) = NULL,
@BindCon int = NULL,
@BindMode tinyint = NULL,
@BindTCut int = NULL,
@BindCCut int = NULL,
@TableColumn varchar(500) = NULL,
@ShowType tinyint = NULL,
@StyleCode nvarchar(3000) = NULL,
@Style tinyint = NULL,
@StyleString varchar(500) = NULL,
@CustomText nvarchar(3000) = NULL,
@ModelMode tinyint = NULL,
@ImgLink varchar(200) = NULL,
@ImgExt varchar(10) = NULL,
@IsMore tinyint = NULL,
@MoreUrl varchar(200) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL,
@IsTitle tinyint = NULL,
@BindImg varchar(50) = NULL,
@BindTitle nvarchar(50) = NULL,
@BindContent nvarchar(50) = NULL,
@BindLink varchar(200) = NULL,
@BindImgWidth varchar(20) = NULL,
@BindUIWidth varchar(20) = NULL,
@BindDate tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET
	[ModelPageID] = ISNULL(@ModelPageID, [ModelPageID]),
	[ModelName] = ISNULL(@ModelName, [ModelName]),
	[ModelPlace] = ISNULL(@ModelPlace, [ModelPlace]),
	[ModelWidth] = ISNULL(@ModelWidth, [ModelWidth]),
	[ModelHeight] = ISNULL(@ModelHeight, [ModelHeight]),
	[ClassType] = ISNULL(@ClassType, [ClassType]),
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[TableID] = ISNULL(@TableID, [TableID]),
	[TableName] = ISNULL(@TableName, [TableName]),
	[BindCon] = ISNULL(@BindCon, [BindCon]),
	[BindMode] = ISNULL(@BindMode, [BindMode]),
	[BindTCut] = ISNULL(@BindTCut, [BindTCut]),
	[BindCCut] = ISNULL(@BindCCut, [BindCCut]),
	[TableColumn] = ISNULL(@TableColumn, [TableColumn]),
	[ShowType] = ISNULL(@ShowType, [ShowType]),
	[StyleCode] = ISNULL(@StyleCode, [StyleCode]),
	[Style] = ISNULL(@Style, [Style]),
	[StyleString] = ISNULL(@StyleString, [StyleString]),
	[CustomText] = ISNULL(@CustomText, [CustomText]),
	[ModelMode] = ISNULL(@ModelMode, [ModelMode]),
	[ImgLink] = ISNULL(@ImgLink, [ImgLink]),
	[ImgExt] = ISNULL(@ImgExt, [ImgExt]),
	[IsMore] = ISNULL(@IsMore, [IsMore]),
	[MoreUrl] = ISNULL(@MoreUrl, [MoreUrl]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsTitle] = ISNULL(@IsTitle, [IsTitle]),
	[BindImg] = ISNULL(@BindImg, [BindImg]),
	[BindTitle] = ISNULL(@BindTitle, [BindTitle]),
	[BindContent] = ISNULL(@BindContent, [BindContent]),
	[BindLink] = ISNULL(@BindLink, [BindLink]),
	[BindImgWidth] = ISNULL(@BindImgWidth, [BindImgWidth]),
	[BindUIWidth] = ISNULL(@BindUIWidth, [BindUIWidth]),
	[BindDate] = ISNULL(@BindDate, [BindDate])
WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelMgt1
@DefaultModelID int,
@ModelName nvarchar(50) = NULL,
@ModelPlace tinyint = NULL,
@ModelWidth varchar(20) = NULL,
@ModelHeight varchar(20) = NULL,
@ClassType varchar(50) = NULL,
@ShowType tinyint = NULL,
@Style tinyint = NULL,
@StyleString varchar(500) = NULL,
@CustomText nvarchar(3000) = NULL,
@IsMore tinyint = NULL,
@MoreUrl varchar(200) = NULL,
@ListOrder int = NULL,
@IsTitle tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET
	[ModelName] = ISNULL(@ModelName, [ModelName]),
	[ModelPlace] = ISNULL(@ModelPlace, [ModelPlace]),
	[ModelWidth] = ISNULL(@ModelWidth, [ModelWidth]),
	[ModelHeight] = ISNULL(@ModelHeight, [ModelHeight]),
	[ClassType] = ISNULL(@ClassType, [ClassType]),
	[ShowType] = ISNULL(@ShowType, [ShowType]),
	[Style] = ISNULL(@Style, [Style]),
	[StyleString] = ISNULL(@StyleString, [StyleString]),
	[CustomText] = ISNULL(@CustomText, [CustomText]),
	[IsMore] = ISNULL(@IsMore, [IsMore]),
	[MoreUrl] = ISNULL(@MoreUrl, [MoreUrl]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsTitle] = ISNULL(@IsTitle, [IsTitle])
WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelMgt2
@DefaultModelID int,
@ModelName nvarchar(50) = NULL,
@ModelPlace tinyint = NULL,
@ModelWidth varchar(20) = NULL,
@ModelHeight varchar(20) = NULL,
@ClassType varchar(50) = NULL,
@ShowType tinyint = NULL,
@Style tinyint = NULL,
@StyleString varchar(500) = NULL,
@ImgLink varchar(200) = NULL,
@IsMore tinyint = NULL,
@MoreUrl varchar(200) = NULL,
@ListOrder int = NULL,
@IsTitle tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET
	[ModelName] = ISNULL(@ModelName, [ModelName]),
	[ModelPlace] = ISNULL(@ModelPlace, [ModelPlace]),
	[ModelWidth] = ISNULL(@ModelWidth, [ModelWidth]),
	[ModelHeight] = ISNULL(@ModelHeight, [ModelHeight]),
	[ClassType] = ISNULL(@ClassType, [ClassType]),
	[ShowType] = ISNULL(@ShowType, [ShowType]),
	[Style] = ISNULL(@Style, [Style]),
	[StyleString] = ISNULL(@StyleString, [StyleString]),
	[ImgLink] = ISNULL(@ImgLink, [ImgLink]),
	[IsMore] = ISNULL(@IsMore, [IsMore]),
	[MoreUrl] = ISNULL(@MoreUrl, [MoreUrl]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsTitle] = ISNULL(@IsTitle, [IsTitle])
WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelMgt3
@DefaultModelID int,
@ModelName nvarchar(50) = NULL,
@ModelPlace tinyint = NULL,
@ModelWidth varchar(20) = NULL,
@ModelHeight varchar(20) = NULL,
@ClassType varchar(50) = NULL,
@ShowType tinyint = NULL,
@Style tinyint = NULL,
@StyleString varchar(500) = NULL,
@IsMore tinyint = NULL,
@MoreUrl varchar(200) = NULL,
@ListOrder int = NULL,
@IsTitle tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET
	[ModelName] = ISNULL(@ModelName, [ModelName]),
	[ModelPlace] = ISNULL(@ModelPlace, [ModelPlace]),
	[ModelWidth] = ISNULL(@ModelWidth, [ModelWidth]),
	[ModelHeight] = ISNULL(@ModelHeight, [ModelHeight]),
	[ClassType] = ISNULL(@ClassType, [ClassType]),
	[ShowType] = ISNULL(@ShowType, [ShowType]),
	[Style] = ISNULL(@Style, [Style]),
	[StyleString] = ISNULL(@StyleString, [StyleString]),
	[IsMore] = ISNULL(@IsMore, [IsMore]),
	[MoreUrl] = ISNULL(@MoreUrl, [MoreUrl]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsTitle] = ISNULL(@IsTitle, [IsTitle])
WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelMgt4
@DefaultModelID int,
@ModelName nvarchar(50) = NULL,
@ModelPlace tinyint = NULL,
@ModelWidth varchar(20) = NULL,
@ModelHeight varchar(20) = NULL,
@ClassType varchar(50) = NULL,
@BindCon int = NULL,
@BindMode tinyint = NULL,
@BindTCut int = NULL,
@BindCCut int = NULL,
@ShowType tinyint = NULL,
@Style tinyint = NULL,
@StyleString varchar(500) = NULL,
@IsMore tinyint = NULL,
@MoreUrl varchar(200) = NULL,
@ListOrder int = NULL,
@IsTitle tinyint = NULL,
@BindTitle nvarchar(50) = NULL,
@BindContent nvarchar(50) = NULL,
@BindLink varchar(200) = NULL,
@TableColumn varchar(500) = NULL,
@StyleCode nvarchar(3000) = NULL,
@BindImgWidth varchar(20) = NULL,
@BindUIWidth varchar(20) = NULL,
@BindDate tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET
	[ModelName] = ISNULL(@ModelName, [ModelName]),
	[ModelPlace] = ISNULL(@ModelPlace, [ModelPlace]),
	[ModelWidth] = ISNULL(@ModelWidth, [ModelWidth]),
	[ModelHeight] = ISNULL(@ModelHeight, [ModelHeight]),
	[ClassType] = ISNULL(@ClassType, [ClassType]),
	[BindCon] = ISNULL(@BindCon, [BindCon]),
	[BindMode] = ISNULL(@BindMode, [BindMode]),
	[BindTCut] = ISNULL(@BindTCut, [BindTCut]),
	[BindCCut] = ISNULL(@BindCCut, [BindCCut]),
	[ShowType] = ISNULL(@ShowType, [ShowType]),
	[Style] = ISNULL(@Style, [Style]),
	[StyleString] = ISNULL(@StyleString, [StyleString]),
	[IsMore] = ISNULL(@IsMore, [IsMore]),
	[MoreUrl] = ISNULL(@MoreUrl, [MoreUrl]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsTitle] = ISNULL(@IsTitle, [IsTitle]),
	[BindTitle] = ISNULL(@BindTitle, [BindTitle]),
	[BindContent] = ISNULL(@BindContent, [BindContent]),
	[BindLink] = ISNULL(@BindLink, [BindLink]),
	[TableColumn] = ISNULL(@TableColumn, [TableColumn]),
	[StyleCode] = ISNULL(@StyleCode, [StyleCode]),
	[BindImgWidth] = ISNULL(@BindImgWidth, [BindImgWidth]),
	[BindUIWidth] = ISNULL(@BindUIWidth, [BindUIWidth]),
	[BindDate] = ISNULL(@BindDate, [BindDate])
WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelBindImg
@DefaultModelID int,
@BindImg varchar(50) = NULL
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET
	[BindImg] = ISNULL(@BindImg, [BindImg])
WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelImgExt
@DefaultModelID int,
@ImgExt varchar(10) = NULL
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET
	[ImgExt] = ISNULL(@ImgExt, [ImgExt])
WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelStyleCode
@WebItemID int,
@TableColumn varchar(500) = '',
@ShowType tinyint,
@StyleCode nvarchar(3000) = N''
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET [TableColumn] = @TableColumn, [StyleCode] = @StyleCode
WHERE [WebItemID] = @WebItemID AND [ShowType] = @ShowType
GO
CREATE PROCEDURE dbo.sp_DelDefaultModel
@DefaultModelID int
AS
SET NOCOUNT ON
DELETE FROM [DefaultModel] WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_PreDelDefaultModel
@DefaultModelID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET [IsDel] = @IsDel WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_UpdDefaultModelOrd
@DefaultModelID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [DefaultModel] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [DefaultModelID] = @DefaultModelID
GO
CREATE PROCEDURE dbo.sp_ListDefaultModel
AS
SET NOCOUNT ON
SELECT * FROM [DefaultModel] ORDER BY [ModelPlace] ASC, [ListOrder] DESC, [DefaultModelID] ASC
GO
CREATE PROCEDURE dbo.sp_ListDefaultModelMgtAll
AS
SET NOCOUNT ON
SELECT * FROM [DefaultModel] WHERE [IsDel] = 0 ORDER BY [ModelPlace] ASC, [ListOrder] DESC, [DefaultModelID] ASC
GO
CREATE PROCEDURE dbo.sp_ListDefaultModelByPage
@ModelPageID int
AS
SET NOCOUNT ON
SELECT * FROM [DefaultModel] WHERE [ModelPageID] = @ModelPageID AND [IsDel] = 0 ORDER BY [ModelPlace] ASC, [ListOrder] DESC, [DefaultModelID] ASC
GO
CREATE PROCEDURE dbo.sp_ListDefaultModelMgt
@ModelPlace tinyint,
@ModelPageID int
AS
SET NOCOUNT ON
SELECT * FROM [DefaultModel] WHERE [ModelPlace] = @ModelPlace AND [ModelPageID] = @ModelPageID ORDER BY [ListOrder] DESC, [DefaultModelID] ASC
GO
CREATE PROCEDURE dbo.sp_ListDefaultModelOrd
@ModelPlace tinyint,
@ModelPageID int
AS
SET NOCOUNT ON
SELECT * FROM [DefaultModel] WHERE [ModelPlace] = @ModelPlace AND [ModelPageID] = @ModelPageID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [DefaultModelID] ASC
GO
CREATE PROCEDURE dbo.sp_GetLanPack
@LanPackID int
AS
SET NOCOUNT ON
SELECT * FROM [LanPack] WHERE [LanPackID] = @LanPackID
GO
CREATE PROCEDURE dbo.sp_AddLanPack
@LanName nvarchar(50) = N'',
@XmlName varchar(50) = '',
@IsUse tinyint = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [LanPack] ([LanName], [XmlName], [IsUse], [ListOrder])
VALUES (@LanName, @XmlName, @IsUse, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS LanPackID
GO
CREATE PROCEDURE dbo.sp_AddLanPackMgt
@LanName nvarchar(50) = N'',
@XmlName varchar(50) = '',
@IsUse tinyint = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [LanPack] ([LanName], [XmlName], [IsUse], [ListOrder])
VALUES (@LanName, @XmlName, @IsUse, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS LanPackID
GO
CREATE PROCEDURE dbo.sp_UpdLanPack
@LanPackID int,
@LanName nvarchar(50) = NULL,
@XmlName varchar(50) = NULL,
@IsUse tinyint = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [LanPack] SET
	[LanName] = ISNULL(@LanName, [LanName]),
	[XmlName] = ISNULL(@XmlName, [XmlName]),
	[IsUse] = ISNULL(@IsUse, [IsUse]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [LanPackID] = @LanPackID
GO
CREATE PROCEDURE dbo.sp_UpdLanPackMgt
@LanPackID int,
@LanName nvarchar(50) = NULL,
@XmlName varchar(50) = NULL,
@IsUse tinyint = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [LanPack] SET
	[LanName] = ISNULL(@LanName, [LanName]),
	[XmlName] = ISNULL(@XmlName, [XmlName]),
	[IsUse] = ISNULL(@IsUse, [IsUse]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [LanPackID] = @LanPackID
GO
CREATE PROCEDURE dbo.sp_UpdLanPackUse
@LanPackID int,
@IsUse tinyint = 1
AS
SET NOCOUNT ON
IF @IsUse = 1
	UPDATE [LanPack] SET [IsUse] = 0 WHERE [LanPackID] <> @LanPackID
UPDATE [LanPack] SET [IsUse] = @IsUse WHERE [LanPackID] = @LanPackID
GO
CREATE PROCEDURE dbo.sp_DelLanPack
@LanPackID int
AS
SET NOCOUNT ON
DELETE FROM [LanPack] WHERE [LanPackID] = @LanPackID
GO
CREATE PROCEDURE dbo.sp_UpdLanPackOrd
@LanPackID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [LanPack] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [LanPackID] = @LanPackID
GO
CREATE PROCEDURE dbo.sp_ListLanPack
AS
SET NOCOUNT ON
SELECT * FROM [LanPack] ORDER BY [ListOrder] DESC, [LanPackID] ASC
GO
CREATE PROCEDURE dbo.sp_ListLanPackOrd
AS
SET NOCOUNT ON
SELECT * FROM [LanPack] ORDER BY [ListOrder] DESC, [LanPackID] ASC
GO
CREATE PROCEDURE dbo.sp_ListLanPackUse
AS
SET NOCOUNT ON
SELECT TOP 1 [LanName], [XmlName], [LanPackID] FROM [LanPack] WHERE [IsUse] = 1 ORDER BY [ListOrder] DESC, [LanPackID] ASC
GO
CREATE PROCEDURE dbo.sp_TopLanPackXML
@XmlName varchar(50)
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [LanPack] WHERE [XmlName] = @XmlName ORDER BY [LanPackID] ASC
GO
CREATE PROCEDURE dbo.sp_GetMessageSet
@MessageSetID int
AS
SET NOCOUNT ON
SELECT * FROM [MessageSet] WHERE [MessageSetID] = @MessageSetID
GO
CREATE PROCEDURE dbo.sp_AddMessageSet
@MessageSetID int = 0,
@Content nvarchar(500) = N'',
@Memo nvarchar(200) = N'',
@Icon varchar(100) = '',
@MessageType tinyint = 1
AS
SET NOCOUNT ON
IF @MessageSetID IS NULL OR @MessageSetID = 0
	SELECT @MessageSetID = ISNULL(MAX([MessageSetID]), 0) + 1 FROM [MessageSet]
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType])
VALUES (@MessageSetID, @Content, @Memo, @Icon, @MessageType)
SELECT @MessageSetID AS MessageSetID
GO
CREATE PROCEDURE dbo.sp_UpdMessageSet
@MessageSetID int,
@Content nvarchar(500) = NULL,
@Memo nvarchar(200) = NULL,
@Icon varchar(100) = NULL,
@MessageType tinyint = NULL
AS
SET NOCOUNT ON
UPDATE [MessageSet] SET
	[Content] = ISNULL(@Content, [Content]),
	[Memo] = ISNULL(@Memo, [Memo]),
	[Icon] = ISNULL(@Icon, [Icon]),
	[MessageType] = ISNULL(@MessageType, [MessageType])
WHERE [MessageSetID] = @MessageSetID
GO
CREATE PROCEDURE dbo.sp_DelMessageSet
@MessageSetID int
AS
SET NOCOUNT ON
DELETE FROM [MessageSet] WHERE [MessageSetID] = @MessageSetID
GO
CREATE PROCEDURE dbo.sp_ListMessageSet
AS
SET NOCOUNT ON
SELECT * FROM [MessageSet] ORDER BY [MessageSetID] ASC
GO
CREATE PROCEDURE dbo.sp_GetHtmlCreat
@HtmlCreatID int
AS
SET NOCOUNT ON
SELECT * FROM [HtmlCreat] WHERE [HtmlCreatID] = @HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_AddHtmlCreat
@PageName nvarchar(50) = N'',
@BasePage varchar(200) = '',
@PageParam varchar(200) = '',
@PageMode tinyint = 0,
@TtlConSql varchar(1000) = '',
@PageRule varchar(200) = '',
@LookFor varchar(200) = '',
@SendTo varchar(200) = '',
@LastID int = 0,
@LastTime datetime = NULL,
@WebItemID int = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [HtmlCreat] ([PageName], [BasePage], [PageParam], [PageMode], [TtlConSql], [PageRule], [LookFor], [SendTo], [LastID], [LastTime], [WebItemID], [IsDel], [ListOrder])
VALUES (@PageName, @BasePage, @PageParam, @PageMode, @TtlConSql, @PageRule, @LookFor, @SendTo, @LastID, @LastTime, @WebItemID, @IsDel, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_UpdHtmlCreat
@HtmlCreatID int,
@PageName nvarchar(50) = NULL,
@BasePage varchar(200) = NULL,
@PageParam varchar(200) = NULL,
@PageMode tinyint = NULL,
@TtlConSql varchar(1000) = NULL,
@PageRule varchar(200) = NULL,
@LookFor varchar(200) = NULL,
@SendTo varchar(200) = NULL,
@LastID int = NULL,
@LastTime datetime = NULL,
@WebItemID int = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HtmlCreat] SET
	[PageName] = ISNULL(@PageName, [PageName]),
	[BasePage] = ISNULL(@BasePage, [BasePage]),
	[PageParam] = ISNULL(@PageParam, [PageParam]),
	[PageMode] = ISNULL(@PageMode, [PageMode]),
	[TtlConSql] = ISNULL(@TtlConSql, [TtlConSql]),
	[PageRule] = ISNULL(@PageRule, [PageRule]),
	[LookFor] = ISNULL(@LookFor, [LookFor]),
	[SendTo] = ISNULL(@SendTo, [SendTo]),
	[LastID] = ISNULL(@LastID, [LastID]),
	[LastTime] = ISNULL(@LastTime, [LastTime]),
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HtmlCreatID] = @HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_UpdHtmlCreatMgt
@HtmlCreatID int,
@PageName nvarchar(50) = NULL,
@BasePage varchar(200) = NULL,
@PageParam varchar(200) = NULL,
@PageMode tinyint = NULL,
@TtlConSql varchar(1000) = NULL,
@PageRule varchar(200) = NULL,
@LookFor varchar(200) = NULL,
@SendTo varchar(200) = NULL,
@WebItemID int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HtmlCreat] SET
	[PageName] = ISNULL(@PageName, [PageName]),
	[BasePage] = ISNULL(@BasePage, [BasePage]),
	[PageParam] = ISNULL(@PageParam, [PageParam]),
	[PageMode] = ISNULL(@PageMode, [PageMode]),
	[TtlConSql] = ISNULL(@TtlConSql, [TtlConSql]),
	[PageRule] = ISNULL(@PageRule, [PageRule]),
	[LookFor] = ISNULL(@LookFor, [LookFor]),
	[SendTo] = ISNULL(@SendTo, [SendTo]),
	[WebItemID] = ISNULL(@WebItemID, [WebItemID]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HtmlCreatID] = @HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_UpdHtmlCreatLast
@HtmlCreatID int,
@LastTime datetime = NULL
AS
SET NOCOUNT ON
UPDATE [HtmlCreat] SET
	[LastTime] = ISNULL(@LastTime, [LastTime])
WHERE [HtmlCreatID] = @HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_DelHtmlCreat
@HtmlCreatID int
AS
SET NOCOUNT ON
DELETE FROM [HtmlCreat] WHERE [HtmlCreatID] = @HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_PreDelHtmlCreat
@HtmlCreatID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [HtmlCreat] SET [IsDel] = @IsDel WHERE [HtmlCreatID] = @HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_UpdHtmlCreatOrd
@HtmlCreatID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [HtmlCreat] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [HtmlCreatID] = @HtmlCreatID
GO
CREATE PROCEDURE dbo.sp_ListHtmlCreat
AS
SET NOCOUNT ON
SELECT * FROM [HtmlCreat] ORDER BY [ListOrder] DESC, [HtmlCreatID] ASC
GO
CREATE PROCEDURE dbo.sp_ListHtmlCreatForCache
AS
SET NOCOUNT ON
SELECT * FROM [HtmlCreat] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [HtmlCreatID] ASC
GO
CREATE PROCEDURE dbo.sp_ListHtmlCreatByItemMgt
@WebItemID int
AS
SET NOCOUNT ON
SELECT * FROM [HtmlCreat] WHERE [WebItemID] = @WebItemID ORDER BY [ListOrder] DESC, [HtmlCreatID] ASC
GO
CREATE PROCEDURE dbo.sp_ListHtmlCreatByItemOrd
@WebItemID int
AS
SET NOCOUNT ON
SELECT * FROM [HtmlCreat] WHERE [WebItemID] = @WebItemID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [HtmlCreatID] ASC
GO
CREATE PROCEDURE dbo.sp_GetWebInfo
@WebInfoID int
AS
SET NOCOUNT ON
SELECT * FROM [WebInfo] WHERE [WebInfoID] = @WebInfoID
GO
CREATE PROCEDURE dbo.sp_AddWebInfo
@Title nvarchar(100) = N'',
@Content nvarchar(4000) = N'',
@GoUrl varchar(200) = '',
@OpenMode tinyint = 0,
@IsDel int = 0,
@ListOrder int = 0,
@Icon int = 0,
@IsShow bit = 1
AS
SET NOCOUNT ON
INSERT INTO [WebInfo] ([Title], [Content], [GoUrl], [OpenMode], [IsDel], [ListOrder], [Icon], [IsShow])
VALUES (@Title, @Content, @GoUrl, @OpenMode, @IsDel, @ListOrder, @Icon, @IsShow)
SELECT CAST(SCOPE_IDENTITY() AS int) AS WebInfoID
GO
CREATE PROCEDURE dbo.sp_UpdWebInfo
@WebInfoID int,
@Title nvarchar(100) = NULL,
@Content nvarchar(4000) = NULL,
@GoUrl varchar(200) = NULL,
@OpenMode tinyint = NULL,
@IsDel int = NULL,
@ListOrder int = NULL,
@Icon int = NULL,
@IsShow bit = NULL
AS
SET NOCOUNT ON
UPDATE [WebInfo] SET
	[Title] = ISNULL(@Title, [Title]),
	[Content] = ISNULL(@Content, [Content]),
	[GoUrl] = ISNULL(@GoUrl, [GoUrl]),
	[OpenMode] = ISNULL(@OpenMode, [OpenMode]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[Icon] = ISNULL(@Icon, [Icon]),
	[IsShow] = ISNULL(@IsShow, [IsShow])
WHERE [WebInfoID] = @WebInfoID
GO
CREATE PROCEDURE dbo.sp_UpdWebInfoMgt
@WebInfoID int,
@Title nvarchar(100) = NULL,
@Content nvarchar(4000) = NULL,
@GoUrl varchar(200) = NULL,
@OpenMode tinyint = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [WebInfo] SET
	[Title] = ISNULL(@Title, [Title]),
	[Content] = ISNULL(@Content, [Content]),
	[GoUrl] = ISNULL(@GoUrl, [GoUrl]),
	[OpenMode] = ISNULL(@OpenMode, [OpenMode]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [WebInfoID] = @WebInfoID
GO
CREATE PROCEDURE dbo.sp_DelWebInfo
@WebInfoID int
AS
SET NOCOUNT ON
DELETE FROM [WebInfo] WHERE [WebInfoID] = @WebInfoID
GO
CREATE PROCEDURE dbo.sp_PreDelWebInfo
@WebInfoID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [WebInfo] SET [IsDel] = @IsDel WHERE [WebInfoID] = @WebInfoID
GO
CREATE PROCEDURE dbo.sp_UpdWebInfoOrd
@WebInfoID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [WebInfo] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [WebInfoID] = @WebInfoID
GO
CREATE PROCEDURE dbo.sp_ListWebInfo
AS
SET NOCOUNT ON
SELECT * FROM [WebInfo] ORDER BY [ListOrder] DESC, [WebInfoID] ASC
GO
CREATE PROCEDURE dbo.sp_ListWebInfoIsDel
AS
SET NOCOUNT ON
SELECT * FROM [WebInfo] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [WebInfoID] ASC
GO
CREATE PROCEDURE dbo.sp_GetCssItem
@CssItemID int
AS
SET NOCOUNT ON
SELECT * FROM [CssItem] WHERE [CssItemID] = @CssItemID
GO
CREATE PROCEDURE dbo.sp_AddCssItem
@CssItemID int = 0,
@ItemName nvarchar(50) = N'',
@HtmlCode varchar(50) = '',
@ListOrder int = 0
AS
SET NOCOUNT ON
IF @CssItemID IS NULL OR @CssItemID = 0
	SELECT @CssItemID = ISNULL(MAX([CssItemID]), 0) + 1 FROM [CssItem]
INSERT INTO [CssItem] ([CssItemID], [ItemName], [HtmlCode], [ListOrder])
VALUES (@CssItemID, @ItemName, @HtmlCode, @ListOrder)
SELECT @CssItemID AS CssItemID
GO
CREATE PROCEDURE dbo.sp_UpdCssItem
@CssItemID int,
@ItemName nvarchar(50) = NULL,
@HtmlCode varchar(50) = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [CssItem] SET
	[ItemName] = ISNULL(@ItemName, [ItemName]),
	[HtmlCode] = ISNULL(@HtmlCode, [HtmlCode]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [CssItemID] = @CssItemID
GO
CREATE PROCEDURE dbo.sp_DelCssItem
@CssItemID int
AS
SET NOCOUNT ON
DELETE FROM [CssItem] WHERE [CssItemID] = @CssItemID
GO
CREATE PROCEDURE dbo.sp_UpdCssItemOrd
@CssItemID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [CssItem] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [CssItemID] = @CssItemID
GO
CREATE PROCEDURE dbo.sp_ListCssItem
AS
SET NOCOUNT ON
SELECT [CssItemID], [ItemName], [HtmlCode], [ListOrder] FROM [CssItem] ORDER BY [ListOrder] DESC, [CssItemID] ASC
GO
CREATE PROCEDURE dbo.sp_ListCssItemOrd
AS
SET NOCOUNT ON
SELECT [CssItemID], [ItemName], [HtmlCode], [ListOrder] FROM [CssItem] ORDER BY [ListOrder] DESC, [CssItemID] ASC
GO
CREATE PROCEDURE dbo.sp_GetCssItemProperty
@CssItemPropertyID int
AS
SET NOCOUNT ON
SELECT * FROM [CssItemProperty] WHERE [CssItemPropertyID] = @CssItemPropertyID
GO
CREATE PROCEDURE dbo.sp_AddCssItemProperty
@SiteSkinID int = 0,
@CssItemID int = 0,
@PropertyName nvarchar(50) = N'',
@PropertyValue varchar(200) = '',
@FormName varchar(50) = '',
@FormCode varchar(1000) = '',
@CodeValue varchar(200) = '',
@DefaultValue varchar(200) = '',
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [CssItemProperty] ([SiteSkinID], [CssItemID], [PropertyName], [PropertyValue], [FormName], [FormCode], [CodeValue], [DefaultValue], [ListOrder])
VALUES (@SiteSkinID, @CssItemID, @PropertyName, @PropertyValue, @FormName, @FormCode, @CodeValue, @DefaultValue, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS CssItemPropertyID
GO
CREATE PROCEDURE dbo.sp_UpdCssItemProperty
@CssItemPropertyID int,
@SiteSkinID int = NULL,
@CssItemID int = NULL,
@PropertyName nvarchar(50) = NULL,
@PropertyValue varchar(200) = NULL,
@FormName varchar(50) = NULL,
@FormCode varchar(1000) = NULL,
@CodeValue varchar(200) = NULL,
@DefaultValue varchar(200) = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [CssItemProperty] SET
	[SiteSkinID] = ISNULL(@SiteSkinID, [SiteSkinID]),
	[CssItemID] = ISNULL(@CssItemID, [CssItemID]),
	[PropertyName] = ISNULL(@PropertyName, [PropertyName]),
	[PropertyValue] = ISNULL(@PropertyValue, [PropertyValue]),
	[FormName] = ISNULL(@FormName, [FormName]),
	[FormCode] = ISNULL(@FormCode, [FormCode]),
	[CodeValue] = ISNULL(@CodeValue, [CodeValue]),
	[DefaultValue] = ISNULL(@DefaultValue, [DefaultValue]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [CssItemPropertyID] = @CssItemPropertyID
GO
CREATE PROCEDURE dbo.sp_UpdCssItemPropertyCodeValue
@CssItemPropertyID int,
@CodeValue varchar(200) = NULL
AS
SET NOCOUNT ON
UPDATE [CssItemProperty] SET
	[CodeValue] = ISNULL(@CodeValue, [CodeValue])
WHERE [CssItemPropertyID] = @CssItemPropertyID
GO
CREATE PROCEDURE dbo.sp_DelCssItemProperty
@CssItemPropertyID int
AS
SET NOCOUNT ON
DELETE FROM [CssItemProperty] WHERE [CssItemPropertyID] = @CssItemPropertyID
GO
CREATE PROCEDURE dbo.sp_DelCssItemPropertyBySkin
@SiteSkinID int
AS
SET NOCOUNT ON
DELETE FROM [CssItemProperty] WHERE [SiteSkinID] = @SiteSkinID
GO
CREATE PROCEDURE dbo.sp_UpdCssItemPropertyOrd
@CssItemPropertyID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [CssItemProperty] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [CssItemPropertyID] = @CssItemPropertyID
GO
CREATE PROCEDURE dbo.sp_ListCssItemProperty
AS
SET NOCOUNT ON
SELECT * FROM [CssItemProperty] ORDER BY [SiteSkinID] ASC, [CssItemID] ASC, [ListOrder] DESC, [CssItemPropertyID] ASC
GO
CREATE PROCEDURE dbo.sp_ListCssItemPropertyByItem
@SiteSkinID int,
@CssItemID int
AS
SET NOCOUNT ON
SELECT * FROM [CssItemProperty] WHERE [SiteSkinID] = @SiteSkinID AND [CssItemID] = @CssItemID ORDER BY [ListOrder] DESC, [CssItemPropertyID] ASC
GO
CREATE PROCEDURE dbo.sp_ListCssItemPropertyByItemLen
@SiteSkinID int,
@CssItemID int
AS
SET NOCOUNT ON
SELECT * FROM [CssItemProperty] WHERE [SiteSkinID] = @SiteSkinID AND [CssItemID] = @CssItemID ORDER BY LEN([PropertyValue]) DESC, [CssItemPropertyID] ASC
GO
CREATE PROCEDURE dbo.sp_ListCssItemPropertyBySkin
@SiteSkinID int
AS
SET NOCOUNT ON
SELECT * FROM [CssItemProperty] WHERE [SiteSkinID] = @SiteSkinID ORDER BY [CssItemID] ASC, [ListOrder] DESC, [CssItemPropertyID] ASC
GO
CREATE PROCEDURE dbo.sp_GetIcon
@IconID int
AS
SET NOCOUNT ON
SELECT * FROM [Icon] WHERE [IconID] = @IconID
GO
CREATE PROCEDURE dbo.sp_AddIcon
@IconType nvarchar(50) = N'',
@IconName nvarchar(50) = N'',
@IconFile varchar(100) = ''
AS
SET NOCOUNT ON
INSERT INTO [Icon] ([IconType], [IconName], [IconFile])
VALUES (@IconType, @IconName, @IconFile)
SELECT CAST(SCOPE_IDENTITY() AS int) AS IconID
GO
CREATE PROCEDURE dbo.sp_UpdIcon
@IconID int,
@IconType nvarchar(50) = NULL,
@IconName nvarchar(50) = NULL,
@IconFile varchar(100) = NULL
AS
SET NOCOUNT ON
UPDATE [Icon] SET
	[IconType] = ISNULL(@IconType, [IconType]),
	[IconName] = ISNULL(@IconName, [IconName]),
	[IconFile] = ISNULL(@IconFile, [IconFile])
WHERE [IconID] = @IconID
GO
CREATE PROCEDURE dbo.sp_DelIcon
@IconID int
AS
SET NOCOUNT ON
DELETE FROM [Icon] WHERE [IconID] = @IconID
GO
CREATE PROCEDURE dbo.sp_ListIconByType
AS
SET NOCOUNT ON
SELECT * FROM [Icon] ORDER BY [IconType] ASC, [IconID] ASC
GO
CREATE PROCEDURE dbo.sp_DataModelBind
@DefaultModelID int = 0
AS
SET NOCOUNT ON
--Model2Start 
IF @DefaultModelID=2 
BEGIN
SELECT TOP 10 WebInfoID,Title FROM WebInfo WHERE IsDel=0 ORDER BY ListOrder DESC
END
--Model2End
GO
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (0, N'系统', 'Main', 100, 0, 0, 0)
GO
INSERT INTO [UserPower] ([UserPowerID], [PowerName], [PowerMemo], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (1, N'游客', N'未登录的访问者', 0, 1, 1, 1)
INSERT INTO [UserPower] ([UserPowerID], [PowerName], [PowerMemo], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (2, N'注册用户', N'注册后的普通用户', 0, 2, 2, 1)
INSERT INTO [UserPower] ([UserPowerID], [PowerName], [PowerMemo], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10000, N'系统管理员', N'拥有全部管理权限', 0, 3, 3, 1)
GO
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (1, N'系统管理', 0, 1, 1, 1)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (2, N'站点设置', 0, 2, 1, 1)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (3, N'模版风格', 0, 3, 1, 1)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (4, N'用户权限', 0, 4, 1, 1)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (5, N'个人设置', 0, 5, 1, 1)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (6, N'证书管理', 0, 6, 1, 1)
GO
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (1, 1, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (2, 1, N'项目管理', '/SysMgt/WebItemList.aspx', 0, 2, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (3, 1, N'项目编辑', '/SysMgt/WebItemMgt.aspx', 0, 3, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (4, 1, N'功能分类', '/SysMgt/ToolTypeList.aspx', 0, 4, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (5, 1, N'功能分类编辑', '/SysMgt/ToolTypeMgt.aspx', 0, 5, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (6, 1, N'功能列表', '/SysMgt/ToolList.aspx', 0, 6, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (7, 1, N'功能编辑', '/SysMgt/ToolMgt.aspx', 0, 7, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (8, 1, N'提示信息', '/SysMgt/MessageSetList.aspx', 0, 8, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (9, 1, N'提示信息编辑', '/SysMgt/MessageSetMgt.aspx', 0, 9, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10, 1, N'图标管理', '/SysMgt/IconList.aspx', 0, 10, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (11, 1, N'图标编辑', '/SysMgt/IconMgt.aspx', 0, 11, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (12, 1, N'扩展代码', '/SysMgt/SiteCodeList.aspx', 0, 12, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (13, 1, N'扩展代码编辑', '/SysMgt/SiteCodeMgt.aspx', 0, 13, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (14, 1, N'样式项目', '/SysMgt/CssItemList.aspx', 0, 14, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (15, 1, N'样式项目编辑', '/SysMgt/CssItemMgt.aspx', 0, 15, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (16, 1, N'样式属性', '/SysMgt/CssItemPropertyList.aspx', 0, 16, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (17, 1, N'样式属性编辑', '/SysMgt/CssItemPropertyMgt.aspx', 0, 17, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (18, 1, N'皮肤管理', '/SysMgt/SiteSkinList.aspx', 0, 18, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (19, 1, N'皮肤编辑', '/SysMgt/SiteSkinMgt.aspx', 0, 19, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (20, 2, N'站点菜单', '/BasicMgt/SiteMenuList.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (21, 2, N'菜单编辑', '/BasicMgt/SiteMenuMgt.aspx', 0, 2, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (22, 2, N'菜单项目', '/BasicMgt/SiteMenuItem.aspx', 0, 3, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (23, 2, N'站点信息', '/BasicMgt/WebInfoList.aspx', 0, 4, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (24, 2, N'站点信息编辑', '/BasicMgt/WebInfoMgt.aspx', 0, 5, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (25, 2, N'站点代码', '/BasicMgt/SiteCodeSet.aspx', 0, 6, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (26, 2, N'语言包', '/BasicMgt/LanPackList.aspx', 0, 7, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (27, 2, N'语言包编辑', '/BasicMgt/LanPackMgt.aspx', 0, 8, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (28, 2, N'增值服务', '/BasicMgt/SiteServiceList.aspx', 0, 9, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (29, 2, N'增值服务编辑', '/BasicMgt/SiteServiceMgt.aspx', 0, 10, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (30, 2, N'增值服务项目', '/BasicMgt/SiteServiceItem.aspx', 0, 11, 1, 0)
GO
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (31, 2, N'文件管理', '/BasicMgt/SiteFileList.aspx', 0, 12, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (32, 2, N'文件上传', '/BasicMgt/SiteFileUp.aspx', 0, 13, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (33, 2, N'文件代码', '/BasicMgt/SiteFileCode.aspx', 0, 14, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (34, 2, N'模块安装', '/BasicMgt/InstallList.aspx', 0, 15, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (35, 2, N'模块卸载', '/BasicMgt/UnInstallMgt.aspx', 0, 16, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (36, 2, N'数据备份', '/BasicMgt/SqlDataMgt.aspx', 0, 17, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (37, 2, N'页面生成', '/BasicMgt/HtmlCreatPage.aspx', 0, 18, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (38, 3, N'模版页', '/BasicMgt/ModelPageList.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (39, 3, N'模版页编辑', '/BasicMgt/ModelPageMgt.aspx', 0, 2, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (40, 3, N'页面模块', '/BasicMgt/DefaultModelList.aspx', 0, 3, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (41, 3, N'页面模块编辑', '/BasicMgt/DefaultModelMgt.aspx', 0, 4, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (42, 3, N'网站风格', '/BasicMgt/SiteModelList.aspx', 0, 5, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (43, 3, N'网站风格编辑', '/BasicMgt/SiteModelMgt.aspx', 0, 6, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (44, 3, N'风格导入导出', '/BasicMgt/SiteModelIE.aspx', 0, 7, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (45, 3, N'风格设置', '/BasicMgt/SiteModelSetUp.aspx', 0, 8, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (46, 3, N'皮肤设置', '/BasicMgt/SiteSkinItem.aspx', 0, 9, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (47, 3, N'皮肤导入导出', '/BasicMgt/SiteSkinIE.aspx', 0, 10, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (48, 3, N'样式设置', '/BasicMgt/StyleMgt.aspx', 0, 11, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (49, 3, N'样式图片', '/BasicMgt/CssImgUp.aspx', 0, 12, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (50, 4, N'用户权限', '/BasicMgt/UserPowerList.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (51, 4, N'权限编辑', '/BasicMgt/UserPowerMgt.aspx', 0, 2, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (52, 4, N'权限功能', '/BasicMgt/UserPowerToolMgt.aspx', 0, 3, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (53, 4, N'权限功能分类', '/BasicMgt/UserPowerToolTypeMgt.aspx', 0, 4, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (54, 4, N'用户列表', '/BasicMgt/UserInfoList.aspx', 0, 5, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (55, 4, N'用户编辑', '/BasicMgt/UserInfoMgt.aspx', 0, 6, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (56, 4, N'用户查看', '/BasicMgt/UserInfoView.aspx', 0, 7, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (57, 5, N'个人资料', '/UserMgt/UserInfoMgt.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (58, 5, N'修改密码', '/UserMgt/UserPassMgt.aspx', 0, 2, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (59, 6, N'证书列表', '/LicenseMgt/LicenseList.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (60, 6, N'证书查看', '/LicenseMgt/LicenseView.aspx', 0, 2, 1, 0)
GO
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '1,2,3,4,5,6')
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (2, '5')
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19', 1)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37', 2)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '38,39,40,41,42,43,44,45,46,47,48,49', 3)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '50,51,52,53,54,55,56', 4)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '57,58', 5)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '59,60', 6)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (2, '57,58', 5)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (61, 5, N'退出登录', '/UserSet/MiniSignOut.aspx', 0, 3, 1, 1)
UPDATE [UserPowerTool] SET [ToolID] = [ToolID] + ',61' WHERE [ToolTypeID] = 5
GO
INSERT INTO [Icon] ([IconType], [IconName], [IconFile]) VALUES (N'功能', N'默认', '1')
INSERT INTO [Icon] ([IconType], [IconName], [IconFile]) VALUES (N'功能', N'设置', '2')
INSERT INTO [Icon] ([IconType], [IconName], [IconFile]) VALUES (N'功能', N'用户', '3')
INSERT INTO [Icon] ([IconType], [IconName], [IconFile]) VALUES (N'功能', N'文件', '4')
INSERT INTO [Icon] ([IconType], [IconName], [IconFile]) VALUES (N'提示', N'成功', '5')
INSERT INTO [Icon] ([IconType], [IconName], [IconFile]) VALUES (N'提示', N'警告', '6')
GO
INSERT INTO [LanPack] ([LanName], [XmlName], [IsUse], [ListOrder]) VALUES (N'简体中文', 'cn', 1, 1)
GO
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) VALUES (302, N'新闻全文检索', 0)
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) VALUES (402, N'产品全文检索', 0)
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) VALUES (10202, N'帮助全文检索', 0)
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) VALUES (10601, N'页面静态生成', 0)
GO
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 0, 0)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 0, 0)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 0, 0)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 0, 0)
GO
INSERT INTO [ModelPage] ([PageName], [PageInfo], [ListOrder]) VALUES ('Default', N'首页', 1)
INSERT INTO [SiteModel] ([ModelName], [IsDefault], [IsDel], [ListOrder]) VALUES (N'默认风格', 1, 0, 1)
INSERT INTO [SiteSkin] ([SkinName], [SkinVersion], [ImgExt], [IsDefault], [IsDel], [ListOrder]) VALUES (N'默认皮肤', 'V1.0', 'jpg', 1, 0, 1)
GO
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (0, N'提示信息。', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (1, N'操作失败，请稍后重试。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (2, N'用户名或密码错误，请重新登录。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (3, N'您没有访问该页面的权限，或登录已过期，请重新登录。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (4, N'参数错误，请从正确的入口进入。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (5, N'请先登录。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (6, N'验证码错误，请重新输入。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (7, N'{0}已经存在，请换一个。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (8, N'原密码错误，请重新输入。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10, N'所选的记录不存在。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (11, N'用户名含有非法字符，请重新填写。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (12, N'电子邮件格式不正确，请重新填写。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (13, N'{0}格式不正确，请重新填写。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (14, N'请填写{0}。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (22, N'文件格式不正确，只允许上传{0}格式的文件。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (23, N'尚未安装证书，请先上传证书。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (24, N'证书无效，请重新上传证书。{0}', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (25, N'该模版页下还有模块，请先删除模块。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (26, N'默认模版页不能修改或删除。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (27, N'请上传文件。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (28, N'操作过于频繁，请一分钟后再试。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (29, N'正在使用的语言包不能删除。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (30, N'操作失败，生成文件时出错。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (31, N'图片格式不正确，只允许上传{0}格式的图片。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (51, N'添加成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (52, N'修改成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (53, N'删除成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (54, N'登录成功，欢迎回来！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (55, N'注册成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (56, N'恢复成功！', N'', '5', 1)
GO
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (57, N'设置成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (58, N'保存成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (59, N'{0}上传成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (60, N'全文索引已开始完全填充。', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (61, N'全文索引已开始增量填充。', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (62, N'卸载成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (63, N'数据库备份成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (64, N'数据库还原成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (65, N'网站整体风格更改成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (301, N'该新闻已经推荐过了。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (302, N'该分类下还有内容或子分类，请先删除。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (303, N'推荐成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (401, N'该产品已经推荐过了。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (402, N'该分类下还有产品，请先删除产品。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (403, N'推荐成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (404, N'价格格式不正确，请填写数字。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (405, N'询价提交成功，我们会尽快与您联系！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10201, N'该文章已经推荐过了。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10202, N'推荐成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10203, N'该分类下还有内容，请先删除该分类下的内容。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10301, N'您已提交过反馈，请10分钟后再提交。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10302, N'回复成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10303, N'提交成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10503, N'推荐成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10510, N'简历提交成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10601, N'页面生成成功！', N'', '5', 1)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (10701, N'结束日期不能早于开始日期。', N'', '6', 2)
INSERT INTO [MessageSet] ([MessageSetID], [Content], [Memo], [Icon], [MessageType]) VALUES (50101, N'请上传文件。', N'', '6', 2)
GO
-- Main's front page and site information: the header and footer menus, two information pages and
-- the blocks of the front page (ModelPageID 0): a text, a data (the information pages) and a script block.
INSERT INTO [WebInfo] ([Title], [Content], [GoUrl], [OpenMode], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (N'关于我们', N'本站介绍。', '', 0, 0, 2, 0, 1)
INSERT INTO [WebInfo] ([Title], [Content], [GoUrl], [OpenMode], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (N'联系我们', N'联系方式。', '', 0, 0, 1, 0, 1)
INSERT INTO [SiteMenu] ([MenuName], [LinkUrl], [TargetMode], [WebItemID], [TableID], [TableName], [IsDel], [ListOrder], [ShowMode], [HighLight]) VALUES (N'首页', '/Default.aspx', 0, 0, 0, '', 0, 3, 1, 0)
INSERT INTO [SiteMenu] ([MenuName], [LinkUrl], [TargetMode], [WebItemID], [TableID], [TableName], [IsDel], [ListOrder], [ShowMode], [HighLight]) VALUES (N'关于我们', '/WebInfoSet/WebInfoView.aspx?WebInfoID=1', 0, 0, 1, 'WebInfo', 0, 2, 1, 0)
INSERT INTO [SiteMenu] ([MenuName], [LinkUrl], [TargetMode], [WebItemID], [TableID], [TableName], [IsDel], [ListOrder], [ShowMode], [HighLight]) VALUES (N'用户注册', '/Register/Register.aspx', 0, 0, 0, '', 0, 1, 1, 0)
INSERT INTO [SiteMenu] ([MenuName], [LinkUrl], [TargetMode], [WebItemID], [TableID], [TableName], [IsDel], [ListOrder], [ShowMode], [HighLight]) VALUES (N'联系我们', '/WebInfoSet/WebInfoView.aspx?WebInfoID=2', 0, 0, 2, 'WebInfo', 0, 1, 2, 0)
INSERT INTO [SiteMenu] ([MenuName], [LinkUrl], [TargetMode], [WebItemID], [TableID], [TableName], [IsDel], [ListOrder], [ShowMode], [HighLight]) VALUES (N'用户登录', '/MiniDefault.aspx', 0, 0, 0, '', 0, 1, 1, 0)
GO
INSERT INTO [DefaultModel] ([ModelPageID], [ModelName], [ModelPlace], [ModelWidth], [ModelHeight], [ClassType], [ModelMode], [CustomText], [IsTitle], [ListOrder]) VALUES (0, N'欢迎', 2, '100%', '', '1', 1, N'欢迎光临本站。', 1, 3)
INSERT INTO [DefaultModel] ([ModelPageID], [ModelName], [ModelPlace], [ModelWidth], [ModelHeight], [ClassType], [ModelMode], [WebItemID], [TableName], [TableColumn], [BindCon], [StyleCode], [IsTitle], [ListOrder]) VALUES (0, N'站点信息', 2, '100%', '', '1', 4, 0, 'WebInfo', 'WebInfoID,Title', 10, N'<ul>[LoopStart]<li><a href="[ItemClip]/WebInfoSet/WebInfoView.aspx?WebInfoID={WebInfoID}">{Title}</a></li>[LoopEnd]</ul>', 1, 2)
INSERT INTO [DefaultModel] ([ModelPageID], [ModelName], [ModelPlace], [ModelWidth], [ModelHeight], [ClassType], [ModelMode], [CustomText], [IsTitle], [ListOrder]) VALUES (0, N'脚本', 3, '100%', '', '1', 5, N'<script type="text/javascript">/* 脚本块 */</script>', 0, 1)
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (0, 0, N'<ul>[LoopStart]<li><a href="[ItemClip]/WebInfoSet/WebInfoView.aspx?WebInfoID={WebInfoID}">{Title}</a></li>[LoopEnd]</ul>', 'WebInfoID,Title')
GO
-- BasicMgt
-- Rows the site-settings pages (005_ObtetroMain/src/BasicMgt) need: the CSS items and the default
-- skin's CSS properties that StyleMgt edits and writes into Styles/main.css.
INSERT INTO [CssItem] ([CssItemID], [ItemName], [HtmlCode], [ListOrder]) VALUES (1, N'页面', '<div body>Page text</div>', 2)
INSERT INTO [CssItem] ([CssItemID], [ItemName], [HtmlCode], [ListOrder]) VALUES (2, N'页头', '<div .SiteHead>Site head</div>', 1)
GO
INSERT INTO [CssItemProperty] ([SiteSkinID], [CssItemID], [PropertyName], [PropertyValue], [FormName], [FormCode], [CodeValue], [DefaultValue], [ListOrder]) VALUES (1, 1, N'页面', 'body', 'background,color', 'background-color:{0};color:{1};', '#FFFFFF,#000000', '#FFFFFF,#000000', 1)
INSERT INTO [CssItemProperty] ([SiteSkinID], [CssItemID], [PropertyName], [PropertyValue], [FormName], [FormCode], [CodeValue], [DefaultValue], [ListOrder]) VALUES (1, 2, N'页头', '.SiteHead', 'image', 'background-image:{0};', 'url(../Images/none.gif)', 'url(../Images/none.gif)', 1)
GO
