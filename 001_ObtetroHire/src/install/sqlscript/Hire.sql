-- Hire.sql: the Hire part's tables, their stored procedures and the rows the part registers
-- in the system tables (its WebItem row 105, Tool/ToolType 10501..10599, the administrator's rights).
-- Run by the part's install wizard (InstallCtrl_Step4) on every install: every seed row is guarded.
-- Ordering convention as in Main.sql: ListOrder DESC shows first; sp_Upd...Ord adds the step it is sent.
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[HRItem]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[HRItem] (
	[HRItemID] [int] IDENTITY (1, 1) NOT NULL,
	[ItemName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[ItemIntro] [nvarchar] (1000) NOT NULL DEFAULT (N''),
	[Memo] [nvarchar] (1000) NOT NULL DEFAULT (N''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HRItem] PRIMARY KEY ([HRItemID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[HRType]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[HRType] (
	[HRTypeID] [int] IDENTITY (1, 1) NOT NULL,
	[HRItemID] [int] NOT NULL DEFAULT (0),
	[TypeName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HRType] PRIMARY KEY ([HRTypeID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[HRPosition]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[HRPosition] (
	[HRPositionID] [int] IDENTITY (1, 1) NOT NULL,
	[HRItemID] [int] NOT NULL DEFAULT (0),
	[HRTypeID] [int] NOT NULL DEFAULT (0),
	[PositionName] [nvarchar] (100) NOT NULL DEFAULT (N''),
	[Matter] [ntext] NOT NULL DEFAULT (N''),
	[StartDate] [datetime] NOT NULL DEFAULT (GETDATE()),
	[EndDate] [datetime] NOT NULL DEFAULT (GETDATE()),
	[IsDel] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HRPosition] PRIMARY KEY ([HRPositionID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[HRResume]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[HRResume] (
	[HRResumeID] [int] IDENTITY (1, 1) NOT NULL,
	[HRPositionID] [int] NOT NULL DEFAULT (0),
	[RMName] [nvarchar] (50) NOT NULL DEFAULT (N''),
	[RMInfo] [ntext] NOT NULL DEFAULT (N''),
	[PostDate] [smalldatetime] NOT NULL DEFAULT (GETDATE()),
	[Status] [tinyint] NOT NULL DEFAULT (0),
	[InterviewDate] [smalldatetime] NOT NULL DEFAULT (GETDATE()),
	CONSTRAINT [PK_HRResume] PRIMARY KEY ([HRResumeID])
)
GO
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[HRCream]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
CREATE TABLE [dbo].[HRCream] (
	[HRCreamID] [int] IDENTITY (1, 1) NOT NULL,
	[HRItemID] [int] NOT NULL DEFAULT (0),
	[HRTypeID] [int] NOT NULL DEFAULT (0),
	[HRPositionID] [int] NOT NULL DEFAULT (0),
	[ListOrder] [int] NOT NULL DEFAULT (0),
	CONSTRAINT [PK_HRCream] PRIMARY KEY ([HRCreamID])
)
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetHRItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetHRItem]
GO
CREATE PROCEDURE dbo.sp_GetHRItem
@HRItemID int
AS
SET NOCOUNT ON
SELECT * FROM [HRItem] WHERE [HRItemID] = @HRItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddHRItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddHRItem]
GO
CREATE PROCEDURE dbo.sp_AddHRItem
@ItemName nvarchar(50) = N'',
@ItemIntro nvarchar(1000) = N'',
@Memo nvarchar(1000) = N'',
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [HRItem] ([ItemName], [ItemIntro], [Memo], [IsDel], [ListOrder])
VALUES (@ItemName, ISNULL(@ItemIntro, N''), ISNULL(@Memo, N''), ISNULL(@IsDel, 0), ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS HRItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRItem]
GO
CREATE PROCEDURE dbo.sp_UpdHRItem
@HRItemID int,
@ItemName nvarchar(50) = NULL,
@ItemIntro nvarchar(1000) = NULL,
@Memo nvarchar(1000) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HRItem] SET
	[ItemName] = ISNULL(@ItemName, [ItemName]),
	[ItemIntro] = ISNULL(@ItemIntro, [ItemIntro]),
	[Memo] = ISNULL(@Memo, [Memo]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HRItemID] = @HRItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelHRItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelHRItem]
GO
CREATE PROCEDURE dbo.sp_DelHRItem
@HRItemID int
AS
SET NOCOUNT ON
DELETE FROM [HRCream] WHERE [HRItemID] = @HRItemID
DELETE FROM [HRResume] WHERE [HRPositionID] IN (SELECT [HRPositionID] FROM [HRPosition] WHERE [HRItemID] = @HRItemID)
DELETE FROM [HRPosition] WHERE [HRItemID] = @HRItemID
DELETE FROM [HRType] WHERE [HRItemID] = @HRItemID
DELETE FROM [HRItem] WHERE [HRItemID] = @HRItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelHRItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PreDelHRItem]
GO
CREATE PROCEDURE dbo.sp_PreDelHRItem
@HRItemID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [HRItem] SET [IsDel] = @IsDel WHERE [HRItemID] = @HRItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRItemOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRItemOrd]
GO
CREATE PROCEDURE dbo.sp_UpdHRItemOrd
@HRItemID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [HRItem] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [HRItemID] = @HRItemID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRItem]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRItem]
GO
CREATE PROCEDURE dbo.sp_ListHRItem
AS
SET NOCOUNT ON
SELECT * FROM [HRItem] ORDER BY [ListOrder] DESC, [HRItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRItemMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRItemMgt]
GO
CREATE PROCEDURE dbo.sp_ListHRItemMgt
AS
SET NOCOUNT ON
SELECT * FROM [HRItem] ORDER BY [ListOrder] DESC, [HRItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRItemOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRItemOrd]
GO
CREATE PROCEDURE dbo.sp_ListHRItemOrd
AS
SET NOCOUNT ON
SELECT * FROM [HRItem] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [HRItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopHRItemByID]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopHRItemByID]
GO
CREATE PROCEDURE dbo.sp_TopHRItemByID
AS
SET NOCOUNT ON
SELECT TOP 1 [HRItemID] FROM [HRItem] WHERE [IsDel] = 0 ORDER BY [ListOrder] DESC, [HRItemID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetHRType]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetHRType]
GO
CREATE PROCEDURE dbo.sp_GetHRType
@HRTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [HRType] WHERE [HRTypeID] = @HRTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddHRType]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddHRType]
GO
CREATE PROCEDURE dbo.sp_AddHRType
@HRItemID int = 0,
@TypeName nvarchar(50) = N'',
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [HRType] ([HRItemID], [TypeName], [IsDel], [ListOrder])
VALUES (@HRItemID, @TypeName, ISNULL(@IsDel, 0), ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS HRTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRType]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRType]
GO
CREATE PROCEDURE dbo.sp_UpdHRType
@HRTypeID int,
@HRItemID int = NULL,
@TypeName nvarchar(50) = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HRType] SET
	[HRItemID] = ISNULL(@HRItemID, [HRItemID]),
	[TypeName] = ISNULL(@TypeName, [TypeName]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HRTypeID] = @HRTypeID
