/*
 * Adds, edits and deletes user accounts. Page_Load fixes the target power level (query
 * UserPowerID, 2 when absent), looks up its name, and either loads the user named by UpdateID into
 * the form or deletes the user named by DelID. The button handlers run after Page_Load and reuse
 * the UpdateID and oUserInfo it set. SetInfo copies the form into oUserInfo, encodes the password
 * and refuses levels above the session's. Each path ends by redirecting to UserInfoList.aspx with
 * a MessageId.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.Main.BasicMgt
{
	/// <summary>
	/// UserInfoMgt 的摘要说明。
	/// </summary>
	public class BasicMgt_UserInfoMgt_1 : System.Web.UI.UserControl
	{
		protected TextBox txtUserName;
		protected RequiredFieldValidator RtxtUserName0;
		protected RegularExpressionValidator EtxtUserName1;
		protected TextBox txtPassword;
		protected RequiredFieldValidator RtxtPassword0;
		protected TextBox RePass;
		protected RequiredFieldValidator RRePass1;
		protected CompareValidator CtxtPassword1;
		protected RegularExpressionValidator EtxtPassword2;
		protected TextBox txtEmail;
		protected RequiredFieldValidator RtxtEmail0;
		protected RegularExpressionValidator EtxtEmail1;
		protected RegularExpressionValidator EtxtEmail2;
		protected Button btnSend;
		protected Button btnUpdate;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}
		
		protected System.Web.HttpApplication ApplicationInstance 
		{
			get{return this.Context.ApplicationInstance;}
		}
	
		public Obtetro.Main.HelperCode.StringHelper oStringHelper = new Obtetro.Main.HelperCode.StringHelper();
		SysCode.UserInfo oUserInfo = new SysCode.UserInfo();
		SysCode.UserInfoCollection oUserInfoCollection = new SysCode.UserInfoCollection();

		protected void Page_Load(object sender, System.EventArgs e)
		{	
			if(!IsPostBack)
			{
				CtrlBind();
			}

	
			if (Request.QueryString["UserPowerID"] !=null)
			{
				oUserInfo.UserPowerID =int.Parse (Request.QueryString["UserPowerID"] );
			}
			else
			{
				oUserInfo.UserPowerID = 2;
			}

			// Set on every request; it is empty when the lookup fails.
			UserPowerName =GetUserPower(oUserInfo.UserPowerID);

			if (Request.QueryString["UpdateID"] !=null)
			{
				UpdateID =int.Parse (Request.QueryString["UpdateID"] );
				btnSend.Visible = false; 
				btnUpdate.Visible = true;
				// Replaces oUserInfo with the stored record, so the stored UserPowerID overrides
				// the one read from the query above.
				GetInfo(UpdateID);
			}

			if (Request.QueryString["DelID"] !=null)
			{
				int intDelID = int.Parse(Request.QueryString["DelID"] );
				oUserInfo=oUserInfoCollection.UserInfo(intDelID);
				// Session["UserPowerID"] must hold an int, or the cast throws. Equal levels pass,
				// e.g. 3 against 3, but a stored level of 4 against a session level of 3 is
				// refused before Delete.
				if(oUserInfo.UserPowerID >(int)Session["UserPowerID"])
				{
					Response.Write("抱歉，不可删除比您的权限大的序号。");
					Response.End();
				}
				oUserInfoCollection.Delete(intDelID);

				oStringHelper.MessageID = 53;
				Response.Redirect ("UserInfoList.aspx?P="+Session["P"]+"&MessageId="+oStringHelper.MessageID +"&UserPowerID="+oUserInfo.UserPowerID);

			}

		}
		int UpdateID;
		public string UserPowerName;

		string GetUserPower(int UserPowerID)
		{
			SysCode.UserPower oUserPower = new Obtetro.Main.SysCode.UserPower() ;
			SysCode.UserPowerCollection oUserPowerCollection = new SysCode.UserPowerCollection() ;
			// Any failure in the lookup yields an empty name instead of an exception.
			try
			{
				oUserPower = oUserPowerCollection.UserPower(UserPowerID);
				return oUserPower.PowerName;
			}
			catch
			{
				return "";
			}
		}

		private void GetInfo(int intUpdateID)
		{
			oUserInfo = oUserInfoCollection.UserInfo(intUpdateID);

			// Fills the boxes only on the first load, so a postback keeps the values the user
			// typed.
			if(!IsPostBack)
			{
				txtUserName.Text=oStringHelper.GetString(oUserInfo.UserName);
				txtPassword.Text =oStringHelper.GetString(oUserInfo.Password);
				
				txtEmail.Text =oStringHelper.GetString(oUserInfo.Email);
			}
		}

		private void SetInfo()
		{
			oUserInfo.UserName =txtUserName.Text;
			
			string strDbPassword = txtPassword.Text;			
			string strPwdFormat =System.Configuration.ConfigurationManager.AppSettings["PassWordMethod"] ;
			// The comparison is exact and case-sensitive: only "md5" selects the
			// FormsAuthentication hash, and any other value, or none, uses
			// SecurityHelper.SEncryptString.
			if (strPwdFormat == "md5")
			{
				oUserInfo.Password = FormsAuthentication.HashPasswordForStoringInConfigFile(strDbPassword,"md5");
			}
			else
			{
				oUserInfo.Password = HelperCode.SecurityHelper.SEncryptString(strDbPassword);
			}		

			oUserInfo.Email =txtEmail.Text; 

			// Checked after the fields are copied, against the session's level, as in the delete
			// path.
			if(oUserInfo.UserPowerID >(int)Session["UserPowerID"])
			{
				Response.Write("抱歉，不可添加比您的权限大的序号。");
				Response.End();
			}
		}


		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			try
			{
				SetInfo();
				oUserInfoCollection.Add( ref oUserInfo );
				oStringHelper.MessageID = 51;
			}
			catch
			{
				// Any exception from SetInfo or Add sets MessageID 1, and the redirect still
				// follows.
				oStringHelper.MessageID = 1;
			}
			Response.Redirect ("UserInfoList.aspx?MessageId=" + oStringHelper.MessageID + "&UserPowerID=" + oUserInfo.UserPowerID);
		}

		protected void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				SetInfo();
				// UpdateID was set by Page_Load from the query string of this same postback.
				oUserInfo.UserInfoID = UpdateID;
				oUserInfoCollection.Update( oUserInfo);
				oStringHelper.MessageID = 52;
			}
			catch
			{
				oStringHelper.MessageID = 1;
			}
			Response.Redirect ("UserInfoList.aspx?P="+Session["P"]+"&MessageId="+oStringHelper.MessageID +"&UserPowerID="+oUserInfo.UserPowerID);
		}

		private void CtrlBind()
		{	
			
		}

		
	}
}
