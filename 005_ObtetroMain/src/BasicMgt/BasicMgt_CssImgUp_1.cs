/*
 * Replaces or blanks one image slot in a stored CSS property of a site skin, and lets the admin
 * download the current image. Page_Load reads the property ID, the slot index k and the old image
 * path from the query string on every request. The button handlers run after Page_Load in the page
 * lifecycle, so they rely on those fields already being set. Both the upload and the blanking path
 * save a file named {property}_{k}.{ext} in the skin's folder and rewrite slot k of the
 * comma-separated CodeValue to point at it. They then store the value and regenerate main.css when
 * the skin is the default one.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using System.IO;
using Obtetro.Main.SysCode;
namespace Obtetro.Main.BasicMgt
{
  public partial  class BasicMgt_CssImgUp_1 : System.Web.UI.UserControl
  {
      protected HtmlInputFile FileImg;
      public StringHelper oStringHelper = new StringHelper();
      IOHelper oIOHelper = new IOHelper();
      CssItemProperty oCssItemProperty = new CssItemProperty();
      CssItemPropertyCollection oCssItemPropertyCollection =new CssItemPropertyCollection ();
      WebItemCollection oWebItemCollection = new WebItemCollection();
      public string ImgUrl;
      public string OldImgUrl;
      private int CssItemPropertyID;
      /// <summary>
      /// Index into the comma-separated CodeValue list that selects which value the image replaces;
      /// it is also part of the saved file name.
      /// </summary>
      private int k;
      /// <summary>
      /// Comma-separated CSS values as loaded; each handler splits them, swaps slot k and saves the
      /// joined string.
      /// </summary>
      private string CodeValue;
      public string ImgName;
      /// <summary>
      /// Skin that owns the property; it selects the folder SiteSkin/{SiteSkinID}/ and decides
      /// whether main.css is rebuilt.
      /// </summary>
      private int SiteSkinID;
       protected void Page_Load(object sender, EventArgs e)
      {
          // All three parameters must be present; otherwise the fields keep their defaults and no
          // property is loaded.
          if (Request.QueryString["img"] != null
                  && Request.QueryString["c"] != null
                  && Request.QueryString["k"] != null)
          {
              // Path of the current image under /Styles; btnImgDown later prefixes it with /Main,
              // so img=Blue/bg.gif is served from /Main/Styles/Blue/bg.gif.
              OldImgUrl = "/Styles/" + Request.QueryString["img"];
              ImgName = HttpUtility.HtmlEncode(Request.QueryString["imgname"]);
              // int.Parse throws on non-numeric input, and these two parses run before the try
              // block.
              CssItemPropertyID = int.Parse(Request.QueryString["c"]);
              k = int.Parse(Request.QueryString["k"]);
              try
              {
                  // Any failure loading the property, such as an unknown ID, sends the user back
                  // with message 10; Response.Redirect ends the response, so the remaining fields
                  // stay unset.
                  oCssItemProperty = oCssItemPropertyCollection.CssItemProperty(CssItemPropertyID);
                  CodeValue = oCssItemProperty.CodeValue;
                  SiteSkinID = oCssItemProperty.SiteSkinID;
              }
              catch
              {
                  oStringHelper.MessageID = 10;
                  Response.Redirect("CssImgUp.aspx?MessageId=" + oStringHelper.MessageID);
              }
          }
      }
      /// <summary>
      /// 上传图片
      /// </summary>
      protected void btnSend_Click(object sender, EventArgs e)
      {
          // A zero-length post means no file was chosen, and the handler then does nothing.
          if (FileImg.PostedFile.ContentLength > 0)
          {
              string FilePath = FileImg.PostedFile.FileName;
              // Takes the text after the last dot, so "C:\pics\bg.png" gives "png"; a name with no
              // dot yields the whole name as the extension.
              string FileExt = FilePath.Remove(0, FilePath.LastIndexOf(".") + 1);
              if (!oIOHelper.ChkFileExt("jpg,gif,bmp,png", FileExt))
              {
                  oStringHelper.MessageID = 22;
                  oStringHelper.MessWord = "jpg,gif,bmp,png";
                  // The redirect ends the response, so a rejected file is never saved.
                  Response.Redirect("CssImgUp.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
              }
              string LocalPath = Server.MapPath("/Main/SiteSkin/") +SiteSkinID+"/";
              oIOHelper.ExDir(LocalPath);
              // Property 12, slot 1 and a png give SiteSkin/{id}/12_1.png; any old file with that
              // name is removed first so the upload replaces it.
              string LocalFile = LocalPath + CssItemPropertyID + "_" + k + "." + FileExt;
              if (File.Exists(LocalFile))
              {
                  File.Delete(LocalFile);
              }
              FileImg.PostedFile.SaveAs(LocalFile);
              // With CodeValue "#fff,url(a.gif),no-repeat", k = 1, skin 3 and property 12, the
              // stored value becomes "#fff,url(../SiteSkin/3/12_1.png),no-repeat". A k outside the
              // list leaves every value unchanged, although the file is still saved.
              string[] CodeValueArr = CodeValue.Split(',');
              for (int CodeCount = 0; CodeCount < CodeValueArr.Length; CodeCount++)
              {
                  if (CodeCount == k)
                  {
                      CodeValueArr[CodeCount] = "url(../SiteSkin/"+SiteSkinID+"/" + CssItemPropertyID + "_" + k + "." + FileExt + ")";    
                  }
              }
            oCssItemPropertyCollection.UpdCssItemPropertyCodeValue (CssItemPropertyID,string.Join(",",CodeValueArr));
            // Only edits to the default skin are written into main.css; other skins change only in
            // the database.
            if (IsDefault(SiteSkinID))
               {
                   SetStyle(SiteSkinID);
               }
              oStringHelper.MessageID = 59;
              oStringHelper.MessWord = "样式图片";
              Response.Redirect("StyleMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&SiteSkinID=" + SiteSkinID);
          }
        }

      /// <summary>
      /// True only when the skin loads and its IsDefault is 1; a failed lookup counts as not
      /// default.
      /// </summary>
      private bool IsDefault(int SiteSkinID)
      {
          bool IsDefault = false;
          SiteSkin oSiteSkin = new SiteSkin();
          SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
          try
          {
              oSiteSkin = oSiteSkinCollection.SiteSkin(SiteSkinID);
              if (oSiteSkin.IsDefault == 1)
              {
                  IsDefault = true;
              }
              else
              {
                  IsDefault = false;
              }
          }
          catch
          {
              IsDefault = false;
          }
          return IsDefault;
      }
      protected void btnImgDown_Click(object sender, EventArgs e)
      {
          // GetFullPath resolves any .. segments in the requested path before the check, so the
          // prefix test sees the real target folder.
          string TempPath = Path.GetFullPath(Server.MapPath("/Main" + OldImgUrl));
          string BasePath = Path.GetFullPath(Server.MapPath("/Main/"));
          // A path outside the /Main folder, or a file that is not jpg, gif, bmp or png, gets an
          // empty response.
          if (!TempPath.StartsWith(BasePath, StringComparison.OrdinalIgnoreCase)
              || !oIOHelper.ChkFileExt("jpg,gif,bmp,png", Path.GetExtension(TempPath).TrimStart('.')))
          {
              return;
          }
          FileInfo TempFile = new FileInfo(TempPath);
          // Sent as an attachment with the URL-encoded file name so the browser downloads it;
          // Response.End stops the page markup from being appended to the file.
          Response.AddHeader("Content-Disposition", "attachment;filename=" +
                       HttpUtility.UrlEncode(TempFile.Name));
          Response.AddHeader("Content-Length", TempFile.Length.ToString());
          Response.ContentType = "APPLICATION/OCTET-STREAM";
          Response.WriteFile(TempFile.FullName);
          Response.End();
      }
      /// <summary>
      /// 生成默认样式
      /// </summary>
      private void SetStyle(int SiteSkinID)
      {
          // Rebuilds the whole stylesheet from every property of the skin: each row adds its
          // PropertyValue, some spaces, then its FormCode filled with the split CodeValue inside
          // braces.
          DataTable dtCssItemProperty = oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID);
          string FileLine = "";
          for (int RCount = 0; RCount < dtCssItemProperty.Rows.Count; RCount++)
          {
              int CssItemPropertyID =(int)dtCssItemProperty.Rows[RCount]["CssItemPropertyID"];
              string CodeValue=dtCssItemProperty .Rows[RCount]["CodeValue"].ToString ();
              string[] CodeValueArr;
              CodeValueArr = CodeValue.Split(',');
              FileLine += dtCssItemProperty.Rows[RCount]["PropertyValue"].ToString() + "      ";
              // Split always returns at least one element, so every row gets a brace block.
              if (CodeValueArr.Length > 0)
              {
                  // FormCode "background:{0} {1};" with CodeValue "url(x.gif),no-repeat" gives
                  // "{background:url(x.gif) no-repeat;}"; a placeholder index beyond the number of
                  // values makes string.Format throw.
                  FileLine += "{" + string.Format(dtCssItemProperty.Rows[RCount]["FormCode"].ToString(), CodeValueArr) + "}\r\n";
              }
          }
          DoCreatDefaultCSS(FileLine);
      }
      private void DoCreatDefaultCSS(string FileLine)
      {
          // main.css is deleted and written again in full as UTF-8, so it holds only what this
          // pass generated.
          string SkinPath = Server.MapPath("/Main/") + "\\Styles\\main.css";
          File.Delete(SkinPath);
          oIOHelper.WriteText(SkinPath,FileLine,"UTF-8" );
      }
      /// <summary>
      /// 清空图片
      /// </summary>
      protected void btnNone_Click(object sender, EventArgs e)
      {
          // Blanking uses the same file naming as upload but with a fixed .gif extension, and
          // copies none.gif into the slot.
          string LocalPath = Server.MapPath("/Main/SiteSkin/") + SiteSkinID + "/";
          oIOHelper.ExDir(LocalPath);
          string LocalFile = LocalPath + CssItemPropertyID + "_" + k + ".gif";
          string NonePath = Server.MapPath("/Main/Images/") + "none.gif";
          // File.Copy without an overwrite flag throws when the target exists, which is why the
          // old file is deleted first.
          if (File.Exists(LocalFile))
          {
              File.Delete(LocalFile);
          }
          File.Copy(NonePath, LocalFile);
          // Same slot rewrite as the upload, pointing slot k at the blank file, e.g.
          // "url(../SiteSkin/3/12_1.gif)".
          string[] CodeValueArr = CodeValue.Split(',');
          for (int CodeCount = 0; CodeCount < CodeValueArr.Length; CodeCount++)
          {
              if (CodeCount == k)
              {
                  CodeValueArr[CodeCount] = "url(../SiteSkin/" + SiteSkinID+"/"+CssItemPropertyID + "_" + k + ".gif)";
              }
          }
          oCssItemPropertyCollection.UpdCssItemPropertyCodeValue (CssItemPropertyID,string.Join(",",CodeValueArr));
          if (IsDefault(SiteSkinID))
          {
              SetStyle(SiteSkinID);
          }
          oStringHelper.MessageID = 57;
          oStringHelper.MessWord = "样式图片";
          Response.Redirect("StyleMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&SiteSkinID=" + SiteSkinID);
      }
  }
}
