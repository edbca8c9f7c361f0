/*
 * Shows the CSS properties of the one skin named by the SiteSkinID query string and can clone them
 * from another skin. Page_Load loads the skin's name and default flag, then counts its property
 * rows. When there are none it sets IsClone and, on first load only, fills ddlSiteSkin with the
 * skins that can be copied from. GetCssItemProperty returns one item's properties for the current
 * skin, using the SiteSkinID that Page_Load parsed. btnSend_Click copies every property row and
 * the top-level skin files from the chosen skin into this one and reloads the list.
 */
namespace Obtetro.Main.SysMgt
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Obtetro.Main.HelperCode;
    using System.IO;
    using Obtetro.Main.SysCode;
    using System.Data.SqlClient;

    /// <summary>
    ///		SysMgt_CssItemPropertyList_1 的摘要说明。
    /// </summary>
    public class SysMgt_CssItemPropertyList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();
        private CssItemCollection oCssItemCollection = new CssItemCollection();
        /// <summary>
        /// Replaced by BindCssItem on every load that is not redirected away; the empty table is
        /// only seen before Load.
        /// </summary>
        public DataTable dtCssItem = new DataTable();
        protected DropDownList ddlSiteSkin;
        protected Button btnSend;
        public int SiteSkinID;
        /// <summary>
        /// True exactly when the current skin has no property rows yet.
        /// </summary>
        public Boolean IsClone;
        public String SkinName;
        public Byte IsDefault;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected new HttpApplication ApplicationInstance
        {
            get
            {
                return (HttpApplication)Context.ApplicationInstance;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["SiteSkinID"] != null)
            {
                // int.Parse throws on a non-numeric id, before any skin data is read.
                SiteSkinID = int.Parse(Request.QueryString["SiteSkinID"]);

                BindSiteSkin(SiteSkinID);

                DataTable dtConfig = oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID);
                // E.g. a skin with 0 property rows gets IsClone true, and a skin with any rows
                // gets false.
                if (dtConfig.Rows.Count > 0)
                {
                    IsClone = false;
                }
                else
                {
                    IsClone = true;
                    // Binding only on the first request keeps the user's choice for btnSend_Click;
                    // rebinding on postback would reset SelectedItem to the first skin before the
                    // click handler reads it.
                    if (!IsPostBack)
                    {
                        BindSiteSkin();
                    }
                }
            }
            else
            {
                oStringHelper.MessageID = 4;
                // The redirect ends the request, so BindCssItem below only runs when SiteSkinID
                // was supplied.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindCssItem();
        }

        private void BindCssItem()
        {
            dtCssItem = oCssItemCollection.ListCssItemOrd();
        }

        /// <summary>
        /// Depends on the SiteSkinID field, so it is only meaningful after Page_Load has parsed the
        /// query string; before that the field is 0.
        /// </summary>
        public DataTable GetCssItemProperty(int CssItemID)
        {
            return (oCssItemPropertyCollection.ListCssItemPropertyByItem(SiteSkinID, CssItemID));
        }

        private void BindSiteSkin()
        {
            SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
            DataTable dtSiteSkin = oSiteSkinCollection.ListSiteSkinOrd();
            ddlSiteSkin.DataSource = dtSiteSkin;
            ddlSiteSkin.DataTextField = "SkinName";
            ddlSiteSkin.DataValueField = "SiteSkinID";
            ddlSiteSkin.DataBind();
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            IOHelper oIOHelper = new IOHelper();
            // One CssItemProperty instance is reused for every row, and each pass overwrites all
            // of its listed fields before Add is called.
            CssItemProperty oCssItemProperty = new CssItemProperty();

            int ExSiteSkinID = int.Parse(ddlSiteSkin.SelectedItem.Value);
            // A source skin with no rows adds no properties, but its files are still copied below.
            DataTable dtClone = oCssItemPropertyCollection.ListCssItemPropertyBySkin(ExSiteSkinID);

            for (int iRowCount = 0; iRowCount < dtClone.Rows.Count; iRowCount++)
            {
                oCssItemProperty.SiteSkinID = SiteSkinID;
                oCssItemProperty.CssItemID = (int)dtClone.Rows[iRowCount]["CssItemID"];
                oCssItemProperty.PropertyName = dtClone.Rows[iRowCount]["PropertyName"].ToString();
                oCssItemProperty.PropertyValue = dtClone.Rows[iRowCount]["PropertyValue"].ToString();
                oCssItemProperty.FormName = dtClone.Rows[iRowCount]["FormName"].ToString();
                oCssItemProperty.FormCode = dtClone.Rows[iRowCount]["FormCode"].ToString();
                // Rewrites skin-relative paths to the new skin. E.g. with source 3 and target 7,
                // "url(SiteSkin/3/bg.gif)" becomes "url(SiteSkin/7/bg.gif)"; other paths are left
                // as they are. DefaultValue gets the same rewrite on the next line.
                oCssItemProperty.CodeValue = dtClone.Rows[iRowCount]["CodeValue"].ToString().Replace("SiteSkin/" + ExSiteSkinID + "/", "SiteSkin/" + SiteSkinID + "/");
                oCssItemProperty.DefaultValue = dtClone.Rows[iRowCount]["DefaultValue"].ToString().Replace("SiteSkin/" + ExSiteSkinID + "/", "SiteSkin/" + SiteSkinID + "/");
                oCssItemProperty.ListOrder = (int)dtClone.Rows[iRowCount]["ListOrder"];
                oCssItemPropertyCollection.Add(ref oCssItemProperty);
            }

            // Skin files live in a folder named by the numeric id under /Main/SiteSkin/, e.g.
            // ...\SiteSkin\3\ for the source and ...\SiteSkin\7\ for the target.
            String ExDir = Server.MapPath("/Main/SiteSkin/") + ExSiteSkinID + "\\";
            String Dir = Server.MapPath("/Main/SiteSkin/") + SiteSkinID + "\\";

            oIOHelper.ExDir(Dir);
            if (Directory.Exists(ExDir))
            {
                DirectoryInfo oDirectoryInfo = new DirectoryInfo(ExDir);
                FileInfo[] DirInfo = oDirectoryInfo.GetFiles();
                // Only files directly in the source folder are copied, not subfolders, and
                // overwrite true replaces target files with the same name.
                foreach (FileInfo d in DirInfo)
                {
                    d.CopyTo(Dir + d.Name, true);
                }
            }
            oStringHelper.MessageID = 57;
            // Reloads with MessageId 57 and the same SiteSkinID; if the source had rows, that
            // request finds them and sets IsClone false.
            Response.Redirect("CssItemPropertyList.aspx?MessageId=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);
        }

        /// <summary>
        /// This overload loads one skin's name and default flag; the parameterless overload fills
        /// the dropdown.
        /// </summary>
        private void BindSiteSkin(int SiteSkinID)
        {
            SiteSkin oSiteSkin = new SiteSkin();
            SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
            try
            {
                // Any failure here is swallowed, leaving SkinName null and IsDefault 0.
                oSiteSkin = oSiteSkinCollection.SiteSkin(SiteSkinID);
                SkinName = oSiteSkin.SkinName;
                IsDefault = oSiteSkin.IsDefault;
            }
            catch
            {
            }
        }
    }
}
