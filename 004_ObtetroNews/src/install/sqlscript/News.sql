-- News.sql: the News part's tables, stored procedures and seed rows (WebItemID 3).
-- Run by the part's install wizard (InstallCtrl_Step4): batches are split on lines holding GO.
-- SortPath is "0,<top id>,<child id>,...," ; ListOrder DESC shows first; sp_Upd...Ord adds the step sent (1 = up, -1 = down).
CREATE TABLE [dbo].[NWSort] (
	[NWSortID] [int] IDENTITY (1, 1) NOT NULL,
	[SortName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ParentID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[ShowMode] [tinyint] NOT NULL DEFAULT (1),
	[PageSize] [tinyint] NOT NULL DEFAULT (20),
	[Custom1] [tinyint] NOT NULL DEFAULT (0),
	[Custom2] [tinyint] NOT NULL DEFAULT (0),
	[CreamSize] [tinyint] NOT NULL DEFAULT (5),
	[AboutSize] [tinyint] NOT NULL DEFAULT (5),
	[IsSearch] [tinyint] NOT NULL DEFAULT (1),
	[TypeMenuMode] [tinyint] NOT NULL DEFAULT (1),
	[BindImgWidth] [varchar] (20) NOT NULL DEFAULT ('30%'),
	[TimeShowMode] [tinyint] NOT NULL DEFAULT (1),
	[TitleCut] [int] NOT NULL DEFAULT (30),
	[IntroCut] [int] NOT NULL DEFAULT (100),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_NWSort] PRIMARY KEY ([NWSortID])
)
GO
CREATE TABLE [dbo].[NWTopic] (
	[NWTopicID] [int] IDENTITY (1, 1) NOT NULL,
	[NWSortID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[Caption] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[VCaption] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[Intro] [nvarchar] (1000) NOT NULL DEFAULT (N''),
	[Matter] [ntext] NOT NULL DEFAULT (N''),
	[VMatter] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[UserInfoID] [int] NOT NULL DEFAULT (0),
	[PostTime] [smalldatetime] NOT NULL DEFAULT (GETDATE()),
	[ImgExt] [varchar] (10) NOT NULL DEFAULT (''),
	[Author] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ComeFrom] [varchar] (200) NOT NULL DEFAULT (''),
	[Status] [tinyint] NOT NULL DEFAULT (1),
	[TAG] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[BrowseCon] [int] NOT NULL DEFAULT (0),
	[GoUrl] [varchar] (200) NOT NULL DEFAULT (''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_NWTopic] PRIMARY KEY ([NWTopicID])
)
GO
CREATE TABLE [dbo].[NWCream] (
	[NWCreamID] [int] IDENTITY (1, 1) NOT NULL,
	[NWTopicID] [int] NOT NULL DEFAULT (0),
	[NWSortID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_NWCream] PRIMARY KEY ([NWCreamID])
)
GO
CREATE PROCEDURE dbo.sp_GetNWSort
@NWSortID int
AS
SET NOCOUNT ON
SELECT * FROM [NWSort] WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_AddNWSort
@SortName nvarchar(50) = N'',
@ParentID int = 0,
@SortPath varchar(200) = '',
@ShowMode tinyint = 1,
@PageSize tinyint = 20,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0,
@CreamSize tinyint = 5,
@AboutSize tinyint = 5,
@IsSearch tinyint = 1,
@TypeMenuMode tinyint = 1,
@BindImgWidth varchar(20) = '30%',
@TimeShowMode tinyint = 1,
@TitleCut int = 30,
@IntroCut int = 100,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [NWSort] ([SortName], [ParentID], [SortPath], [ShowMode], [PageSize], [Custom1], [Custom2], [CreamSize], [AboutSize], [IsSearch], [TypeMenuMode], [BindImgWidth], [TimeShowMode], [TitleCut], [IntroCut], [IsDel], [ListOrder])
VALUES (@SortName, @ParentID, @SortPath, @ShowMode, @PageSize, @Custom1, @Custom2, @CreamSize, @AboutSize, @IsSearch, @TypeMenuMode, @BindImgWidth, @TimeShowMode, @TitleCut, @IntroCut, @IsDel, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS NWSortID
GO
CREATE PROCEDURE dbo.sp_UpdNWSort
@NWSortID int,
@SortName nvarchar(50) = N'',
@ParentID int = 0,
@SortPath varchar(200) = '',
@ShowMode tinyint = 1,
@PageSize tinyint = 20,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0,
@CreamSize tinyint = 5,
@AboutSize tinyint = 5,
@IsSearch tinyint = 1,
@TypeMenuMode tinyint = 1,
@BindImgWidth varchar(20) = '30%',
@TimeShowMode tinyint = 1,
@TitleCut int = 30,
@IntroCut int = 100,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [NWSort] SET [SortName] = @SortName, [ParentID] = @ParentID, [SortPath] = @SortPath, [ShowMode] = @ShowMode, [PageSize] = @PageSize,
[Custom1] = @Custom1, [Custom2] = @Custom2, [CreamSize] = @CreamSize, [AboutSize] = @AboutSize, [IsSearch] = @IsSearch, [TypeMenuMode] = @TypeMenuMode,
[BindImgWidth] = @BindImgWidth, [TimeShowMode] = @TimeShowMode, [TitleCut] = @TitleCut, [IntroCut] = @IntroCut, [IsDel] = @IsDel, [ListOrder] = @ListOrder
WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_UpdNWSortMgt
@NWSortID int,
@SortName nvarchar(50) = N'',
@ShowMode tinyint = 1,
@PageSize tinyint = 20,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0,
@CreamSize tinyint = 5,
@AboutSize tinyint = 5,
@IsSearch tinyint = 1,
@TypeMenuMode tinyint = 1,
@BindImgWidth varchar(20) = '30%',
@TimeShowMode tinyint = 1,
@TitleCut int = 30,
@IntroCut int = 100,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [NWSort] SET [SortName] = @SortName, [ShowMode] = @ShowMode, [PageSize] = @PageSize,
[Custom1] = @Custom1, [Custom2] = @Custom2, [CreamSize] = @CreamSize, [AboutSize] = @AboutSize, [IsSearch] = @IsSearch, [TypeMenuMode] = @TypeMenuMode,
[BindImgWidth] = @BindImgWidth, [TimeShowMode] = @TimeShowMode, [TitleCut] = @TitleCut, [IntroCut] = @IntroCut, [ListOrder] = @ListOrder
WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_DelNWSort
@NWSortID int
AS
SET NOCOUNT ON
DECLARE @SortPath varchar(200)
SELECT @SortPath = [SortPath] FROM [NWSort] WHERE [NWSortID] = @NWSortID
IF @SortPath IS NOT NULL AND @SortPath <> ''
	DELETE FROM [NWSort] WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
DELETE FROM [NWSort] WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_PreDelNWSort
@NWSortID int,
@IsDel int = 0
AS
SET NOCOUNT ON
UPDATE [NWSort] SET [IsDel] = @IsDel WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_PreDeleteNWSortChild
@SortPath varchar(200),
@IsDel int = 0
AS
SET NOCOUNT ON
IF @SortPath IS NOT NULL AND @SortPath <> ''
	UPDATE [NWSort] SET [IsDel] = @IsDel WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
GO
CREATE PROCEDURE dbo.sp_ListNWSort
AS
SET NOCOUNT ON
SELECT * FROM [NWSort] ORDER BY [ListOrder] DESC, [NWSortID] ASC
GO
CREATE PROCEDURE dbo.sp_ListNWSortCache
AS
SET NOCOUNT ON
SELECT * FROM [NWSort] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [NWSortID] ASC
GO
CREATE PROCEDURE dbo.sp_ListNWSortMgt
@ParentID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [NWSort] WHERE [ParentID] = @ParentID ORDER BY [ListOrder] DESC, [NWSortID] ASC
GO
CREATE PROCEDURE dbo.sp_ListNWSortOrd
@ParentID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [NWSort] WHERE [ParentID] = @ParentID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [NWSortID] ASC
GO
CREATE PROCEDURE dbo.sp_UpdNWSortOrd
@NWSortID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [NWSort] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_UpdNWSortPath
@NWSortID int,
@SortPath varchar(200)
AS
SET NOCOUNT ON
UPDATE [NWSort] SET [SortPath] = @SortPath WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_TopNWSortByID
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [NWSort] WHERE [ParentID] = 0 AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [NWSortID] ASC
GO
CREATE PROCEDURE dbo.sp_UpdNWSortCusByPath
@SortPath varchar(200),
@ShowMode tinyint = 1,
@PageSize tinyint = 20,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0
AS
SET NOCOUNT ON
UPDATE [NWSort] SET [ShowMode] = @ShowMode, [PageSize] = @PageSize, [Custom1] = @Custom1, [Custom2] = @Custom2
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
GO
CREATE PROCEDURE dbo.sp_GetNWTopic
@NWTopicID int
AS
SET NOCOUNT ON
SELECT * FROM [NWTopic] WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_AddNWTopic
@NWSortID int = 0,
@SortPath varchar(200) = '',
@Caption nvarchar(200) = N'',
@VCaption nvarchar(200) = N'',
@Intro nvarchar(1000) = N'',
@Matter ntext = N'',
@VMatter nvarchar(4000) = N'',
@UserInfoID int = 0,
@PostTime smalldatetime = NULL,
@ImgExt varchar(10) = '',
@Author nvarchar(50) = N'',
@ComeFrom varchar(200) = '',
@Status tinyint = 1,
@TAG nvarchar(200) = N'',
@BrowseCon int = 0,
@GoUrl varchar(200) = '',
@ListOrder int = 0,
@IsDel int = 0
AS
SET NOCOUNT ON
IF @PostTime IS NULL SET @PostTime = GETDATE()
INSERT INTO [NWTopic] ([NWSortID], [SortPath], [Caption], [VCaption], [Intro], [Matter], [VMatter], [UserInfoID], [PostTime], [ImgExt], [Author], [ComeFrom], [Status], [TAG], [BrowseCon], [GoUrl], [ListOrder], [IsDel])
VALUES (@NWSortID, @SortPath, ISNULL(@Caption, N''), ISNULL(@VCaption, N''), ISNULL(@Intro, N''), ISNULL(@Matter, N''), ISNULL(@VMatter, N''), @UserInfoID, @PostTime, ISNULL(@ImgExt, ''), ISNULL(@Author, N''), ISNULL(@ComeFrom, ''), @Status, ISNULL(@TAG, N''), @BrowseCon, ISNULL(@GoUrl, ''), @ListOrder, @IsDel)
SELECT CAST(SCOPE_IDENTITY() AS int) AS NWTopicID
GO
CREATE PROCEDURE dbo.sp_UpdNWTopic
@NWTopicID int,
@NWSortID int = 0,
@SortPath varchar(200) = '',
@Caption nvarchar(200) = N'',
@VCaption nvarchar(200) = N'',
@Intro nvarchar(1000) = N'',
@Matter ntext = N'',
@VMatter nvarchar(4000) = N'',
@UserInfoID int = 0,
@PostTime smalldatetime = NULL,
@ImgExt varchar(10) = '',
@Author nvarchar(50) = N'',
@ComeFrom varchar(200) = '',
@Status tinyint = 1,
@TAG nvarchar(200) = N'',
@BrowseCon int = 0,
@GoUrl varchar(200) = '',
@ListOrder int = 0,
@IsDel int = 0
AS
SET NOCOUNT ON
IF @PostTime IS NULL SET @PostTime = GETDATE()
UPDATE [NWTopic] SET [NWSortID] = @NWSortID, [SortPath] = @SortPath, [Caption] = ISNULL(@Caption, N''), [VCaption] = ISNULL(@VCaption, N''),
[Intro] = ISNULL(@Intro, N''), [Matter] = ISNULL(@Matter, N''), [VMatter] = ISNULL(@VMatter, N''), [UserInfoID] = @UserInfoID, [PostTime] = @PostTime,
[ImgExt] = ISNULL(@ImgExt, ''), [Author] = ISNULL(@Author, N''), [ComeFrom] = ISNULL(@ComeFrom, ''), [Status] = @Status, [TAG] = ISNULL(@TAG, N''),
[BrowseCon] = @BrowseCon, [GoUrl] = ISNULL(@GoUrl, ''), [ListOrder] = @ListOrder, [IsDel] = @IsDel
WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_UpdNWTopicMgt
@NWTopicID int,
@NWSortID int = 0,
@SortPath varchar(200) = '',
@Caption nvarchar(200) = N'',
@VCaption nvarchar(200) = N'',
@Intro nvarchar(1000) = N'',
@Matter ntext = N'',
@VMatter nvarchar(4000) = N'',
@UserInfoID int = 0,
@PostTime smalldatetime = NULL,
@Author nvarchar(50) = N'',
@ComeFrom varchar(200) = '',
@Status tinyint = 1,
@TAG nvarchar(200) = N'',
@GoUrl varchar(200) = '',
@ListOrder int = 0
AS
SET NOCOUNT ON
IF @PostTime IS NULL SET @PostTime = GETDATE()
UPDATE [NWTopic] SET [NWSortID] = @NWSortID, [SortPath] = @SortPath, [Caption] = ISNULL(@Caption, N''), [VCaption] = ISNULL(@VCaption, N''),
[Intro] = ISNULL(@Intro, N''), [Matter] = ISNULL(@Matter, N''), [VMatter] = ISNULL(@VMatter, N''), [UserInfoID] = @UserInfoID, [PostTime] = @PostTime,
[Author] = ISNULL(@Author, N''), [ComeFrom] = ISNULL(@ComeFrom, ''), [Status] = @Status, [TAG] = ISNULL(@TAG, N''), [GoUrl] = ISNULL(@GoUrl, ''), [ListOrder] = @ListOrder
WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_UpdNWTopicImg
@NWTopicID int,
@ImgExt varchar(10) = ''
AS
SET NOCOUNT ON
UPDATE [NWTopic] SET [ImgExt] = @ImgExt WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_DelNWTopic
@NWTopicID int
AS
SET NOCOUNT ON
DELETE FROM [NWTopic] WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_PreDelNWTopic
@NWTopicID int,
@IsDel int = 0
AS
SET NOCOUNT ON
UPDATE [NWTopic] SET [IsDel] = @IsDel WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_ListNWTopic
AS
SET NOCOUNT ON
SELECT * FROM [NWTopic] ORDER BY [ListOrder] DESC, [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_UpdNWTopicOrd
@NWTopicID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [NWTopic] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_PageNWTopicBySortMgt
@NWSortID int,
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [NWTopic]
WHERE [NWSortID] = @NWSortID
AND [NWTopicID] NOT IN (SELECT TOP (@Skip) [NWTopicID] FROM [NWTopic] WHERE [NWSortID] = @NWSortID ORDER BY [ListOrder] DESC, [NWTopicID] DESC)
ORDER BY [ListOrder] DESC, [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_PageNWTopicBySortMgtCon
@NWSortID int
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [NWTopic] WHERE [NWSortID] = @NWSortID
GO
CREATE PROCEDURE dbo.sp_PageNWTopicByPathOrd
@SortPath varchar(200) = '',
@PageSize int = 20,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 20
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [NWTopic]
WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath
AND [NWTopicID] NOT IN (SELECT TOP (@Skip) [NWTopicID] FROM [NWTopic] WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath ORDER BY [ListOrder] DESC, [NWTopicID] DESC)
ORDER BY [ListOrder] DESC, [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_PageNWTopicByPathOrdCon
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT COUNT(*) AS Con FROM [NWTopic] WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath
GO
CREATE PROCEDURE dbo.sp_TopNWTopicNew
AS
SET NOCOUNT ON
SELECT TOP 10 * FROM [NWTopic] WHERE [IsDel] = 0 AND [Status] = 1 ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_TopNWTopicNewByCon
@TopCon int = 10,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT TOP (@TopCon) * FROM [NWTopic] WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_TopNWTopicPrev
@NWTopicID int,
@NWSortID int
AS
SET NOCOUNT ON
SELECT TOP 1 [NWTopicID], [Caption], [GoUrl] FROM [NWTopic]
WHERE [NWSortID] = @NWSortID AND [IsDel] = 0 AND [Status] = 1 AND [NWTopicID] > @NWTopicID ORDER BY [NWTopicID] ASC
GO
CREATE PROCEDURE dbo.sp_TopNWTopicNext
@NWTopicID int,
@NWSortID int
AS
SET NOCOUNT ON
SELECT TOP 1 [NWTopicID], [Caption], [GoUrl] FROM [NWTopic]
WHERE [NWSortID] = @NWSortID AND [IsDel] = 0 AND [Status] = 1 AND [NWTopicID] < @NWTopicID ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_TopNWTopicAbout
@NWTopicID int,
@NWSortID int,
@TopCon int = 5
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) * FROM [NWTopic]
WHERE [NWSortID] = @NWSortID AND [IsDel] = 0 AND [Status] = 1 AND [NWTopicID] <> @NWTopicID ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_PageNWTopicLike
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N'',
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [NWTopic]
WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath
AND ([Caption] LIKE N'%' + @SearchKey + N'%' OR [VMatter] LIKE N'%' + @SearchKey + N'%' OR [TAG] LIKE N'%' + @SearchKey + N'%')
AND [NWTopicID] NOT IN (SELECT TOP (@Skip) [NWTopicID] FROM [NWTopic]
	WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath
	AND ([Caption] LIKE N'%' + @SearchKey + N'%' OR [VMatter] LIKE N'%' + @SearchKey + N'%' OR [TAG] LIKE N'%' + @SearchKey + N'%')
	ORDER BY [NWTopicID] DESC)
ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_PageNWTopicLikeCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT COUNT(*) AS Con FROM [NWTopic]
WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath
AND ([Caption] LIKE N'%' + @SearchKey + N'%' OR [VMatter] LIKE N'%' + @SearchKey + N'%' OR [TAG] LIKE N'%' + @SearchKey + N'%')
GO
CREATE PROCEDURE dbo.sp_PageNWTopicLikeMgt
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N'',
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [NWTopic]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
AND ([Caption] LIKE N'%' + @SearchKey + N'%' OR [VMatter] LIKE N'%' + @SearchKey + N'%' OR [TAG] LIKE N'%' + @SearchKey + N'%')
AND [NWTopicID] NOT IN (SELECT TOP (@Skip) [NWTopicID] FROM [NWTopic]
	WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
	AND ([Caption] LIKE N'%' + @SearchKey + N'%' OR [VMatter] LIKE N'%' + @SearchKey + N'%' OR [TAG] LIKE N'%' + @SearchKey + N'%')
	ORDER BY [NWTopicID] DESC)
ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_PageNWTopicLikeMgtCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT COUNT(*) AS Con FROM [NWTopic]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
AND ([Caption] LIKE N'%' + @SearchKey + N'%' OR [VMatter] LIKE N'%' + @SearchKey + N'%' OR [TAG] LIKE N'%' + @SearchKey + N'%')
GO
CREATE PROCEDURE dbo.sp_PageNWTopicSearch
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N'',
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [NWTopic]
WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND CONTAINS(*, @SearchKey)
AND [NWTopicID] NOT IN (SELECT TOP (@Skip) [NWTopicID] FROM [NWTopic]
	WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND CONTAINS(*, @SearchKey)
	ORDER BY [NWTopicID] DESC)
ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_PageNWTopicSearchCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT COUNT(*) AS Con FROM [NWTopic]
WHERE [IsDel] = 0 AND [Status] = 1 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND CONTAINS(*, @SearchKey)
GO
CREATE PROCEDURE dbo.sp_PageNWTopicSearchMgt
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N'',
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [NWTopic]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND CONTAINS(*, @SearchKey)
AND [NWTopicID] NOT IN (SELECT TOP (@Skip) [NWTopicID] FROM [NWTopic]
	WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND CONTAINS(*, @SearchKey)
	ORDER BY [NWTopicID] DESC)
ORDER BY [NWTopicID] DESC
GO
CREATE PROCEDURE dbo.sp_PageNWTopicSearchMgtCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT COUNT(*) AS Con FROM [NWTopic]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND CONTAINS(*, @SearchKey)
GO
CREATE PROCEDURE dbo.sp_GetNWCream
@NWCreamID int
AS
SET NOCOUNT ON
SELECT * FROM [NWCream] WHERE [NWCreamID] = @NWCreamID
GO
CREATE PROCEDURE dbo.sp_AddNWCream
@NWTopicID int,
@NWSortID int = 0,
@SortPath varchar(200) = '',
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [NWCream] ([NWTopicID], [NWSortID], [SortPath], [ListOrder]) VALUES (@NWTopicID, @NWSortID, @SortPath, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS NWCreamID
GO
CREATE PROCEDURE dbo.sp_UpdNWCream
@NWCreamID int,
@NWTopicID int,
@NWSortID int = 0,
@SortPath varchar(200) = '',
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [NWCream] SET [NWTopicID] = @NWTopicID, [NWSortID] = @NWSortID, [SortPath] = @SortPath, [ListOrder] = @ListOrder WHERE [NWCreamID] = @NWCreamID
GO
CREATE PROCEDURE dbo.sp_DelNWCream
@NWCreamID int
AS
SET NOCOUNT ON
DELETE FROM [NWCream] WHERE [NWCreamID] = @NWCreamID
GO
CREATE PROCEDURE dbo.sp_DelNWCreamByTopic
@NWTopicID int
AS
SET NOCOUNT ON
DELETE FROM [NWCream] WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_ListNWCream
AS
SET NOCOUNT ON
SELECT * FROM [NWCream] ORDER BY [ListOrder] DESC, [NWCreamID] DESC
GO
CREATE PROCEDURE dbo.sp_UpdNWCreamOrd
@NWCreamID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [NWCream] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [NWCreamID] = @NWCreamID
GO
CREATE PROCEDURE dbo.sp_ListNWCreamMgt
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT * FROM [NWCream] WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath ORDER BY [ListOrder] DESC, [NWCreamID] DESC
GO
CREATE PROCEDURE dbo.sp_ListNWCreamOrd
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT c.[NWCreamID], c.[ListOrder] AS CreamOrder, t.* FROM [NWCream] c JOIN [NWTopic] t ON t.[NWTopicID] = c.[NWTopicID]
WHERE t.[IsDel] = 0 AND t.[Status] = 1 AND LEFT(c.[SortPath], LEN(@SortPath)) = @SortPath
ORDER BY c.[ListOrder] DESC, c.[NWCreamID] DESC
GO
CREATE PROCEDURE dbo.sp_TopNWCreamChk
@NWTopicID int
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [NWCream] WHERE [NWTopicID] = @NWTopicID
GO
CREATE PROCEDURE dbo.sp_TopNWCreamByCon
@TopCon int = 5,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
IF @SortPath IS NULL SET @SortPath = ''
SELECT TOP (@TopCon) c.[NWCreamID], c.[ListOrder] AS CreamOrder, t.* FROM [NWCream] c JOIN [NWTopic] t ON t.[NWTopicID] = c.[NWTopicID]
WHERE t.[IsDel] = 0 AND t.[Status] = 1 AND LEFT(c.[SortPath], LEN(@SortPath)) = @SortPath
ORDER BY c.[ListOrder] DESC, c.[NWCreamID] DESC
GO
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 3)
	INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (3, N'新闻', 'News', 3, 0, 1, 1)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 3 AND [SiteCodeNo] = 1)
	INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 3, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 3 AND [SiteCodeNo] = 2)
	INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 3, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 3 AND [SiteCodeNo] = 3)
	INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 3, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 3 AND [SiteCodeNo] = 4)
	INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 3, 0)
