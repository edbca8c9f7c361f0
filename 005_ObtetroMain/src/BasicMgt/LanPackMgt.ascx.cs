/*
 * Adds, edits, deletes, reorders, activates, uploads and downloads language packs for one project.
 * Every request first resolves the project folder from WebItemID and, when LanPackID is given, the
 * pack's XML name; the import and download handlers later build paths from these fields. The
 * one-shot actions DelID, DNOrdID, UPOrdID and UseID are read in Page_Load, and each ends in a
 * redirect, so at most one of them runs. UpdateID switches the form to edit mode, and both save
 * buttons go through SetInfo, which copies the form into the shared oLanPack.
 */
using System;
using System.IO;
using Obtetro.Main.HelperCode;
using Obtetro.Main;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_LanPackMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public int LanPackID;
        public int UpdateID;
        public int WebItemID;
        public string ItemName;
        public string LanName;
        private string XmlName;
        public string DownFile;
        private string ItemClip;
        private LanPack oLanPack = new LanPack();
        private LanPackCollection oLanPackCollection = new LanPackCollection();
        private IOHelper oIOHelper = new IOHelper();
        protected System.Web.UI.HtmlControls.HtmlInputFile FileUp;
        protected System.Web.UI.WebControls.Button btnImport;
        protected System.Web.UI.WebControls.TextBox txtLanName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtLanName0;
        protected System.Web.UI.WebControls.TextBox txtXmlName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RtxtXmlName0;
        protected System.Web.UI.WebControls.DropDownList ddlListOrder;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnDownLoad;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The order dropdown is built only on the first load, so a postback does not rebuild
            // it and replace the user's selection.
            if (!IsPostBack)
            {
                CtrlBind();
            }
            // Runs on every request, postbacks included, because the import and download handlers
            // use the ItemClip set here. An absent WebItemID is treated as 0, which falls back to
            // the Main folder when no project row has that ID.
            if (Request.QueryString["WebItemID"]!=null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
                GetItemInfo(WebItemID);
            }
            else
            {
                WebItemID = 0;
                GetItemInfo(WebItemID);
            }

            if (Request.QueryString["LanPackID"]!=null)
            {
                LanPackID = int.Parse(Request.QueryString["LanPackID"]);
                // Fills LanName and XmlName. XmlName decides the file name that an import writes
                // to.
                BindLanPack(LanPackID);
            }
            if (Request.QueryString["DownFile"]!=null)
            {
                DownFile=Request.QueryString["DownFile"];
            }
            if (Request.QueryString["DelID"]!=null)
            {
                int webitemid;
                webitemid = int.Parse(Request.QueryString["DelID"]);
                // The value is a language pack ID despite the variable name. The pack is loaded
                // first so that one with IsUse 1 is refused with message 29, and that redirect
                // ends the request before DoDel.
                oLanPack = oLanPackCollection.LanPack(webitemid);
                if (oLanPack.IsUse == 1)
                {
                    oStringHelper.MessageID = 29;
                    Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
                }
                DoDel(webitemid);//删除
                oStringHelper.MessageID = 53;
                Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
            if (Request.QueryString["DNOrdID"]!=null)
            {
                LanPackID = int.Parse(Request.QueryString["DNOrdID"]);
                int ordid = -1;
                // The direction is passed as -1 here and as 1 for UPOrdID; how the order moves is
                // left to UpdLanPackOrd.
                oLanPackCollection.UpdLanPackOrd(LanPackID, ordid);
                oStringHelper.MessageID = 52;
                Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
            if (Request.QueryString["UPOrdID"]!=null)
            {
                LanPackID = int.Parse(Request.QueryString["UPOrdID"]);
                int ordid = 1;
                oLanPackCollection.UpdLanPackOrd(LanPackID, ordid);
                oStringHelper.MessageID = 52;
                Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
            if (Request.QueryString["UseID"]!=null)
            {
                LanPackID = int.Parse(Request.QueryString["UseID"]);
                // The LanPack cache entry is cleared only after the in-use flag is written, so
                // whatever refills it sees the newly activated pack.
                oLanPackCollection.UpdLanPackUse(LanPackID, 1);
                Cachehelper oCachehelper = new Cachehelper();
                oCachehelper.DoCacheClearItem("LanPack");//默认语言包的删除
                oStringHelper.MessageID = 57;
                Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
            //更新
            if (Request.QueryString["UpdateID"]!=null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                // Edit mode. UpdateID is re-read on the postback, which is how btnUpdate_Click
                // knows which pack to save.
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
        }

        protected void btnImport_Click(object sender, EventArgs e)
        {
            // A zero-length upload does nothing, and the page simply renders again without a
            // redirect.
            if (FileUp.PostedFile.ContentLength > 0)
            {
                string FileName;
                string FileNameOnly;
                string ExtName;
                FileName = FileUp.PostedFile.FileName;
                FileNameOnly = FileName.Remove(0, FileName.LastIndexOf("\\") + 1);
                FileNameOnly = FileNameOnly.Remove(FileNameOnly.IndexOf("."), FileNameOnly.Length - FileNameOnly.IndexOf("."));
                //获取后缀名
                ExtName = FileName.Remove(0, FileName.LastIndexOf(".") + 1);
                // The extension is the text after the last dot of the client file name; for
                // example, C:\docs\en.xml gives xml. Anything ChkFileExt rejects for xml redirects
                // back with message 22.
                if (!oIOHelper.ChkFileExt("xml", ExtName))//判断上传文件是否符合
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "xml";
                    Response.Redirect("LanPackMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }
                //存储路径
                string item;
                // The target is <site root><ItemClip>\Language\<XmlName>.xml, so the pack's
                // recorded XML name decides the file, not the uploaded name.
                item = Server.MapPath("/") + ItemClip + "\\Language\\";
                oIOHelper.ExDir(item);
                string xmlFile;
                xmlFile = item + XmlName + ".xml";
                try
                {
                    // File.Delete does nothing when the file is absent. The catch therefore
                    // handles only a file that exists but cannot be removed, redirecting with
                    // message 30 before SaveAs runs.
                    File.Delete(xmlFile);
                }
                catch 
                {
                    oStringHelper.MessageID = 30;
                    Response.Redirect("LanPackMgt.aspx?MessageId=" + oStringHelper.MessageID);
                }

                FileUp.PostedFile.SaveAs(xmlFile);
                // The key is LanPack followed by the project ID, for example LanPack3 for
                // WebItemID 3. Removing it after SaveAs keeps a copy cached from the old file from
                // outliving the upload.
                Cache.Remove("LanPack" + WebItemID);
                oStringHelper.MessageID = 59;
                Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
        }

        private void BindLanPack(int LanPackID)
        {
            try
            {
                oLanPack = oLanPackCollection.LanPack(LanPackID);
                LanName = oLanPack.LanName;
                XmlName = oLanPack.XmlName;

            }
            catch 
            {
            }
        }

        private void GetItemInfo(int WebItemID)
        {
            //取得项目信息
            WebItemCollection oWebItemCollection = new WebItemCollection();
            // Reads the cached project list. When no row matches, the display name and the folder
            // fall back to fixed values, the folder being Main.
            System.Data.DataTable dt = oWebItemCollection.ListWebItemCache();
            System.Data.DataRow[] row = dt.Select("WebItemID=" + WebItemID, "");
            if (row.Length > 0)
            {
                ItemName = row[0]["ItemName"].ToString();
                ItemClip = row[0]["ItemClip"].ToString();
            }
            else
            {
                ItemName = "系统";
                ItemClip = "Main";
            }
        }

        private void DoDel(int DelID)
        {
            oLanPackCollection.Delete(DelID);
        }

        private void GetInfo(int UpdateID)
        {
            oLanPack = oLanPackCollection.LanPack(UpdateID);
            // The record is loaded on every request so that btnUpdate_Click starts from it. The
            // form is filled only on the first load, so edited values that come back on a postback
            // are not overwritten.
            if (!IsPostBack)
            {
                txtLanName.Text = oStringHelper.GetString(oLanPack.LanName);
                txtXmlName.Text = oStringHelper.GetString(oLanPack.XmlName);
                //顺序
                ddlListOrder.ClearSelection();
                // ListItem equality compares text and value, so this finds the option equal to the
                // stored order. An order outside the built range is inserted at the top and
                // selected, so the saved value still shows.
                int Index = ddlListOrder.Items.IndexOf(new System.Web.UI.WebControls.ListItem(oLanPack.ListOrder.ToString(), oLanPack.ListOrder.ToString()));
                if (Index != -1)
                {
                    ddlListOrder.Items[Index].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new System.Web.UI.WebControls.ListItem(oLanPack.ListOrder.ToString(), oLanPack.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }

        private void SetInfo()
        {
            oLanPack.LanName = oStringHelper.PutString(txtLanName.Text);
            oLanPack.XmlName = oStringHelper.PutString(txtXmlName.Text);
            // Every add or update resets IsUse to 0, so saving a pack clears its in-use flag until
            // a UseID request sets it again.
            oLanPack.IsUse = 0;
            oLanPack.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Any failure in SetInfo or Add becomes message 1. The redirect sits outside the
                // try, so it runs in both cases.
                oLanPackCollection.Add(ref oLanPack);
                oStringHelper.MessageID = 51;
            }
            catch 
            {
                oStringHelper.MessageID=1;
            }
            Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                oLanPack.LanPackID = UpdateID;
                oLanPackCollection.UpdLanPackMgt(oLanPack);
                oStringHelper.MessageID = 52;
            }
            catch 
            {
                oStringHelper.MessageID= 1;
            }
            Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void CtrlBind()
        {
            LanPackCollection oLanPackCollection = new LanPackCollection();
            int MaxNo;
            // Gives one option per existing pack plus a leading 0. For example, 3 packs give the
            // array {0,1,2,3}, because index 0 is never assigned, and the 0 option is preselected.
            MaxNo = oLanPackCollection.ListLanPackOrd().Rows.Count;
            int[] nos = new int[MaxNo+1];
            for (int i = 1; i <= MaxNo; i++)
            {
                nos[i] = i;
            }
            ddlListOrder.DataSource = nos;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }

        protected void btnDownLoad_Click(object sender, EventArgs e)
        {
            string item;
            item = Server.MapPath("/") + ItemClip + "\\Language\\";
            oIOHelper.ExDir(item);
            string xmlFile;
            // Path.GetFileName keeps only the last segment of DownFile before .xml is appended.
            // For example, DownFile en with ItemClip Main gives Main\Language\en.xml under the
            // root.
            xmlFile = item + Path.GetFileName(DownFile) + ".xml";
            if (File.Exists(xmlFile))
            {
                FileInfo DownloadFile = new FileInfo(xmlFile);
                // The name is URL-encoded for the header, and Response.End stops the page so no
                // markup follows the file bytes.
                this.Response.AddHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(DownloadFile.Name));
                this.Response.AddHeader("Content-Length", DownloadFile.Length.ToString());
                this.Response.ContentType = "APPLICATION/OCTET-STREAM";
                this.Response.WriteFile(DownloadFile.FullName);
                this.Response.End();
            }
            else
            {
                oStringHelper.MessageID = 10;
                Response.Redirect("LanPackList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }
    }
}
