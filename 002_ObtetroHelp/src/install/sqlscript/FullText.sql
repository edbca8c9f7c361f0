-- FullText.sql: the full-text index over HPArticle, run by /Help/BasicMgt/FullTextMgt.aspx when the index is turned on.
EXEC sp_fulltext_database N'enable'
GO
IF NOT EXISTS (SELECT * FROM sysfulltextcatalogs WHERE name = N'HelpCatalog')
EXEC sp_fulltext_catalog N'HelpCatalog', N'create'
GO
EXEC sp_fulltext_table N'[dbo].[HPArticle]', N'drop'
GO
EXEC sp_fulltext_table N'[dbo].[HPArticle]', N'create', N'HelpCatalog', N'PK_HPArticle'
GO
EXEC sp_fulltext_column N'[dbo].[HPArticle]', N'Caption', N'add'
GO
EXEC sp_fulltext_column N'[dbo].[HPArticle]', N'Matter', N'add'
GO
EXEC sp_fulltext_column N'[dbo].[HPArticle]', N'Intro', N'add'
GO
EXEC sp_fulltext_table N'[dbo].[HPArticle]', N'activate'
GO
