/*
 * Reads the license file of the item folder named by the "Item" query value and exposes its ten
 * fields as public members. When the file is missing or cannot be decrypted and parsed, it
 * redirects to the upload page with message 24 and the same Item value.
 */
using System;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.LicenseMgt
{
    public  partial class LicenseMgt_LicenseView_1 : System.Web.UI.UserControl
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            // ItemClip must be set before BindInfo, because BindInfo builds the file path from it.
            if (Request.QueryString["Item"] != null)
            {
                ItemClip = Request.QueryString["Item"];
            }
            BindInfo();
        }

        public int UserLicenseID;
        public string LicenseName;
        public string LicenseNo;
        public string SoftName;
        public string SoftNameEn;
        public string SoftVersion;
        public string SoftIntro;
        public DateTime StartDate;
        public DateTime EndDate;
        public string WebDomain;
        public string WebIP;
        public string ItemClip;
        public StringHelper oStringHelper = new StringHelper();

        private void BindInfo()
        {
            IOHelper oIOHelper = new IOHelper();

            string ReadFileFullPath = Server.MapPath("/" + ItemClip + "/LicenseMgt/") + "Obtetro.License";
            // isPost ends up false when the file is missing or when any read, decrypt or parse
            // step fails; the try still runs for a missing file.
            bool isPost = true;
            if (!System.IO.File.Exists(ReadFileFullPath))
            {
                isPost = false;
            }
            try
            {
                // Same format as in the license list: gb2312 text, decrypted twice, then ten
                // comma-separated fields in a fixed order.
                string ReadData = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oIOHelper.ReadText(ReadFileFullPath, "gb2312")));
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
            }
            catch
            {
                isPost = false;
            }
            if (!isPost)
            {
                oStringHelper.MessageID = 24;
                // Passing ItemClip along makes the upload page target the same folder.
                Response.Redirect("/Main/LicenseMgt/LicenseUp.aspx?MessageId=" + oStringHelper.MessageID + "&Item=" + ItemClip);

            }
        }
    }
}
