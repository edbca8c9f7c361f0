using System;
using System.Data;
using System.IO;
using System.Web;
using System.Xml;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.HelperCode
{
    /// <summary>
    /// Main's texts by number, from the language pack in use in Main's Language folder (cn.xml when
    /// the pack's file is missing), cached under "LanPack" plus Main's WebItemID until the cache is
    /// cleared. News and COProduct join it.
    /// </summary>
    public class LanguageHelper
    {
        public static string GetLanContent(int LanNo)
        {
            DataTable dt = (DataTable)HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)];
            if (dt == null)
            {
                dt = GetLanData();
                HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)] = dt;
            }
            DataRow[] rows = dt.Select("LanNo=" + LanNo);
            return rows.Length > 0 ? rows[0]["LanContent"].ToString() : "";
        }

        private static DataTable GetLanData()
        {
            string Folder = HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemName) + "/Language/";
            string FileUri = Folder + new LanPackCollection().GetLanPackUse(1) + ".xml";
            if (!File.Exists(FileUri))
            {
                FileUri = Folder + "cn.xml";
            }
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(FileUri);
            DataTable dt = new DataTable();
            dt.Columns.Add("LanNo", typeof(int));
            dt.Columns.Add("LanContent", typeof(string));
            foreach (XmlNode node in xmldoc.SelectNodes("/Obtetro/Message/语言"))
            {
                dt.Rows.Add(int.Parse(node.SelectSingleNode("序号").InnerText), node.SelectSingleNode("字符").InnerText);
            }
            return dt;
        }
    }
}
