/*
 * Looks up display strings by number from a language XML file. The whole file is loaded into a
 * two-column DataTable and kept in the ASP.NET cache under "LanPack" plus the site value returned
 * by GetSiteBasic(5). On a cache miss, GetLanContent_m builds and stores the table. GetLanPack
 * rebuilds it unconditionally. The file name comes from LanPackCollection.GetLanPackUse(1),
 * falling back to cn.xml when that file is absent. Every path needs HttpContext.Current.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.XPath;
using System.Security.Cryptography;

namespace Obtetro.Hire.HelperCode
{
    /// <summary>
    /// LanguageHelper 的摘要说明
    /// </summary>
    public class LanguageHelper
    {
        public LanguageHelper()
        {
        }

        /// <summary>
        /// 语言包 GetLanContent
        /// </summary>
        /// <param name="LanNo">内容编号</param>
        /// <returns></returns>
        public static String GetLanContent(int LanNo)

        {
            return GetLanContent_m(LanNo);
        }
        /// <summary>
        /// 语言包 GetLanContent 
        /// </summary>
        /// <param name="LanNo">内容编号</param>
        /// <returns></returns>
        private static String GetLanContent_m(int LanNo)
        {
            String LanContent = "";
            System.Data.DataTable mydataTable = new System.Data.DataTable();
            // The site value is part of the key, so each value keeps its own cached table. A
            // missing or evicted entry is rebuilt from the XML on the next lookup.
            if (System.Web.HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] != null)
            {
                mydataTable = (System.Data.DataTable)System.Web.HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)];
                //缓存里的直接处理
            }
            else
            {
                mydataTable = GetLanData();
                //程序刷新
                System.Web.HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] = mydataTable;
            }

            // An unmatched number returns an empty string. If the file repeats a number, the first
            // row read wins.
            System.Data.DataRow[] rowList = mydataTable.Select("LanNo=" + LanNo, "");
            if (rowList.Length > 0)
            {
                LanContent = rowList[0]["LanContent"].ToString();
            }

            return LanContent;
        }

        /// <summary>
        /// 取得语言包目录
        /// </summary>
        public static void GetLanPack()
        {
            // Overwrites the cached table so that edits to the XML take effect without waiting for
            // the entry to drop.
            System.Web.HttpContext.Current.Cache["LanPack" + SiteHelper.GetSiteBasic(5)] = GetLanData();
        }
        
        /// <summary>
        /// 语言包文件输出的地址XmlFilePath + FileName（FileNmae在使用里获取）'注意这里的方法嵌套，按组合起来看。
        /// </summary>
        /// <returns></returns>
        private static String GetXmlFile()
        {
            String Lan_Uri = "";
            String Lan_Name = "";
            SysCode.LanPackCollection oLanPackCollection = new SysCode.LanPackCollection();
            Lan_Name = oLanPackCollection.GetLanPackUse(1);

            // For example, a pack named "en" resolves to the mapped application root plus the site
            // path plus "/Language/en.xml".
            Lan_Uri = System.Web.HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Language/" + Lan_Name + ".xml";
            if (System.IO.File.Exists(Lan_Uri) == false)
            {
                // The fallback path is not checked for existence, so a missing cn.xml makes
                // xmlDoc.Load throw.
                Lan_Uri = GetXmlFile(0);
            }


            return Lan_Uri;

        }

        /// <summary>
        /// 语言包文件输出的地址XmlFilePath + FileName（FileNmae在使用里获取）
        /// </summary>
        /// <returns></returns>
        private static String GetXmlFile(byte DefaultID)
        {
            //默认的话调用
            String LanXmlFile = System.Web.HttpContext.Current.Server.MapPath("//") + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Language/" + "cn.xml";
            return LanXmlFile;


        }
        /// <summary>
        /// 语言包数据集生产。
        /// </summary>
        /// <returns></returns>
        private static DataTable GetLanData()
        {

            String LanXmlFile = GetXmlFile();

            //每次获取XML时
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(LanXmlFile);


            DataTable mydataTable = new DataTable();
            mydataTable.Columns.Add("LanNo", Type.GetType("System.Int32"));
            mydataTable.Columns.Add("LanContent", Type.GetType("System.String"));



            String LanContent = "";
            // Each 语言 element under /Obtetro/Message becomes one row. A missing 序号 or 字符 child
            // throws NullReferenceException, and non-numeric 序号 text throws FormatException.
            XmlNodeList xnl =
                    xmlDoc.SelectNodes("/Obtetro/Message/语言");
            foreach (XmlNode loopNode in xnl)
            {
                DataRow mydata = mydataTable.NewRow();

                mydata["LanNo"] = int.Parse(loopNode.SelectSingleNode(
                                    "序号").InnerText);

                mydata["LanContent"] = loopNode.SelectSingleNode(
                                    "字符").InnerText;
                mydataTable.Rows.Add(mydata);
            }
            return mydataTable;


        }
    }
}
