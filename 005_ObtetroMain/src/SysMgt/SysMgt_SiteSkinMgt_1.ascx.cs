/*
 * Manages site skins: it adds and edits a skin's name, version and list order, uploads its two
 * sample images, and handles soft delete, undo, hard delete and reordering requested through the
 * query string. Page_Load fills the order dropdown on a first visit, enters edit mode for
 * UpdateID, reads the logged-in user ID, then performs whichever action its query key names and
 * redirects. Images are saved under /Main/SiteSkin/<id>/ as Sample_B and Sample_T with the
 * uploaded extension, which is also stored on the skin and used to rebuild their URLs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysMgt
{
    public partial class SysMgt_SiteSkinMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private SiteSkin oSiteSkin = new SiteSkin();
        private SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
        /// <summary>
        /// ImgExt, BigImgUri and TinyImgUri are filled only by GetInfo on a first edit visit and
        /// stay null on every other request.
        /// </summary>
        public string ImgExt;
        private byte IsDefault;
        private int IsDel;
        public int UpdateID;
        public string BigImgUri;
        public string TinyImgUri;

        /// <summary>
        /// Stays 0 when the session has no UserInfoID, because GetUserInfoID only overwrites it
        /// when that value is present.
        /// </summary>
        private int UserInfoID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                CtrlBind();
            }

            //获取修改ID
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true; ;
                GetInfo(UpdateID);
            }

            // Must run before the PreDelID branch, which records this ID as the deleting user.
            UserInfoID = GetUserInfoID();

            //获取临时删除ID
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);

                // DoPreDel and DoNoDel both call PreDelete, setting IsDel to the user ID or to 0.
                // A soft delete with no logged-in user therefore writes the same 0 as an undo.
                DoPreDel(PreDelID);
                
                oStringHelper.MessageID = 53;
                Response.Redirect("SiteSkinList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //获取不删除ID
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);

                DoNoDel(NoDelID);
                
                oStringHelper.MessageID = 56;
                Response.Redirect("SiteSkinList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //获取删除ID
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);

                DoDel(DelID);
                oStringHelper.MessageID = 53;
                // Unlike the other actions, this one redirects to the skin item page by absolute
                // path.
                Response.Redirect("/Main/BasicMgt/SiteSkinItem.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //获取下降排序ID
            if (Request.QueryString["DNOrdID"] != null)
            {
                int SiteSkinID = int.Parse(Request.QueryString["DNOrdID"]);
                // The only difference between the two reorder branches is the value passed: -1 for
                // DNOrdID and 1 for UPOrdID.
                int ListOrder = -1;
                oSiteSkinCollection.UpdSiteSkinOrd(SiteSkinID,ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteSkinList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            //获取上升排序ID
            if (Request.QueryString["UPOrdID"] != null)
            {
                int SiteSkinID = int.Parse(Request.QueryString["UPOrdID"]);
                int ListOrder = 1;
                oSiteSkinCollection.UpdSiteSkinOrd(SiteSkinID,ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("SiteSkinList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }
        

        private void GetInfo(int UpdateID)
        {
            oSiteSkin = oSiteSkinCollection.SiteSkin(UpdateID);
            if (!IsPostBack)
            {
                txtSkinName.Text = oStringHelper.GetString(oSiteSkin.SkinName);
                txtSkinVersion.Text = oStringHelper.GetString(oSiteSkin.SkinVersion);

                //编号
                ddlListOrder.ClearSelection();
                // CtrlBind has already selected item 0, hence the ClearSelection above; a
                // DropDownList with two selected items throws when rendered. IndexOf finds an item
                // only when both its text and value match the stored order. An order outside 0 to
                // the row count, say 9 with five skins, is not found, so it is inserted at the top
                // and selected.
                int index = ddlListOrder.Items.IndexOf(new ListItem(oSiteSkin.ListOrder.ToString(), oSiteSkin.ListOrder.ToString()));
                if (index != -1)
                {
                    ddlListOrder.Items[index].Selected = true;
                }
                else
                {
                    ddlListOrder.Items.Insert(0, new ListItem(oSiteSkin.ListOrder.ToString(), oSiteSkin.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }

                ImgExt = oSiteSkin.ImgExt;
                // Rebuilds the URLs that UpImg writes to: UpdateID 7 with ImgExt "jpg" gives
                // /Main/SiteSkin/7/Sample_B.jpg. Both URLs share the single stored extension.
                BigImgUri = "/Main/SiteSkin/" + UpdateID + "/Sample_B." + oSiteSkin.ImgExt;
                TinyImgUri = "/Main/SiteSkin/" + UpdateID + "/Sample_T." + oSiteSkin.ImgExt;
            }
        }

        private void SetAddInfo()
        {
            oSiteSkin.SkinName = oStringHelper.PutString(txtSkinName.Text);
            oSiteSkin.SkinVersion = oStringHelper.PutString(txtSkinVersion.Text);
            // A new skin starts with no image extension, not default, not deleted and order 0; an
            // extension is stored only if UpImg receives a file.
            oSiteSkin.ImgExt = "";
            oSiteSkin.IsDefault = 0;
            oSiteSkin.IsDel = 0;
            oSiteSkin.ListOrder = 0;
        }

        private void SetUpdInfo()
        {
            oSiteSkin.SkinName = oStringHelper.PutString(txtSkinName.Text);
            oSiteSkin.SkinVersion = oStringHelper.PutString(txtSkinVersion.Text);
            // UpdSiteSkinMgt sends only name, version and order, and the order here comes from the
            // dropdown's selected value.
            oSiteSkin.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                oSiteSkinCollection.Add(ref oSiteSkin);
                // SetAddInfo never sets SiteSkinID, so the image folder uses whatever ID Add
                // leaves on the instance it passes back by ref.
                UpImg(oSiteSkin.SiteSkinID);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("SiteSkinList.aspx?MessageId=" + oStringHelper.MessageID);

        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                oSiteSkin.SiteSkinID = UpdateID;
                oSiteSkinCollection.UpdSiteSkinMgt(oSiteSkin.SiteSkinID, oSiteSkin.SkinName, oSiteSkin.SkinVersion, oSiteSkin.ListOrder);
                UpImg(oSiteSkin.SiteSkinID);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("SiteSkinList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void UpImg(int SiteSkinID)
        {

            IOHelper oIOHelper = new IOHelper();

            // Nothing happens when neither input carries content. Each image is checked and saved
            // on its own, so one can be replaced without the other.
            if (BigFileImg.PostedFile.ContentLength > 0 || TinyFileImg.PostedFile.ContentLength > 0)
            {
                //检查文件格式正确性
                if (BigFileImg.PostedFile.ContentLength > 0)
                {
                    string BigFileName = BigFileImg.PostedFile.FileName;
                    // The extension is everything after the last dot, so "skin.v2.jpg" gives
                    // "jpg". A name with no dot gives LastIndexOf -1, then Remove(0, 0), and so
                    // the whole name.
                    string ext1 = BigFileName.Remove(0, BigFileName.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("jpg", ext1))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "jpg";
                        Response.Redirect("/Main/BasicMgt/CssImgUp.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }

                    // The folder is named by the skin ID and ends with a backslash so the file
                    // name can be appended directly; ExDir is called on that path before SaveAs
                    // writes there.
                    string BigDirPath = Server.MapPath("/Main/SiteSkin/") + SiteSkinID + "\\";
                    oIOHelper.ExDir(BigDirPath);

                    string BigFilePath = BigDirPath + "Sample_B." + ext1;
                    // Each upload overwrites the skin's single ImgExt. When both files are sent,
                    // the tiny image's extension is stored last, and GetInfo uses it for both
                    // URLs.
                    oSiteSkinCollection.UpdSiteSkinImgExt(SiteSkinID, ext1);
                    BigFileImg.PostedFile.SaveAs(BigFilePath);
                }


                if (TinyFileImg.PostedFile.ContentLength > 0)
                {
                    string TinyFileName = TinyFileImg.PostedFile.FileName;
                    string ext2 = TinyFileName.Remove(0, TinyFileName.LastIndexOf(".") + 1);
                    if (!oIOHelper.ChkFileExt("jpg", ext2))
                    {
                        oStringHelper.MessageID = 22;
                        oStringHelper.MessWord = "jpg";
                        Response.Redirect("/Main/BasicMgt/CssImgUp.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                    }

                    string TinyDirPath = Server.MapPath("/Main/SiteSkin/") + SiteSkinID + "\\";
                    oIOHelper.ExDir(TinyDirPath);

                    string TinyFilePath = TinyDirPath + "Sample_T." + ext2;
                    oSiteSkinCollection.UpdSiteSkinImgExt(SiteSkinID, ext2);
                    TinyFileImg.PostedFile.SaveAs(TinyFilePath);
                }
            }
        }

        private void DoDel(int DelID)
        {
            oSiteSkinCollection.Delete(DelID);
            CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();
            // Property rows tied to the skin are removed by skin ID right after the skin itself is
            // deleted.
            oCssItemPropertyCollection.DelCssItemPropertyBySkin(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            oSiteSkin.SiteSkinID = PreDelID;
            // IsDel holds the acting user's ID as the soft-delete mark; only SiteSkinID and IsDel
            // are set on the shared instance before PreDelete.
            oSiteSkin.IsDel = UserInfoID;
            oSiteSkinCollection.PreDelete(oSiteSkin);
        }

        private void DoNoDel(int NoDelID)
        {
            oSiteSkin.SiteSkinID = NoDelID;
            oSiteSkin.IsDel = 0;
            oSiteSkinCollection.PreDelete(oSiteSkin);
        }

        private void CtrlBind()
        {
            //编号
            SiteSkinCollection oSkinCollection = new SiteSkinCollection();
            int RowsCount = oSkinCollection.SiteSkins().Rows.Count;
            // The array has one slot more than the row count, with slot 0 left at 0, so the
            // dropdown lists 0 to RowsCount. Three skins give 0, 1, 2, 3, and 0 is preselected.
            int[] arr = new int[RowsCount + 1];
            for (int i = 1; i <= RowsCount; i++)
            {
                arr[i] = i;
            }
            ddlListOrder.DataSource = arr;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;

        }


        private int GetUserInfoID()
        {
            //获取编号
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            return UserInfoID;
        }
    }
}