UPDATE [HRPosition] SET [HRItemID] = (SELECT [HRItemID] FROM [HRType] WHERE [HRTypeID] = @HRTypeID) WHERE [HRTypeID] = @HRTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelHRType]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelHRType]
GO
CREATE PROCEDURE dbo.sp_DelHRType
@HRTypeID int
AS
SET NOCOUNT ON
DELETE FROM [HRCream] WHERE [HRTypeID] = @HRTypeID
DELETE FROM [HRResume] WHERE [HRPositionID] IN (SELECT [HRPositionID] FROM [HRPosition] WHERE [HRTypeID] = @HRTypeID)
DELETE FROM [HRPosition] WHERE [HRTypeID] = @HRTypeID
DELETE FROM [HRType] WHERE [HRTypeID] = @HRTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelHRType]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PreDelHRType]
GO
CREATE PROCEDURE dbo.sp_PreDelHRType
@HRTypeID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [HRType] SET [IsDel] = @IsDel WHERE [HRTypeID] = @HRTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRTypeOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRTypeOrd]
GO
CREATE PROCEDURE dbo.sp_UpdHRTypeOrd
@HRTypeID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [HRType] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [HRTypeID] = @HRTypeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRType]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRType]
GO
CREATE PROCEDURE dbo.sp_ListHRType
AS
SET NOCOUNT ON
SELECT * FROM [HRType] ORDER BY [HRItemID] ASC, [ListOrder] DESC, [HRTypeID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRTypeByItemMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRTypeByItemMgt]
GO
CREATE PROCEDURE dbo.sp_ListHRTypeByItemMgt
@HRItemID int
AS
SET NOCOUNT ON
SELECT * FROM [HRType] WHERE [HRItemID] = @HRItemID ORDER BY [ListOrder] DESC, [HRTypeID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRTypeByItemOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRTypeByItemOrd]
GO
CREATE PROCEDURE dbo.sp_ListHRTypeByItemOrd
@HRItemID int
AS
SET NOCOUNT ON
SELECT * FROM [HRType] WHERE [HRItemID] = @HRItemID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [HRTypeID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetHRPosition]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetHRPosition]
GO
CREATE PROCEDURE dbo.sp_GetHRPosition
@HRPositionID int
AS
SET NOCOUNT ON
SELECT * FROM [HRPosition] WHERE [HRPositionID] = @HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddHRPosition]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddHRPosition]
GO
CREATE PROCEDURE dbo.sp_AddHRPosition
@HRItemID int = 0,
@HRTypeID int = 0,
@PositionName nvarchar(100) = N'',
@Matter ntext = N'',
@StartDate datetime = NULL,
@EndDate datetime = NULL,
@IsDel int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [HRPosition] ([HRItemID], [HRTypeID], [PositionName], [Matter], [StartDate], [EndDate], [IsDel], [ListOrder])
VALUES (@HRItemID, @HRTypeID, @PositionName, ISNULL(@Matter, N''), ISNULL(@StartDate, GETDATE()), ISNULL(@EndDate, GETDATE()), ISNULL(@IsDel, 0), ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRPosition]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRPosition]
GO
CREATE PROCEDURE dbo.sp_UpdHRPosition
@HRPositionID int,
@HRItemID int = NULL,
@HRTypeID int = NULL,
@PositionName nvarchar(100) = NULL,
@Matter ntext = NULL,
@StartDate datetime = NULL,
@EndDate datetime = NULL,
@IsDel int = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
UPDATE [HRPosition] SET
	[HRItemID] = ISNULL(@HRItemID, [HRItemID]),
	[HRTypeID] = ISNULL(@HRTypeID, [HRTypeID]),
	[PositionName] = ISNULL(@PositionName, [PositionName]),
	[Matter] = ISNULL(@Matter, [Matter]),
	[StartDate] = ISNULL(@StartDate, [StartDate]),
	[EndDate] = ISNULL(@EndDate, [EndDate]),
	[IsDel] = ISNULL(@IsDel, [IsDel]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HRPositionID] = @HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRPositionMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRPositionMgt]
