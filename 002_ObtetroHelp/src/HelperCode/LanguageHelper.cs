/*
 * Returns text strings by number from an XML language pack. The parsed table is cached in the
 * ASP.NET cache under "LanPack" followed by SiteHelper.GetSiteBasic(5). A lookup reads that entry
 * or, on a miss, builds it with GetLanData and stores it, while GetLanPack rebuilds it
 * unconditionally. GetLanData parses the file chosen by GetXmlFile, which takes the pack name from
 * LanPackCollection.GetLanPackUse(1) and falls back to cn.xml when that file is absent.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Web;

namespace Obtetro.Help.HelperCode
{
    public class LanguageHelper
    {
        public LanguageHelper()
        {

        }
        /// <summary>
        /// 获取语言
        /// </summary>
        /// <param name="LanNo"></param>
        /// <returns></returns>
        public static string GetLanContent(int LanNo)
        {
            return GetLanContent_m(LanNo);
        }
        /// <summary>
        /// 获取语言
        /// </summary>
        /// <param name="LanNo"></param>
        /// <returns></returns>
        private static string GetLanContent_m(int LanNo)
        {
            string LanContent = "";
            DataTable oDataTable = new DataTable();
            if (HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] != null)
            {
                oDataTable = (DataTable)(HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)]);
            }
            else
            {
                oDataTable = GetLanData();
                HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] = oDataTable;
            }

            // LanNo is an int, so the filter is always a numeric comparison such as LanNo=12. With
            // no matching row the result is the empty string, and with several matching rows the
            // first one wins.
            DataRow[] rows = oDataTable.Select("LanNo=" + LanNo, "");
            if (rows.Length > 0)
            {
                LanContent = rows[0]["LanContent"].ToString();
            }
            return LanContent;
        }
        /// <summary>
        /// 重载
        /// </summary>
        public static void GetLanPack()
        {
            // Replaces the cached table even when one exists, so calling this after the language
            // file changes makes later lookups read the new text.
            HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] = GetLanData();
        }
        /// <summary>
        /// 获取文件地址
        /// </summary>
        private static string GetXmlFile()
        {
            string Path = "";
            string LanPackUse = "";
            Obtetro.Help.SysCode.LanPackCollection oLanPackCollection = new SysCode.LanPackCollection();
            LanPackUse = oLanPackCollection.GetLanPackUse(1);
            Path = HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Language/" + LanPackUse + ".xml";
            // When the chosen pack's file is not on disk, the path switches to cn.xml in the same
            // Language folder. cn.xml itself is not checked here, so if it is missing too, the
            // failure comes later in Load.
            if (!System.IO.File.Exists(Path))
            {
                Path = GetXmlFile(0);
            }
            return Path;

        }
        /// <summary>
        /// 获取默认文件地址
        /// </summary>
        private static string GetXmlFile(byte DefaultID)
        {
            return HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Language/cn.xml";

        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetLanData()
        {
            string Path = GetXmlFile();
            XmlDocument oXmlDocument = new XmlDocument();
            oXmlDocument.Load(Path);
            DataTable oDataTable = new DataTable();
            oDataTable.Columns.Add("LanNo", System.Type.GetType("System.Int32"));
            oDataTable.Columns.Add("LanContent", System.Type.GetType("System.String"));
            XmlNodeList oNodeList = oXmlDocument.SelectNodes("/Obtetro/Message/语言");
            foreach (XmlNode oNode in oNodeList)
            {
                DataRow dr = oDataTable.NewRow();
                // int.Parse throws on a non-numeric 序号, and a missing child element throws too.
                // One malformed entry therefore aborts the whole load, and nothing is cached.
                dr["LanNo"] = int.Parse(oNode.SelectSingleNode("序号").InnerText);
                dr["LanContent"] = oNode.SelectSingleNode("字符").InnerText;
                oDataTable.Rows.Add(dr);
            }
            return oDataTable;
        }
    }
}
