/*
 * Uploads a license file into the LicenseMgt folder of a site item. Page_Load takes the target
 * folder from the "Item" query value and uses "Main" when none is given. btnSend_Click signs in
 * with the user name and a password transformed according to the PassWordMethod setting, and it
 * requires UserPowerID to be at least 10000. It then saves any posted file as Obtetro.License
 * after confirming that the folder lies inside the site root, and finally redirects with a message
 * ID.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web.Security;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.LicenseMgt
{
    public partial class LicenseMgt_LicenseUp : System.Web.UI.Page
    {
        public StringHelper oStringHelper = new StringHelper();

        int UserLicenseID;
        DateTime StartDate;
        DateTime EndDate;
        string WebDomain;
        string WebIP;
        public string ItemClip = "Main";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["Item"] != null)
            {
                ItemClip = Request.QueryString["Item"];
            }
        }

        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            UserInfoCollection oUserInfo = new UserInfoCollection();
            string password = txtPassword.Text;
            // With "md5" the password is hashed by FormsAuthentication, and with any other value
            // it goes through SecurityHelper.SEncryptString before being passed to UserInfoSignIn.
            string sPass = ConfigurationSettings.AppSettings["PassWordMethod"];
            if (sPass == "md5")
            {
                password = FormsAuthentication.HashPasswordForStoringInConfigFile(password, "md5");
            }
            else
            {
                password = SecurityHelper.SEncryptString(password);
            }
            DataTable dt = oUserInfo.UserInfoSignIn(txtUserName.Text, password);

            // Response.Redirect with a single argument ends the response, so a failed sign-in
            // stops the handler here, before any row is read.
            if (dt.Rows.Count == 0)
            {
                oStringHelper.MessageID = 2;
                Response.Redirect("LicenseUp.aspx?MessageId=" + oStringHelper.MessageID + "&Item=" + ItemClip);
            }

            if ((int)dt.Rows[0]["UserPowerID"] < 10000)
            {
                oStringHelper.MessageID = 3;
                Response.Redirect("LicenseUp.aspx?MessageId=" + oStringHelper.MessageID + "&Item=" + ItemClip);
            }
            IOHelper oIOHelper = new IOHelper();

            try
            {
                // An empty upload saves nothing but still reports message 51.
                if (FileUp.PostedFile.ContentLength > 0)
                {
                    string fName = FileUp.PostedFile.FileName;
                    string RootPath = Server.MapPath("/");
                    string SavePath = RootPath + ItemClip + "/LicenseMgt/";
                    // A folder value that resolves outside the root, such as "../x", raises
                    // ArgumentException, which the catch turns into message 1.
                    if (!IsInsideFolder(SavePath, RootPath))
                    {
                        throw new ArgumentException("Item");
                    }
                    oIOHelper.ExDir(SavePath);
                    string SaveFile = SavePath + "Obtetro.License";
                    FileUp.PostedFile.SaveAs(SaveFile);
                }
                oStringHelper.MessageID = 51;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // The redirect sits outside the try, so the exception that Redirect uses to end the
            // response is not caught and relabelled as message 1.
            Response.Redirect("/Main/MiniDefault.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// Both paths are made absolute, and a trailing separator is added to the base, so that
        /// "C:\site" does not accept "C:\site2\…"; the comparison is ordinal and ignores case.
        /// </summary>
        private static bool IsInsideFolder(string path, string baseFolder)
        {
            string fullBase = Path.GetFullPath(baseFolder);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