GO
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 301)
	INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (301, N'新闻管理', 0, 301, 1, 1)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 302)
	INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (302, N'新闻设置', 0, 302, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 301)
BEGIN
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (301, 301, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (302, 301, N'新闻分类', '/NewsMgt/NWSortList.aspx', 0, 2, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (303, 301, N'添加分类', '/NewsMgt/NWSortMgt.aspx', 0, 3, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (304, 301, N'新闻列表', '/NewsMgt/NWTopicList.aspx', 0, 4, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (305, 301, N'新闻编辑', '/NewsMgt/NWTopicMgt.aspx', 0, 5, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (306, 301, N'新闻搜索', '/NewsMgt/NWTopicSearch.aspx', 0, 6, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (307, 301, N'推荐列表', '/NewsMgt/NWCreamList.aspx', 0, 7, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (308, 301, N'推荐编辑', '/NewsMgt/NWCreamMgt.aspx', 0, 8, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (309, 302, N'添加菜单', '/BasicMgt/SiteMenuMgt.aspx', 0, 2, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (310, 302, N'菜单项目', '/BasicMgt/SiteMenuItem.aspx', 0, 3, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (311, 302, N'模块样式', '/BasicMgt/ModelStyleList.aspx', 0, 4, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (312, 302, N'样式编辑', '/BasicMgt/ModelStyleMgt.aspx', 0, 5, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (313, 302, N'页面模块', '/BasicMgt/DefaultModelMgt.aspx', 0, 6, 1, 0)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (314, 302, N'模块绑定', '/BasicMgt/DefaultModelItem.aspx', 0, 8, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (315, 302, N'全文索引', '/BasicMgt/FullTextMgt.aspx', 0, 9, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (316, 302, N'菜单列表', '/BasicMgt/SiteMenuList.aspx', 0, 1, 1, 1)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (317, 302, N'页面模块列表', '/BasicMgt/DefaultModelList.aspx', 0, 7, 1, 1)
END
GO
UPDATE [UserPowerToolType] SET [ToolTypeID] = [ToolTypeID] + ',301,302'
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,301,%'
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
	INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '301,302')
GO
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 301)
	INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '301,302,303,304,305,306,307,308', 301)
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 302)
	INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '309,310,311,312,313,314,315,316,317', 302)
GO
IF NOT EXISTS (SELECT * FROM [ModelStyle] WHERE [WebItemID] = 3)
BEGIN
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (3, 1, N'<ul>[LoopStart]<li><a href="/News/Topic/NewsView.aspx?N={NWTopicID}">{Caption,BindTCut,...}</a></li>[LoopEnd]</ul>[MoreStart]<a href="[MoreUrl]">更多</a>[MoreEnd]', 'NWTopicID,Caption')
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (3, 2, N'<ul>[LoopStart]<li><a href="/News/Topic/NewsView.aspx?N={NWTopicID}">{Caption,BindTCut,...}</a> {PostTime,DateTime,1}</li>[LoopEnd]</ul>[MoreStart]<a href="[MoreUrl]">更多</a>[MoreEnd]', 'NWTopicID,Caption,PostTime')
END
GO
