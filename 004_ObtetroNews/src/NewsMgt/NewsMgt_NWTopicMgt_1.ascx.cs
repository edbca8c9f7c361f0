/*
 * Implements the admin form for topics in one news category, which is required as the NWSortID
 * query value. Page_Load loads the category, clears cached counts for its path, and then acts on
 * query keys: UpdateID puts the form into edit mode, and single or comma-list IDs soft-delete,
 * restore or hard-delete topics. DNOrdID and UPOrdID adjust list order. Every action ends with a
 * redirect to NWTopicList.aspx. The Send and Update buttons copy the form into the shared oNWTopic
 * through SetAddInfo or SetUpdInfo, save it, and then call UpImg to store an uploaded image.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.App_Code;
using Obtetro.News.HelperCode;

namespace Obtetro.News.NewsMgt
{
    public partial class NewsMgt_NWTopicMgt_1 : System.Web.UI.UserControl
    {
        protected Label lblNWSortID;
        protected TextBox txtCaption;
        protected TextBox txtVCaption;
        protected TextBox txtIntro;
        protected TextBox txtMatter;
        protected TextBox txtPostTime;
        protected TextBox txtAuthor;
        protected TextBox txtComeFrom;
        protected RadioButtonList rblStatus;
        protected TextBox txtTAG;
        protected TextBox txtGoUrl;
        protected TextBox txtListOrder;
        protected HtmlInputFile FileImg;
        protected Button btnSend;
        protected Button btnUpdate;
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Shared by GetInfo, the Set methods, the delete helpers and the click handlers. Its state
        /// therefore depends on which of them ran earlier in the same request.
        /// </summary>
        NWTopic oNWTopic = new NWTopic();
        NWTopicCollection oNWTopicCollection = new NWTopicCollection();

        private int NWSortID;
        private string SortPath;
        private string VMatter;
        private int UserInfoID;
        public string ImgExt;
        private int BrowseCon;
        private int IsDel;
        public int UpdateID;

        /// <summary>
        /// Physical base folder for topic images. It is only set when NWSortID is present and is
        /// used by UpImg.
        /// </summary>
        private string FileClip;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["NWSortID"] != null)
            {
                NWSortID = int.Parse(Request.QueryString["NWSortID"]);

                NWSort oNWSort = new NWSort();
                NWSortCollection oNWSortCollection = new NWSortCollection();
                oNWSort = oNWSortCollection.NWSort(NWSortID);

                this.lblNWSortID.Text = oNWSort.SortName;
                SortPath = oNWSort.SortPath;

                //清理緩存
                Cache.Remove("TtlCon" + Obtetro.News.HelperCode.SiteHelper.GetSiteBasic(5) + "_" + SortPath);
                // Clears the cache entry for each ancestor path. For SortPath "0,1,5,8,", Split
                // gives 5 parts, so the loop runs twice and removes keys ending in "0,1,5," and
                // "0,1,".
                if (SortPath.Split(',').Length > (1 + 2))
                {
                    string chkSortPath = SortPath;
                    for (int i = 0; i < SortPath.Split(',').Length - (1 + 2); i++)
                    {
                        // Each pass trims two characters: one single-character ID and its comma.
                        chkSortPath = chkSortPath.Remove(chkSortPath.Length - 2, 2);
                        Cache.Remove("TtlCon" + Obtetro.News.HelperCode.SiteHelper.GetSiteBasic(5) + "_" + chkSortPath);
                    }
                }//end 清理緩存

                FileClip = Server.MapPath("/News\\") + "\\NewsImg\\";
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Response.Redirect ends the request, so nothing below runs without NWSortID.
                Response.Redirect("/News/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //登錄者ID
            UserInfoID = GetUserInfoID();

            // CtrlBind has an empty body, so this call currently does nothing.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            // Runs on postbacks too, so that UpdateID is set and oNWTopic is loaded before
            // btnUpdate_Click runs. GetInfo itself only fills the controls on the first load, so
            // posted edits are not overwritten.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                this.btnSend.Visible = false;
                this.btnUpdate.Visible = true;
                GetInfo(UpdateID);

            }
            // Each action branch below ends in a redirect, so only the first matching query key
            // takes effect.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);

                oStringHelper.MessageID = 53;
                // Session["P"] carries the list page back; if it is null, the concatenation adds
                // nothing after "P=".
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);

                oStringHelper.MessageID = 56;
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }

            if (Request.QueryString["PreDelIDs"] != null)
            {
                string DelIDs = Request.QueryString["PreDelIDs"];
                // The ID list is expected to end with a separator, which is dropped before
                // splitting: "3,7,12," becomes three IDs. An empty value makes Remove throw.
                DelIDs = DelIDs.Remove(DelIDs.Length - 1, 1);
                string[] s = DelIDs.Split(',');

                for (int i = 0; i < s.Length; i++)
                {
                    int PreDelID = int.Parse(s[i]);
                    DoPreDel(PreDelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }

            if (Request.QueryString["NoDelIDs"] != null)
            {
                string DelIDs = Request.QueryString["NoDelIDs"];
                DelIDs = DelIDs.Remove(DelIDs.Length - 1, 1);
                string[] s = DelIDs.Split(',');

                for (int i = 0; i < s.Length; i++)
                {
                    int NoDelID = int.Parse(s[i]);
                    DoNoDel(NoDelID);
                }

                oStringHelper.MessageID = 56;
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }

            if (Request.QueryString["DelIDs"] != null)
            {
                string DelIDs = Request.QueryString["DelIDs"];
                DelIDs = DelIDs.Remove(DelIDs.Length - 1, 1);
                string[] s = DelIDs.Split(',');

                for (int i = 0; i < s.Length; i++)
                {
                    int DelID = int.Parse(s[i]);
                    DoDel(DelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }

            if (Request.QueryString["DNOrdID"] != null)
            {
                int TopUpdateID = int.Parse(Request.QueryString["DNOrdID"]);
                int TopOrderMode = -1;
                // Passes order mode -1 to UpdNWTopicOrd for the topic.
                oNWTopicCollection.UpdNWTopicOrd(TopUpdateID, TopOrderMode);

                oStringHelper.MessageID = 52;
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }

            if (Request.QueryString["UPOrdID"] != null)
            {
                int TopUpdateID = int.Parse(Request.QueryString["UPOrdID"]);
                int TopOrderMode = 1;
                // GetInfo is called here only to load oNWTopic so its ListOrder can be checked.
                GetInfo(TopUpdateID);
                // The update call runs only when ListOrder is negative. With ListOrder 0, 0+1 > 0
                // holds and nothing is saved; with -2, UpdNWTopicOrd is called with mode 1.
                if (oNWTopic.ListOrder + 1 > 0)
                {
                    TopOrderMode = 0;
                }
                else
                {
                    oNWTopicCollection.UpdNWTopicOrd(TopUpdateID, TopOrderMode);
                }

                oStringHelper.MessageID = 52;
                Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            // Always reloads oNWTopic, even on postback, so that fields SetUpdInfo does not touch
            // keep their stored values.
            oNWTopic = oNWTopicCollection.NWTopic(UpdateID);

            if (!IsPostBack)
            {
                this.txtCaption.Text = oStringHelper.GetString(oNWTopic.Caption);
                this.txtVCaption.Text = oStringHelper.GetString(oNWTopic.VCaption);
                this.txtIntro.Text = oStringHelper.GetString(oNWTopic.Intro);
                this.txtMatter.Text = oStringHelper.GetString(oNWTopic.Matter);
                this.txtPostTime.Text = oNWTopic.PostTime.ToShortDateString();

                this.txtAuthor.Text = oStringHelper.GetString(oNWTopic.Author);
                this.txtComeFrom.Text = oStringHelper.GetString(oNWTopic.ComeFrom);
                this.txtTAG.Text = oStringHelper.GetString(oNWTopic.TAG);

                // Selects the first item whose value equals the stored Status text; if none
                // matches, no item is selected.
                this.rblStatus.ClearSelection();
                for (int i = 0; i < this.rblStatus.Items.Count; i++)
                {
                    if (this.rblStatus.Items[i].Value == oNWTopic.Status.ToString())
                    {
                        this.rblStatus.Items[i].Selected = true;
                        break;
                    }
                }

                this.txtGoUrl.Text = oStringHelper.GetString(oNWTopic.GoUrl);
                this.txtListOrder.Text = oNWTopic.ListOrder.ToString();

                // Public so the markup can show the current image.
                ImgExt = oNWTopic.ImgExt;
            }

        }


        //設定新增参数
        private void SetAddInfo()
        {
            oNWTopic.NWSortID = NWSortID;
            oNWTopic.SortPath = SortPath;
            oNWTopic.Caption = oStringHelper.PutString(this.txtCaption.Text);
            oNWTopic.VCaption = oStringHelper.PutString(this.txtVCaption.Text);

            String Word = this.txtMatter.Text;
            // Order matters here: the second replacement strips the semicolon from "&nbsp;", so
            // the third replacement also turns "<P>&nbsp;</P>" into "<BR />".
            Word = Word.Replace(@"<P></P>", @"<BR />");
            Word = Word.Replace(@"&nbsp;", @"&nbsp");
            Word = Word.Replace(@"<P>&nbsp</P>", @"<BR />");
            oNWTopic.Matter = Word;


            // Non-greedy tag stripping: "<b>Hi</b> there" becomes "Hi there". The result is passed
            // through FormatString with 3800.
            string VMatter = System.Text.RegularExpressions.Regex.Replace(Word, @"(<.*?>)", "");
            VMatter = oStringHelper.FormatString(VMatter, 3800, "");
            oNWTopic.VMatter = VMatter;

            // An empty intro is derived from the tag-free text through FormatString with 400;
            // otherwise the typed intro is used as entered.
            if (this.txtIntro.Text == "")
            {
                oNWTopic.Intro = oStringHelper.FormatString(VMatter, 400, "");
            }
            else
            {
                oNWTopic.Intro = this.txtIntro.Text;
            }
            // Strips any "&nbsp" sequence from the intro, whether derived or typed.
            oNWTopic.Intro = oNWTopic.Intro.Replace(@"&nbsp", "");
            
            oNWTopic.UserInfoID = UserInfoID;

            try
            {
                // An empty or unparseable date falls back to today's date.
                oNWTopic.PostTime = DateTime.Parse(this.txtPostTime.Text);
            }
            catch
            {
                oNWTopic.PostTime = DateTime.Today;
            }
            // A new topic starts without an image; UpImg records the extension afterwards if a
            // file was posted.
            oNWTopic.ImgExt = "";
            oNWTopic.Author = oStringHelper.PutString(this.txtAuthor.Text);
            oNWTopic.ComeFrom = oStringHelper.PutString(this.txtComeFrom.Text);
            // If no status is selected, SelectedItem.Value throws and btnSend_Click's catch sets
            // message 1.
            oNWTopic.Status = byte.Parse(this.rblStatus.SelectedItem.Value); //can be null
            oNWTopic.TAG = this.txtTAG.Text;

            // New topics start with browse count 0, list order 0 and IsDel 0.
            oNWTopic.BrowseCon = 0;
            oNWTopic.GoUrl = oStringHelper.PutString(this.txtGoUrl.Text);
            oNWTopic.ListOrder = 0;
            oNWTopic.IsDel = 0;
        }

        //設定更新參數
        private void SetUpdInfo()
        {
            // ImgExt, BrowseCon and IsDel are not set here, so they keep the values GetInfo loaded
            // from the stored topic.
            oNWTopic.NWSortID = NWSortID;
            oNWTopic.SortPath = SortPath;
            oNWTopic.Caption = oStringHelper.PutString(this.txtCaption.Text);
            oNWTopic.VCaption = oStringHelper.PutString(this.txtVCaption.Text);

            String Word = this.txtMatter.Text;
            Word = Word.Replace(@"<P></P>", @"<BR />");
            Word = Word.Replace(@"&nbsp;", @"&nbsp");
            Word = Word.Replace(@"<P>&nbsp</P>", @"<BR />");
            oNWTopic.Matter = Word;



            string VMatter = System.Text.RegularExpressions.Regex.Replace(Word, @"(<.*?>)", "");
            VMatter = oStringHelper.FormatString(VMatter, 3800, "");
            oNWTopic.VMatter = VMatter;

            // Unlike an add, an empty intro is saved as empty rather than derived from the body
            // text.
            oNWTopic.Intro = this.txtIntro.Text;
            oNWTopic.Intro = oNWTopic.Intro.Replace(@"&nbsp", "");

            oNWTopic.UserInfoID = UserInfoID;

            try
            {
                oNWTopic.PostTime = DateTime.Parse(this.txtPostTime.Text);
            }
            catch
            {
                oNWTopic.PostTime = DateTime.Today;
            }
            oNWTopic.Author = oStringHelper.PutString(this.txtAuthor.Text);
            oNWTopic.ComeFrom = oStringHelper.PutString(this.txtComeFrom.Text);
            oNWTopic.Status = byte.Parse(this.rblStatus.SelectedItem.Value); //can be null
            // TAG goes through PutString here, while SetAddInfo stores the raw text.
            oNWTopic.TAG = oStringHelper.PutString(this.txtTAG.Text);

            oNWTopic.GoUrl = oStringHelper.PutString(this.txtGoUrl.Text);

            // A non-numeric order falls back to 0.
            try
            {
                oNWTopic.ListOrder = int.Parse(this.txtListOrder.Text);
            }
            catch
            {
                oNWTopic.ListOrder = 0;
            }
            // Positive values are clamped, so the saved order is always zero or negative: "5"
            // becomes 0, and "-3" stays -3.
            if (oNWTopic.ListOrder > 0)
            {
                oNWTopic.ListOrder = 0;
            }
        }

        //傳送
        protected void btnSend_Click(object sender, EventArgs e)
        {
            // Any exception from building, saving or uploading sets message 1; the redirect below
            // runs in both cases.
            try
            {
                SetAddInfo();
                // Passed by ref; the NWTopicID read from oNWTopic after this call is the ID UpImg
                // uses for the image.
                oNWTopicCollection.Add(ref oNWTopic);

                //上傳檔案
                UpImg(oNWTopic.NWTopicID);

                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("NWTopicList.aspx?MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
        }

        //更新
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // UpdateID comes from the query string that Page_Load parsed earlier in this
                // request.
                oNWTopic.NWTopicID = UpdateID;
                oNWTopicCollection.UpdNWTopicMgt(oNWTopic);

                //上傳檔案
                UpImg(oNWTopic.NWTopicID);

                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            Response.Redirect("NWTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&NWSortID=" + NWSortID);
        }

        //上傳檔案
        private void UpImg(int NWTopicID)
        {
            IOHelper oIOHelper = new IOHelper();

            // Acts only when a non-empty file was posted. It checks the extension, creates the
            // folder FileClip plus GetFullUri(NWTopicID, 1000), saves the file to the mode-1 path
            // from GetNWTopicImg, and then stores the extension with UpdNWTopicImg.
            if (FileImg.PostedFile.ContentLength > 0)
            {
                //取得副檔名
                string FileName = FileImg.PostedFile.FileName;
                // Drops any client-side folder part: "C:\pics\a.b.png" becomes "a.b.png".
                string nFileName = FileName.Remove(0, FileName.LastIndexOf("\\") + 1);
                // Keeps the text after the last dot, giving "png". A name with no dot is kept
                // whole.
                string FileExt = nFileName.Remove(0, nFileName.LastIndexOf(".") + 1);

                // Extensions outside the jpg, gif, png list redirect back to the form before
                // anything is saved.
                if (!oIOHelper.ChkFileExt("jpg,gif,png", FileExt))
                {
                    oStringHelper.MessageID = 31;
                    oStringHelper.MessWord = "jpg,gif,png";
                    Response.Redirect("NWTopicMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&NWSortID=" + NWSortID);
                }

                //建立路徑
                oIOHelper.ExDir(FileClip + oIOHelper.GetFullUri(NWTopicID, 1000));

                //取得路徑+檔名
                string DestFileName = oNWTopicCollection.GetNWTopicImg(NWTopicID, FileExt, 1);

                //上傳
                FileImg.PostedFile.SaveAs(DestFileName);

                //更新進DB
                oNWTopicCollection.UpdNWTopicImg(NWTopicID, FileExt);
            }
        }

        //刪除
        private void DoDel(int DelID)
        {
            // The topic is read before its row is deleted, because its ImgExt is needed to locate
            // the image file afterwards.
            oNWTopic = oNWTopicCollection.NWTopic(DelID);
            oNWTopicCollection.Delete(DelID);

            string NewsImgPath = oNWTopicCollection.GetNWTopicImg(DelID, oNWTopic.ImgExt, 1);
            // A missing image file is skipped rather than treated as an error.
            if (System.IO.File.Exists(NewsImgPath))
            {
                System.IO.File.Delete(NewsImgPath);
            }

            //更新新鮮事
            NWCreamCollection oNWCreamCollection = new NWCreamCollection();
            // Also removes the topic's entries through NWCreamCollection.
            oNWCreamCollection.DelNWCreamByTopic(DelID);
        }

        //預刪除
        private void DoPreDel(int PreDelID)
        {
            oNWTopic.NWTopicID = PreDelID;
            // Soft delete: IsDel is set to the current user's ID, which is 0 when the session has
            // none.
            oNWTopic.IsDel = UserInfoID;
            // Only NWTopicID and IsDel are set on the shared object before PreDelete is called.
            oNWTopicCollection.PreDelete(oNWTopic);
        }
        //預還原
        private void DoNoDel(int NoDelID)
        {
            oNWTopic.NWTopicID = NoDelID;
            // Restore reuses PreDelete with IsDel set to 0.
            oNWTopic.IsDel = 0;
            oNWTopicCollection.PreDelete(oNWTopic);
        }


        //建立清單
        private void CtrlBind()
        {
        }

        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                // The cast throws if the session value is not an int.
                UserInfoID = (int)Session["UserInfoID"];
            }
            // Without a session value, this returns the field's current value, which is 0 unless
            // set earlier.
            return UserInfoID;
        }

        /// <summary>
        /// Called from the markup; it asks GetNWTopicImg for mode 0, while file operations in this
        /// class use mode 1.
        /// </summary>
        public string GetNWTopicImg(int NWTopicID, string FileExt)
        {
            return oNWTopicCollection.GetNWTopicImg(NWTopicID, FileExt, 0);
        }
    }
}
