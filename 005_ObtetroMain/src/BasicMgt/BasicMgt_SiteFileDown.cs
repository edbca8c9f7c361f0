/*
 * Streams a stored site file to the browser as a download, finding it from the SiteFileID and
 * FileExt query values. The file lies under /Main/SiteFile/, in a subfolder that
 * IOHelper.GetFullUri derives from the ID and 2000, and is named {SiteFileID}.{FileExt}.
 */
using System;
using System.IO ;
using System.Web;
using Obtetro.Main.HelperCode;
namespace Obtetro.Main.BasicMgt
{
  public partial  class BasicMgt_SiteFileDown : System.Web.UI.Page
  {

      protected void Page_Load(object sender, EventArgs e)
      {
          if (Request.QueryString["SiteFileID"] != null && Request.QueryString["FileExt"] != null)
          {
              int SiteFileID = int.Parse(Request.QueryString["SiteFileID"]);
              string FileExt = Request.QueryString["FileExt"];
              IOHelper oIOHelper = new IOHelper();
              string BasePath = Path.GetFullPath(Server.MapPath("/Main/SiteFile/"));
              // The trailing separator stops the prefix test from also accepting a sibling folder
              // such as SiteFileX.
              if (!BasePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
              {
                  BasePath += Path.DirectorySeparatorChar;
              }
              string LocalPath = Server.MapPath("/Main/SiteFile/") + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "." + FileExt;
              FileInfo TempFile = new FileInfo(LocalPath);
              // FullName is the normalized absolute path, so any .. segments in FileExt are
              // resolved before this comparison; a path that leaves the base folder gets an empty
              // response.
              if (!TempFile.FullName.StartsWith(BasePath, StringComparison.OrdinalIgnoreCase))
              {
                  return;
              }
              Response.AddHeader("Content-Disposition", "attachment;filename=" +
                           HttpUtility.UrlEncode(TempFile.Name));
              Response.AddHeader("Content-Length", TempFile.Length.ToString());
              Response.ContentType = "APPLICATION/OCTET-STREAM";
              Response.WriteFile(TempFile.FullName);
              Response.End();
          }
      }
  }
}
