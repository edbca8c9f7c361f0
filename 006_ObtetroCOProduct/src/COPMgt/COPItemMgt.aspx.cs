/*
 * Admin control for adding, editing, deleting and reordering product items in one category, driven
 * by query-string values and two buttons. Page_Load requires COPSortID, loads that category, and
 * removes cache entries keyed by its path. It then runs at most one action (soft delete, restore,
 * hard delete, single or batch, or an order move) and redirects to COPItemList.aspx. Otherwise it
 * prepares the form, switching to edit mode when UpdateID is given. The button handlers copy form
 * fields into the shared oCOPItem through SetAddInfo or SetUpdInfo and save it through
 * oCOPItemCollection, then UpImg stores any uploaded images under FileClip.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.COProduct.COPMgt
{
    /// <summary>
    /// Field values last for one request only; Page_Load must run before the click handlers,
    /// because they read COPSortID, SortPath, UpdateID and FileClip that Page_Load sets.
    /// </summary>
    public class COPMgt_COPItemMgt_1 : System.Web.UI.UserControl
    {
        protected Label lblCOPSortID;
        protected TextBox txtPDName;
        protected RequiredFieldValidator RtxtPDName0;
        protected RegularExpressionValidator EtxtPDName1;
        protected TextBox txtPDText;
        protected TextBox txtMemo;
        protected RegularExpressionValidator EtxtMemo1;
        protected TextBox txtPDDate;
        protected TextBox txtPrice;
        protected TextBox txtPMPrice;
        protected HtmlInputFile TinyImg;
        protected HtmlInputFile BigImg;
        protected TextBox txtListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        public HelperCode.StringHelper oStringHelper = new HelperCode.StringHelper();
        /// <summary>
        /// One item object is shared by GetInfo, SetAddInfo, SetUpdInfo, DoDel and the soft-delete
        /// helpers, so each of them overwrites what the previous one left in it.
        /// </summary>
        App_Code.COPItem oCOPItem = new App_Code.COPItem();
        App_Code.COPItemCollection oCOPItemCollection = new App_Code.COPItemCollection();

        public int COPItemID;
        public int COPSortID;

        private string PDIntro;
        private DateTime PDDate;
        private int IsDel;

        /// <summary>
        /// Stays 0 unless the UpdateID query value is present; btnUpdate_Click saves under this id.
        /// </summary>
        public int UpdateID;
        public string SortPath;

        private int UserInfoID = 0;

        /// <summary>
        /// Filled by GetInfo from the stored record in edit mode; both stay empty while adding.
        /// </summary>
        public string FileExt = "";
        public string TinyFileExt = "";

        /// <summary>
        /// Physical image folder, set only when COPSortID is present; UpImg builds save paths from
        /// it.
        /// </summary>
        private string FileClip;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["COPSortID"] != null)
            {
                // int.Parse throws on a non-numeric value, so a malformed COPSortID fails the
                // request instead of redirecting.
                COPSortID = int.Parse(Request.QueryString["COPSortID"]);

                App_Code.COPSort oCOPSort = new App_Code.COPSort();
                App_Code.COPSortCollection oCOPSortCollection = new App_Code.COPSortCollection();

                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                lblCOPSortID.Text = HttpUtility.HtmlEncode(oCOPSort.SortName);
                SortPath = oCOPSort.SortPath;

                // Drops the cache entry for this category's own path under the current site key.
                Cache.Remove("TtlCon" + HelperCode.SiteHelper.GetSiteBasic(5) + "_" + SortPath);

                // Also drops the entries for shorter paths by cutting two characters per step; for
                // "0,1,4,9" (4 parts) the loop runs once, removes "0,1,4", and works as shown only
                // when each segment is one character.
                if (SortPath.Split(',').Length > 3)
                {
                    string tmpPath = SortPath;
                    for (int i = 0; i < SortPath.Split(',').Length - 3; i++)
                    {
                        tmpPath = tmpPath.Remove(tmpPath.Length - 2, 2);
                        Cache.Remove("TtlCon" + HelperCode.SiteHelper.GetSiteBasic(5) + "_" + tmpPath);

                    }
                }


                // The folder is resolved here because the click handlers, which run after
                // Page_Load, need it for UpImg.
                FileClip = Server.MapPath("/COProduct/ItemImg/");
            }
            else
            {
                // Without a category nothing else can work, and Response.Redirect ends the request
                // here.
                oStringHelper.MessageID = 4;
                Response.Redirect("/COProduct/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Each action branch ends with a redirect, which stops the request, so only the first
            // matching query value is handled.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);

                oStringHelper.MessageID = 53;
                // Session["P"] is passed back so the list returns to the page the user came from.
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);

                oStringHelper.MessageID = 56;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            if (Request.QueryString["PreDelIDs"] != null)
            {
                string IDs = Request.QueryString["PreDelIDs"];
                // The id list must end with one separator, e.g. "3,7," becomes "3,7" and then ids
                // 3 and 7; an empty value makes Remove throw.
                IDs = IDs.Remove(IDs.Length - 1, 1);

                string[] SID;
                SID = IDs.Split(',');

                for (int i = 0; i < SID.Length; i++)
                {
                    int PreDelID = int.Parse(SID[i]);
                    DoPreDel(PreDelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            if (Request.QueryString["NoDelIDs"] != null)
            {
                string IDs = Request.QueryString["NoDelIDs"];
                IDs = IDs.Remove(IDs.Length - 1, 1);

                string[] SID;
                SID = IDs.Split(',');

                for (int i = 0; i < SID.Length; i++)
                {
                    int NoDelID = int.Parse(SID[i]);
                    DoNoDel(NoDelID);
                }

                oStringHelper.MessageID = 56;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            if (Request.QueryString["DelIDs"] != null)
            {
                string IDs = Request.QueryString["DelIDs"];
                IDs = IDs.Remove(IDs.Length - 1, 1);

                string[] SID;
                SID = IDs.Split(',');

                for (int i = 0; i < SID.Length; i++)
                {
                    int DelID = int.Parse(SID[i]);
                    DoDel(DelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            // Moving down passes -1 to UpdCOPItemOrd with no range check here.
            if (Request.QueryString["DNOrdID"] != null)
            {
                int COPItemID = int.Parse(Request.QueryString["DNOrdID"]);
                int UpOrDown = -1;

                oCOPItemCollection.UpdCOPItemOrd(COPItemID, UpOrDown);

                oStringHelper.MessageID = 52;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int COPItemID = int.Parse(Request.QueryString["UPOrdID"]);
                int UpOrDown = 1;
                // Loads the item first so its current ListOrder decides the move; GetInfo also
                // fills the form on a first load, which the redirect below discards.
                GetInfo(COPItemID);
                // Orders are kept at 0 or below (see SetUpdInfo), with 0 as the top. An item at
                // ListOrder 0 is left unchanged, while one at -2 gets UpdCOPItemOrd(id, 1).
                if ((oCOPItem.ListOrder + 1) > 0)
                {
                    UpOrDown = 0;
                }
                else
                {
                    oCOPItemCollection.UpdCOPItemOrd(COPItemID, UpOrDown);
                }

                oStringHelper.MessageID = 52;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }


            if (!IsPostBack)
                CtrlBind();

            // Reads the signed-in user id from session, leaving 0 when none is stored.
            UserInfoID = GetUserInfoID();

            // In edit mode the add button is hidden and the form is filled from the stored record.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);

                //信息初始化
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

        }

        /// <summary>
        /// Loads the record into the shared oCOPItem and copies its image extensions into the
        /// public fields on every request, postbacks included.
        /// </summary>
        private void GetInfo(int UpdateID)
        {
            oCOPItem = oCOPItemCollection.COPItem(UpdateID);

            FileExt = oCOPItem.FileExt;
            TinyFileExt = oCOPItem.TinyFileExt;


            // Filling the boxes only on the first load keeps the user's posted edits from being
            // replaced by stored values.
            if (!IsPostBack)
            {
                txtPDName.Text = oStringHelper.GetString(oCOPItem.PDName);
                txtPDText.Text = oStringHelper.GetString(oCOPItem.PDText);
                txtMemo.Text = oCOPItem.Memo;
                txtPDDate.Text = oCOPItem.PDDate.ToShortDateString();
                txtPrice.Text = oCOPItem.Price.ToString();
                txtPMPrice.Text = oCOPItem.PMPrice.ToString();
                txtListOrder.Text = oCOPItem.ListOrder.ToString();

            }
        }

        /// <summary>
        /// Builds a new item from the form; used only by btnSend_Click before Add.
        /// </summary>
        private void SetAddInfo()
        {
            //栏目属性
            oCOPItem.COPSortID = COPSortID;
            oCOPItem.SortPath = SortPath;


            //获得产品属性
            oCOPItem.PDName = oStringHelper.PutString(txtPDName.Text);

            string PDText = txtPDText.Text;
            // Empty paragraphs become line breaks, and "&nbsp;" loses its semicolon so the Memo
            // step below can strip the "&nbsp" tokens.
            PDText = PDText.Replace("<P></P>", "<BR />");
            PDText = PDText.Replace("&nbsp;", "&nbsp");
            oCOPItem.PDText = PDText;

            //将产品内容的所有tag标签过滤生成产品简述/////////////////////////
            string PDIntro = System.Text.RegularExpressions.Regex.Replace(PDText, @"(<.*?>)", "");
            // The lazy pattern above removes each tag on its own, so "<b>Tea</b> cup" gives "Tea
            // cup"; that plain text then goes through FormatString with 3800 to form the intro.
            PDIntro = oStringHelper.FormatString(PDIntro, 3800, "");
            oCOPItem.PDIntro = PDIntro;

            // A price that double.Parse rejects (empty text included) sends the user back to the
            // list with message 404 instead of saving.
            try
            {
                oCOPItem.Price = Double.Parse(txtPrice.Text);
            }
            catch
            {
                oStringHelper.MessageID = 404;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            try
            {
                oCOPItem.PMPrice = Double.Parse(txtPMPrice.Text);
            }
            catch
            {
                oStringHelper.MessageID = 404;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            // An empty or unparsable date is stored as 1900-1-1 rather than failing the save.
            if (txtPDDate.Text == "")
            {
                oCOPItem.PDDate = DateTime.Parse("1900-1-1");
            }
            else
            {
                try
                {
                    oCOPItem.PDDate = DateTime.Parse(txtPDDate.Text);
                }
                catch
                {
                    oCOPItem.PDDate = DateTime.Parse("1900-1-1");
                }
            }

            // An empty memo is built from the plain-text intro through FormatString with 400.
            if (txtMemo.Text == "")
            {
                oCOPItem.Memo = oStringHelper.FormatString(PDIntro, 400, "");
            }
            else
            {
                oCOPItem.Memo = txtMemo.Text;
            }

            // Removes the "&nbsp" tokens left by the earlier replacement, e.g. "a&nbsp;b" becomes
            // "a&nbspb" in the text and "ab" in the memo.
            oCOPItem.Memo = oCOPItem.Memo.Replace("&nbsp", "");


            // New items start not deleted, at the top order, and with no image extensions; UpImg
            // records extensions once the item has an id.
            oCOPItem.IsDel = 0;
            oCOPItem.ListOrder = 0;

            oCOPItem.FileExt = "";
            oCOPItem.TinyFileExt = "";

        }

        /// <summary>
        /// Same mapping as SetAddInfo except that SortPath is not set and ListOrder comes from the
        /// form; the caller sets COPItemID afterwards.
        /// </summary>
        private void SetUpdInfo()
        {
            //栏目属性
            oCOPItem.COPSortID = COPSortID;


            //获得产品属性
            oCOPItem.PDName = oStringHelper.PutString(txtPDName.Text);

            string PDText = txtPDText.Text;
            PDText = PDText.Replace("<P></P>", "<BR />");
            PDText = PDText.Replace("&nbsp;", "&nbsp");
            oCOPItem.PDText = PDText;

            //将产品内容的所有tag标签过滤生成产品简述/////////////////////////
            string PDIntro = System.Text.RegularExpressions.Regex.Replace(PDText, @"(<.*?>)", "");
            PDIntro = oStringHelper.FormatString(PDIntro, 3800, "");
            oCOPItem.PDIntro = PDIntro;
            oCOPItem.PDIntro = PDIntro;

            try
            {
                oCOPItem.Price = Double.Parse(txtPrice.Text);
            }
            catch
            {
                oStringHelper.MessageID = 404;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            try
            {
                oCOPItem.PMPrice = Double.Parse(txtPMPrice.Text);
            }
            catch
            {
                oStringHelper.MessageID = 404;
                Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
            }

            if (txtPDDate.Text == "")
            {
                oCOPItem.PDDate = DateTime.Parse("1900-1-1");
            }
            else
            {

                try
                {
                    oCOPItem.PDDate = DateTime.Parse(txtPDDate.Text);
                }
                catch
                {
                    oCOPItem.PDDate = DateTime.Parse("1900-1-1");
                }
            }

            if (txtMemo.Text == "")
            {
                oCOPItem.Memo = oStringHelper.FormatString(PDIntro, 400, "");
            }
            else
            {
                oCOPItem.Memo = txtMemo.Text;
            }

            oCOPItem.Memo = oCOPItem.Memo.Replace("&nbsp", "");
            oCOPItem.FileExt = "";
            oCOPItem.TinyFileExt = "";

            // Non-numeric order text falls back to 0.
            try
            {
                oCOPItem.ListOrder = int.Parse(txtListOrder.Text);
            }
            catch
            {
                oCOPItem.ListOrder = 0;
            }

            // Positive values are clamped to 0, so "5" is saved as 0 and "-3" stays -3, keeping
            // every order at 0 or below.
            if (oCOPItem.ListOrder > 0)
            {
                oCOPItem.ListOrder = 0;
            }
        }

        /// <summary>
        /// Adds the item, then uploads images; any exception gives message 1, and the list redirect
        /// drops the page value.
        /// </summary>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                // Passed by ref so Add can update the object; UpImg then reads oCOPItem.COPItemID
                // to name the image files, so images must follow the insert.
                oCOPItemCollection.Add(ref oCOPItem);
                UpImg(oCOPItem.COPItemID);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("COPItemList.aspx?MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);

        }

        /// <summary>
        /// Depends on Page_Load having read UpdateID from the query string on this postback; with
        /// no UpdateID it stays 0.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                oCOPItem.COPItemID = UpdateID;
                oCOPItemCollection.UpdCOPItemMgt(oCOPItem);
                UpImg(oCOPItem.COPItemID);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("COPItemList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&COPSortID=" + COPSortID);
        }

        /// <summary>
        /// Handles the small image (mode 1) and then the large image (mode 0); an empty input is
        /// skipped, so an existing image stays in place.
        /// </summary>
        private void UpImg(int COPItemID)
        {
            //处理图片
            HelperCode.IOHelper oIOHelper = new HelperCode.IOHelper();

            if (TinyImg.PostedFile.ContentLength > 0)
            {
                //取得上传的图象文件名称
                string strFileName = TinyImg.PostedFile.FileName;
                // Takes the text after the last backslash and then after the last dot, e.g.
                // "C:\pics\a.b.JPG" gives "a.b.JPG" and then "JPG"; a name without a dot yields
                // the whole name.
                string UploadFileName = strFileName.Remove(0, strFileName.LastIndexOf("\\") + 1);
                string FileExt = UploadFileName.Remove(0, UploadFileName.LastIndexOf(".") + 1);
                // A disallowed extension redirects back to this form with message 22 and the
                // allowed list, ending the request before anything is saved.
                if (!oIOHelper.ChkFileExt("jpg,gif,bmp,png", FileExt))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "jpg,gif,bmp,png";
                    Response.Redirect("COPItemMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&COPSortID=" + COPSortID);
                }

                // Makes sure the folder derived from the item id and 1000 exists before SaveAs
                // writes into it.
                oIOHelper.ExDir(FileClip + oIOHelper.GetFullUri(COPItemID, 1000));
                // Mode 1 is the small image; the fourth argument 1 is used wherever the path is
                // handed to the file system.
                string SaveFile = oCOPItemCollection.GetCOPItemImg(COPItemID, FileExt, 1, 1);
                TinyImg.PostedFile.SaveAs(SaveFile);
                oCOPItemCollection.UpdCOPItemTinyImg(COPItemID, FileExt);
            }
            if (BigImg.PostedFile.ContentLength > 0)
            {
                //取得上传的图象文件名称
                string strFileName = BigImg.PostedFile.FileName;
                string UploadFileName = strFileName.Remove(0, strFileName.LastIndexOf("\\") + 1);
                string FileExt = UploadFileName.Remove(0, UploadFileName.LastIndexOf(".") + 1);
                if (!oIOHelper.ChkFileExt("jpg,gif,bmp,png", FileExt))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "jpg,gif,bmp,png";
                    Response.Redirect("COPItemMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&COPSortID=" + COPSortID);
                }

                oIOHelper.ExDir(FileClip + oIOHelper.GetFullUri(COPItemID, 1000));
                // Mode 0 is the large image, saved under the same folder and then recorded through
                // UpdCOPItemImg.
                string SaveFile = oCOPItemCollection.GetCOPItemImg(COPItemID, FileExt, 0, 1);
                BigImg.PostedFile.SaveAs(SaveFile);
                oCOPItemCollection.UpdCOPItemImg(COPItemID, FileExt);
            }

        }

        /// <summary>
        /// The record is read before deletion because its stored extensions are needed to rebuild
        /// both image paths; File.Exists lets a missing file be skipped.
        /// </summary>
        private void DoDel(int DelID)
        {

            oCOPItem = oCOPItemCollection.COPItem(DelID);
            string UploadFileName1 = oCOPItemCollection.GetCOPItemImg(DelID, oCOPItem.FileExt, 0, 1);
            if (System.IO.File.Exists(UploadFileName1) == true)
            {
                //如果存在则，执行删除操作
                System.IO.File.Delete(UploadFileName1);
            }

            string UploadFileName2 = oCOPItemCollection.GetCOPItemImg(DelID, oCOPItem.TinyFileExt, 1, 1);
            if (System.IO.File.Exists(UploadFileName2) == true)
            {
                //如果存在则，执行删除操作
                System.IO.File.Delete(UploadFileName2);
            }

            // Deletes the item row only after both image files are handled.
            oCOPItemCollection.Delete(DelID);

            // Also removes the records tied to this item through the cream collection.
            App_Code.COPCreamCollection oCOPCreamCollection = new App_Code.COPCreamCollection();
            oCOPCreamCollection.DelCOPCreamByItem(DelID);

        }

        /// <summary>
        /// Soft delete: sets IsDel to 1 on the shared object and saves it through PreDelete, so the
        /// row and its images stay.
        /// </summary>
        private void DoPreDel(int PreDelID)
        {

            oCOPItem.COPItemID = PreDelID;
            oCOPItem.IsDel = 1;
            oCOPItemCollection.PreDelete(oCOPItem);

        }

        /// <summary>
        /// Restore: the same PreDelete call with IsDel set back to 0.
        /// </summary>
        private void DoNoDel(int NoDelID)
        {

            oCOPItem.COPItemID = NoDelID;
            oCOPItem.IsDel = 0;
            oCOPItemCollection.PreDelete(oCOPItem);

        }


        private void CtrlBind()
        {

        }

        /// <summary>
        /// Keeps the current value, initially 0, when the session has no id; the cast throws if the
        /// session holds a non-int.
        /// </summary>
        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];

            }
            return UserInfoID;
        }

        //Load时判断是否存在大图文件
        public bool IsImg(int UpdateID, string FileExt)
        {
            // Checks only the large image (mode 0), using the file-system path form (fourth
            // argument 1).
            if (System.IO.File.Exists(oCOPItemCollection.GetCOPItemImg(UpdateID, FileExt, 0, 1)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes 0 as the fourth argument, unlike the save and delete paths, which pass 1.
        /// </summary>
        public string GetCOPItemImg(int COPItemID, string ImgExt, byte ImgMode)
        {
            return oCOPItemCollection.GetCOPItemImg(COPItemID, ImgExt, ImgMode, 0);
        }
    }
}
