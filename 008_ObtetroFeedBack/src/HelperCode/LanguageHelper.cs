/*
 * Supplies interface text by number from an XML language file, keeping the parsed table in the
 * ASP.NET cache under "LanPack" plus site item 5. GetLanContent reads that cached table, or builds
 * it through GetLanData and stores it on a miss. GetLanData picks the file with GetXmlFile and
 * turns each message node into a LanNo/LanContent row. GetLanPack rebuilds the table and replaces
 * the cached one without checking.
 */
using System;
using System.Web;
using System.Xml;
using System.Data;
using Obtetro.FeedBack.SysCode;

namespace Obtetro.FeedBack.HelperCode
{
    public class LanguageHelper
    {
        public LanguageHelper()
        {
        }

        /// <summary>
        /// 得到语言包内容
        /// </summary>
        /// <param name="LanNo"></param>
        /// <returns></returns>
        public static string GetLanContent(int LanNo)
        {
            return GetLanContent_m(LanNo);
        }

        private static string GetLanContent_m(int LanNo)
        {
            string Str = "";
            DataTable dt = new DataTable();

            // On a miss the table is loaded and stored, and later calls reuse it until the entry
            // is replaced or dropped, so edits to the XML file appear only after GetLanPack runs.
            if (HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] != null)
            {
                dt = (DataTable)HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)];
            }
            else
            {
                dt = GetLanData();
                HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] = dt;
            }

            // The filter compares the integer column, so LanNo 12 selects rows numbered 12; with
            // duplicates the first row wins, and an unknown number returns the empty string.
            DataRow[] dr = dt.Select("LanNo=" + LanNo, "");
            if (dr.Length > 0)
            {
                Str = dr[0]["LanContent"].ToString();
            }

            return Str;
        }

        /// <summary>
        /// 初始化缓存中的语言包
        /// </summary>
        public static void GetLanPack()
        {
            HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] = GetLanData();
        }

        /// <summary>
        /// 取XML文件
        /// </summary>
        /// <returns></returns>
        private static string GetXmlFile()
        {
            string Str = "";
            string LanPackFile = "";
            LanPackCollection oLanPackCollection = new LanPackCollection();
            // The path is the site root, then site item 7, then Language, then the name returned
            // here plus .xml.
            LanPackFile = oLanPackCollection.GetLanPackUse(1);
            Str = HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic(7) + "/Language/" + LanPackFile + ".xml";
            // If that file is missing, cn.xml in the same folder is used instead.
            if (System.IO.File.Exists(Str) == false)
            {
                Str = GetXmlFile(0);
            }
            return Str;
        }

        /// <summary>
        /// 取XML文件
        /// </summary>
        /// <param name="DefaultID">使用默认语言包</param>
        /// <returns></returns>
        private static string GetXmlFile(byte DefaultID)
        {
            return HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic(7) + "/Language/cn.xml";
        }

        /// <summary>
        /// 得到语言包内容
        /// </summary>
        /// <returns></returns>
        private static DataTable GetLanData()
        {
            string XmlFile = GetXmlFile();

            XmlDocument oXmlDoc = new XmlDocument();
            // With no resolver, external entities or DTDs referenced by the file are not fetched.
            oXmlDoc.XmlResolver = null;
            oXmlDoc.Load(XmlFile);

            DataTable dt = new DataTable();
            dt.Columns.Add("LanNo", Type.GetType("System.Int32"));
            dt.Columns.Add("LanContent", Type.GetType("System.String"));

            string Str = "";
            // Each matched node needs both child elements; a missing one gives a null node and a
            // NullReferenceException, and a non-integer number makes int.Parse throw, so one bad
            // entry stops the whole load.
            XmlNodeList xnl = oXmlDoc.SelectNodes("/Obtetro/Message/语言");
            foreach (XmlNode xn in xnl)
            {
                DataRow dr = dt.NewRow();
                dr["LanNo"] = int.Parse(xn.SelectSingleNode("序号").InnerText);
                dr["LanContent"] = xn.SelectSingleNode("字符").InnerText;
                dt.Rows.Add(dr);
            }

            return dt;
        }
    }
}
