IF NOT EXISTS (SELECT * FROM [WebItem] WHERE [WebItemID] = 106)
INSERT INTO [WebItem] ([WebItemID], [ItemName], [ItemClip], [ListOrder], [IsDel], [IsModel], [IsMenu]) VALUES (106, N'生成', 'HtmlCreater', 94, 0, 0, 0)
GO
