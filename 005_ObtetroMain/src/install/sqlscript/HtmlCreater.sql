-- HtmlCreater.sql: the HtmlCreater part's rows in the system tables (its HtmlCreat table and
-- procedures are in Main.sql): WebItem 106, Tool/ToolType 10601..10699, the administrator's rights.
-- Main's wizard runs it; every statement may run again.
IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 106)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (106, N'生成', 'HtmlCreater', 94, 0, 0, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 106 AND [SiteCodeNo] = 1)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (1, N'页头代码', N'', N'', 0, 106, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 106 AND [SiteCodeNo] = 2)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (2, N'页尾代码', N'', N'', 0, 106, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 106 AND [SiteCodeNo] = 3)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (3, N'统计代码', N'', N'', 0, 106, 0)
IF NOT EXISTS (SELECT * FROM [SiteCode] WHERE [WebItemID] = 106 AND [SiteCodeNo] = 4)
INSERT INTO [SiteCode] ([SiteCodeNo], [CodeName], [CodeBody], [DefaultCode], [OpenStatus], [WebItemID], [IsRule]) VALUES (4, N'客服代码', N'', N'', 0, 106, 0)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10601)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10601, N'生成管理', 0, 10601, 1, 1)
IF NOT EXISTS (SELECT * FROM [ToolType] WHERE [ToolTypeID] = 10602)
INSERT INTO [ToolType] ([ToolTypeID], [ToolTypeName], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10602, N'页面生成', 0, 10602, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10601)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10601, 10601, N'管理首页', '/SysMgt/AdminIndex.aspx', 0, 4, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10602)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10602, 10601, N'生成列表', '/SysMgt/HtmlCreatList.aspx', 0, 3, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10603)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10603, 10601, N'添加生成', '/SysMgt/HtmlCreatMgt.aspx', 0, 2, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10604)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10604, 10601, N'证书提示', '/LicenseMgt/LicenseUp.aspx', 0, 1, 1, 0)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10605)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10605, 10602, N'单页生成', '/BasicMgt/HtmlCreatPage.aspx', 0, 2, 1, 1)
IF NOT EXISTS (SELECT * FROM [Tool] WHERE [ToolID] = 10606)
INSERT INTO [Tool] ([ToolID], [ToolTypeID], [ToolName], [ToolUrl], [IsDel], [ListOrder], [Icon], [IsShow]) VALUES (10606, 10602, N'批量生成', '/BasicMgt/HtmlCreatPro.aspx', 0, 1, 1, 1)
GO
IF NOT EXISTS (SELECT * FROM [UserPowerToolType] WHERE [UserPowerID] = 10000)
INSERT INTO [UserPowerToolType] ([UserPowerID], [ToolTypeID]) VALUES (10000, '')
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10601' ELSE [ToolTypeID] + ',10601' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10601,%'
UPDATE [UserPowerToolType] SET [ToolTypeID] = CASE WHEN [ToolTypeID] = '' THEN '10602' ELSE [ToolTypeID] + ',10602' END
WHERE [UserPowerID] = 10000 AND ',' + [ToolTypeID] + ',' NOT LIKE '%,10602,%'
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10601)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10601,10602,10603,10604', 10601)
IF NOT EXISTS (SELECT * FROM [UserPowerTool] WHERE [UserPowerID] = 10000 AND [ToolTypeID] = 10602)
INSERT INTO [UserPowerTool] ([UserPowerID], [ToolID], [ToolTypeID]) VALUES (10000, '10605,10606', 10602)
GO
