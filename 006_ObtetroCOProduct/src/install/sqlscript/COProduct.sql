-- COProduct.sql: the product part's tables, stored procedures and the rows it registers in Main's
-- system tables (WebItem 4, Tool/ToolType 401..499, the administrator's rights, SiteService 401).
-- Run by the part's install wizard (InstallCtrl_Step4): batches are split on lines holding GO.
-- SortPath is "0,<top id>,<child id>,...," ; ListOrder DESC shows first; sp_Upd...Ord adds the step it is sent.
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[COPSort]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[COPSort] (
	[COPSortID] [int] IDENTITY (1, 1) NOT NULL,
	[SortName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ParentID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[ShowMode] [tinyint] NOT NULL DEFAULT (1),
	[PageSize] [tinyint] NOT NULL DEFAULT (12),
	[Custom1] [tinyint] NOT NULL DEFAULT (0),
	[Custom2] [tinyint] NOT NULL DEFAULT (0),
	[CreamSize] [tinyint] NOT NULL DEFAULT (5),
	[AboutSize] [tinyint] NOT NULL DEFAULT (5),
	[IsSearch] [tinyint] NOT NULL DEFAULT (1),
	[TypeMenuMode] [tinyint] NOT NULL DEFAULT (0),
	[BindImgWidth] [varchar] (20) NOT NULL DEFAULT (''),
	[TimeShowMode] [tinyint] NOT NULL DEFAULT (0),
	[TitleCut] [int] NOT NULL DEFAULT (30),
	[IntroCut] [int] NOT NULL DEFAULT (100),
	[IsPrice] [tinyint] NOT NULL DEFAULT (1),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_COPSort] PRIMARY KEY ([COPSortID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[COPItem]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[COPItem] (
	[COPItemID] [int] IDENTITY (1, 1) NOT NULL,
	[COPSortID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[PDName] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[PDText] [ntext] NOT NULL DEFAULT (N''),
	[PDIntro] [nvarchar] (4000) NOT NULL DEFAULT (N''),
	[PDDate] [smalldatetime] NOT NULL DEFAULT (GETDATE()),
	[Memo] [nvarchar] (500) NOT NULL DEFAULT (N''),
	[FileExt] [varchar] (10) NOT NULL DEFAULT (''),
	[TinyFileExt] [varchar] (10) NOT NULL DEFAULT (''),
	[Price] [float] NOT NULL DEFAULT (0),
	[PMPrice] [float] NOT NULL DEFAULT (0),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_COPItem] PRIMARY KEY ([COPItemID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[COPCream]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[COPCream] (
	[COPCreamID] [int] IDENTITY (1, 1) NOT NULL,
	[COPItemID] [int] NOT NULL DEFAULT (0),
	[COPSortID] [int] NOT NULL DEFAULT (0),
	[SortPath] [varchar] (200) NOT NULL DEFAULT (''),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_COPCream] PRIMARY KEY ([COPCreamID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[COPInquiry]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[COPInquiry] (
	[COPInquiryID] [int] IDENTITY (1, 1) NOT NULL,
	[COPItemID] [int] NOT NULL DEFAULT (0),
	[Caption] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[Matter] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[COName] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[PostName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[Email] [varchar] (100) NOT NULL DEFAULT (''),
	[TelePhone] [varchar] (50) NOT NULL DEFAULT (''),
	[Fax] [varchar] (50) NOT NULL DEFAULT (''),
	[Memo] [nvarchar] (2000) NOT NULL DEFAULT (N''),
	[PostTime] [smalldatetime] NOT NULL DEFAULT (GETDATE()),
	[Status] [tinyint] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_COPInquiry] PRIMARY KEY ([COPInquiryID])
)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetCOPSort]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetCOPSort]
GO
CREATE PROCEDURE dbo.sp_GetCOPSort
@COPSortID int
AS
SET NOCOUNT ON
SELECT * FROM [COPSort] WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddCOPSort]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddCOPSort]
GO
CREATE PROCEDURE dbo.sp_AddCOPSort
@SortName nvarchar(50) = N'',
@ParentID int = 0,
@SortPath varchar(200) = '',
@ShowMode tinyint = 1,
@PageSize tinyint = 12,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0,
@CreamSize tinyint = 5,
@AboutSize tinyint = 5,
@IsSearch tinyint = 1,
@TypeMenuMode tinyint = 0,
@BindImgWidth varchar(20) = '',
@TimeShowMode tinyint = 0,
@TitleCut int = 30,
@IntroCut int = 100,
@IsPrice tinyint = 1,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [COPSort] ([SortName], [ParentID], [SortPath], [ShowMode], [PageSize], [Custom1], [Custom2], [CreamSize], [AboutSize], [IsSearch], [TypeMenuMode], [BindImgWidth], [TimeShowMode], [TitleCut], [IntroCut], [IsPrice], [IsDel], [ListOrder])
VALUES (@SortName, @ParentID, @SortPath, @ShowMode, @PageSize, @Custom1, @Custom2, @CreamSize, @AboutSize, @IsSearch, @TypeMenuMode, @BindImgWidth, @TimeShowMode, @TitleCut, @IntroCut, @IsPrice, @IsDel, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPSort]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPSort]
GO
CREATE PROCEDURE dbo.sp_UpdCOPSort
@COPSortID int,
@SortName nvarchar(50) = N'',
@ParentID int = 0,
@SortPath varchar(200) = '',
@ShowMode tinyint = 1,
@PageSize tinyint = 12,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0,
@CreamSize tinyint = 5,
@AboutSize tinyint = 5,
@IsSearch tinyint = 1,
@TypeMenuMode tinyint = 0,
@BindImgWidth varchar(20) = '',
@TimeShowMode tinyint = 0,
@TitleCut int = 30,
@IntroCut int = 100,
@IsPrice tinyint = 1,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [COPSort] SET [SortName] = @SortName, [ParentID] = @ParentID, [SortPath] = @SortPath, [ShowMode] = @ShowMode, [PageSize] = @PageSize,
[Custom1] = @Custom1, [Custom2] = @Custom2, [CreamSize] = @CreamSize, [AboutSize] = @AboutSize, [IsSearch] = @IsSearch, [TypeMenuMode] = @TypeMenuMode,
[BindImgWidth] = @BindImgWidth, [TimeShowMode] = @TimeShowMode, [TitleCut] = @TitleCut, [IntroCut] = @IntroCut, [IsPrice] = @IsPrice, [IsDel] = @IsDel, [ListOrder] = @ListOrder
WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPSortMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPSortMgt]
GO
CREATE PROCEDURE dbo.sp_UpdCOPSortMgt
@COPSortID int,
@SortName nvarchar(50) = N'',
@ShowMode tinyint = 1,
@PageSize tinyint = 12,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0,
@CreamSize tinyint = 5,
@AboutSize tinyint = 5,
@IsSearch tinyint = 1,
@TypeMenuMode tinyint = 0,
@BindImgWidth varchar(20) = '',
@TimeShowMode tinyint = 0,
@TitleCut int = 30,
@IntroCut int = 100,
@IsPrice tinyint = 1,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [COPSort] SET [SortName] = @SortName, [ShowMode] = @ShowMode, [PageSize] = @PageSize,
[Custom1] = @Custom1, [Custom2] = @Custom2, [CreamSize] = @CreamSize, [AboutSize] = @AboutSize, [IsSearch] = @IsSearch, [TypeMenuMode] = @TypeMenuMode,
[BindImgWidth] = @BindImgWidth, [TimeShowMode] = @TimeShowMode, [TitleCut] = @TitleCut, [IntroCut] = @IntroCut, [IsPrice] = @IsPrice, [ListOrder] = @ListOrder
WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelCOPSort]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelCOPSort]
GO
CREATE PROCEDURE dbo.sp_DelCOPSort
@COPSortID int
AS
SET NOCOUNT ON
DELETE FROM [COPCream] WHERE [COPSortID] = @COPSortID
DELETE FROM [COPSort] WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelCOPSort]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PreDelCOPSort]
GO
CREATE PROCEDURE dbo.sp_PreDelCOPSort
@COPSortID int,
@IsDel int = 0
AS
SET NOCOUNT ON
UPDATE [COPSort] SET [IsDel] = @IsDel WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDeleteCOPSortChild]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PreDeleteCOPSortChild]
GO
CREATE PROCEDURE dbo.sp_PreDeleteCOPSortChild
@SortPath varchar(200),
@IsDel int = 0
AS
SET NOCOUNT ON
UPDATE [COPSort] SET [IsDel] = @IsDel WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
UPDATE [COPItem] SET [IsDel] = @IsDel WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPSort]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPSort]
GO
CREATE PROCEDURE dbo.sp_ListCOPSort
AS
SET NOCOUNT ON
SELECT * FROM [COPSort] ORDER BY [SortPath] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPSortCache]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPSortCache]
GO
CREATE PROCEDURE dbo.sp_ListCOPSortCache
AS
SET NOCOUNT ON
SELECT * FROM [COPSort] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [COPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPSortMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPSortMgt]
GO
CREATE PROCEDURE dbo.sp_ListCOPSortMgt
@ParentID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [COPSort] WHERE [ParentID] = @ParentID ORDER BY [ListOrder] DESC, [COPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPSortOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPSortOrd]
GO
CREATE PROCEDURE dbo.sp_ListCOPSortOrd
@ParentID int = 0
AS
SET NOCOUNT ON
SELECT * FROM [COPSort] WHERE [ParentID] = @ParentID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [COPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPSortByID]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPSortByID]
GO
CREATE PROCEDURE dbo.sp_TopCOPSortByID
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [COPSort] WHERE [ParentID] = 0 AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [COPSortID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPSortOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPSortOrd]
GO
CREATE PROCEDURE dbo.sp_UpdCOPSortOrd
@COPSortID int,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [COPSort] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPSortPath]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPSortPath]
GO
CREATE PROCEDURE dbo.sp_UpdCOPSortPath
@COPSortID int,
@SortPath varchar(200)
AS
SET NOCOUNT ON
UPDATE [COPSort] SET [SortPath] = @SortPath WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPSortCusByPath]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPSortCusByPath]
GO
CREATE PROCEDURE dbo.sp_UpdCOPSortCusByPath
@SortPath varchar(200),
@ShowMode tinyint = 1,
@PageSize tinyint = 12,
@Custom1 tinyint = 0,
@Custom2 tinyint = 0
AS
SET NOCOUNT ON
UPDATE [COPSort] SET [ShowMode] = @ShowMode, [PageSize] = @PageSize, [Custom1] = @Custom1, [Custom2] = @Custom2
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetCOPItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetCOPItem]
GO
CREATE PROCEDURE dbo.sp_GetCOPItem
@COPItemID int
AS
SET NOCOUNT ON
SELECT * FROM [COPItem] WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddCOPItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddCOPItem]
GO
CREATE PROCEDURE dbo.sp_AddCOPItem
@COPSortID int = 0,
@SortPath varchar(200) = '',
@PDName nvarchar(100) = N'',
@PDText ntext = N'',
@PDIntro nvarchar(4000) = N'',
@PDDate smalldatetime = NULL,
@Memo nvarchar(500) = N'',
@FileExt varchar(10) = '',
@TinyFileExt varchar(10) = '',
@Price float = 0,
@PMPrice float = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
IF @PDDate IS NULL SET @PDDate = GETDATE()
INSERT INTO [COPItem] ([COPSortID], [SortPath], [PDName], [PDText], [PDIntro], [PDDate], [Memo], [FileExt], [TinyFileExt], [Price], [PMPrice], [IsDel], [ListOrder])
VALUES (@COPSortID, @SortPath, @PDName, @PDText, @PDIntro, @PDDate, @Memo, @FileExt, @TinyFileExt, @Price, @PMPrice, @IsDel, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPItem]
GO
CREATE PROCEDURE dbo.sp_UpdCOPItem
@COPItemID int,
@COPSortID int = 0,
@SortPath varchar(200) = '',
@PDName nvarchar(100) = N'',
@PDText ntext = N'',
@PDIntro nvarchar(4000) = N'',
@PDDate smalldatetime = NULL,
@Memo nvarchar(500) = N'',
@FileExt varchar(10) = '',
@TinyFileExt varchar(10) = '',
@Price float = 0,
@PMPrice float = 0,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
IF @PDDate IS NULL SET @PDDate = GETDATE()
UPDATE [COPItem] SET [COPSortID] = @COPSortID, [SortPath] = @SortPath, [PDName] = @PDName, [PDText] = @PDText, [PDIntro] = @PDIntro, [PDDate] = @PDDate,
[Memo] = @Memo, [FileExt] = @FileExt, [TinyFileExt] = @TinyFileExt, [Price] = @Price, [PMPrice] = @PMPrice, [IsDel] = @IsDel, [ListOrder] = @ListOrder
WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPItemMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPItemMgt]
GO
CREATE PROCEDURE dbo.sp_UpdCOPItemMgt
@COPItemID int,
@PDName nvarchar(100) = N'',
@PDText ntext = N'',
@PDIntro nvarchar(4000) = N'',
@PDDate smalldatetime = NULL,
@Memo nvarchar(500) = N'',
@Price float = 0,
@PMPrice float = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
IF @PDDate IS NULL SET @PDDate = GETDATE()
UPDATE [COPItem] SET [PDName] = @PDName, [PDText] = @PDText, [PDIntro] = @PDIntro, [PDDate] = @PDDate, [Memo] = @Memo,
[Price] = @Price, [PMPrice] = @PMPrice, [ListOrder] = @ListOrder
WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPItemImg]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPItemImg]
GO
CREATE PROCEDURE dbo.sp_UpdCOPItemImg
@COPItemID int,
@FileExt varchar(10) = ''
AS
SET NOCOUNT ON
UPDATE [COPItem] SET [FileExt] = @FileExt WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPItemTinyImg]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPItemTinyImg]
GO
CREATE PROCEDURE dbo.sp_UpdCOPItemTinyImg
@COPItemID int,
@TinyFileExt varchar(10) = ''
AS
SET NOCOUNT ON
UPDATE [COPItem] SET [TinyFileExt] = @TinyFileExt WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelCOPItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelCOPItem]
GO
CREATE PROCEDURE dbo.sp_DelCOPItem
@COPItemID int
AS
SET NOCOUNT ON
DELETE FROM [COPItem] WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelCOPItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PreDelCOPItem]
GO
CREATE PROCEDURE dbo.sp_PreDelCOPItem
@COPItemID int,
@IsDel int = 0
AS
SET NOCOUNT ON
UPDATE [COPItem] SET [IsDel] = @IsDel WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPItem]
GO
CREATE PROCEDURE dbo.sp_ListCOPItem
AS
SET NOCOUNT ON
SELECT * FROM [COPItem] ORDER BY [ListOrder] DESC, [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPItemOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPItemOrd]
GO
CREATE PROCEDURE dbo.sp_UpdCOPItemOrd
@COPItemID int,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [COPItem] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemByPath]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemByPath]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemByPath
@SortPath varchar(200) = '',
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [COPItem]
WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath
AND [COPItemID] NOT IN (SELECT TOP (@Skip) [COPItemID] FROM [COPItem] WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath ORDER BY [ListOrder] DESC, [COPItemID] DESC)
ORDER BY [ListOrder] DESC, [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemByPathCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemByPathCon]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemByPathCon
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [COPItem] WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemBySortMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemBySortMgt]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemBySortMgt
@COPSortID int = 0,
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [COPItem]
WHERE [COPSortID] = @COPSortID
AND [COPItemID] NOT IN (SELECT TOP (@Skip) [COPItemID] FROM [COPItem] WHERE [COPSortID] = @COPSortID ORDER BY [ListOrder] DESC, [COPItemID] DESC)
ORDER BY [ListOrder] DESC, [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemBySortMgtCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemBySortMgtCon]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemBySortMgtCon
@COPSortID int = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [COPItem] WHERE [COPSortID] = @COPSortID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemSearch]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemSearch]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemSearch
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N'',
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [COPItem]
WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND ([PDName] LIKE '%' + @SearchKey + '%' OR [PDIntro] LIKE '%' + @SearchKey + '%')
AND [COPItemID] NOT IN (SELECT TOP (@Skip) [COPItemID] FROM [COPItem] WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND ([PDName] LIKE '%' + @SearchKey + '%' OR [PDIntro] LIKE '%' + @SearchKey + '%') ORDER BY [COPItemID] DESC)
ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemSearchCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemSearchCon]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemSearchCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N''
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [COPItem]
WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND ([PDName] LIKE '%' + @SearchKey + '%' OR [PDIntro] LIKE '%' + @SearchKey + '%')
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemLike]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemLike]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemLike
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N'',
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [COPItem]
WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND [PDName] LIKE '%' + @SearchKey + '%'
AND [COPItemID] NOT IN (SELECT TOP (@Skip) [COPItemID] FROM [COPItem] WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND [PDName] LIKE '%' + @SearchKey + '%' ORDER BY [COPItemID] DESC)
ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemLikeCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemLikeCon]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemLikeCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N''
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [COPItem]
WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath AND [PDName] LIKE '%' + @SearchKey + '%'
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemSearchMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemSearchMgt]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemSearchMgt
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N'',
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [COPItem]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND ([PDName] LIKE '%' + @SearchKey + '%' OR [PDIntro] LIKE '%' + @SearchKey + '%')
AND [COPItemID] NOT IN (SELECT TOP (@Skip) [COPItemID] FROM [COPItem] WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND ([PDName] LIKE '%' + @SearchKey + '%' OR [PDIntro] LIKE '%' + @SearchKey + '%') ORDER BY [COPItemID] DESC)
ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemSearchMgtCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemSearchMgtCon]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemSearchMgtCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N''
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [COPItem]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND ([PDName] LIKE '%' + @SearchKey + '%' OR [PDIntro] LIKE '%' + @SearchKey + '%')
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemLikeMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemLikeMgt]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemLikeMgt
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N'',
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [COPItem]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND [PDName] LIKE '%' + @SearchKey + '%'
AND [COPItemID] NOT IN (SELECT TOP (@Skip) [COPItemID] FROM [COPItem] WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND [PDName] LIKE '%' + @SearchKey + '%' ORDER BY [COPItemID] DESC)
ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPItemLikeMgtCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPItemLikeMgtCon]
GO
CREATE PROCEDURE dbo.sp_PageCOPItemLikeMgtCon
@SortPath varchar(200) = '',
@SearchKey nvarchar(100) = N''
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [COPItem]
WHERE LEFT([SortPath], LEN(@SortPath)) = @SortPath AND [PDName] LIKE '%' + @SearchKey + '%'
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPItemNew]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPItemNew]
GO
CREATE PROCEDURE dbo.sp_TopCOPItemNew
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT TOP 10 * FROM [COPItem] WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPItemNewByCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPItemNewByCon]
GO
CREATE PROCEDURE dbo.sp_TopCOPItemNewByCon
@TopCon int = 10,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) * FROM [COPItem] WHERE [IsDel] = 0 AND LEFT([SortPath], LEN(@SortPath)) = @SortPath ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPItemByID]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPItemByID]
GO
CREATE PROCEDURE dbo.sp_TopCOPItemByID
@COPItemID int = 0,
@COPSortID int = 0,
@TopCon int = 5
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) * FROM [COPItem] WHERE [IsDel] = 0 AND [COPSortID] = @COPSortID AND [COPItemID] <> @COPItemID ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPItemPrev]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPItemPrev]
GO
CREATE PROCEDURE dbo.sp_TopCOPItemPrev
@COPItemID int = 0,
@COPSortID int = 0
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [COPItem] WHERE [IsDel] = 0 AND [COPSortID] = @COPSortID AND [COPItemID] > @COPItemID ORDER BY [COPItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPItemNext]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPItemNext]
GO
CREATE PROCEDURE dbo.sp_TopCOPItemNext
@COPItemID int = 0,
@COPSortID int = 0
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [COPItem] WHERE [IsDel] = 0 AND [COPSortID] = @COPSortID AND [COPItemID] < @COPItemID ORDER BY [COPItemID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetCOPCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetCOPCream]
GO
CREATE PROCEDURE dbo.sp_GetCOPCream
@COPCreamID int
AS
SET NOCOUNT ON
SELECT * FROM [COPCream] WHERE [COPCreamID] = @COPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddCOPCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddCOPCream]
GO
CREATE PROCEDURE dbo.sp_AddCOPCream
@COPItemID int = 0,
@COPSortID int = 0,
@SortPath varchar(200) = '',
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [COPCream] ([COPItemID], [COPSortID], [SortPath], [ListOrder]) VALUES (@COPItemID, @COPSortID, @SortPath, @ListOrder)
SELECT CAST(SCOPE_IDENTITY() AS int) AS COPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPCream]
GO
CREATE PROCEDURE dbo.sp_UpdCOPCream
@COPCreamID int,
@COPItemID int = 0,
@COPSortID int = 0,
@SortPath varchar(200) = '',
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [COPCream] SET [COPItemID] = @COPItemID, [COPSortID] = @COPSortID, [SortPath] = @SortPath, [ListOrder] = @ListOrder WHERE [COPCreamID] = @COPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelCOPCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelCOPCream]
GO
CREATE PROCEDURE dbo.sp_DelCOPCream
@COPCreamID int
AS
SET NOCOUNT ON
DELETE FROM [COPCream] WHERE [COPCreamID] = @COPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelCOPCreamByItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelCOPCreamByItem]
GO
CREATE PROCEDURE dbo.sp_DelCOPCreamByItem
@COPItemID int
AS
SET NOCOUNT ON
DELETE FROM [COPCream] WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPCream]
GO
CREATE PROCEDURE dbo.sp_ListCOPCream
AS
SET NOCOUNT ON
SELECT * FROM [COPCream] ORDER BY [ListOrder] DESC, [COPCreamID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPCreamOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPCreamOrd]
GO
CREATE PROCEDURE dbo.sp_UpdCOPCreamOrd
@COPCreamID int,
@ListOrder int = 0
AS
SET NOCOUNT ON
UPDATE [COPCream] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [COPCreamID] = @COPCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPCreamOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPCreamOrd]
GO
CREATE PROCEDURE dbo.sp_ListCOPCreamOrd
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT c.[COPCreamID], c.[COPItemID], c.[COPSortID], c.[SortPath], c.[ListOrder], i.[PDName], i.[FileExt], i.[TinyFileExt], i.[Price], i.[PMPrice], i.[PDDate], i.[Memo], i.[IsDel]
FROM [COPCream] c JOIN [COPItem] i ON i.[COPItemID] = c.[COPItemID]
WHERE LEFT(c.[SortPath], LEN(@SortPath)) = @SortPath
ORDER BY c.[ListOrder] DESC, c.[COPCreamID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPCreamChk]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPCreamChk]
GO
CREATE PROCEDURE dbo.sp_TopCOPCreamChk
@COPItemID int
AS
SET NOCOUNT ON
SELECT TOP 1 * FROM [COPCream] WHERE [COPItemID] = @COPItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopCOPCreamByCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopCOPCreamByCon]
GO
CREATE PROCEDURE dbo.sp_TopCOPCreamByCon
@TopCon int = 5,
@SortPath varchar(200) = ''
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) c.[COPCreamID], c.[COPItemID], c.[COPSortID], c.[SortPath], c.[ListOrder], i.[PDName], i.[FileExt], i.[TinyFileExt], i.[Price], i.[PMPrice], i.[PDDate], i.[Memo]
FROM [COPCream] c JOIN [COPItem] i ON i.[COPItemID] = c.[COPItemID]
WHERE i.[IsDel] = 0 AND LEFT(c.[SortPath], LEN(@SortPath)) = @SortPath
ORDER BY c.[ListOrder] DESC, c.[COPCreamID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetCOPInquiry]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetCOPInquiry]
GO
CREATE PROCEDURE dbo.sp_GetCOPInquiry
@COPInquiryID int
AS
SET NOCOUNT ON
SELECT * FROM [COPInquiry] WHERE [COPInquiryID] = @COPInquiryID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddCOPInquiry]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddCOPInquiry]
GO
CREATE PROCEDURE dbo.sp_AddCOPInquiry
@COPItemID int = 0,
@Caption nvarchar(100) = N'',
@Matter nvarchar(100) = N'',
@COName nvarchar(100) = N'',
@PostName nvarchar(50) = N'',
@Email varchar(100) = '',
@TelePhone varchar(50) = '',
@Fax varchar(50) = '',
@Memo nvarchar(2000) = N'',
@PostTime smalldatetime = NULL,
@Status tinyint = 0
AS
SET NOCOUNT ON
IF @PostTime IS NULL SET @PostTime = GETDATE()
INSERT INTO [COPInquiry] ([COPItemID], [Caption], [Matter], [COName], [PostName], [Email], [TelePhone], [Fax], [Memo], [PostTime], [Status])
VALUES (@COPItemID, @Caption, @Matter, @COName, @PostName, @Email, @TelePhone, @Fax, @Memo, @PostTime, @Status)
SELECT CAST(SCOPE_IDENTITY() AS int) AS COPInquiryID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPInquiry]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPInquiry]
GO
CREATE PROCEDURE dbo.sp_UpdCOPInquiry
@COPInquiryID int,
@COPItemID int = 0,
@Caption nvarchar(100) = N'',
@Matter nvarchar(100) = N'',
@COName nvarchar(100) = N'',
@PostName nvarchar(50) = N'',
@Email varchar(100) = '',
@TelePhone varchar(50) = '',
@Fax varchar(50) = '',
@Memo nvarchar(2000) = N'',
@PostTime smalldatetime = NULL,
@Status tinyint = 0
AS
SET NOCOUNT ON
IF @PostTime IS NULL SET @PostTime = GETDATE()
UPDATE [COPInquiry] SET [COPItemID] = @COPItemID, [Caption] = @Caption, [Matter] = @Matter, [COName] = @COName, [PostName] = @PostName, [Email] = @Email,
[TelePhone] = @TelePhone, [Fax] = @Fax, [Memo] = @Memo, [PostTime] = @PostTime, [Status] = @Status
WHERE [COPInquiryID] = @COPInquiryID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelCOPInquiry]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelCOPInquiry]
GO
CREATE PROCEDURE dbo.sp_DelCOPInquiry
@COPInquiryID int
AS
SET NOCOUNT ON
DELETE FROM [COPInquiry] WHERE [COPInquiryID] = @COPInquiryID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListCOPInquiry]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListCOPInquiry]
GO
CREATE PROCEDURE dbo.sp_ListCOPInquiry
AS
SET NOCOUNT ON
SELECT * FROM [COPInquiry] ORDER BY [COPInquiryID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdCOPInquiryStatus]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdCOPInquiryStatus]
GO
CREATE PROCEDURE dbo.sp_UpdCOPInquiryStatus
@COPInquiryID int,
@Status tinyint = 0
AS
SET NOCOUNT ON
UPDATE [COPInquiry] SET [Status] = @Status WHERE [COPInquiryID] = @COPInquiryID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPInquiryByStatus]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPInquiryByStatus]
GO
CREATE PROCEDURE dbo.sp_PageCOPInquiryByStatus
@Status tinyint = 0,
@PageSize int = 12,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 12
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [COPInquiry]
WHERE [Status] = @Status
AND [COPInquiryID] NOT IN (SELECT TOP (@Skip) [COPInquiryID] FROM [COPInquiry] WHERE [Status] = @Status ORDER BY [COPInquiryID] DESC)
ORDER BY [COPInquiryID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageCOPInquiryByStatusCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageCOPInquiryByStatusCon]
GO
CREATE PROCEDURE dbo.sp_PageCOPInquiryByStatusCon
@Status tinyint = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [COPInquiry] WHERE [Status] = @Status
GO
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 4)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (4, N'产品', 'COProduct', 4, 0, 1, 1)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 4 AND [SiteCodeNo] = 1)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 4, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 4 AND [SiteCodeNo] = 2)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 4, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 4 AND [SiteCodeNo] = 3)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 4, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 4 AND [SiteCodeNo] = 4)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 4, 0)
GO
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 401)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (401, N'产品管理', 0, 401, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 402)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (402, N'产品设置', 0, 402, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 401)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (401, 401, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 1, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 402)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (402, 401, N'产品分类', '/COPMgt/COPSortList.aspx', 0, 2, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 403)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (403, 401, N'分类编辑', '/COPMgt/COPSortMgt.aspx', 0, 3, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 404)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (404, 401, N'产品列表', '/COPMgt/COPItemList.aspx', 0, 4, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 405)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (405, 401, N'产品编辑', '/COPMgt/COPItemMgt.aspx', 0, 5, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 406)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (406, 401, N'产品搜索', '/COPMgt/COPItemSearch.aspx', 0, 6, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 407)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (407, 401, N'推荐列表', '/COPMgt/COPCreamList.aspx', 0, 7, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 408)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (408, 401, N'推荐编辑', '/COPMgt/COPCreamMgt.aspx', 0, 8, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 409)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (409, 401, N'询价管理', '/COPMgt/COPInquiryList.aspx', 0, 9, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 410)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (410, 401, N'询价处理', '/COPMgt/COPInquiryMgt.aspx', 0, 10, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 411)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (411, 402, N'站点菜单', '/BasicMgt/SiteMenuItem.aspx', 0, 1, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 412)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (412, 402, N'菜单编辑', '/BasicMgt/SiteMenuMgt.aspx', 0, 2, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 413)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (413, 402, N'区块样式', '/BasicMgt/ModelStyleList.aspx', 0, 3, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 414)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (414, 402, N'样式编辑', '/BasicMgt/ModelStyleMgt.aspx', 0, 4, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 415)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (415, 402, N'页面区块', '/BasicMgt/DefaultModelItem.aspx', 0, 5, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 416)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (416, 402, N'区块编辑', '/BasicMgt/DefaultModelMgt.aspx', 0, 6, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 417)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (417, 402, N'菜单列表', '/BasicMgt/SiteMenuList.aspx', 0, 7, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 418)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (418, 402, N'区块列表', '/BasicMgt/DefaultModelList.aspx', 0, 8, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 419)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (419, 402, N'证书提示', '/LicenseMgt/LicenseUp.aspx', 0, 9, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '')
GO
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '401' ELSE [ToolTypeID] + ',401' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,401,%'
GO
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 401)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '401,402,403,404,405,406,407,408,409,410', 401)
GO
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '402' ELSE [ToolTypeID] + ',402' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,402,%'
GO
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 402)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '411,412,413,414,415,416,417,418,419', 402)
GO
IF NOT EXISTS (SELECT * FROM [SiteService] WHERE [SiteServiceID] = 401)
INSERT INTO [SiteService] ([SiteServiceID], [ServiceName], [IsOpen]) VALUES (401, N'产品询价', 1)
GO
IF NOT EXISTS (SELECT * FROM [ModelStyle] WHERE [WebItemID] = 4 AND [StyleNo] = 1)
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (4, 1, N'<ul>[LoopStart]<li><a href="/COProduct/Product/COPItemView.aspx?I={COPItemID}">{PDName}</a></li>[LoopEnd]</ul>', 'COPItemID,PDName')
GO
