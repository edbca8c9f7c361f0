/*
 * Validates a proposed user name and puts an HTML status snippet in ChkMessage. Page_Load
 * lowercases the PUserName parameter and passes it to DoChk. DoChk runs the ChkEx rules first and
 * checks registration only when every rule passes. ChkMessage stays null when the parameter is
 * absent.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.Text.RegularExpressions;

namespace Obtetro.Main.AjaxFileInfo
{
    public class AjaxFileInfo_UserNameChk : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public string ChkMessage;

        private void Page_Load(object sender, EventArgs e)
        {
            if (Request.Params["PUserName"] != null)
            {
                string UserName = Request.Params["PUserName"].ToLower();
                ChkMessage = DoChk(UserName);
            }
        }
        #region DoChk 
        private string DoChk(string UserName)
        {
            string Message = "";
            // Codes returned by ChkEx: 0 passes, 1 empty, 2 rejected characters, 3 bad length, 4 a
            // character outside a-z and 0-9.
            byte Result = ChkEx(UserName);
            if (Result != 0)
            {
                switch (Result)
                {
                    case 1:
                        Message = "<img src='/css/err.gif'> 不能为空";
                        break;
                    case 2:
                        Message = "<img src='/css/err.gif'> 禁止使用+'\"\\/@;等特殊字符";
                        break;
                    case 3:
                        Message = "<img src='/css/err.gif'> 应在3/Main20位之间";
                        break;
                    case 4:
                        Message = "<img src='/css/err.gif'> 使用的不合法";
                        break;
                }
            }
            else
            {
                if (IsReg(UserName))
                {
                    Message = "<img src='/css/err.gif'> 用户名已经注册";
                }
                else
                {
                    Message = "<img src='/css/ok.gif'> 用户名检查通过";
                }
            }
            return Message;
        }
        #endregion

        #region IsReg 判断用户是否已经注册
        private bool IsReg(string UserName)
        {
            UserInfoCollection oUserInfoCollection = new UserInfoCollection();
            try
            {
                // A lookup that returns without throwing counts as registered. Any exception
                // counts as not registered, so a failed lookup also reports the name as free.
                oUserInfoCollection.GetUserInfoByUserName(UserName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ChkEx 检查是否符合规则
        /// <summary> 检查是否符合规则 </summary>
        /// <param name="UserName">用户名</param>
        private byte ChkEx(string UserName)
        {
            // Rules run in order and the first failure decides the code. For example, "ab" clears
            // the first two checks and stops at code 3.
            byte Result = 0;
            if (UserName.Trim() == "")
            {
                Result = 1; 
            }
            else if (!oStringHelper.IsStringForm(UserName))
            {
                Result = 2;
            }
            else if (!Regex.IsMatch(UserName, @"^[^`]{3,20}\z"))
            {
                Result = 3;
            }
            else if (!IsValid(UserName))
            {
                Result = 4;
            }
            else
            {
                Result = 0;
            }
            return Result;
        }
        #endregion

        #region IsValid 禁止的字符
        private bool IsValid(string UserName)
        {
            bool Result = true;
            char[] OneChar = UserName.ToCharArray();
            for (int i = 0; i < OneChar.Length; i++)
            {
                // Tests one character at a time and stops at the first one outside a-z and 0-9.
                // Upper-case letters arriving from Page_Load pass because the name was lowercased
                // there.
                if (!Regex.IsMatch(OneChar[i].ToString(), @"[a-z0-9]"))
                {
                    Result = false;
                    break;
                }
            }
            return Result;
        }
        #endregion
    }
}