GO
CREATE PROCEDURE dbo.sp_UpdHRPositionMgt
@HRPositionID int,
@HRItemID int = 0,
@HRTypeID int = 0,
@PositionName nvarchar(100) = NULL,
@Matter ntext = NULL,
@StartDate datetime = NULL,
@EndDate datetime = NULL,
@ListOrder int = NULL
AS
SET NOCOUNT ON
-- The edit form sends no project or type (they stay 0): those keep their stored values.
UPDATE [HRPosition] SET
	[HRItemID] = CASE WHEN ISNULL(@HRItemID, 0) = 0 THEN [HRItemID] ELSE @HRItemID END,
	[HRTypeID] = CASE WHEN ISNULL(@HRTypeID, 0) = 0 THEN [HRTypeID] ELSE @HRTypeID END,
	[PositionName] = ISNULL(@PositionName, [PositionName]),
	[Matter] = ISNULL(@Matter, [Matter]),
	[StartDate] = ISNULL(@StartDate, [StartDate]),
	[EndDate] = ISNULL(@EndDate, [EndDate]),
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HRPositionID] = @HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelHRPosition]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelHRPosition]
GO
CREATE PROCEDURE dbo.sp_DelHRPosition
@HRPositionID int
AS
SET NOCOUNT ON
DELETE FROM [HRCream] WHERE [HRPositionID] = @HRPositionID
DELETE FROM [HRResume] WHERE [HRPositionID] = @HRPositionID
DELETE FROM [HRPosition] WHERE [HRPositionID] = @HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PreDelHRPosition]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PreDelHRPosition]
GO
CREATE PROCEDURE dbo.sp_PreDelHRPosition
@HRPositionID int,
@IsDel int = 1
AS
SET NOCOUNT ON
UPDATE [HRPosition] SET [IsDel] = @IsDel WHERE [HRPositionID] = @HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRPositionOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRPositionOrd]
GO
CREATE PROCEDURE dbo.sp_UpdHRPositionOrd
@HRPositionID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [HRPosition] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [HRPositionID] = @HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRPosition]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRPosition]
GO
CREATE PROCEDURE dbo.sp_ListHRPosition
AS
SET NOCOUNT ON
SELECT * FROM [HRPosition] ORDER BY [HRTypeID] ASC, [ListOrder] DESC, [HRPositionID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRPositionByTypeMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRPositionByTypeMgt]
GO
CREATE PROCEDURE dbo.sp_ListHRPositionByTypeMgt
@HRTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [HRPosition] WHERE [HRTypeID] = @HRTypeID ORDER BY [ListOrder] DESC, [HRPositionID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRPositionByTypeOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRPositionByTypeOrd]
GO
CREATE PROCEDURE dbo.sp_ListHRPositionByTypeOrd
@HRTypeID int
AS
SET NOCOUNT ON
SELECT * FROM [HRPosition] WHERE [HRTypeID] = @HRTypeID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [HRPositionID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_TopHRPositionOrdByCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_TopHRPositionOrdByCon]
GO
CREATE PROCEDURE dbo.sp_TopHRPositionOrdByCon
@TopCon int = 10,
@HRItemID int = 0
AS
SET NOCOUNT ON
SELECT TOP (@TopCon) * FROM [HRPosition] WHERE [HRItemID] = @HRItemID AND [IsDel] = 0 ORDER BY [ListOrder] DESC, [HRPositionID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetHRResume]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetHRResume]
GO
CREATE PROCEDURE dbo.sp_GetHRResume
@HRResumeID int
AS
SET NOCOUNT ON
SELECT * FROM [HRResume] WHERE [HRResumeID] = @HRResumeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddHRResume]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddHRResume]
GO
CREATE PROCEDURE dbo.sp_AddHRResume
@HRPositionID int = 0,
@RMName nvarchar(50) = N'',
@RMInfo ntext = N'',
@PostDate smalldatetime = NULL,
@Status tinyint = 0,
@InterviewDate smalldatetime = NULL
AS
SET NOCOUNT ON
INSERT INTO [HRResume] ([HRPositionID], [RMName], [RMInfo], [PostDate], [Status], [InterviewDate])
VALUES (@HRPositionID, @RMName, ISNULL(@RMInfo, N''), ISNULL(@PostDate, GETDATE()), ISNULL(@Status, 0), ISNULL(@InterviewDate, GETDATE()))
SELECT CAST(SCOPE_IDENTITY() AS int) AS HRResumeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRResume]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRResume]
GO
CREATE PROCEDURE dbo.sp_UpdHRResume
@HRResumeID int,
@HRPositionID int = NULL,
@RMName nvarchar(50) = NULL,
@RMInfo ntext = NULL,
@PostDate smalldatetime = NULL,
@Status tinyint = NULL,
@InterviewDate smalldatetime = NULL
AS
SET NOCOUNT ON
UPDATE [HRResume] SET
	[HRPositionID] = ISNULL(@HRPositionID, [HRPositionID]),
	[RMName] = ISNULL(@RMName, [RMName]),
	[RMInfo] = ISNULL(@RMInfo, [RMInfo]),
	[PostDate] = ISNULL(@PostDate, [PostDate]),
	[Status] = ISNULL(@Status, [Status]),
	[InterviewDate] = ISNULL(@InterviewDate, [InterviewDate])
