/*
 * Looks up interface text by number from an XML language file and keeps the parsed table in the
 * ASP.NET cache under "LanPack" plus the site's CacheKey. GetLanContent fills the cache on first
 * use and reads from it afterwards, while GetLanPack reloads it unconditionally. The file is the
 * pack named by LanPackCollection.GetLanPackUse(1). When that file does not exist, cn.xml in the
 * same Language folder is used.
 */
using System;
using System.Web;
using System.Xml;
using System.IO;
using System.Data;
using Obtetro.AppPack.SysCode;

namespace Obtetro.AppPack.HelperCode {
    public class LanguageHelper {
        public LanguageHelper() { }

        public static string GetLanContent(int LanNo) {
            return GetLanContent_m(LanNo);
        }
        private static string GetLanContent_m(int LanNo) {
            string str = "";
            DataTable oData = new DataTable();
            if(HttpContext.Current.Cache["LanPack"+SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.CacheKey)] == null) {
                oData = GetLanData();
                HttpContext.Current.Cache["LanPack"+SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.CacheKey)] = oData;
            }
            else {
                oData = (DataTable)HttpContext.Current.Cache["LanPack"+SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.CacheKey)];
            }
            // Filters on the LanNo column. A missing number yields an empty string, and when a
            // number appears more than once the first row wins.
            DataRow[] MyRows = oData.Select("LanNo="+LanNo, "");
            if(MyRows.Length>0) {
                str = MyRows[0]["LanContent"].ToString();
            }
            return str;
        }

        public static void GetLanPack(){
              HttpContext.Current.Cache["LanPack"+SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.CacheKey)] = GetLanData();
        }

        private static string GetXmlFile() {
            string FileUri = "";
            string LanPack = "";
            LanPackCollection oLanPackCollection = new LanPackCollection();
            LanPack = oLanPackCollection.GetLanPackUse(1);
            FileUri = HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/Language/" + LanPack + ".xml";
            if(!File.Exists(FileUri)) {
                FileUri = GetXmlFile(0);
            }
            return FileUri;
        }

        private static string GetXmlFile(byte DefaultID) {
            return HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/Language/cn.xml";
        }

        private static DataTable GetLanData() {
            string FileUri = GetXmlFile();
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // during Load.
            xmldoc.XmlResolver = null;
            xmldoc.Load(FileUri);
            DataTable oData = new DataTable();
            oData.Columns.Add("LanNo", Type.GetType("System.Int32"));
            oData.Columns.Add("LanContent", Type.GetType("System.String"));
            XmlNodeList CurNode = xmldoc.SelectNodes("/Obtetro/Message/语言");
            foreach(XmlNode CNode in CurNode) {
                DataRow dr = oData.NewRow();
                // A missing 序号 child throws NullReferenceException and a non-integer one throws
                // FormatException, so a single bad node stops the whole load.
                dr["LanNo"] = int.Parse(CNode.SelectSingleNode("序号").InnerText);
                dr["LanContent"] = CNode.SelectSingleNode("字符").InnerText;
                oData.Rows.Add(dr);
            }
            return oData;
        }
    }
}
