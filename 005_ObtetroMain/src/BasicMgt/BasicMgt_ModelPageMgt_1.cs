/*
 * Manages template pages, where each record in the ModelPage collection is paired with a physical
 * .aspx file under /Main/Model/ copied from Default.aspx and with an HtmlCreat entry pointing at
 * that file. Page_Load resolves the folder, loads all template rows into dtModelPage and fills the
 * order dropdown on first load. It then dispatches on the query string: UpdateID switches to edit
 * mode, while DelID, DNOrdID and UPOrdID delete or reorder and redirect to ModelPageList.aspx.
 * Both button handlers run SetInfo, check the name against dtModelPage, and write the database
 * record before the .aspx file and the HtmlCreat entry, so all three share one name. PageName
 * keeps the stored name so an update can rename the old file and find the old HtmlCreat row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;
using HtmlCreat = Obtetro.AppPack.SysCode.HtmlCreat;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_ModelPageMgt_1 : System.Web.UI.UserControl
    {
        /// <summary>
        /// MessageID and MessWord are set before each redirect and appended to its URL.
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();
        private ModelPage oModelPage = new ModelPage();
        private ModelPageCollection oModelPageCollection = new ModelPageCollection();
        private IOHelper oIOHelper = new IOHelper();
        /// <summary>
        /// Loaded on every request, postbacks included, so the click handlers check duplicate names
        /// against current rows.
        /// </summary>
        private DataTable dtModelPage = new DataTable();
        private int ModelPageID;
        /// <summary>
        /// Set in Page_Load from the query string; Page_Load runs before the click event, so
        /// btnUpdate_Click can rely on it.
        /// </summary>
        public int UpdateID;
        /// <summary>
        /// Physical template folder; the file paths built below join it with "\\" and the page name
        /// plus ".aspx".
        /// </summary>
        private string PageClip;
        private string DefaultPage;
        /// <summary>
        /// Name of the record before editing, filled by GetInfo and compared with the new name in
        /// btnUpdate_Click.
        /// </summary>
        private string PageName;
        private HtmlCreat oHtmlCreat = new HtmlCreat();
        private HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
        protected TextBox txtPageName;
        protected RequiredFieldValidator RtxtPageName0;
        protected RegularExpressionValidator EtxtPageName1;
        protected TextBox txtPageInfo;
        protected RequiredFieldValidator RtxtPageInfo0;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The same folder also supplies DefaultPage, the file AddPage copies for every new
            // template.
            PageClip = Server.MapPath("/Main\\Model\\");
            oIOHelper.ExDir(PageClip);
            DefaultPage = Server.MapPath("/Main\\Model\\") + "Default.aspx";
            dtModelPage = oModelPageCollection.ModelPages();
            if (!IsPostBack)
            {
                // Bound only on first load, so on postback ddlListOrder keeps the user's selection
                // through view state.
                CtrlBind();
            }

            // Runs on postbacks too, so UpdateID and PageName are set before btnUpdate_Click;
            // GetInfo fills the controls only on first load. A non-numeric value makes int.Parse
            // throw.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            int DelID;
            if (Request.QueryString["DelID"] != null)
            {
                DelID = int.Parse(Request.QueryString["DelID"]);
                // Response.Redirect(url) ends the request, so when DoDel refuses and redirects
                // itself, the redirect below is never reached.
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("ModelPageList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            int UpID;
            int DowOrd;
            if (Request.QueryString["DNOrdID"] != null)
            {
                UpID = int.Parse(Request.QueryString["DNOrdID"]);
                // DNOrdID passes -1 and UPOrdID passes 1 to UpdModelPageOrd; how the sign changes
                // the stored order is decided inside that method.
                DowOrd = -1;
                oModelPageCollection.UpdModelPageOrd(UpID, DowOrd);
                oStringHelper.MessageID = 52;
                Response.Redirect("ModelPageList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                UpID = int.Parse(Request.QueryString["UPOrdID"]);
                DowOrd = 1;
                oModelPageCollection.UpdModelPageOrd(UpID, DowOrd);
                oStringHelper.MessageID = 52;
                Response.Redirect("ModelPageList.aspx?MessageId=" + oStringHelper.MessageID);
            }

        }

        //绑定模版页
        private void GetInfo(int UpdateID)
        {
            // The loaded name goes into PageName on every request, so an update can locate the old
            // file and HtmlCreat entry.
            oModelPage = oModelPageCollection.ModelPage(UpdateID);
            PageName = oModelPage.PageName;
            if (!IsPostBack)
            {
                txtPageName.Text = oModelPage.PageName;
                txtPageInfo.Text = oModelPage.PageInfo;
                ddlListOrder.ClearSelection();
                // ListItem equality compares text and value, so IndexOf finds the item whose text
                // and value are both the stored ListOrder.
                int indexNum = this.ddlListOrder.Items.IndexOf(new ListItem(oModelPage.ListOrder.ToString(), oModelPage.ListOrder.ToString()));
                if (indexNum != -1)
                {
                    this.ddlListOrder.Items[indexNum].Selected = true;
                }
                else
                {
                    // A stored order outside the bound range is added as the first item so it is
                    // still shown. For example, 5 rows give items 0 to 5, and a ListOrder of 7 is
                    // inserted at the top and selected.
                    this.ddlListOrder.Items.Insert(0, new ListItem(oModelPage.ListOrder.ToString(), oModelPage.ListOrder.ToString()));
                    this.ddlListOrder.Items[0].Selected = true;
                }
            }
        }

        //数据转换
        private void SetInfo()
        {
            // int.Parse of the selected value throws on a non-numeric item; the callers' catch
            // turns that into message 1.
            oModelPage.PageName = txtPageName.Text;
            oModelPage.PageInfo = txtPageInfo.Text;
            oModelPage.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
            if (oModelPage.PageName.Length == 0)
            {
                oStringHelper.MessageID = 14;
                oStringHelper.MessWord = "模版页名称";
                Response.Redirect("ModelPageMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }

            // "Default" is refused because AddPage would write PageClip\Default.aspx, which is the
            // very file it copies from.
            if (oModelPage.PageName == "Default")
            {
                oStringHelper.MessageID = 26;
                Response.Redirect("ModelPageMgt.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        //提交是数据添加
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Single quotes are doubled so the name stays one literal in the DataTable filter;
                // O'Neil becomes PageName='O''Neil'.
                if (dtModelPage.Select("PageName='" + oModelPage.PageName.Replace("'", "''") + "'", "").Length > 0)
                {
                    oStringHelper.MessageID = 7;
                    oStringHelper.MessWord = "模版页名称";
                    Response.Redirect("ModelPageMgt.aspx?MessageId=" + oStringHelper.MessageID);
                }
                // The record is saved before the file and HtmlCreat entry are created, and both
                // later steps take their paths from oModelPage.PageName.
                oModelPageCollection.Add(ref oModelPage);
                AddPage(oModelPage.PageName);
                AddHtmlCreat(oModelPage);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any exception in the steps above falls through to the list redirect with message
                // 1.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ModelPageList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        //提交时数据更新
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                // Uniqueness is checked only when the name changed, and the row being edited is
                // excluded by its ModelPageID.
                if (oModelPage.PageName != PageName && dtModelPage.Select("PageName='" + oModelPage.PageName.Replace("'", "''") + "' AND ModelPageID<>" + UpdateID, "").Length > 0)
                {
                    oStringHelper.MessageID = 7;
                    oStringHelper.MessWord = "模版页名称";
                    Response.Redirect("ModelPageMgt.aspx?MessageId=" + oStringHelper.MessageID);
                }
                oModelPage.ModelPageID = UpdateID;
                oModelPageCollection.Update(oModelPage);
                // Both calls take the old name from PageName: UpdPage renames the file, and
                // UpdHtmlCreat finds the entry by the old BasePage.
                UpdPage(PageName, oModelPage.PageName);
                UpdHtmlCreat(oModelPage, PageName);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("ModelPageList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        //列表删除
        private void DoDel(int DelID)
        {
            // Deletion is refused while ListDefaultModelByPage returns rows for this page ID.
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            DataTable dtDefaultModel = oDefaultModelCollection.ListDefaultModelByPage(DelID);
            if (dtDefaultModel.Rows.Count > 0)
            {
                oStringHelper.MessageID = 25;
                Response.Redirect("ModelPageList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            else
            {
                // The record is read before it is deleted because its name is needed afterward for
                // the file path and the HtmlCreat BasePage.
                oModelPage = oModelPageCollection.ModelPage(DelID);
                oModelPageCollection.Delete(DelID);
                string pageFullName = PageClip + "\\" + oModelPage.PageName + ".aspx";
                if (File.Exists(pageFullName))
                {
                    File.Delete(pageFullName);
                }
                // The path is built in the same format AddHtmlCreat stores in BasePage, so the
                // lookup matches.
                DelHtmlCreat("/Main/Model/" + oModelPage.PageName + ".aspx");
            }
        }

        //绑定下拉菜单
        private void CtrlBind()
        {
            ModelPageCollection oModelPageCollection = new ModelPageCollection();
            int tlNum = oModelPageCollection.ModelPages().Rows.Count;
            // The array has tlNum + 1 slots and index 0 keeps its default 0, so 3 rows give the
            // items 0, 1, 2, 3, with 0 preselected.
            int[] arrayOrder = new int[tlNum + 1];
            for (int i = 1; i <= tlNum; i++)
            {
                arrayOrder[i] = i;
            }

            ddlListOrder.DataSource = arrayOrder;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;
        }


        //添加文件
        private void AddPage(string PageName)
        {
            string FileLine;
            // Every new template starts as a UTF-8 copy of Default.aspx under the new name.
            FileLine = oIOHelper.ReadText(DefaultPage, "UTF-8");
            string pageFullName = PageClip + "\\" + PageName + ".aspx";
            oIOHelper.WriteText(pageFullName, FileLine, "UTF-8");
        }

        //编辑文件
        private void UpdPage(string PageName, string NewPageName)
        {
            // The file is moved only when the name changed; File.Move throws if the source is
            // missing or the target exists, and btnUpdate_Click catches that.
            if (PageName != NewPageName)
            {
                string PageFullName = PageClip + "\\" + PageName + ".aspx";
                string NewPageFullName = PageClip + "\\" + NewPageName + ".aspx";
                File.Move(PageFullName, NewPageFullName);
            }
        }

        /// <summary>
        /// The entry's paths are derived from the page name. For "News" this gives BasePage
        /// /Main/Model/News.aspx, LookFor News.aspx and SendTo News.html, with the numeric fields
        /// set to 0.
        /// </summary>
        private void AddHtmlCreat(ModelPage oModelPage)
        {
            oHtmlCreat.BasePage = "/Main/Model/" + oModelPage.PageName + ".aspx";
            oHtmlCreat.IsDel = 0;
            oHtmlCreat.LastID = 0;
            oHtmlCreat.LastTime = System.DateTime.Now;
            oHtmlCreat.ListOrder = 0;
            oHtmlCreat.LookFor = oModelPage.PageName + ".aspx";
            oHtmlCreat.PageMode = 0;
            oHtmlCreat.PageName = "模版页" + oModelPage.PageName;
            oHtmlCreat.PageParam = "";
            oHtmlCreat.PageRule = "";
            oHtmlCreat.SendTo = oModelPage.PageName + ".html";
            oHtmlCreat.TtlConSql = "";
            oHtmlCreat.WebItemID = 0;
            oHtmlCreatCollection.Add(ref oHtmlCreat);
        }

        private void UpdHtmlCreat(ModelPage oModelPage, string OldPage)
        {
            // The entry is found by its old BasePage; only the first matching row is updated, and
            // nothing happens when none matches.
            DataTable dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
            // The parameter is reused to hold the full virtual path, in the same format
            // AddHtmlCreat writes.
            OldPage = "/Main/Model/" + OldPage + ".aspx";
            DataRow[] drHtmlCreat = dtHtmlCreat.Select(" BasePage='" + OldPage + "'", "");
            if (drHtmlCreat.Length > 0)
            {
                int HtmlCreatID = (int)drHtmlCreat[0]["HtmlCreatID"];
                oHtmlCreat.HtmlCreatID = HtmlCreatID;
                oHtmlCreat.BasePage = "/Main/Model/" + oModelPage.PageName + ".aspx";
                oHtmlCreat.IsDel = 0;
                oHtmlCreat.LastID = 0;
                oHtmlCreat.LastTime = System.DateTime.Now;
                oHtmlCreat.ListOrder = 0;
                oHtmlCreat.LookFor = oModelPage.PageName + ".aspx";
                oHtmlCreat.PageMode = 0;
                oHtmlCreat.PageName = "模版页" + oModelPage.PageName;
                oHtmlCreat.PageParam = "";
                oHtmlCreat.PageRule = "";
                oHtmlCreat.SendTo = oModelPage.PageName + ".html";
                oHtmlCreat.TtlConSql = "";
                oHtmlCreat.WebItemID = 0;
                oHtmlCreatCollection.UpdHtmlCreatMgt(oHtmlCreat);
            }
        }

        /// <summary>
        /// Removes only the first HtmlCreat row whose BasePage equals the given path; with no
        /// match, nothing is deleted.
        /// </summary>
        private void DelHtmlCreat(string OldPage)
        {
            DataTable dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
            DataRow[] drHtmlCreat = dtHtmlCreat.Select("BasePage='" + OldPage + "'", "");
            if (drHtmlCreat.Length > 0)
            {
                int HtmlCreatID = (int)drHtmlCreat[0]["HtmlCreatID"];
                oHtmlCreatCollection.Delete(HtmlCreatID);
            }
        }
    }
}
