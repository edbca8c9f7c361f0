/*
 * Adds, edits and deletes site service records through a form with an id box, a name box and an
 * open/closed radio list. The query string sets the mode: UpdateID switches to edit mode and loads
 * the record, and DelID deletes straight away and redirects. Both click handlers build the entity
 * with SetInfo, store it, and redirect to the list with message 51, 52 or 1.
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
using Obtetro.Main.SysCode;
using SiteService = Obtetro.AppPack.SysCode.SiteService;
using SiteServiceCollection = Obtetro.AppPack.SysCode.SiteServiceCollection;

namespace Obtetro.Main.BasicMgt
{
    public partial class BasicMgt_SiteServiceMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        SiteService oSiteService = new SiteService();
        SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();

        protected TextBox txtSiteServiceID;
        protected RequiredFieldValidator RtxtSiteServiceID0;
        protected TextBox txtServiceName;
        protected RequiredFieldValidator RtxtServiceName0;
        protected RegularExpressionValidator EtxtServiceName1;
        protected RadioButtonList rblIsOpen;
        protected Button btnSend;
        protected Button btnUpdate;

        /// <summary>
        /// Read again from the query string on every request, postbacks included, so
        /// btnUpdate_Click sees the record being edited; it is 0 when absent.
        /// </summary>
        public int UpdateID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = int.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;//删除信息
                // The list URL passes Session["P"] on as the P parameter, and Response.Redirect
                // ends the response here.
                Response.Redirect("SiteServiceList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
            }
        }

        //绑定信息
        private void GetInfo(int UpdateID)
        {
            oSiteService = oSiteServiceCollection.SiteService(UpdateID);
            // The form is filled only on the first load, so edits made before a postback reach the
            // click handler. IsOpen is matched by its text, so byte 1 matches item value "1"; with
            // no match, nothing is selected.
            if (!IsPostBack)
            {
                this.txtSiteServiceID.Text = UpdateID.ToString();
                this.txtServiceName.Text = oStringHelper.GetString(oSiteService.ServiceName);
                rblIsOpen.ClearSelection();
                for (int i = 0; i < rblIsOpen.Items.Count; i++)
                {
                    if (rblIsOpen.Items[i].Value == oSiteService.IsOpen.ToString())
                    {
                        rblIsOpen.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        //设置实体属性值
        private void SetInfo()
        {
            // The id comes from what the user typed, so a new record takes that id. A non-numeric
            // entry or an unselected radio list throws, and the callers report that as message 1.
            oSiteService.SiteServiceID = int.Parse(txtSiteServiceID.Text);
            oSiteService.ServiceName = oStringHelper.PutString(txtServiceName.Text);
            oSiteService.IsOpen = byte.Parse(rblIsOpen.SelectedItem.Value);
        }

        //新增
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                oSiteServiceCollection.Add(ref oSiteService);
                oStringHelper.MessageID = 51;//新增信息
            }
            catch
            {
                oStringHelper.MessageID = 1;//发生未知错误
            }
            Response.Redirect("SiteServiceList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        //更改
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                #region 更改信息
                SetInfo();
                // UpdateID overrides the id typed into the box, so the record named in the query
                // string is the one updated.
                oSiteService.SiteServiceID = UpdateID;
                oSiteServiceCollection.Update(oSiteService);
                #endregion
                oStringHelper.MessageID = 52;//更改信息
            }
            catch
            {
                oStringHelper.MessageID = 1;//发生未知错误
            }
            Response.Redirect("SiteServiceList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID);
        }

        //删除
        private void DoDel(int DelID)
        {
            oSiteServiceCollection.Delete(DelID);
        }

    }
}
