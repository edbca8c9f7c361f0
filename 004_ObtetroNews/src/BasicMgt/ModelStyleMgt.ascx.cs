/*
 * Adds, edits and deletes one model style record from a user control. Page_Load reads two site
 * values and the query string: UpdateID switches to update mode and loads that record, and DelID
 * deletes a record and redirects. The add and update handlers copy the text boxes into the shared
 * oModelStyle field, store an optional GIF icon named after the style number, save the record and
 * redirect to the list page with a message number.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.SysCode;
using Obtetro.News.HelperCode;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;
namespace Obtetro.News.BasicMgt
{
    /// <summary>
    /// BasicMgt_ModelStyleMgt_1 的摘要说明
    /// 创建时间：2011-12-3
    /// </summary>
    public partial class BasicMgt_ModelStyleMgt_1 : System.Web.UI.UserControl
    {
        protected TextBox txtStyleNo;
        protected TextBox txtStyleCode;
        protected TextBox txtTableColumn;
        protected HtmlInputFile StyleIcon;
        protected Button btnSend;
        protected Button btnUpdate;
        public StringHelper oStringHelper = new StringHelper();//错误提示
        /// <summary>
        /// Shared by GetInfo and the click handlers; Page_Load runs before the click event, so on
        /// an update postback this already holds the stored record when SetInfo overwrites its
        /// fields.
        /// </summary>
        ModelStyle oModelStyle = new ModelStyle();
        ModelStyleCollection oModelStyleCollection = new ModelStyleCollection();
        public int WebItemID;//代码中使用
        public string ItemName;//代码中使用
        public int UpdateID;//代码中使用

        protected void Page_Load(object sender, EventArgs e)
        {
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            ItemName = SiteHelper.GetSiteBasic(6);
            if (Request.QueryString["UpdateID"] != null)
            {
                // int.Parse throws on a non-numeric UpdateID, so the query value must be a plain
                // integer.
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                // Response.Redirect ends the request here, so the delete path never renders the
                // form.
                Response.Redirect("ModelStyleList.aspx?MessageId="+ oStringHelper.MessageID);
            }
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="UpdateID"></param>
        private void GetInfo(int UpdateID)
        {
            oModelStyle = oModelStyleCollection.ModelStyle(UpdateID);
            // On a postback the boxes must keep what the user typed; refilling them here would
            // replace the edits before the click handler reads them.
            if (!IsPostBack)
            {
                txtStyleNo.Text = oModelStyle.StyleNo.ToString();
                txtStyleCode.Text = oModelStyle.StyleCode;
                txtTableColumn.Text = oModelStyle.TableColumn;
            }

        }

        /// <summary>
        /// 设置信息
        /// </summary>
        private void SetInfo()
        {
            oModelStyle.WebItemID = WebItemID;
            // byte.Parse accepts only 0 to 255; text such as "300" or an empty box throws, and the
            // click handlers' catch then sends MessageID 1.
            oModelStyle.StyleNo = byte.Parse(txtStyleNo.Text);
            oModelStyle.StyleCode = txtStyleCode.Text;
            oModelStyle.TableColumn = txtTableColumn.Text;
        }
     
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // The icon is stored before the record is added, and its file name comes from the
                // style number typed in the form.
                UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Add(ref oModelStyle);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID);

        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Set after SetInfo so that Update targets the record named by UpdateID in the
                // query string.
                oModelStyle.ModelStyleID = UpdateID;
                UpStyleIcon(oModelStyle.StyleNo);
                oModelStyleCollection.Update(oModelStyle);
                // Runs only after Update returns, passing the site item, table column, style
                // number and code on to DefaultModelCollection.
                UpdDefaultModel(oModelStyle);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ModelStyleList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="DelID"></param>
        private void DoDel(int DelID)
        {
            oModelStyleCollection.Delete(DelID);
        }

        /// <summary>
        /// 修改默认栏目的样式
        /// </summary>
        /// <param name="oModelStyle"></param>
        private void UpdDefaultModel(ModelStyle oModelStyle)
        {
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            oDefaultModelCollection.UpdDefaultModelStyleCode(WebItemID, oModelStyle.TableColumn, oModelStyle.StyleNo, oModelStyle.StyleCode);
        }


        /// <summary>
        /// 模块栏目图标上传
        /// </summary>
        /// <param name="StyleNo"></param>
        private void UpStyleIcon(byte StyleNo)
        {
            IOHelper ioHelper = new IOHelper();
            // When no file is chosen, ContentLength is 0 and the current icon stays as it is.
            if (StyleIcon.PostedFile.ContentLength > 0)
            {
                string str1 = StyleIcon.PostedFile.FileName;
                // Example: "C:\img\blue.style.gif" becomes "blue.style.gif" and then "gif". With
                // no backslash or dot, LastIndexOf gives -1, so Remove(0, 0) keeps the whole
                // string.
                string str2 = str1.Remove(0, str1.LastIndexOf("\\") + 1);//取出不含文件路径的文件名
                string f_ext = str2.Remove(0, str2.LastIndexOf(".") + 1);//f_ext是不包含最后一个点之前字符的字符串（扩展名）
                if (!ioHelper.ChkFileExt("gif", f_ext))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "gif";
                    // Sends the user back to this page with message 22 and "gif" as the word to
                    // show.
                    Response.Redirect("ModelStyleMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }

                ioHelper.ExDir(Server.MapPath("/News/StyleIcon/"));
                // For example, StyleNo 7 gives "7.gif" in /News/StyleIcon/, so each style number
                // maps to one fixed icon path.
                string newFileName = Server.MapPath("/News/StyleIcon/") + StyleNo + ".gif";

                //保存图片
                StyleIcon.PostedFile.SaveAs(newFileName);
            }
        }
    }
}
