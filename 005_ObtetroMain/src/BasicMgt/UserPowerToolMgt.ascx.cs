/*
 * Edits which tools a user power may use within one tool type. Page_Load requires UserPowerID and
 * ToolTypeID in the query string, shows their names, fills the tool checkbox list on the first
 * request and calls GetInfo to tick the saved tools and find the existing row. btnSend_Click
 * gathers the ticked tools through SetInfo, then updates or inserts the row. It clears the cache
 * entries for that power and reloads the page with both ids.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using ToolType = Obtetro.AppPack.SysCode.ToolType;
using ToolTypeCollection = Obtetro.AppPack.SysCode.ToolTypeCollection;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_UserPowerToolMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        UserPowerTool oUserPowerTool = new UserPowerTool();
        UserPowerToolCollection oUserPowerToolCollection = new UserPowerToolCollection();

        int UserPowerID;
        int ToolTypeID;
        /// <summary>
        /// Id of the saved row for this power and tool type; 0 means none was found, so
        /// btnSend_Click inserts instead of updating.
        /// </summary>
        int UpdateID;

        protected Label lblUserPowerID;
        protected Label lblToolTypeID;
        protected CheckBoxList cblToolID;
        protected Button btnSend;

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
                // A missing id sends the user to the message page; Response.Redirect ends the
                // response, so the code below does not run.
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["ToolTypeID"] != null)
            {
                ToolTypeID = int.Parse(Request.QueryString["ToolTypeID"]);
                ToolType oToolType = new ToolType();
                ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
                oToolType = oToolTypeCollection.ToolType(ToolTypeID);
                lblToolTypeID.Text = oToolType.ToolTypeName;
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (!IsPostBack)
            {
                CtrlBind();
            }

            // Runs on postbacks too, because UpdateID is not kept between requests. CtrlBind has
            // already filled the list, or view state restored it, so the saved tools can be
            // ticked.
            GetInfo(UserPowerID, ToolTypeID);
        }

        private void GetInfo(int UserPowerID, int ToolTypeID)
        {
            try
            {
                oUserPowerTool = oUserPowerToolCollection.GetUserPowerToolByUserPower(UserPowerID, ToolTypeID);

                if (!IsPostBack)
                {
                    cblToolID.ClearSelection();
                    for (int i = 0; i < cblToolID.Items.Count; i++)
                    {
                        // ToolID holds a comma-separated list: with "3,7" the items whose values
                        // are 3 and 7 are ticked.
                        string[] ss = oUserPowerTool.ToolID.Split(',');
                        for (int j = 0; j < ss.Length; j++)
                        {
                            if (cblToolID.Items[i].Value == ss[j])
                            {
                                cblToolID.Items[i].Selected = true;
                            }
                        }
                    }
                }
                UpdateID = oUserPowerTool.UserPowerToolID;
            }
            catch (Exception)
            {
                // Any exception while loading or matching leaves UpdateID at 0, so the next save
                // adds a new row.
                UpdateID = 0;
            }
        }

        private void SetInfo()
        {
            oUserPowerTool.UserPowerID = UserPowerID;

            string ToolStr = "";
            for (int i = 0; i < cblToolID.Items.Count; i++)
            {
                if (cblToolID.Items[i].Selected)
                {
                    // Ticking tools 3 and 7 builds "3,7," with a trailing comma, which
                    // getCheckBoxListString then turns into the value that is stored.
                    ToolStr += cblToolID.Items[i].Value + ",";
                }
            }
            oUserPowerTool.ToolID = oStringHelper.getCheckBoxListString(ToolStr);

            oUserPowerTool.ToolTypeID = ToolTypeID;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();
                if (UpdateID != 0)
                {
                    oUserPowerTool.UserPowerToolID = UpdateID;
                    oUserPowerToolCollection.Update(oUserPowerTool);
                }
                else
                {
                    oUserPowerToolCollection.Add(ref oUserPowerTool);
                }

                // Drops the cache entries kept under this power's id, so they no longer hold the
                // settings from before the save.
                Cache.Remove("dtToolType" + UserPowerID);
                Cache.Remove("dtTool" + UserPowerID);

                oStringHelper.MessageID = 58;

            }
            catch (Exception)
            {
                oStringHelper.MessageID = 1;
            }

            // Redirecting back with both ids reloads the form from the saved data and passes the
            // message id along.
            Response.Redirect("UserPowerToolMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UserPowerID=" + UserPowerID + "&ToolTypeID=" + ToolTypeID);
        }

        private void CtrlBind()
        {
            ToolCollection oToolCollection = new ToolCollection();
            cblToolID.DataSource = oToolCollection.ListToolByToolTypeIDListOrder(ToolTypeID);
            cblToolID.DataTextField = "ToolName";
            cblToolID.DataValueField = "ToolID";
            cblToolID.DataBind();
        }
    }
}
