-- FullText.sql: run by BasicMgt/FullTextMgt when the news full-text service (302) is turned on.
EXEC sp_fulltext_database N'enable'
GO
IF NOT EXISTS (SELECT * FROM sysfulltextcatalogs WHERE [name] = N'NewsCatalog')
	EXEC sp_fulltext_catalog N'NewsCatalog', N'create'
GO
EXEC sp_fulltext_table N'[dbo].[NWTopic]', N'create', N'NewsCatalog', N'PK_NWTopic'
GO
EXEC sp_fulltext_column N'[dbo].[NWTopic]', N'Caption', N'add'
GO
EXEC sp_fulltext_column N'[dbo].[NWTopic]', N'VMatter', N'add'
GO
EXEC sp_fulltext_column N'[dbo].[NWTopic]', N'TAG', N'add'
GO
EXEC sp_fulltext_table N'[dbo].[NWTopic]', N'activate'
GO
