/*
 * Adds, edits, soft-deletes and deletes user power levels. Page_Load fills the order and icon
 * lists on first load. It then loads the level named by UpdateID into the form, or acts on
 * PreDelID or DelID and redirects to UserPowerList.aspx. The button handlers run after Page_Load
 * and reuse its UpdateID and oUserPower. They call SetInfo to copy the form into oUserPower and
 * refuse levels above the session's.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Obtetro.Main.BasicMgt
{
	/// <summary>
	/// UserPowerMgt 的摘要说明。
	/// </summary>
	public class BasicMgt_UserPowerMgt_1:System.Web.UI.UserControl
	{
		protected TextBox txtUserPowerID;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected TextBox txtPowerName;
		protected RequiredFieldValidator RtxtPowerName0;
		protected RegularExpressionValidator EtxtPowerName1;
		protected TextBox txtPowerMemo;
		protected RequiredFieldValidator RtxtPowerMemo0;
		protected RegularExpressionValidator EtxtPowerMemo1;
		protected DropDownList ddlListOrder;
		protected DropDownList ddlIcon;
		protected RadioButtonList rblIsShow;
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
		SysCode.UserPower oUserPower = new SysCode.UserPower();
		SysCode.UserPowerCollection oUserPowerCollection = new SysCode.UserPowerCollection();

		protected void Page_Load(object sender, System.EventArgs e)
		{	
			if (!IsPostBack)
			{
				CtrlBind();
			}
	
			if (Request.QueryString["UpdateID"] !=null)
			{
				UpdateID = int.Parse(Request.QueryString["UpdateID"] );
				btnSend.Visible = false;
				btnUpdate.Visible = true;
				GetInfo(UpdateID);
			}

			if (Request.QueryString["PreDelID"] !=null)
			{
				int intDelID = int.Parse(Request.QueryString["PreDelID"] );
				int intUserInfoID  = 0; 
				if(Session["UserInfoID"] !=null)
				{
					intUserInfoID = (int)Session["UserInfoID"];
				}
				
				// PreDelete receives the level ID and, in IsDel, the acting user's UserInfoID,
				// which is 0 when the session has none.
				oUserPower.UserPowerID = intDelID;
				oUserPower.IsDel= intUserInfoID;
				oUserPowerCollection.PreDelete(oUserPower);

				oStringHelper.MessageID = 53;
				Response.Redirect ("UserPowerList.aspx?MessageId="+oStringHelper.MessageID);

			}

			if (Request.QueryString["DelID"] !=null)
			{
				int intDelID = int.Parse(Request.QueryString["DelID"] );
				
				// Unlike PreDelID, this path calls Delete with the ID alone.
				oUserPowerCollection.Delete(intDelID);

				oStringHelper.MessageID = 53;
				Response.Redirect ("UserPowerList.aspx?MessageId="+oStringHelper.MessageID);

			}
		}
		int UpdateID;
	
		private void GetInfo(int intUpdateID)
		{
			// Loaded on every request, not only the first, so the update postback starts from the
			// stored record.
			oUserPower = oUserPowerCollection.UserPower(intUpdateID);

			if(!IsPostBack)
			{
				txtUserPowerID.Text =intUpdateID.ToString();
				txtPowerName.Text =oStringHelper.GetString(oUserPower.PowerName);
				txtPowerMemo.Text =oStringHelper.GetString(oUserPower.PowerMemo);
				

				ddlListOrder.ClearSelection();
				// Selects the item whose value equals the stored ListOrder. Setting i to Count
				// ends the loop after the first match, and with no match nothing stays selected.
				for( int i=0;i<ddlListOrder.Items.Count; i++)
				{
					if (ddlListOrder.Items[i].Value == oUserPower.ListOrder.ToString())
					{
						ddlListOrder.Items[i].Selected = true;
						i = ddlListOrder.Items.Count;
					}
				}

				ddlIcon.ClearSelection();
				for( int i=0;i<ddlIcon.Items.Count; i++)
				{
					if (ddlIcon.Items[i].Value == oUserPower.Icon.ToString())
					{
						ddlIcon.Items[i].Selected = true;
						i = ddlIcon.Items.Count;
					}
				}
				
				rblIsShow.ClearSelection();
				// IsShow is a bool, so item values must read True or False to match.
				for( int i=0;i<rblIsShow.Items.Count; i++)
				{
					if (rblIsShow.Items[i].Value == oUserPower.IsShow.ToString())
					{
						rblIsShow.Items[i].Selected = true;
						i = rblIsShow.Items.Count;
					}
				}

			}
		}

		private void SetInfo()
		{
			// int.Parse and bool.Parse throw on bad text, and SelectedItem is null when nothing is
			// selected; the handlers' catch turns any of these into MessageID 1.
			oUserPower.UserPowerID = int.Parse(txtUserPowerID.Text );
			oUserPower.PowerName =oStringHelper.PutString(txtPowerName.Text);
			oUserPower.PowerMemo =oStringHelper.PutString(txtPowerMemo.Text); 
			oUserPower.IsDel =0;
			oUserPower.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value );
			oUserPower.Icon = int.Parse(ddlIcon.SelectedItem.Value);
			oUserPower.IsShow = bool.Parse(rblIsShow.SelectedItem.Value);

			// The check uses the ID typed in txtUserPowerID; for an update, btnUpdate_Click
			// replaces it with UpdateID only after this check.
			if(oUserPower.UserPowerID >(int)Session["UserPowerID"])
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
				oUserPowerCollection.Add( ref oUserPower );
				oStringHelper.MessageID = 51;
			}
			catch
			{
				oStringHelper.MessageID = 1;
			}

			Response.Redirect ("UserPowerList.aspx?MessageId="+oStringHelper.MessageID);
		}

		protected void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				SetInfo();
				oUserPower.UserPowerID = UpdateID;
				oUserPowerCollection.Update( oUserPower );
				oStringHelper.MessageID = 52;
			}
			catch
			{
				oStringHelper.MessageID = 1;
			}
			Response.Redirect ("UserPowerList.aspx?MessageId="+oStringHelper.MessageID);
		}

		private void CtrlBind()
		{	
			SysCode.UserPowerCollection oUserPowerCollection = new SysCode.UserPowerCollection();
			// One more slot than existing levels: 4 levels give order choices 1 to 5, with 5
			// preselected as the position after the last.
			int intUserPowerCount = oUserPowerCollection.UserPowers().Rows.Count+1;

			int[] intArr = new int[intUserPowerCount];
			for(int i=0;i<intUserPowerCount;i++)
			{
				intArr[i]= i+1;
			}			

			ddlListOrder.DataSource =intArr;
			ddlListOrder.DataBind();
			ddlListOrder.Items[intUserPowerCount-1].Selected =true;

			SysCode.IconCollection o = new SysCode.IconCollection();
			// Items show IconName and carry IconFile as their value, which GetInfo compares
			// against and SetInfo parses as an int.
			ddlIcon.DataSource =o.ListIconByType();
			ddlIcon.DataTextField ="IconName";
			ddlIcon.DataValueField ="IconFile";			
			ddlIcon.DataBind();
		}

	}
}
