/*
 * Edits which tool types one user power level may use. Page_Load requires a UserPowerID in the
 * query string and shows that power's name. On the first request it binds the tool type list and
 * grid. It then loads any saved assignment, which decides whether a save updates or adds. The save
 * handler runs after Page_Load, so IsUpdate and UpdateID are already set when it reads them.
 * Selections are stored as one comma-separated string of ToolTypeID values.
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
using UserPowerToolType = Obtetro.AppPack.SysCode.UserPowerToolType;
using UserPowerToolTypeCollection = Obtetro.AppPack.SysCode.UserPowerToolTypeCollection;
using ToolTypeCollection = Obtetro.AppPack.SysCode.ToolTypeCollection;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_UserPowerToolTypeMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        protected System.Web.UI.WebControls.Label lblUserPowerID;
        protected System.Web.UI.WebControls.CheckBoxList cblToolTypeID;
        protected System.Web.UI.WebControls.GridView gvList;
        protected System.Web.UI.WebControls.Button btnSend;

        /// <summary>
        /// Set from the query string on every request and reused by GetInfo, the save and the
        /// redirect.
        /// </summary>
        private int UserPowerID;

        private UserPowerToolType oUserPowerToolType = new UserPowerToolType();
        private UserPowerToolTypeCollection oUserPowerToolTypeCollection = new UserPowerToolTypeCollection();

        /// <summary>
        /// Filled by GetInfo. UpdateID is the existing record's ID, and IsUpdate tells
        /// btnSend_Click whether to update that record or add a new one.
        /// </summary>
        private int UpdateID; private bool IsUpdate;

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["UserPowerID"] != null)
            {
                UserPowerID = int.Parse(Request.QueryString["UserPowerID"]);
                UserPower oUserPower = new UserPower();
                UserPowerCollection oUserPowerCollection = new UserPowerCollection();
                oUserPower = oUserPowerCollection.UserPower(UserPowerID);
                lblUserPowerID.Text = oUserPower.PowerName;
            }
            else
            {
                oStringHelper.MessageID = 4;
                // The redirect ends the request, so the rest of the handler never runs without a
                // UserPowerID.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (!IsPostBack)
            {
                // Binding only on the first request keeps the posted checkbox selections on
                // postback.
                CtrlBind();
            }
            GetInfo(UserPowerID);
        }

        /// <summary>
        /// Any exception while loading or reading the saved record sets IsUpdate to false, so the
        /// next save adds a record instead of updating one.
        /// </summary>
        private void GetInfo(int UserPowerID)
        {
            try
            {
                oUserPowerToolType = oUserPowerToolTypeCollection.GetUserPowerToolTypeByUserPowerID(UserPowerID);
                UpdateID = oUserPowerToolType.UserPowerToolTypeID;

                // Checks are restored only on the first request, so the user's posted choices are
                // not overwritten. For example, a stored "2,5" checks the items whose values are
                // "2" and "5".
                if (!IsPostBack)
                {
                    cblToolTypeID.ClearSelection();
                    for (int i = 0; i < cblToolTypeID.Items.Count; i++)
                    {
                        string[] ArrayValue = oUserPowerToolType.ToolTypeID.Split(',');
                        for (int j = 0; j < ArrayValue.Length; j++)
                        {
                            if (cblToolTypeID.Items[i].Value == ArrayValue[j])
                            {
                                cblToolTypeID.Items[i].Selected = true;
                            }
                        }
                    }
                }

                IsUpdate = true;
            }
            catch
            {
                IsUpdate = false;
            }
        }

        /// <summary>
        /// Collects the checked values as "2,5," with a trailing comma and passes that to
        /// getCheckBoxListString to form the stored ToolTypeID string.
        /// </summary>
        private void SetInfo()
        {
            oUserPowerToolType.UserPowerID = UserPowerID;

            string TempValue = "";
            for (int i = 0; i < cblToolTypeID.Items.Count; i++)
            {
                if (cblToolTypeID.Items[i].Selected)
                {
                    TempValue += cblToolTypeID.Items[i].Value + ",";
                }
            }
            oUserPowerToolType.ToolTypeID = oStringHelper.getCheckBoxListString(TempValue);
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();

                if (IsUpdate)
                {
                    oUserPowerToolType.UserPowerToolTypeID = UpdateID;
                    oUserPowerToolTypeCollection.Update(oUserPowerToolType);
                }
                else
                {
                    oUserPowerToolTypeCollection.Add(ref oUserPowerToolType);
                }

                // Removes the cached entries keyed by this power, so they are no longer served
                // after the assignment changes.
                this.Cache.Remove("dtToolType" + UserPowerID);
                this.Cache.Remove("dtTool" + UserPowerID);

                oStringHelper.MessageID = 58;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }

            // Redirecting back with UserPowerID keeps the page on the same power level. Message 58
            // follows a successful save and message 1 any exception.
            Response.Redirect("UserPowerToolTypeMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UserPowerID=" + UserPowerID);
        }

        #endregion

        private void CtrlBind()
        {
            ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
            DataTable Dt = oToolTypeCollection.ListToolTypeByOrder();

            cblToolTypeID.DataSource = Dt;
            cblToolTypeID.DataTextField = "ToolTypeName";
            cblToolTypeID.DataValueField = "ToolTypeID";
            cblToolTypeID.DataBind();

            gvList.DataSource = Dt;
            gvList.DataBind();
        }
    }
}
