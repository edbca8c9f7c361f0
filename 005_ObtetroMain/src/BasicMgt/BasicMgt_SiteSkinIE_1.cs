/*
 * Exports a site skin as a zip package and imports such a package as a new skin. Export runs on
 * every load that has a SiteSkinID and writes Skin.sql into the skin's folder. The script holds a
 * TRUNCATE of CssItem, then INSERT batches for every CssItem row and for this skin's
 * CssItemProperty rows, with the skin ID and image folder replaced by the placeholders @SiteSkinID
 * and @SiteSkinImg. The folder is then zipped to {SkinName}.zip, which btnDown serves. Import
 * creates a SiteSkin record first, unzips the upload into a folder named after the new ID, and
 * runs Skin.sql batch by batch with the placeholders replaced by that ID; the GO lines written on
 * export are what split the batches.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO ;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
namespace Obtetro.Main.BasicMgt
{
  public partial  class BasicMgt_SiteSkinIE_1 : System.Web.UI.UserControl
  {
      protected HtmlInputFile FileUp;
      public StringHelper oStringHelper = new StringHelper();
      IOHelper oIOHelper = new IOHelper();
      CssItemCollection oCssItemCollection = new CssItemCollection();
      CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();
      SiteSkin oSiteSkin = new SiteSkin();
      SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
      public int SiteSkinID;
      /// <summary>
      /// Names the export zip; BindSiteSkin sets it before ExportSiteSkin runs, and btnDown reads
      /// it again on postback.
      /// </summary>
      public string SkinName;
      protected void Page_Load(object sender, EventArgs e)
      {
          if (Request.QueryString["SiteSkinID"] != null)
          {
              // Because this runs on every load, including the postback for btnDown, the zip is
              // rebuilt just before it is served.
              SiteSkinID = int.Parse(Request.QueryString["SiteSkinID"]);
              BindSiteSkin(SiteSkinID);
              ExportSiteSkin(SiteSkinID);
          }
      }
      protected void btnDown_Click(object sender, EventArgs e)
      {
          // The same path that ExportSiteSkin wrote the package to.
          string TempPath = Server.MapPath("/Main\\SiteSkin\\") + SkinName + ".zip";
          FileInfo TempFile = new FileInfo(TempPath);
          Response.AddHeader("Content-Disposition", "attachment;filename=" +
                       HttpUtility.UrlEncode(TempFile.Name));
          Response.AddHeader("Content-Length", TempFile.Length.ToString());
          Response.ContentType = "APPLICATION/OCTET-STREAM";
          Response.WriteFile(TempFile.FullName);
          Response.End();
      }
      /// <summary>
      /// 导出皮肤
      /// </summary>
      private void ExportSiteSkin(int SiteSkinID)
      {
          string FilePath = Server.MapPath("/Main\\SiteSkin\\");
          string FileLine="";
          // Skin.sql is written inside the skin folder, so it travels in the zip next to the
          // skin's images.
          string FileName=FilePath + SiteSkinID + "\\Skin.sql";
          DataTable dtCssItem = oCssItemCollection.ListCssItemOrd();
          // Import therefore empties CssItem and refills it with every exported row, IDs included,
          // because this table uses the overload that writes all columns.
          FileLine += "TRUNCATE TABLE [CssItem]\r\nGO\r\n";
          FileLine+=GetFileline( dtCssItem, "CssItem",true);
          DataTable dtCssItemProperty=oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID);
          // CssItemProperty rows use the overload that leaves out the first column.
          string TextCss = GetFileline(dtCssItemProperty, "CssItemProperty");
          TextCss=TextCss.Replace("/SiteSkin/"+ SiteSkinID +"/","@SiteSkinImg");
          // Matches only when the skin ID is the first value written, which is the table's second
          // column because the first is skipped.
          TextCss = TextCss.Replace("[CssItemProperty] VALUES (" + SiteSkinID, "[CssItemProperty] VALUES (@SiteSkinID");
          FileLine+=TextCss;
          oIOHelper.WriteText(FileName, FileLine, "utf-8");
          string ZipNamePath = Server.MapPath("/Main\\SiteSkin\\") + SkinName+ ".zip";
          // Any old package with the same name is removed before the whole skin folder is zipped
          // into it.
          if (File.Exists(ZipNamePath))
          {
              File.Delete(ZipNamePath);
          }
          string[] PkgFileArr = new string[] { Server.MapPath("/Main\\SiteSkin\\") + SiteSkinID + "\\", ZipNamePath };
          ZipFloClass oZipFlo = new ZipFloClass();
          oZipFlo.ZipFile(PkgFileArr[0], PkgFileArr[1]);
      }

      /// <summary>
      /// Builds one INSERT ... VALUES (...) line followed by a GO line for each row, leaving out
      /// column 0, so for columns (ID, SiteSkinID, Name) a row writes only SiteSkinID and Name.
      /// </summary>
      private string GetFileline(DataTable dtInput, string TableName)
      {
          string FileLine = "";
          for (int IWrite = 0; IWrite < dtInput.Rows.Count; IWrite++)
          {
              string[] Rowline = new string[dtInput.Columns.Count - 1];
              for (int JWrite = 0; JWrite < dtInput.Columns.Count - 1; JWrite++)
              {
                  int JRead = JWrite + 1;
                  byte CheckMode = GetTypeMode(dtInput.Columns[JRead].DataType.Name);
                  if (CheckMode == 0)
                  {
                      Rowline[JWrite] = dtInput.Rows[IWrite][dtInput.Columns[JRead].ColumnName].ToString();
                  }
                  else if (CheckMode == 1)
                  {
                      // A DefaultValue column is filled from the row's CodeValue, so the exported
                      // default equals the current value.
                      if (dtInput.Columns[JRead].ColumnName == "DefaultValue")
                      {
                          Rowline[JWrite] = "'" + dtInput.Rows[IWrite]["CodeValue"].ToString().Replace("'", "") + "'";
                      }
                      else
                      {
                          // Strings and dates are wrapped in single quotes with any quote inside
                          // them removed.
                          Rowline[JWrite] = "'" + dtInput.Rows[IWrite][dtInput.Columns[JRead].ColumnName].ToString().Replace("'", "") + "'";
                      }
                  }
                  else
                  {
                      // Booleans print as "True" or "False", so only True maps to 1; every other
                      // value, including DBNull, gives 0.
                      if (dtInput.Rows[IWrite][dtInput.Columns[JRead].ColumnName].ToString() == "True")
                      {
                          Rowline[JWrite] = "1";
                      }
                      else
                      {
                          Rowline[JWrite] = "0";
                      }
                  }
              }
              FileLine += "INSERT INTO [" + TableName + "] VALUES (" + string.Join(",", Rowline) + ")\r\nGO\r\n";
          }
          return FileLine;
      }
      /// <summary>
      /// Same row format, but writes every column starting at column 0 and never swaps in CodeValue
      /// for DefaultValue.
      /// </summary>
      private string GetFileline(DataTable dtInput, string TableName, bool IsID)
      {
          string FileLine = "";
          for (int IWrite = 0; IWrite < dtInput.Rows.Count; IWrite++)
          {
              string[] Rowline = new string[dtInput.Columns.Count];
              for (int JWrite = 0; JWrite < dtInput.Columns.Count ; JWrite++)
              {
                  int JRead = JWrite ;
                  byte CheckMode = GetTypeMode(dtInput.Columns[JRead].DataType.Name);
                  if (CheckMode == 0)
                  {
                      Rowline[JWrite] = dtInput.Rows[IWrite][dtInput.Columns[JRead].ColumnName].ToString();
                  }
                  else if (CheckMode == 1)
                  {
                      Rowline[JWrite] = "'" + dtInput.Rows[IWrite][dtInput.Columns[JRead].ColumnName].ToString().Replace("'", "") + "'";
                  }
                  else
                  {
                      if (dtInput.Rows[IWrite][dtInput.Columns[JRead].ColumnName].ToString() == "True")
                      {
                          Rowline[JWrite] = "1";
                      }
                      else
                      {
                          Rowline[JWrite] = "0";
                      }
                  }
              }
              FileLine += "INSERT INTO [" + TableName + "] VALUES (" + string.Join(",", Rowline) + ")\r\nGO\r\n";
          }
          return FileLine;
      }
      /// <summary>
      /// Maps a .NET type name to a formatting mode: 2 for Boolean, 1 for String and DateTime, and
      /// 0, written unquoted, for Int32 and any type not listed.
      /// </summary>
      private byte GetTypeMode(string DataType)
      {
          byte CheckMode = 0;
          string SwitchMode = DataType;
          switch (SwitchMode)
          {
              case "Boolean":
                  CheckMode = 2;
                  break;
              case "Int32":
                  CheckMode = 0;
                  break;
              case "String":
                  CheckMode = 1;
                  break;
              case "DateTime":
                  CheckMode = 1;
                  break;
          }
          return CheckMode;
      }
      protected void btnImport_Click(object sender, EventArgs e)
      {
          if (FileUp.PostedFile.ContentLength > 0)
          {
              string FilePath = FileUp.PostedFile.FileName;
              // "C:\skins\Blue.v2.zip" gives Filename "Blue" (from after the last backslash up to
              // the first dot) and FileExt "zip"; a bare name without a path is kept whole because
              // LastIndexOf returns -1.
              string Filename = FilePath.Remove(0, FilePath.LastIndexOf("\\") + 1);
              Filename = Filename.Remove(Filename.IndexOf("."), Filename.Length - Filename.IndexOf("."));
              string FileExt = FilePath.Remove(0, FilePath.LastIndexOf(".") + 1);
              // The redirect ends the response, so a non-zip file creates no skin record.
              if (!oIOHelper.ChkFileExt("zip", FileExt))
              {
                  oStringHelper.MessageID = 22;
                  oStringHelper.MessWord = "zip";
                  Response.Redirect("SiteSkinIE.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
              }
              oSiteSkin.ImgExt = "jpg";
              oSiteSkin.IsDefault = 0;
              oSiteSkin.IsDel = 0;
              oSiteSkin.ListOrder = 0;
              oSiteSkin.SkinName = Filename;
              oSiteSkin.SkinVersion = "";
              // The record is added first so that the ID it receives through ref names the unzip
              // folder and replaces the placeholders in Skin.sql.
              oSiteSkinCollection.Add(ref oSiteSkin);
              string LocalPath = Server.MapPath("/Main/SiteSkin/");
              oIOHelper.ExDir(LocalPath);
              string LocalFile = LocalPath + Filename + ".zip";
              if (File.Exists(LocalFile))
              {
                  File.Delete(LocalFile);
              }
              // Saved as {Filename}.zip under SiteSkin, replacing any file of that name, then
              // unpacked into SiteSkin/{new ID}/.
              FileUp.PostedFile.SaveAs(LocalFile);
              string[] PkgFileArr = new string[] { LocalFile, LocalPath + oSiteSkin.SiteSkinID + "\\" };
              UnZipFloClass oZipFlo = new UnZipFloClass();
              oZipFlo.unZipFile(PkgFileArr[0], PkgFileArr[1]);
              // The connection string comes from the MainBaseConn entry in configuration.
              DoInputSQL(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, LocalPath + oSiteSkin.SiteSkinID + "\\Skin.sql", oSiteSkin.SiteSkinID);
              oStringHelper.MessageID = 51;
              Response.Redirect("SiteSkinItem.aspx?MessageId=" + oStringHelper.MessageID);
          }
      }

      /// <summary>
      /// 文档脚本拆分方法
      /// </summary>
      /// <param name="SqlScript"> 脚本名 </param>
      /// <returns>ArrayList集合，返回拆分后的SQL语句数组集合 </returns>
      private ArrayList GetSqlList(string SqlScript, int SiteSkinID)
      {
          // A missing script writes an error message and ends the response instead of returning a
          // list.
          if (!File.Exists(SqlScript))
          {
              Response.Write("抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！");
              Response.End();
          }
          // 读取文件方式
          StreamReader objReader = File.OpenText(SqlScript);
          // 返回保存SQL语句行的集合
          ArrayList seqline = new ArrayList();
          string sMainSql = "";
          string sTmpline = "";
          // Blank lines are skipped, a line that is exactly "GO" closes the current batch, and
          // every other line has its placeholders replaced and is appended with CRLF; "TRUNCATE
          // TABLE [CssItem]", "GO", "INSERT ...", "GO" gives two batches.
          while (objReader.Peek() > -1)
          {
              sTmpline = objReader.ReadLine();
              if (sTmpline == "")
              {
              }
              else if (sTmpline != "GO")
              {
                  // @SiteSkinID is replaced before @SiteSkinImg; neither token contains the other,
                  // so the order does not change the result.
                  sTmpline=sTmpline.Replace("@SiteSkinID",SiteSkinID.ToString());
                  sTmpline = sTmpline.Replace("@SiteSkinImg", "/SiteSkin/" + SiteSkinID + "/");
                  sMainSql += sTmpline;
                  sMainSql += "\r\n";
              }
              else
              {
                  seqline.Add(sMainSql);
                  sMainSql = "";
              }
          }
          // Text after the last GO still forms a final batch.
          if (sMainSql.Trim() != "")
          {
              seqline.Add(sMainSql);
          }
          objReader.Close();
          return seqline;
      }
      /// 将数据库架构文件输入到数据库中
      /// <param name="DBConn">数据库连接.</param>
      /// <param name="SqlFile">脚本文件名.</param>
      private void DoInputSQL(string DBConn, string SqlFile, int SiteSkinID)
      {
          SqlHelper MyData = new SqlHelper();
          // Batches run one by one in file order; the first failure writes its message and ends
          // the response, and this method does not undo the batches that already ran.
          ArrayList sqllist = GetSqlList(SqlFile, SiteSkinID);
          //执行所有SQL语句
          foreach (string strsql in sqllist)
          {
              try
              {
                  MyData.ExecuteNonQuery(DBConn, CommandType.Text, strsql);
              }
              catch (Exception ex)
              {
                  //发送错误消息
                  Response.Write("抱歉，发生错误：" + ex.Message);
                  Response.End();
              }
          }

      }
      /// <summary>
      /// A failed lookup is swallowed and leaves SkinName as it was.
      /// </summary>
      private void BindSiteSkin(int SiteSkinID)
      {
          SiteSkin oSiteSkin = new SiteSkin();
          SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
          try
          {
              oSiteSkin = oSiteSkinCollection.SiteSkin(SiteSkinID);
              SkinName = oSiteSkin.SkinName;
          }
          catch
          {
          }
      }
  }
}