WHERE [HRResumeID] = @HRResumeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRResumeMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRResumeMgt]
GO
CREATE PROCEDURE dbo.sp_UpdHRResumeMgt
@HRResumeID int,
@Status tinyint = 0,
@InterviewDate smalldatetime = NULL
AS
SET NOCOUNT ON
-- A resume's interview date is only sent for status 3; otherwise the stored date stays.
IF @InterviewDate IS NULL OR @InterviewDate < '1900-01-02'
	UPDATE [HRResume] SET [Status] = @Status WHERE [HRResumeID] = @HRResumeID
ELSE
	UPDATE [HRResume] SET [Status] = @Status, [InterviewDate] = @InterviewDate WHERE [HRResumeID] = @HRResumeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelHRResume]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelHRResume]
GO
CREATE PROCEDURE dbo.sp_DelHRResume
@HRResumeID int
AS
SET NOCOUNT ON
DELETE FROM [HRResume] WHERE [HRResumeID] = @HRResumeID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRResume]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRResume]
GO
CREATE PROCEDURE dbo.sp_ListHRResume
AS
SET NOCOUNT ON
SELECT * FROM [HRResume] ORDER BY [HRResumeID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageHRResumeByStatus]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageHRResumeByStatus]
GO
CREATE PROCEDURE dbo.sp_PageHRResumeByStatus
@Status tinyint = 0,
@PageSize int = 10,
@PageIndex int = 1
AS
SET NOCOUNT ON
IF @PageSize IS NULL OR @PageSize < 1 SET @PageSize = 10
IF @PageIndex IS NULL OR @PageIndex < 1 SET @PageIndex = 1
DECLARE @Skip int
SET @Skip = @PageSize * (@PageIndex - 1)
SELECT TOP (@PageSize) * FROM [HRResume]
WHERE [Status] = @Status
AND [HRResumeID] NOT IN (SELECT TOP (@Skip) [HRResumeID] FROM [HRResume] WHERE [Status] = @Status ORDER BY [HRResumeID] DESC)
ORDER BY [HRResumeID] DESC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_PageHRResumeByStatusCon]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_PageHRResumeByStatusCon]
GO
CREATE PROCEDURE dbo.sp_PageHRResumeByStatusCon
@Status tinyint = 0
AS
SET NOCOUNT ON
SELECT COUNT(*) AS Con FROM [HRResume] WHERE [Status] = @Status
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_GetHRCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_GetHRCream]
GO
CREATE PROCEDURE dbo.sp_GetHRCream
@HRCreamID int
AS
SET NOCOUNT ON
SELECT * FROM [HRCream] WHERE [HRCreamID] = @HRCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_AddHRCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_AddHRCream]
GO
CREATE PROCEDURE dbo.sp_AddHRCream
@HRItemID int = 0,
@HRTypeID int = 0,
@HRPositionID int = 0,
@ListOrder int = 0
AS
SET NOCOUNT ON
INSERT INTO [HRCream] ([HRItemID], [HRTypeID], [HRPositionID], [ListOrder])
VALUES (@HRItemID, @HRTypeID, @HRPositionID, ISNULL(@ListOrder, 0))
SELECT CAST(SCOPE_IDENTITY() AS int) AS HRCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRCream]
GO
CREATE PROCEDURE dbo.sp_UpdHRCream
@HRCreamID int,
@HRItemID int = 0,
@HRTypeID int = 0,
@HRPositionID int = 0,
@ListOrder int = NULL
AS
SET NOCOUNT ON
-- The edit form sends only the order (the ids stay 0): the ids keep their stored values.
UPDATE [HRCream] SET
	[HRItemID] = CASE WHEN ISNULL(@HRItemID, 0) = 0 THEN [HRItemID] ELSE @HRItemID END,
	[HRTypeID] = CASE WHEN ISNULL(@HRTypeID, 0) = 0 THEN [HRTypeID] ELSE @HRTypeID END,
	[HRPositionID] = CASE WHEN ISNULL(@HRPositionID, 0) = 0 THEN [HRPositionID] ELSE @HRPositionID END,
	[ListOrder] = ISNULL(@ListOrder, [ListOrder])
