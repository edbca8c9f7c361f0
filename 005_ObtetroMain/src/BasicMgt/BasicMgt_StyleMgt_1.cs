/*
 * Edits the CSS properties of one site skin. Each property row joins a prefix text
 * (PropertyValue), a FormCode format string and a comma-separated value list that fills it.
 * Page_Load requires SiteSkinID, loads the skin's name and IsDefault, then checks for the posted
 * fields btnSend and btnDefault. SetStyle saves posted values and SetDefaultStyle restores
 * DefaultValue; both rebuild stylesheet text, write main.css only when IsDefault is 1, and
 * redirect. GetCssItemProperty, DoReplace and GetImgValue read the same per-skin rows for display.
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

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_StyleMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private int SiteSkinID;
        public string SkinName;
        /// <summary>
        /// Only the value 1 makes SetStyle and SetDefaultStyle rewrite main.css.
        /// </summary>
        public byte IsDefault;
        public DataTable dtCssItem = new DataTable();
        private CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();
        private WebItemCollection oWebItemCollection = new WebItemCollection();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["SiteSkinID"] != null)
            {
                SiteSkinID = int.Parse(Request.QueryString["SiteSkinID"]);
                // Loaded before the button checks so IsDefault is known when they decide whether
                // to write main.css.
                BindSiteSkin(SiteSkinID);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Buttons are detected by their posted form names rather than by server click events.
            if (Request.Params["btnSend"] != null)
            {
                SetStyle(SiteSkinID);

            }
            if (Request.Params["btnDefault"] != null)
            {
                SetDefaultStyle(SiteSkinID);
            }

            // Reached only when neither button was posted, since both Set methods end with a
            // redirect.
            BindList();
        }

        private void SetStyle(int SiteSkinID)
        {
            DataTable dtItemProperty = oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID);
            string FileLine = "";
            for (int i = 0; i < dtItemProperty.Rows.Count; i++)
            {
                int CssItemPropertyID = (int)dtItemProperty.Rows[i]["CssItemPropertyID"];
                string FormName = dtItemProperty.Rows[i]["FormName"].ToString();
                // The number of comma-separated names sets how many inputs are read. A row with ID
                // 7 and FormName "a,b" reads CssItem_7_0 and CssItem_7_1.
                string[] StrFormName = FormName.Split(',');
                string[] ArrText = new string[StrFormName.Length];//定义一个字符数组，用于存储页面取回的控件值。
                string[] ArrText1 = new string[StrFormName.Length];
                // Each rule is written as PropertyValue, spaces, then the formatted FormCode in
                // braces and a line break.
                FileLine = FileLine + dtItemProperty.Rows[i]["PropertyValue"].ToString() + "      ";
                string FormCode = dtItemProperty.Rows[i]["FormCode"].ToString();
                // Split returns at least one element even for an empty FormName, so at least
                // CssItem_{id}_0 is expected.
                if (StrFormName.Length > 0)
                {
                    //列出所有控件
                    for (int m = 0; m < StrFormName.Length; m++)
                    {
                        if (Request.Params["CssItem_" + CssItemPropertyID + "_" + m] != null)
                        {
                            ArrText[m] = Request.Params["CssItem_" + CssItemPropertyID + "_" + m].ToString();
                            // A value containing a single quote stops with a redirect; rows
                            // handled in earlier iterations have already saved their values.
                            if (ArrText[m].IndexOf("'") != -1)
                            {
                                oStringHelper.MessageID = 13;
                                oStringHelper.MessWord = "样式内容中含有 ' (单引号)";
                                Response.Redirect("StyleMgt.aspx?MessageID=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&SiteSkinID=" + SiteSkinID);

                            }
                            ArrText1[m] = ArrText[m];
                        }
                        else
                        {
                            // A missing input aborts the whole save with message 4.
                            oStringHelper.MessageID = 4;
                            Response.Redirect("StyleMgt.aspx?MessageID=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);
                        }
                    }
                    // Values are stored comma-joined in their input order. They fill FormCode
                    // placeholders by position, so "color:{0}" with "red" becomes "{color:red}".
                    string CodeValue = string.Join(",", ArrText);
                    oCssItemPropertyCollection.UpdCssItemPropertyCodeValue(CssItemPropertyID, CodeValue);

                    FileLine = FileLine + "{" + string.Format(FormCode, ArrText1) + "}\r\n";
                }
            }
            if (IsDefault == 1)
            {
                DoCreatDefaultCSS(FileLine);
            }
            oStringHelper.MessageID = 58;
            Response.Redirect("StyleMgt.aspx?MessageID=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);

        }

        private void SetDefaultStyle(int SiteSkinID)
        {
            DataTable dtItemProperty = oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID);
            string FileLine = "";
            for (int i = 0; i < dtItemProperty.Rows.Count; i++)
            {
                int CssItemPropertyID = (int)dtItemProperty.Rows[i]["CssItemPropertyID"];
                // Uses the same rule layout as SetStyle but takes the values from DefaultValue,
                // which is also saved as CodeValue so the form shows the defaults afterward.
                string DefaultValue = dtItemProperty.Rows[i]["DefaultValue"].ToString();
                string[] StrDefaultValue = DefaultValue.Split(',');
                FileLine = FileLine + dtItemProperty.Rows[i]["PropertyValue"].ToString() + "      ";

                if (StrDefaultValue.Length > 0)
                {
                    FileLine = FileLine + "{" + string.Format(dtItemProperty.Rows[i]["FormCode"].ToString(), StrDefaultValue) + "}\r\n";
                    oCssItemPropertyCollection.UpdCssItemPropertyCodeValue(CssItemPropertyID, DefaultValue);
                }
            }
            if (IsDefault == 1)
            {
                DoCreatDefaultCSS(FileLine);
            }
            oStringHelper.MessageID = 56;
            Response.Redirect("StyleMgt.aspx?MessageID=" + oStringHelper.MessageID + "&SiteSkinID=" + SiteSkinID);
        }

        private void DoCreatDefaultCSS(string FileLine)
        {
            IOHelper oIOHelper = new IOHelper();
            // File.Delete does nothing when the file is absent, so the first write works too.
            string FileFullName = Server.MapPath("/Main/") + "\\Styles\\main.css";
            File.Delete(FileFullName);
            oIOHelper.WriteText(FileFullName, FileLine, "UTF-8");
        }

        private void DoCreatCSS(string FileLine)
        {
            IOHelper oIOHelper = new IOHelper();
            string FileFullName = Server.MapPath("/Main/SiteSkin/") + SiteSkinID + "/" + SiteSkinID + ".css";
            File.Delete(FileFullName);
            oIOHelper.WriteText(FileFullName, FileLine, "UTF-8");
        }

        private void BindList()
        {
            CssItemCollection oCssItemCollection = new CssItemCollection();
            // Filled on each non-redirected request for the page to list the CSS items.
            dtCssItem = oCssItemCollection.ListCssItemOrd();
        }

        public DataTable GetCssItemProperty(int CssItemID)
        {
            // Uses the SiteSkinID field, so it gives results only after Page_Load has parsed it.
            return oCssItemPropertyCollection.ListCssItemPropertyByItem(SiteSkinID, CssItemID);
        }

        public string DoReplace(string HtmlCode, int CssItemID)
        {
            string Content = HtmlCode;
            // Each occurrence of a row's PropertyValue in HtmlCode is replaced by a style
            // attribute built from the stored CodeValue formatted into FormCode, with the
            // formatted text attribute-encoded.
            DataTable dtCssItemProperty = oCssItemPropertyCollection.ListCssItemPropertyByItemLen(SiteSkinID, CssItemID);
            for (int i = 0; i < dtCssItemProperty.Rows.Count; i++)
            {
                int CssItemPropertyID = (int)dtCssItemProperty.Rows[i]["CssItemPropertyID"];
                string CodeValue = dtCssItemProperty.Rows[i]["CodeValue"].ToString();
                string[] StrCodeValue = CodeValue.Split(',');
                if (StrCodeValue.Length > 0)
                {
                    string Code = "style=\"" + HttpUtility.HtmlAttributeEncode(string.Format(dtCssItemProperty.Rows[i]["FormCode"].ToString(), StrCodeValue)) + "\"";
                    Content = Content.Replace(dtCssItemProperty.Rows[i]["PropertyValue"].ToString(), Code);
                }
            }
            return Content;
        }

        public string GetImgValue(string Input)
        {
            // Strips the CSS url wrapper and quotes before encoding, so url('a.png') becomes
            // a.png.
            Input = Input.Replace("url(", "");
            Input = Input.Replace(")", "");
            Input = Input.Replace("'", "");
            return Server.HtmlEncode(Input);
        }

        private void BindSiteSkin(int SiteSkinID)
        {
            SiteSkin oSiteSkin = new SiteSkin();
            SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
            // On any load error SkinName stays null and IsDefault stays 0, so main.css is not
            // rewritten.
            try
            {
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
