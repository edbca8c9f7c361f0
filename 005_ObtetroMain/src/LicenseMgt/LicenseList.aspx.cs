/*
 * Builds a table with one row of license details for each web item, plus one extra row for the
 * Main folder. BindList first loads the ordered web items and appends that extra row, then defines
 * the columns of dtLicense, and finally reads each item's ItemClip/LicenseMgt/Obtetro.License
 * file. If reading, decrypting or parsing a file fails, the item still gets a row with blank
 * fields and DateTime.MinValue as its end date. IsValid works apart from this table: it turns one
 * license's fields into 1 or 0 by checking them against the current request and machine.
 */
using System;
using System.Data;
using System.Web;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.LicenseMgt
{
    public  partial class LicenseMgt_LicenseList_1 : System.Web.UI.UserControl
    {
       
        /// <summary>
        /// These fields hold the license parsed most recently and are overwritten for each item;
        /// only some of them are copied into the table.
        /// </summary>
        string LicenseName;
        string LicenseNo;
        string SoftName;
        string SoftNameEn;
        string SoftVersion;
        string SoftIntro;
        DateTime StartDate;
        DateTime EndDate;
        string WebDomain;
        string WebIP;
        public StringHelper oStringHelper = new StringHelper();
        private DataTable dtWebItem = new DataTable();
        /// <summary>
        /// The output table, holding exactly one row for each row of dtWebItem.
        /// </summary>
        public DataTable dtLicense = new DataTable();

       
        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        private void BindList()
        {
            IOHelper oIOHelper = new IOHelper();
            WebItemCollection oWebItem = new WebItemCollection();
            
            dtWebItem = oWebItem.ListWebItemOrd();

            // An extra row with WebItemID 0 and ItemClip Main, so that the license of the Main
            // folder is listed as well.
            DataRow drWebItem = dtWebItem.NewRow();
            drWebItem["WebItemID"] = 0;
            drWebItem["ItemName"] = "系统";
            drWebItem["ItemClip"] = "Main";
            dtWebItem.Rows.Add(drWebItem);


            // The columns are added on every call, and adding a column name twice throws, so
            // BindList must run only once for each instance.
            dtLicense.Columns.Add("ItemName", Type.GetType("System.String"));
            dtLicense.Columns.Add("ItemClip", Type.GetType("System.String"));
            dtLicense.Columns.Add("LicenseName", Type.GetType("System.String"));
            dtLicense.Columns.Add("SoftVersion", Type.GetType("System.String"));
            dtLicense.Columns.Add("EndDate", Type.GetType("System.DateTime"));
            dtLicense.Columns.Add("SoftNameEn", Type.GetType("System.String"));
            dtLicense.Columns.Add("WebDomain", Type.GetType("System.String"));
            dtLicense.Columns.Add("WebIP", Type.GetType("System.String"));

            for (int i = 0; i < dtWebItem.Rows.Count; i++)
            {
                // For example, ItemClip "Main" gives MapPath("/Main/LicenseMgt/") followed by
                // "Obtetro.License".
                string ReadFileFullPath = Server.MapPath("/" + dtWebItem.Rows[i]["ItemClip"] + "/LicenseMgt/") + "Obtetro.License";
                string ReadData;
                try
                {
                    // The file is read as gb2312 text and decrypted twice, giving ten
                    // comma-separated fields in a fixed order; fewer fields or a date that cannot
                    // be parsed throws and leads to the catch below.
                    ReadData = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIOHelper.ReadText(ReadFileFullPath, "gb2312")));
                    string[] arrData = ReadData.Split(',');
                    LicenseName = arrData[0];
                    LicenseNo = arrData[1];
                    SoftName = arrData[2];
                    SoftNameEn = arrData[3];
                    SoftVersion = arrData[4];
                    SoftIntro = arrData[5];
                    StartDate = DateTime.Parse((string)arrData[6]);
                    EndDate = DateTime.Parse((string)arrData[7]);
                    WebDomain = arrData[8];
                    WebIP = arrData[9];
                    DataRow tdrLicense = dtLicense.NewRow();
                    tdrLicense["ItemName"] = dtWebItem.Rows[i]["ItemName"].ToString();
                    tdrLicense["ItemClip"] = dtWebItem.Rows[i]["ItemClip"].ToString();
                    tdrLicense["LicenseName"] = LicenseName;
                    tdrLicense["SoftVersion"] = SoftVersion;
                    try
                    {
                        tdrLicense["EndDate"] = EndDate;
                    }
                    catch
                    {
                        tdrLicense["EndDate"] = DateTime.MinValue;
                    }

                    tdrLicense["SoftNameEn"] = SoftNameEn;
                    tdrLicense["WebDomain"] = WebDomain;
                    tdrLicense["WebIP"] = WebIP;
                    dtLicense.Rows.Add(tdrLicense);
                }
                catch
                {
                    // A placeholder row keeps the item listed with empty text and
                    // DateTime.MinValue, which IsValid always treats as expired.
                    DataRow tdrLicense = dtLicense.NewRow();
                    tdrLicense["ItemName"] = dtWebItem.Rows[i]["ItemName"].ToString();
                    tdrLicense["ItemClip"] = dtWebItem.Rows[i]["ItemClip"].ToString();
                    tdrLicense["LicenseName"] = "";
                    tdrLicense["SoftVersion"] = "";
                    tdrLicense["EndDate"] = DateTime.MinValue;
                    tdrLicense["SoftNameEn"] = "";
                    tdrLicense["WebDomain"] = "";
                    tdrLicense["WebIP"] = "";

                    dtLicense.Rows.Add(tdrLicense);
                }
            }
           
        }

        /// <summary>
        /// State starts at 1, and every check that fails sets it to 0; every check runs, so the
        /// result is 1 only if all of them pass.
        /// </summary>
        public byte IsValid(string SoftName, string Input, DateTime EndDate, string WebDomain, string WebIP)
        {
            // The Main folder is compared against the name "Obtetro", so SoftName "Obtetro" with
            // Input "Main" passes the name check.
            if (Input == "Main")
            {
                Input = "Obtetro";
            }
            byte State = 1;
            if (SoftName != Input)
            {
                State = 0;
            }
            if (EndDate < DateTime.Now)
            {
                State = 0;
            }


            // The domain check is a substring test: WebDomain must contain the request's
            // Server_Name, unless it equals the sentinel string that skips the check.
            string NetDomain = Request.ServerVariables["Server_Name"];
            string NetName = System.Net.Dns.GetHostName();

            if (WebDomain != "不限")
            {
                if (WebDomain.IndexOf(NetDomain) == -1)
                {
                    State = 0;
                }
            }

            String ip = "";
            try
            {
                // The IP is the first address found by resolving this machine's host name, and it
                // stays empty if that resolution throws.
                System.Net.IPHostEntry e = System.Net.Dns.Resolve(NetName);
                System.Net.IPAddress[] addrs = e.AddressList;
                ip = addrs[0].ToString();
            }
            catch
            {

            }
            // As with the domain, WebIP must contain the resolved address unless it equals the
            // sentinel string.
            if (WebIP != "不限")
            {
                if (WebIP.IndexOf(ip) == -1)
                {
                    State = 0;
                }
            }
            return State;
        }
    }
}