WHERE [HRCreamID] = @HRCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelHRCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelHRCream]
GO
CREATE PROCEDURE dbo.sp_DelHRCream
@HRCreamID int
AS
SET NOCOUNT ON
DELETE FROM [HRCream] WHERE [HRCreamID] = @HRCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_DelHRCreamByPOS]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_DelHRCreamByPOS]
GO
CREATE PROCEDURE dbo.sp_DelHRCreamByPOS
@HRPositionID int
AS
SET NOCOUNT ON
DELETE FROM [HRCream] WHERE [HRPositionID] = @HRPositionID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_UpdHRCreamOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_UpdHRCreamOrd]
GO
CREATE PROCEDURE dbo.sp_UpdHRCreamOrd
@HRCreamID int,
@ListOrder int = 1
AS
SET NOCOUNT ON
UPDATE [HRCream] SET [ListOrder] = [ListOrder] + @ListOrder WHERE [HRCreamID] = @HRCreamID
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRCream]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRCream]
GO
CREATE PROCEDURE dbo.sp_ListHRCream
AS
SET NOCOUNT ON
SELECT * FROM [HRCream] ORDER BY [HRItemID] ASC, [ListOrder] DESC, [HRCreamID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRCreamByItemMgt]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRCreamByItemMgt]
GO
CREATE PROCEDURE dbo.sp_ListHRCreamByItemMgt
@HRItemID int
AS
SET NOCOUNT ON
SELECT c.[HRCreamID], c.[HRItemID], c.[HRTypeID], c.[HRPositionID], c.[ListOrder], p.[PositionName], p.[StartDate], p.[EndDate], p.[IsDel]
FROM [HRCream] c INNER JOIN [HRPosition] p ON p.[HRPositionID] = c.[HRPositionID]
WHERE c.[HRItemID] = @HRItemID
ORDER BY c.[ListOrder] DESC, c.[HRCreamID] ASC
GO
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = object_id(N'[dbo].[sp_ListHRCreamByItemOrd]') AND OBJECTPROPERTY(id, N'IsProcedure') = 1)
DROP PROCEDURE [dbo].[sp_ListHRCreamByItemOrd]
GO
CREATE PROCEDURE dbo.sp_ListHRCreamByItemOrd
@HRItemID int
AS
SET NOCOUNT ON
SELECT c.[HRCreamID], c.[HRItemID], c.[HRTypeID], c.[HRPositionID], c.[ListOrder], p.[PositionName], p.[StartDate], p.[EndDate]
FROM [HRCream] c INNER JOIN [HRPosition] p ON p.[HRPositionID] = c.[HRPositionID]
WHERE c.[HRItemID] = @HRItemID AND p.[IsDel] = 0
ORDER BY c.[ListOrder] DESC, c.[HRCreamID] ASC
GO
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 105)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (105, N'招聘', 'Hire', 105, 0, 1, 1)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 105 AND [SiteCodeNo] = 1)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 105, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 105 AND [SiteCodeNo] = 2)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 105, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 105 AND [SiteCodeNo] = 3)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 105, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 105 AND [SiteCodeNo] = 4)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 105, 0)
GO
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10501)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10501, N'招聘管理', 0, 10501, 1, 1)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10502)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10502, N'招聘设置', 0, 10502, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10501)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10501, 10501, N'招聘首页', '/HireMgt/AdminIndex.aspx', 0, 1, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10502)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10502, 10501, N'招聘项目', '/HireMgt/HRItemList.aspx', 0, 2, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10503)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10503, 10501, N'项目编辑', '/HireMgt/HRItemMgt.aspx', 0, 3, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10504)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10504, 10501, N'职位类型', '/HireMgt/HRTypeList.aspx', 0, 4, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10505)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10505, 10501, N'类型编辑', '/HireMgt/HRTypeMgt.aspx', 0, 5, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10506)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10506, 10501, N'职位管理', '/HireMgt/HRPositionList.aspx', 0, 6, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10507)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10507, 10501, N'职位编辑', '/HireMgt/HRPositionMgt.aspx', 0, 7, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10508)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10508, 10501, N'职位查看', '/HireMgt/HRPositionView.aspx', 0, 8, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10509)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10509, 10501, N'简历管理', '/HireMgt/HRResumeList.aspx', 0, 9, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10510)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10510, 10501, N'简历处理', '/HireMgt/HRResumeMgt.aspx', 0, 10, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10511)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10511, 10501, N'推荐职位', '/HireMgt/HRCreamList.aspx', 0, 11, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10512)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10512, 10501, N'推荐编辑', '/HireMgt/HRCreamMgt.aspx', 0, 12, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10513)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10513, 10501, N'管理入口', '/SysMgt/AdminIndex.aspx', 0, 13, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10514)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10514, 10502, N'站点菜单', '/BasicMgt/SiteMenuItem.aspx', 0, 1, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10515)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10515, 10502, N'菜单编辑', '/BasicMgt/SiteMenuMgt.aspx', 0, 2, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10516)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10516, 10502, N'模块样式', '/BasicMgt/ModelStyleList.aspx', 0, 3, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10517)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10517, 10502, N'样式编辑', '/BasicMgt/ModelStyleMgt.aspx', 0, 4, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10518)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10518, 10502, N'模块绑定', '/BasicMgt/DefaultModelItem.aspx', 0, 5, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10519)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10519, 10502, N'模块编辑', '/BasicMgt/DefaultModelMgt.aspx', 0, 6, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10521)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10521, 10502, N'菜单列表', '/BasicMgt/SiteMenuList.aspx', 0, 7, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10522)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10522, 10502, N'页面模块', '/BasicMgt/DefaultModelList.aspx', 0, 8, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10520)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10520, 10501, N'证书', '/LicenseMgt/LicenseUp.aspx', 0, 14, 1, 0)
GO
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '')
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10501' ELSE [ToolTypeID] + ',10501' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10501,%'
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10502' ELSE [ToolTypeID] + ',10502' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10502,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '', 10501)
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10501' ELSE [ToolID] + ',10501' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10501,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10502' ELSE [ToolID] + ',10502' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10502,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10503' ELSE [ToolID] + ',10503' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10503,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10504' ELSE [ToolID] + ',10504' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10504,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10505' ELSE [ToolID] + ',10505' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10505,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10506' ELSE [ToolID] + ',10506' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10506,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10507' ELSE [ToolID] + ',10507' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10507,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10508' ELSE [ToolID] + ',10508' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10508,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10509' ELSE [ToolID] + ',10509' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10509,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10510' ELSE [ToolID] + ',10510' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10510,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10511' ELSE [ToolID] + ',10511' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10511,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10512' ELSE [ToolID] + ',10512' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10512,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10513' ELSE [ToolID] + ',10513' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10513,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10520' ELSE [ToolID] + ',10520' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10501 AND ',' + [ToolID] + ',' NOT LIKE '%,10520,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '', 10502)
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10514' ELSE [ToolID] + ',10514' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10514,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10515' ELSE [ToolID] + ',10515' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10515,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10516' ELSE [ToolID] + ',10516' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10516,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10517' ELSE [ToolID] + ',10517' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10517,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10518' ELSE [ToolID] + ',10518' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10518,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10519' ELSE [ToolID] + ',10519' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10519,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10521' ELSE [ToolID] + ',10521' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10521,%'
UPDATE [UserPowerTool] SET [ToolID] = CASE WHEN [ToolID] = '' THEN '10522' ELSE [ToolID] + ',10522' END
WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10502 AND ',' + [ToolID] + ',' NOT LIKE '%,10522,%'
GO
IF NOT EXISTS (SELECT * FROM [ModelStyle] WHERE [WebItemID] = 105 AND [StyleNo] = 1)
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (105, 1, N'<ul>[LoopStart]<li><a href="/Hire/HRSet/HRPositionView.aspx?P={HRPositionID}">{PositionName,BindTCut,...}</a></li>[LoopEnd]</ul>[MoreStart]<a href="[ItemClip][MoreUrl]">[More]</a>[MoreEnd]', 'HRPositionID,PositionName')
IF NOT EXISTS (SELECT * FROM [ModelStyle] WHERE [WebItemID] = 105 AND [StyleNo] = 2)
INSERT INTO [ModelStyle] ([WebItemID], [StyleNo], [StyleCode], [TableColumn]) VALUES (105, 2, N'<ul>[LoopStart]<li><a href="/Hire/HRSet/HRPositionView.aspx?P={HRPositionID}">{PositionName,BindTCut,...}</a> {EndDate,DateTime,1}</li>[LoopEnd]</ul>[MoreStart]<a href="[ItemClip][MoreUrl]">[More]</a>[MoreEnd]', 'HRPositionID,PositionName,EndDate')
GO
