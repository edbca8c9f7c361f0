/*
 * Web user control for adding, editing and deleting uploaded site files, each tied to a web item
 * chosen from a drop-down. Page_Load reads the query string: WebItemID preselects an item,
 * UpdateID switches to edit mode and loads the record, and DelID deletes the record and its files
 * and then redirects. Each upload is saved under /Main/SiteFile/ in a folder built from the record
 * ID by GetFullUri(id, 2000), named "<id>.<ext>". For jpg, gif, bmp and png uploads, DoCut also
 * writes a 100x100 centre-cropped JPEG named "<id>_s.jpg". Both buttons finish by redirecting with
 * a MessageId code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public partial class BasicMgt_SiteFileUp_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        IOHelper oIOHelper = new IOHelper();

        /// <summary>
        /// Shared record: on add it starts empty and Add fills in its ID; in edit mode GetInfo
        /// replaces it with the stored record, which btnUpdate_Click then modifies and saves.
        /// </summary>
        SiteFile oSiteFile = new SiteFile();
        SiteFileCollection oSiteFileCollection = new SiteFileCollection();
        DataTable dtWebItem = new DataTable();

        public string FileExt;//文件扩展名
        /// <summary>
        /// Stays 0 unless UpdateID is in the query string; btnUpdate_Click uses it both for the
        /// file name and in its redirect.
        /// </summary>
        private int UpdateID;//更改的ID
        public string ImgUrl;
        /// <summary>
        /// Defaults to 0 when the query string has no WebItemID, so the redirects then carry
        /// WebItemID=0.
        /// </summary>
        private int WebItemID;

        protected DropDownList ddlWebItemID;
        protected TextBox txtImgName;
        protected RequiredFieldValidator RtxtImgName0;
        protected RegularExpressionValidator EtxtImgName1;
        protected HtmlInputFile FileImg;
        protected Button btnSend;
        protected Button btnUpdate;

        //页面装载
        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is bound only on the first request; on postbacks view state restores its
            // items, and rebinding would reset the user's selection to the first item.
            if (!IsPostBack)
            {
                CtrlBind();
            }

            if (Request.QueryString["WebItemID"] != null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
                // The preselection also runs only on the first request, so a choice the user posts
                // back is kept.
                if (!IsPostBack)
                {
                    ddlWebItemID.ClearSelection();
                    for (int i = 0; i < ddlWebItemID.Items.Count; i++)
                    {
                        if (ddlWebItemID.Items[i].Value == WebItemID.ToString())
                        {
                            ddlWebItemID.Items[i].Selected = true;
                            break;
                        }
                    }
                }
            }

            // GetInfo runs on postbacks too, because button click handlers run after Page_Load and
            // btnUpdate_Click depends on oSiteFile already holding the stored record.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            // WebItemID has already been parsed at this point, so the redirect returns to the list
            // filtered by the same item.
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;//删除信息
                Response.Redirect("SiteFileList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
            }
        }

        //绑定信息
        private void GetInfo(int UpdateID)
        {
            oSiteFile = oSiteFileCollection.SiteFile(UpdateID);
            int SiteFileID = UpdateID;
            FileExt = oSiteFile.FileExt;
            // For ID 5 with extension jpg, this gives "/Main/SiteFile/" + GetFullUri(5, 2000) +
            // "/5.jpg".
            ImgUrl = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "." + 
                oSiteFile.FileExt;
            // The form fields are filled only on the first load, so values the user edits are not
            // overwritten when the form posts back.
            if (!IsPostBack)
            {
                txtImgName.Text = oStringHelper.GetString(oSiteFile.ImgName);
                ddlWebItemID.ClearSelection();
                for (int i = 0; i < ddlWebItemID.Items.Count; i++)
                {
                    if (ddlWebItemID.Items[i].Value == oSiteFile.WebItemID.ToString())
                    {
                        ddlWebItemID.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        //新增
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // If no file is posted, nothing is stored and code 51 is still set.
                if (FileImg.PostedFile.ContentLength > 0)
                {
                    string full_name = FileImg.PostedFile.FileName;
                    // Takes the text after the last dot and lower-cases it: "Photo.JPG" gives
                    // LastIndexOf 5, Remove(0, 6) leaves "jpg". With no dot, LastIndexOf is -1, so
                    // Remove(0, 0) keeps the whole name.
                    string extention = full_name.Remove(0, full_name.LastIndexOf(".") + 1).ToLower();//扩展名
                    oSiteFile.ImgName = oStringHelper.PutString(txtImgName.Text);
                    oSiteFile.FileExt = extention;
                    oSiteFile.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
                    // The check comes before Add, so a rejected extension creates no record; the
                    // exception falls to the catch, which sets code 1.
                    if (!IsAllowedExt(extention)) throw new ArgumentException();
                    // Add is called by ref and fills in SiteFileID, which the folder and file
                    // names below depend on.
                    oSiteFileCollection.Add(ref oSiteFile);
                    int SiteFileID = oSiteFile.SiteFileID;
                    string FilePath = Server.MapPath("/Main/") + "\\SiteFile\\" + oIOHelper.GetFullUri(SiteFileID, 2000);//上传文件夹
                    oIOHelper.ExDir(FilePath);
                    string FileUri = FilePath + SiteFileID + "." + oSiteFile.FileExt;
                    string NewFileUri = FilePath + SiteFileID + "_s.jpg";//缩略图
                    FileImg.PostedFile.SaveAs(FileUri);
                    // Only these four extensions get a thumbnail; other allowed files are saved
                    // without one.
                    if (extention == "jpg" || extention == "gif" || extention == "bmp" || extention == "png")
                    {
                        DoCut(FileUri, NewFileUri, 100, 100);//缩图
                    }
                }
                oStringHelper.MessageID = 51;//新增信息
            }
            catch
            {
                // Any failure, including a rejected extension, ends here. The redirect sits
                // outside the try, so the exception Response.Redirect uses to end the response is
                // not caught.
                oStringHelper.MessageID = 1;//发生未知错误
            }
            Response.Redirect("SiteFileList.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
        }

        //更改
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                #region 更改信息

                if (FileImg.PostedFile.ContentLength > 0)
                {
                    string full_name = FileImg.PostedFile.FileName;
                    string extention = full_name.Remove(0, full_name.LastIndexOf(".") + 1).ToLower();//扩展名
                    oSiteFile.ImgName = oStringHelper.PutString(txtImgName.Text);
                    oSiteFile.FileExt = extention;
                    oSiteFile.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
                    if (!IsAllowedExt(extention)) throw new ArgumentException();
                    oSiteFileCollection.Update(oSiteFile);
                    // Uses UpdateID, the same ID GetInfo loaded, so the new upload is saved under
                    // that record's name and overwrites a file with the same extension.
                    int SiteFileID = UpdateID;
                    string FilePath = Server.MapPath("/Main/") + "\\SiteFile\\" + oIOHelper.GetFullUri(SiteFileID, 2000);//上传文件夹
                    oIOHelper.ExDir(FilePath);
                    string FileUri = FilePath + SiteFileID + "." + oSiteFile.FileExt;
                    string NewFileUri = FilePath + SiteFileID + "_s.jpg";//缩略图
                    FileImg.PostedFile.SaveAs(FileUri);
                    if (extention == "jpg" || extention == "gif" || extention == "bmp" || extention == "png")
                    {
                        DoCut(FileUri, NewFileUri, 100, 100);//缩图
                    }
                }
                else
                {
                    // With no file posted, only the name and item are changed; the extension and
                    // the stored file stay as they were.
                    oSiteFile.ImgName = oStringHelper.PutString(txtImgName.Text);
                    oSiteFile.WebItemID = int.Parse(ddlWebItemID.SelectedItem.Value);
                    oSiteFileCollection.Update(oSiteFile);
                }

                #endregion
                oStringHelper.MessageID = 52;//更改信息
            }
            catch
            {
                oStringHelper.MessageID = 1;//发生未知错误
            }
            // Returns to the edit page for the same record instead of the list.
            Response.Redirect("SiteFileUp.aspx?MessageId=" + oStringHelper.MessageID + "&UpdateID=" + UpdateID + "&WebItemID=" + WebItemID);
        }

        //删除
        private void DoDel(int DelID)
        {
            // The record is read before it is deleted, because its FileExt is needed to build the
            // file name.
            oSiteFile = oSiteFileCollection.SiteFile(DelID);
            oSiteFileCollection.Delete(DelID);
            int SiteFileID = DelID;
            string FilePath = Server.MapPath("/Main/") + "\\SiteFile\\" + oIOHelper.GetFullUri(SiteFileID, 2000);//上传文件夹
            string FileUri = FilePath + SiteFileID + "." + oSiteFile.FileExt;
            string NewFileUri = FilePath + SiteFileID + "_s.jpg";//缩略图
            // Both Exists checks let a record whose file or thumbnail was never written be deleted
            // without an error.
            if (System.IO.File.Exists(FileUri))
            {
                System.IO.File.Delete(FileUri);
            }
            if (System.IO.File.Exists(NewFileUri))
            {
                System.IO.File.Delete(NewFileUri);
            }
        }

        //绑定下拉列表
        private void CtrlBind()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            DataTable dtWebItem = oWebItemCollection.ListWebItemCache();
            ddlWebItemID.DataSource = dtWebItem;
            ddlWebItemID.DataTextField = "ItemName";
            ddlWebItemID.DataValueField = "WebItemID";
            ddlWebItemID.DataBind();
            // Added after DataBind so it stays at the top with value 0, and it is selected by
            // default.
            ddlWebItemID.Items.Insert(0, new ListItem("系统", "0"));
            ddlWebItemID.Items[0].Selected = true;
        }

        //检查扩展名
        private bool IsAllowedExt(string ext)
        {
            // Only lower-case ASCII letters and digits pass, so names with dots, slashes or spaces
            // are rejected. An empty extension passes the loop and is not in the list below, so it
            // is allowed.
            foreach (char c in ext)
            {
                if (!((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9'))) return false;
            }
            string[] blocked = { "asp", "aspx", "asa", "asax", "ascx", "ashx", "asmx", "axd", "cdx", "cer", "config", "cs", "cshtml", "vb", "vbhtml", "master", "svc", "soap", "rem", "xamlx", "shtml", "shtm", "stm", "htr", "idc", "htaccess" };
            // The match is exact, and works here because ext is already lower-cased by the
            // callers.
            return Array.IndexOf(blocked, ext) < 0;
        }

        //生成图像,缩图
        private void DoCut(string FileUri, string NewFileUri, int Width, int Height)
        {
            FileUri = FileUri.Replace("\\", "/"); NewFileUri = NewFileUri.Replace("\\", "/"); // libgdiplus reads the path itself, without Mono's backslash mapping
            System.Drawing.Bitmap bit = new System.Drawing.Bitmap(FileUri);
            int OldWidth = bit.Width;
            int OldHeight = bit.Height;
            //设定图像大小
            int[] sizeImg = GetImgSize(OldWidth, OldHeight, Width, Height);
            // The canvas always has the target size; the part of the source chosen by GetImgSize
            // is stretched to fill it.
            System.Drawing.Image iSource = new System.Drawing.Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(iSource);
            g.Clear(System.Drawing.Color.White);             //清除画布,背景设置为白色  
            // The source rectangle is a centred crop with the target's aspect ratio, so the
            // thumbnail is not distorted.
            System.Drawing.Rectangle ir_Source = new System.Drawing.Rectangle(sizeImg[0], sizeImg[1], sizeImg[2], sizeImg[3]);
            System.Drawing.Rectangle ir = new System.Drawing.Rectangle(0, 0, Width, Height);
            g.DrawImage(iSource, 0, 0);
            g.DrawImage(bit, ir, ir_Source, System.Drawing.GraphicsUnit.Pixel);
            // Saved as JPEG whatever the source format; the objects are disposed only after the
            // save, since Save still needs the canvas.
            iSource.Save(NewFileUri, System.Drawing.Imaging.ImageFormat.Jpeg);
            bit.Dispose();
            g.Dispose();
            iSource.Dispose();
        }

        //缩图定位
        private Int32[] GetImgSize(int OldWidth, int OldHeight, int Width, int Height)
        {
            // Target ratios: for 100x100, 100 * 0.1 / 100 * 10 = 1.0, so both scales are 1.
            float scaleH = (float)(Height * 0.1 / Width * 10);//新图比例
            float scaleW = (float)(Width * 0.1 / Height * 10);
            int WidthNew = 0;
            int HeightNew = 0;
            int XNew = 0;
            int YNew = 0;
            // Landscape 400x300 to 100x100: WidthNew = 300, HeightNew = 300, XNew = 50, YNew = 0.
            // Portrait 300x400: WidthNew = 300, HeightNew = 300, YNew = 50. A square image takes
            // the else branch with zero offsets.
            if (OldWidth > OldHeight)
            {
                WidthNew = (int)(OldHeight / scaleH);
                HeightNew = OldHeight;
                YNew = 0;
                XNew = (OldWidth - WidthNew) / 2;
            }
            else
            {
                WidthNew = OldWidth;
                HeightNew = (int)(OldWidth / scaleW);
                YNew = (OldHeight - HeightNew) / 2;
                XNew = 0;
            }
            // The order X, Y, width, height matches the Rectangle constructor that DoCut calls.
            Int32[] imgsize = { XNew, YNew, WidthNew, HeightNew };
            return imgsize;
        }
    }
}
