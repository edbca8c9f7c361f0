-- Help.sql: the Help part's tables, stored procedures and the rows it registers in Main's system tables.
-- Run by /Help/Install (InstallCtrl_Step4) into the database Main's wizard made: batches split on lines holding GO.
-- Ordering: ListOrder DESC shows first; sp_UpdHPSortOrd/sp_UpdHPArticleOrd add the step they are sent,
-- sp_UpdHPCreamOrd sets the order it is sent; sp_TopHPArticleByID lists the articles that follow @ListOrder in a sort. SortPath is '0,<id>,' for a top sort and the parent's path + '<id>,' below it.
-- Every statement may run again on a database that already has the part (tables kept, procedures replaced).
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'HPSort' AND xtype = 'U')
CREATE TABLE [dbo].[HPSort] (
	[HPSortID] [int] IDENTITY (1, 1) NOT NULL,
	[SortName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ParentID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[ShowMode] [tinyint] NOT NULL DEFAULT (0),
	[IndexSize] [tinyint] NOT NULL DEFAULT (10),
	[TitleCut] [tinyint] NOT NULL DEFAULT (30),
	[CreamSize] [tinyint] NOT NULL DEFAULT (10),
	[RankSize] [tinyint] NOT NULL DEFAULT (10),
	[AboutSize] [tinyint] NOT NULL DEFAULT (10),
	[IsSearch] [tinyint] NOT NULL DEFAULT (1),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HPSort] PRIMARY KEY ([HPSortID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'HPArticle' AND xtype = 'U')
CREATE TABLE [dbo].[HPArticle] (
	[HPArticleID] [int] IDENTITY (1, 1) NOT NULL,
	[HPSortID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[Caption] [nvarchar] (200) NOT NULL DEFAULT (N''),
	[Matter] [ntext] NOT NULL DEFAULT (N''),
	[Intro] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[UserInfoID] [int] NOT NULL DEFAULT (0),
	[SendTime] [smalldatetime] NOT NULL DEFAULT (GETDATE()),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HPArticle] PRIMARY KEY ([HPArticleID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'HPCream' AND xtype = 'U')
CREATE TABLE [dbo].[HPCream] (
	[HPCreamID] [int] IDENTITY (1, 1) NOT NULL,
	[HPSortID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[HPArticleID] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HPCream] PRIMARY KEY ([HPCreamID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'HPVote' AND xtype = 'U')
CREATE TABLE [dbo].[HPVote] (
	[HPVoteID] [int] IDENTITY (1, 1) NOT NULL,
	[HPSortID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[HPArticleID] [int] NOT NULL DEFAULT (0),
	[VoteCon] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HPVote] PRIMARY KEY ([HPVoteID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'HPVoteIP' AND xtype = 'U')
CREATE TABLE [dbo].[HPVoteIP] (
	[HPVoteIPID] [int] IDENTITY (1, 1) NOT NULL,
	[IPADD] [varchar] (50) NOT NULL DEFAULT (''),
	[HPArticleID] [int] NOT NULL DEFAULT (0),
	[VoteDate] [smalldatetime] NOT NULL DEFAULT (GETDATE()),
	CONSTRAINT [PK_HPVoteIP] PRIMARY KEY ([HPVoteIPID])
)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_GetHPSort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetHPSort]
GO
CREATE PROCEDURE dbo.sp_GetHPSort
@HPSortID int
AS
SET NOCOUNT ON
SELECT * FROM [HPSort] WHERE [HPSortID] = @HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_AddHPSort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddHPSort]
GO
CREATE PROCEDURE dbo.sp_AddHPSort
@SortName nvarchar(50) = N'',
@ParentID int = 0,
@SortPath varchar(200) = '',
@ShowMode tinyint = 0,
@IndexSize tinyint = 10,
@TitleCut tinyint = 30,
@CreamSize tinyint = 10,
@RankSize tinyint = 10,
@AboutSize tinyint = 10,
@IsSearch tinyint = 1,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [HPSort] ([SortName], [ParentID], [SortPath], [ShowMode], [IndexSize], [TitleCut], [CreamSize], [RankSize], [AboutSize], [IsSearch], [IsDel], [ListOrder])
VALUES (@SortName, @ParentID, @SortPath, @ShowMode, @IndexSize, @TitleCut, @CreamSize, @RankSize, @AboutSize, @IsSearch, @IsDel, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPSort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPSort]
GO
CREATE PROCEDURE dbo.sp_UpdHPSort
@HPSortID int,
@SortName nvarchar(50) = NULL,
@ParentID int = NULL,
@SortPath varchar(200) = NULL,
@ShowMode tinyint = NULL,
@IndexSize tinyint = NULL,
@TitleCut tinyint = NULL,
@CreamSize tinyint = NULL,
@RankSize tinyint = NULL,
@AboutSize tinyint = NULL,
@IsSearch tinyint = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HPSort] SET
	[SortName] = ISNULL(@SortName, [SortName]),
	[ParentID] = ISNULL(@ParentID, [ParentID]),
	[SortPath] = ISNULL(@SortPath, [SortPath]),
	[ShowMode] = ISNULL(@ShowMode, [ShowMode]),
	[IndexSize] = ISNULL(@IndexSize, [IndexSize]),
	[TitleCut] = ISNULL(@TitleCut, [TitleCut]),
	[CreamSize] = ISNULL(@CreamSize, [CreamSize]),
	[RankSize] = ISNULL(@RankSize, [RankSize]),
	[AboutSize] = ISNULL(@AboutSize, [AboutSize]),
	[IsSearch] = ISNULL(@IsSearch, [IsSearch]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HPSortID] = @HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPSortMgt' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPSortMgt]
GO
CREATE PROCEDURE dbo.sp_UpdHPSortMgt
@HPSortID int,
@SortName nvarchar(50) = NULL,
@ShowMode tinyint = NULL,
@IndexSize tinyint = NULL,
@TitleCut tinyint = NULL,
@CreamSize tinyint = NULL,
@RankSize tinyint = NULL,
@AboutSize tinyint = NULL,
@IsSearch tinyint = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HPSort] SET
	[SortName] = ISNULL(@SortName, [SortName]),
	[ShowMode] = ISNULL(@ShowMode, [ShowMode]),
	[IndexSize] = ISNULL(@IndexSize, [IndexSize]),
	[TitleCut] = ISNULL(@TitleCut, [TitleCut]),
	[CreamSize] = ISNULL(@CreamSize, [CreamSize]),
	[RankSize] = ISNULL(@RankSize, [RankSize]),
	[AboutSize] = ISNULL(@AboutSize, [AboutSize]),
	[IsSearch] = ISNULL(@IsSearch, [IsSearch]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HPSortID] = @HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_DelHPSort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelHPSort]
GO
CREATE PROCEDURE dbo.sp_DelHPSort
@HPSortID int
AS
SET NOCOUNT ON
DECLARE @SortPath varchar(200)
SELECT @SortPath = [SortPath] FROM [HPSort] WHERE [HPSortID] = @HPSortID
DELETE FROM [HPSort] WHERE [HPSortID] = @HPSortID OR ([SortPath] LIKE @SortPath + '%' AND @SortPath <> '')
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PreDelHPSort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelHPSort]
GO
CREATE PROCEDURE dbo.sp_PreDelHPSort
@HPSortID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [HPSort] SET [IsDel] = @IsDel WHERE [HPSortID] = @HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PreDeleteHPSortChild' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDeleteHPSortChild]
GO
CREATE PROCEDURE dbo.sp_PreDeleteHPSortChild
@SortPath varchar(200),
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [HPSort] SET [IsDel] = @IsDel WHERE [SortPath] LIKE @SortPath + '%' AND @SortPath <> ''
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPSort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPSort]
GO
CREATE PROCEDURE dbo.sp_ListHPSort
AS
SET NOCOUNT ON
SELECT * FROM [HPSort] ORDER BY [ListOrder] DESC, [HPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPSortMgt' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPSortMgt]
GO
CREATE PROCEDURE dbo.sp_ListHPSortMgt
@ParentID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [HPSort] WHERE [ParentID] = @ParentID ORDER BY [ListOrder] DESC, [HPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPSortOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPSortOrd]
GO
CREATE PROCEDURE dbo.sp_ListHPSortOrd
@ParentID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [HPSort] WHERE [ParentID] = @ParentID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [HPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPSortOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPSortOrd]
GO
CREATE PROCEDURE dbo.sp_UpdHPSortOrd
@HPSortID int,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [HPSort] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [HPSortID] = @HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPSortPath' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPSortPath]
GO
CREATE PROCEDURE dbo.sp_UpdHPSortPath
@HPSortID int,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
UPDATE [HPSort] SET [SortPath] = @SortPath WHERE [HPSortID] = @HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPSortByID' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPSortByID]
GO
CREATE PROCEDURE dbo.sp_TopHPSortByID
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [HPSort] WHERE [ParentID] = 0 AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [HPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_GetHPArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetHPArticle]
GO
CREATE PROCEDURE dbo.sp_GetHPArticle
@HPArticleID int
AS
SET NOCOUNT ON
SELECT * FROM [HPArticle] WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_AddHPArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddHPArticle]
GO
CREATE PROCEDURE dbo.sp_AddHPArticle
@HPSortID int = 0,
@SortPath varchar(200) = '',
@Caption nvarchar(200) = N'',
@Matter ntext = N'',
@Intro nvarchar(4000) = N'',
@UserInfoID int = 0,
@SendTime smalldatetime = NULL,
@ListOrder int = 0,
@IsDel int = 0
AS
SET NOCOUNT ON
IF @SendTime IS NULL SET @SendTime = GETDATE()
INSERT INTO [HPArticle] ([HPSortID], [SortPath], [Caption], [Matter], [Intro], [UserInfoID], [SendTime], [ListOrder], [IsDel])
VALUES (@HPSortID, ISNULL(@SortPath, ''), @Caption, @Matter, @Intro, @UserInfoID, @SendTime, @ListOrder, @IsDel)
SELECT CAST(SCOPE_IDENTITY() AS int) AS HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPArticle]
GO
CREATE PROCEDURE dbo.sp_UpdHPArticle
@HPArticleID int,
@HPSortID int = NULL,
@SortPath varchar(200) = NULL,
@Caption nvarchar(200) = NULL,
@Matter ntext = NULL,
@Intro nvarchar(4000) = NULL,
@UserInfoID int = NULL,
@SendTime smalldatetime = NULL,
@ListOrder int = NULL,
@IsDel int = NULL
AS
SET NOCOUNT ON
UPDATE [HPArticle] SET
	[HPSortID] = ISNULL(@HPSortID, [HPSortID]),
	[SortPath] = ISNULL(@SortPath, [SortPath]),
	[Caption] = ISNULL(@Caption, [Caption]),
	[Matter] = ISNULL(@Matter, [Matter]),
	[Intro] = ISNULL(@Intro, [Intro]),
	[UserInfoID] = ISNULL(@UserInfoID, [UserInfoID]),
	[SendTime] = ISNULL(@SendTime, [SendTime]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder]),
	[IsDel] = ISNULL(@IsDel, [IsDel])
WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPArticleMgt' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPArticleMgt]
GO
CREATE PROCEDURE dbo.sp_UpdHPArticleMgt
@HPArticleID int,
@Caption nvarchar(200) = NULL,
@Matter ntext = NULL,
@Intro nvarchar(4000) = NULL,
@UserInfoID int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HPArticle] SET
	[Caption] = ISNULL(@Caption, [Caption]),
	[Matter] = ISNULL(@Matter, [Matter]),
	[Intro] = ISNULL(@Intro, [Intro]),
	[UserInfoID] = ISNULL(@UserInfoID, [UserInfoID]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_DelHPArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelHPArticle]
GO
CREATE PROCEDURE dbo.sp_DelHPArticle
@HPArticleID int
AS
SET NOCOUNT ON
DELETE FROM [HPArticle] WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PreDelHPArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PreDelHPArticle]
GO
CREATE PROCEDURE dbo.sp_PreDelHPArticle
@HPArticleID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [HPArticle] SET [IsDel] = @IsDel WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPArticle]
GO
CREATE PROCEDURE dbo.sp_ListHPArticle
AS
SET NOCOUNT ON
SELECT a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPArticleOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPArticleOrd]
GO
CREATE PROCEDURE dbo.sp_UpdHPArticleOrd
@HPArticleID int,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [HPArticle] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPArticlePath' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPArticlePath]
GO
CREATE PROCEDURE dbo.sp_UpdHPArticlePath
@HPArticleID int,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
UPDATE [HPArticle] SET [SortPath] = @SortPath WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PageHPArticleByPathMgt' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageHPArticleByPathMgt]
GO
CREATE PROCEDURE dbo.sp_PageHPArticleByPathMgt
@SortPath varchar(200) = '',
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName]
FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID]
WHERE a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' AND a.[HPArticleID] NOT IN (SELECT TOP (@Skip) a.[HPArticleID] FROM [HPArticle] a WHERE a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC)
ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PageHPArticleByPathMgtCon' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageHPArticleByPathMgtCon]
GO
CREATE PROCEDURE dbo.sp_PageHPArticleByPathMgtCon
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [HPArticle] WHERE [SortPath] LIKE ISNULL(@SortPath, '') + '%'
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PageHPArticleBySortMgt' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageHPArticleBySortMgt]
GO
CREATE PROCEDURE dbo.sp_PageHPArticleBySortMgt
@HPSortID int = 0,
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName]
FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID]
WHERE a.[HPSortID] = @HPSortID AND a.[HPArticleID] NOT IN (SELECT TOP (@Skip) a.[HPArticleID] FROM [HPArticle] a WHERE a.[HPSortID] = @HPSortID ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC)
ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PageHPArticleBySortMgtCon' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageHPArticleBySortMgtCon]
GO
CREATE PROCEDURE dbo.sp_PageHPArticleBySortMgtCon
@HPSortID int = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [HPArticle] WHERE [HPSortID] = @HPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PageHPArticleByPathOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageHPArticleByPathOrd]
GO
CREATE PROCEDURE dbo.sp_PageHPArticleByPathOrd
@SortPath varchar(200) = '',
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName]
FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID]
WHERE a.[IsDel] = 0 AND a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' AND a.[HPArticleID] NOT IN (SELECT TOP (@Skip) a.[HPArticleID] FROM [HPArticle] a WHERE a.[IsDel] = 0 AND a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC)
ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_PageHPArticleByPathOrdCon' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_PageHPArticleByPathOrdCon]
GO
CREATE PROCEDURE dbo.sp_PageHPArticleByPathOrdCon
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [HPArticle] WHERE [IsDel] = 0 AND [SortPath] LIKE ISNULL(@SortPath, '') + '%'
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPArticleNew' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPArticleNew]
GO
CREATE PROCEDURE dbo.sp_TopHPArticleNew
@TopCon int = 10
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 ORDER BY a.[SendTime] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPArticleNewByCon' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPArticleNewByCon]
GO
CREATE PROCEDURE dbo.sp_TopHPArticleNewByCon
@TopCon int = 10,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 AND a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY a.[SendTime] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPArticleBySortOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPArticleBySortOrd]
GO
CREATE PROCEDURE dbo.sp_ListHPArticleBySortOrd
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 AND a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPArticleByID' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPArticleByID]
GO
CREATE PROCEDURE dbo.sp_ListHPArticleByID
@HPSortID int = 0
AS
SET NOCOUNT ON
SELECT a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 AND a.[HPSortID] = @HPSortID ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPArticleByID' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPArticleByID]
GO
CREATE PROCEDURE dbo.sp_TopHPArticleByID
@ListOrder int = 0,
@HPSortID int = 0,
@TopCon int = 10
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 AND a.[HPSortID] = @HPSortID AND a.[ListOrder] < @ListOrder ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPArticleByPathOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPArticleByPathOrd]
GO
CREATE PROCEDURE dbo.sp_TopHPArticleByPathOrd
@SortPath varchar(200) = '',
@TopCon int = 10
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 AND a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_SearchHPArticleBySort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_SearchHPArticleBySort]
GO
CREATE PROCEDURE dbo.sp_SearchHPArticleBySort
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
SELECT a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 AND a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' AND CONTAINS((a.[Caption], a.[Matter], a.[Intro]), @SearchKey) ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_SearchHPArticleBySortMgt' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_SearchHPArticleBySortMgt]
GO
CREATE PROCEDURE dbo.sp_SearchHPArticleBySortMgt
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
SELECT a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' AND CONTAINS((a.[Caption], a.[Matter], a.[Intro]), @SearchKey) ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_LikeHPArticleBySort' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_LikeHPArticleBySort]
GO
CREATE PROCEDURE dbo.sp_LikeHPArticleBySort
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
SELECT a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[IsDel] = 0 AND a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' AND (a.[Caption] LIKE '%' + @SearchKey + '%' OR a.[Intro] LIKE '%' + @SearchKey + '%') ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_LikeHPArticleBySortMgt' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_LikeHPArticleBySortMgt]
GO
CREATE PROCEDURE dbo.sp_LikeHPArticleBySortMgt
@SortPath varchar(200) = '',
@SearchKey nvarchar(200) = N''
AS
SET NOCOUNT ON
SELECT a.[HPArticleID], a.[HPSortID], a.[SortPath], a.[Caption], a.[Intro], a.[UserInfoID], a.[SendTime], a.[ListOrder], a.[IsDel], s.[SortName] FROM [HPArticle] a LEFT JOIN [HPSort] s ON s.[HPSortID] = a.[HPSortID] WHERE a.[SortPath] LIKE ISNULL(@SortPath, '') + '%' AND (a.[Caption] LIKE '%' + @SearchKey + '%' OR a.[Intro] LIKE '%' + @SearchKey + '%') ORDER BY a.[ListOrder] DESC, a.[HPArticleID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_GetHPCream' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetHPCream]
GO
CREATE PROCEDURE dbo.sp_GetHPCream
@HPCreamID int
AS
SET NOCOUNT ON
SELECT * FROM [HPCream] WHERE [HPCreamID] = @HPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_AddHPCream' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddHPCream]
GO
CREATE PROCEDURE dbo.sp_AddHPCream
@HPSortID int = 0,
@SortPath varchar(200) = '',
@HPArticleID int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [HPCream] ([HPSortID], [SortPath], [HPArticleID], [ListOrder])
VALUES (@HPSortID, ISNULL(@SortPath, ''), @HPArticleID, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS HPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPCream' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPCream]
GO
CREATE PROCEDURE dbo.sp_UpdHPCream
@HPCreamID int,
@HPSortID int = NULL,
@SortPath varchar(200) = NULL,
@HPArticleID int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HPCream] SET
	[HPSortID] = ISNULL(@HPSortID, [HPSortID]),
	[SortPath] = ISNULL(@SortPath, [SortPath]),
	[HPArticleID] = ISNULL(@HPArticleID, [HPArticleID]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HPCreamID] = @HPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_DelHPCream' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelHPCream]
GO
CREATE PROCEDURE dbo.sp_DelHPCream
@HPCreamID int
AS
SET NOCOUNT ON
DELETE FROM [HPCream] WHERE [HPCreamID] = @HPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_DelHPCreamByArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelHPCreamByArticle]
GO
CREATE PROCEDURE dbo.sp_DelHPCreamByArticle
@HPArticleID int
AS
SET NOCOUNT ON
DELETE FROM [HPCream] WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPCream' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPCream]
GO
CREATE PROCEDURE dbo.sp_ListHPCream
AS
SET NOCOUNT ON
SELECT c.*, a.[Caption] FROM [HPCream] c LEFT JOIN [HPArticle] a ON a.[HPArticleID] = c.[HPArticleID] ORDER BY c.[ListOrder] DESC, c.[HPCreamID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPCreamOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPCreamOrd]
GO
CREATE PROCEDURE dbo.sp_UpdHPCreamOrd
@HPCreamID int,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [HPCream] SET [ListOrder] = @ListOrder WHERE [HPCreamID] = @HPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPCreamOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPCreamOrd]
GO
CREATE PROCEDURE dbo.sp_ListHPCreamOrd
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT c.*, a.[Caption] FROM [HPCream] c LEFT JOIN [HPArticle] a ON a.[HPArticleID] = c.[HPArticleID] WHERE c.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY c.[ListOrder] DESC, c.[HPCreamID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPCreamByIDOrd' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPCreamByIDOrd]
GO
CREATE PROCEDURE dbo.sp_ListHPCreamByIDOrd
@HPSortID int = 0
AS
SET NOCOUNT ON
SELECT c.*, a.[Caption] FROM [HPCream] c LEFT JOIN [HPArticle] a ON a.[HPArticleID] = c.[HPArticleID] WHERE c.[HPSortID] = @HPSortID ORDER BY c.[ListOrder] DESC, c.[HPCreamID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPCreamByArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPCreamByArticle]
GO
CREATE PROCEDURE dbo.sp_TopHPCreamByArticle
@HPArticleID int
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [HPCream] WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPCreamByCon' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPCreamByCon]
GO
CREATE PROCEDURE dbo.sp_TopHPCreamByCon
@TopCon int = 10,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) c.*, a.[Caption] FROM [HPCream] c INNER JOIN [HPArticle] a ON a.[HPArticleID] = c.[HPArticleID] WHERE a.[IsDel] = 0 AND c.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY c.[ListOrder] DESC, c.[HPCreamID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_GetHPVote' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetHPVote]
GO
CREATE PROCEDURE dbo.sp_GetHPVote
@HPVoteID int
AS
SET NOCOUNT ON
SELECT * FROM [HPVote] WHERE [HPVoteID] = @HPVoteID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_AddHPVote' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddHPVote]
GO
CREATE PROCEDURE dbo.sp_AddHPVote
@HPSortID int = 0,
@SortPath varchar(200) = '',
@HPArticleID int = 0,
@VoteCon int = 0
AS
SET NOCOUNT ON
INSERT INTO [HPVote] ([HPSortID], [SortPath], [HPArticleID], [VoteCon])
VALUES (@HPSortID, ISNULL(@SortPath, ''), @HPArticleID, @VoteCon)
SELECT CAST(SCOPE_IDENTITY() AS int) AS HPVoteID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPVote' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPVote]
GO
CREATE PROCEDURE dbo.sp_UpdHPVote
@HPVoteID int,
@HPSortID int = NULL,
@SortPath varchar(200) = NULL,
@HPArticleID int = NULL,
@VoteCon int = NULL
AS
SET NOCOUNT ON
UPDATE [HPVote] SET
	[HPSortID] = ISNULL(@HPSortID, [HPSortID]),
	[SortPath] = ISNULL(@SortPath, [SortPath]),
	[HPArticleID] = ISNULL(@HPArticleID, [HPArticleID]),
	[VoteCon] = ISNULL(@VoteCon, [VoteCon])
WHERE [HPVoteID] = @HPVoteID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_DelHPVote' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelHPVote]
GO
CREATE PROCEDURE dbo.sp_DelHPVote
@HPVoteID int
AS
SET NOCOUNT ON
DELETE FROM [HPVote] WHERE [HPVoteID] = @HPVoteID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_DelHPVoteByArticle' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelHPVoteByArticle]
GO
CREATE PROCEDURE dbo.sp_DelHPVoteByArticle
@HPArticleID int
AS
SET NOCOUNT ON
DELETE FROM [HPVote] WHERE [HPArticleID] = @HPArticleID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPVote' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPVote]
GO
CREATE PROCEDURE dbo.sp_ListHPVote
AS
SET NOCOUNT ON
SELECT * FROM [HPVote] ORDER BY [VoteCon] DESC, [HPVoteID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_AddHPVoteForVote' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddHPVoteForVote]
GO
CREATE PROCEDURE dbo.sp_AddHPVoteForVote
@HPSortID int = 0,
@SortPath varchar(200) = '',
@HPArticleID int = 0,
@VoteCon int = 0
AS
SET NOCOUNT ON
IF EXISTS (SELECT * FROM [HPVote] WHERE [HPArticleID] = @HPArticleID)
	UPDATE [HPVote] SET [VoteCon] = [VoteCon] + @VoteCon WHERE [HPArticleID] = @HPArticleID
ELSE
	INSERT INTO [HPVote] ([HPSortID], [SortPath], [HPArticleID], [VoteCon])
	VALUES (@HPSortID, ISNULL(@SortPath, ''), @HPArticleID, @VoteCon)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPVoteRank' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPVoteRank]
GO
CREATE PROCEDURE dbo.sp_TopHPVoteRank
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT v.*, a.[Caption] FROM [HPVote] v INNER JOIN [HPArticle] a ON a.[HPArticleID] = v.[HPArticleID] WHERE a.[IsDel] = 0 AND v.[SortPath] LIKE ISNULL(@SortPath, '') + '%' ORDER BY v.[VoteCon] DESC, v.[HPVoteID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_GetHPVoteIP' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_GetHPVoteIP]
GO
CREATE PROCEDURE dbo.sp_GetHPVoteIP
@HPVoteIPID int
AS
SET NOCOUNT ON
SELECT * FROM [HPVoteIP] WHERE [HPVoteIPID] = @HPVoteIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_AddHPVoteIP' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_AddHPVoteIP]
GO
CREATE PROCEDURE dbo.sp_AddHPVoteIP
@IPADD varchar(50) = '',
@HPArticleID int = 0,
@VoteDate smalldatetime = NULL
AS
SET NOCOUNT ON
IF @VoteDate IS NULL SET @VoteDate = GETDATE()
INSERT INTO [HPVoteIP] ([IPADD], [HPArticleID], [VoteDate])
VALUES (@IPADD, @HPArticleID, @VoteDate)
SELECT CAST(SCOPE_IDENTITY() AS int) AS HPVoteIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_UpdHPVoteIP' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_UpdHPVoteIP]
GO
CREATE PROCEDURE dbo.sp_UpdHPVoteIP
@HPVoteIPID int,
@IPADD varchar(50) = NULL,
@HPArticleID int = NULL,
@VoteDate smalldatetime = NULL
AS
SET NOCOUNT ON
UPDATE [HPVoteIP] SET
	[IPADD] = ISNULL(@IPADD, [IPADD]),
	[HPArticleID] = ISNULL(@HPArticleID, [HPArticleID]),
	[VoteDate] = ISNULL(@VoteDate, [VoteDate])
WHERE [HPVoteIPID] = @HPVoteIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_DelHPVoteIP' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_DelHPVoteIP]
GO
CREATE PROCEDURE dbo.sp_DelHPVoteIP
@HPVoteIPID int
AS
SET NOCOUNT ON
DELETE FROM [HPVoteIP] WHERE [HPVoteIPID] = @HPVoteIPID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_ListHPVoteIP' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_ListHPVoteIP]
GO
CREATE PROCEDURE dbo.sp_ListHPVoteIP
AS
SET NOCOUNT ON
SELECT * FROM [HPVoteIP] ORDER BY [HPVoteIPID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = N'sp_TopHPVoteIPForVote' AND xtype = 'P')
DROP PROCEDURE [dbo].[sp_TopHPVoteIPForVote]
GO
CREATE PROCEDURE dbo.sp_TopHPVoteIPForVote
@IPADD varchar(50) = '',
@HPArticleID int = 0,
@VoteDate smalldatetime = NULL
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [HPVoteIP] WHERE [IPADD] = @IPADD AND [HPArticleID] = @HPArticleID AND [VoteDate] >= ISNULL(@VoteDate, '1900-01-01')
GO
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 102)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (102, N'帮助', 'Help', 102, 0, 1, 1)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 102 AND [SiteCodeNo] = 1)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 102, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 102 AND [SiteCodeNo] = 2)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 102, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 102 AND [SiteCodeNo] = 3)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 102, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 102 AND [SiteCodeNo] = 4)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 102, 0)
IF NOT EXISTS (SELECT * FROM [SiteService] WHERE [SiteServiceID] = 10202)
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) VALUES (10202, N'帮助全文检索', 0)
GO
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10201)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10201, N'帮助管理', 0, 10201, 1, 1)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10202)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10202, N'帮助设置', 0, 10202, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10201)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10201, 10201, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 1, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10202)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10202, 10201, N'帮助分类', '/HPMgt/HPSortList.aspx', 0, 2, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10203)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10203, 10201, N'添加分类', '/HPMgt/HPSortMgt.aspx', 0, 3, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10204)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10204, 10201, N'帮助文章', '/HPMgt/HPArticleList.aspx', 0, 4, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10205)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10205, 10201, N'文章编辑', '/HPMgt/HPArticleMgt.aspx', 0, 5, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10206)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10206, 10201, N'文章搜索', '/HPMgt/HPArticleSearch.aspx', 0, 6, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10207)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10207, 10201, N'首页重点', '/HPMgt/HPCreamList.aspx', 0, 7, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10208)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10208, 10201, N'重点编辑', '/HPMgt/HPCreamMgt.aspx', 0, 8, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10209)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10209, 10202, N'全文检索', '/BasicMgt/FullTextMgt.aspx', 0, 1, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10210)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10210, 10202, N'站点菜单', '/BasicMgt/SiteMenuMgt.aspx', 0, 2, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10211)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10211, 10202, N'菜单项目', '/BasicMgt/SiteMenuItem.aspx', 0, 3, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10212)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10212, 10202, N'模块样式', '/BasicMgt/ModelStyleList.aspx', 0, 4, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10213)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10213, 10202, N'样式编辑', '/BasicMgt/ModelStyleMgt.aspx', 0, 5, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10214)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10214, 10202, N'页面模块', '/BasicMgt/DefaultModelMgt.aspx', 0, 6, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10215)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10215, 10202, N'模块绑定', '/BasicMgt/DefaultModelItem.aspx', 0, 7, 1, 0)
GO
-- The administrator (power 10000) gets Help's tool groups and tools: appended to the lists other parts share.
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '10201,10202')
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10201' ELSE [ToolTypeID] + ',10201' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10201,%'
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10202' ELSE [ToolTypeID] + ',10202' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10202,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10201,10202,10203,10204,10205,10206,10207,10208', 10201)
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10201' ELSE [ToolID] + ',10201' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10201,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10202' ELSE [ToolID] + ',10202' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10202,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10203' ELSE [ToolID] + ',10203' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10203,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10204' ELSE [ToolID] + ',10204' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10204,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10205' ELSE [ToolID] + ',10205' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10205,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10206' ELSE [ToolID] + ',10206' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10206,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10207' ELSE [ToolID] + ',10207' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10207,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10208' ELSE [ToolID] + ',10208' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10201 AND ',' + [ToolID] + ',' NOT LIKE '%,10208,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10209,10210,10211,10212,10213,10214,10215', 10202)
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10209' ELSE [ToolID] + ',10209' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202 AND ',' + [ToolID] + ',' NOT LIKE '%,10209,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10210' ELSE [ToolID] + ',10210' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202 AND ',' + [ToolID] + ',' NOT LIKE '%,10210,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10211' ELSE [ToolID] + ',10211' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202 AND ',' + [ToolID] + ',' NOT LIKE '%,10211,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10212' ELSE [ToolID] + ',10212' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202 AND ',' + [ToolID] + ',' NOT LIKE '%,10212,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10213' ELSE [ToolID] + ',10213' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202 AND ',' + [ToolID] + ',' NOT LIKE '%,10213,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10214' ELSE [ToolID] + ',10214' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202 AND ',' + [ToolID] + ',' NOT LIKE '%,10214,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10215' ELSE [ToolID] + ',10215' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10202 AND ',' + [ToolID] + ',' NOT LIKE '%,10215,%'
GO
IF NOT EXISTS (SELECT * FROM [ModelStyle] WHERE [WebItemID] = 102)
BEGIN
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (102, 1, N'<ul>[LoopStart]<li><a href="/Help/Topic/HelpView.aspx?A={HPArticleID}">{Caption}</a></li>[LoopEnd]</ul>', 'HPArticleID,Caption')
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (102, 2, N'<ul>[LoopStart]<li><a href="/Help/Topic/HelpView.aspx?A={HPArticleID}">{Caption}</a> {SendTime}</li>[LoopEnd]</ul>', 'HPArticleID,Caption,SendTime')
END
GO
