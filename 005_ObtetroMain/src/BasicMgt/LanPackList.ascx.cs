/*
 * Builds the data for a language pack list: every pack in list order, plus the project folder that
 * holds the language files. Page_Load fills the project table first, because GetItemClip searches
 * it to turn WebItemID into a folder name. IsFile then relies on that folder to report whether
 * each pack's XML file is present.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_LanPackList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtLanPack = new DataTable();
        public DataTable dtWebItem = new DataTable();
        public int WebItemID;
        public string ItemClip;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["WebItemID"]!=null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
            }
            else
            {
                WebItemID = 0;
            }
            BindWebItem();
            ItemClip = GetItemClip(WebItemID);
            BindList();
        }

        private void BindList()
        {
            LanPackCollection oLanPackCollection = new LanPackCollection();
            dtLanPack = oLanPackCollection.ListLanPackOrd();
        }

        private void BindWebItem()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            dtWebItem = oWebItemCollection.ListWebItemForMenu();
        }

        private string GetItemClip(int WebItemID)
        {
            // A WebItemID of 0, or one absent from the menu list, finds no row and falls back to
            // the Main folder.
            DataRow[] vrows = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (vrows.Length > 0)
            {
                return vrows[0]["ItemClip"].ToString();
            }
            else
            {
                return "Main";
            }
        }

        public string IsFile(string XmlName)
        {

            // Tests for <site root><ItemClip>\Language\<XmlName>.xml and returns one of two fixed
            // labels. For example, ItemClip Main and XmlName en test Main\Language\en.xml under
            // the root.
            if (File.Exists(Server.MapPath("/") + ItemClip + "\\Language\\" + XmlName + ".xml"))
            {
                return "是";
            }
            else
            {
                return "否";
            }
        }
    }
}
