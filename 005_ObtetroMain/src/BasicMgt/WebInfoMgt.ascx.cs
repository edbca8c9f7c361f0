/*
 * Adds, edits, reorders and removes web info entries. Page_Load fills the order list on first load
 * and loads the entry named by UpdateID into the form. Otherwise it handles one of PreDelID,
 * NoDelID, DelID, DNOrdID or UPOrdID and redirects to WebInfoList.aspx; the redirect ends the
 * request, so only the first matching key acts. The button handlers run after Page_Load and build
 * oWebInfo through SetAddInfo or SetUpdInfo before calling Add or UpdWebInfoMgt.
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
	/// WebInfoMgt 的摘要说明。
	/// </summary>
	public class BasicMgt_WebInfoMgt_1:System.Web.UI.UserControl
	{
		protected TextBox txtTitle;
		protected RequiredFieldValidator RtxtTitle0;
		protected RegularExpressionValidator EtxtTitle1;
		protected TextBox txtContent;
		protected DropDownList ddlListOrder;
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
		SysCode.WebInfo oWebInfo = new SysCode.WebInfo();
		SysCode.WebInfoCollection oWebInfoCollection = new SysCode.WebInfoCollection();

		public int UpdateID;

		protected void Page_Load(object sender, System.EventArgs e)
		{	
			if(!IsPostBack)
			{
				CtrlBind();
			}
	
			if (Request.QueryString["UpdateID"] !=null)
			{
				UpdateID =int.Parse (Request.QueryString["UpdateID"] );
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
				
				oWebInfo.WebInfoID = intDelID;
				// IsDel carries the acting user's UserInfoID, which is 0 when the session has
				// none.
				oWebInfo.IsDel =intUserInfoID;
				oWebInfoCollection.PreDelete(oWebInfo);

				oStringHelper.MessageID = 53;
				Response.Redirect ("WebInfoList.aspx?MessageId="+oStringHelper.MessageID);
			}

			if (Request.QueryString["NoDelID"] !=null)
			{
				int intDelID = int.Parse(Request.QueryString["NoDelID"] );
				
				oWebInfo.WebInfoID = intDelID;
				// Same PreDelete call, but with IsDel 0, the value new entries get in SetAddInfo.
				oWebInfo.IsDel =0;
				oWebInfoCollection.PreDelete(oWebInfo);

				oStringHelper.MessageID = 53;
				Response.Redirect ("WebInfoList.aspx?MessageId="+oStringHelper.MessageID);
			}

			if (Request.QueryString["DelID"] !=null)
			{
				int intDelID = int.Parse(Request.QueryString["DelID"] );
				
				oWebInfoCollection.Delete(intDelID);

				oStringHelper.MessageID = 53;
				Response.Redirect ("WebInfoList.aspx?MessageId="+oStringHelper.MessageID);

			}

			if (Request.QueryString["DNOrdID"] !=null)
			{
				int intDelID = int.Parse(Request.QueryString["DNOrdID"] );
				// Passes -1 to UpdWebInfoOrd, where UPOrdID below passes 1; both redirect with
				// MessageId 52.
				int intNum = -1;
				oWebInfoCollection.UpdWebInfoOrd(intDelID,intNum);

				oStringHelper.MessageID = 52;
				Response.Redirect ("WebInfoList.aspx?MessageId="+oStringHelper.MessageID);

			}

			if (Request.QueryString["UPOrdID"] !=null)
			{
				int intDelID = int.Parse(Request.QueryString["UPOrdID"] );
				int intNum = 1;
				oWebInfoCollection.UpdWebInfoOrd(intDelID,intNum);

				oStringHelper.MessageID = 52;
				Response.Redirect ("WebInfoList.aspx?MessageId="+oStringHelper.MessageID);

			}
		}
	

		private void GetInfo(int intUpdateID)
		{
			// Loaded on every request, so on update the fields SetUpdInfo leaves alone, such as
			// Icon, IsShow and IsDel, keep their stored values.
			oWebInfo = oWebInfoCollection.WebInfo(intUpdateID);

			if(!IsPostBack)
			{
				txtTitle.Text =oStringHelper.GetString(oWebInfo.Title);
				txtContent.Text=oStringHelper.GetString(oWebInfo.Content);
				
				
				ddlListOrder.ClearSelection();
				// ListItem equality compares text and value, so this finds the item for the stored
				// order. An order outside the bound range, e.g. 9 when the choices are 0 to 4, is
				// inserted at the top and selected.
				int intIndex = ddlListOrder.Items.IndexOf(new ListItem(oWebInfo.ListOrder.ToString(),oWebInfo.ListOrder.ToString()));
				if (intIndex != -1)
				{
					ddlListOrder.Items[intIndex].Selected =true;
				}
				else
				{
					ddlListOrder.Items.Insert(0,new ListItem(oWebInfo.ListOrder.ToString(),oWebInfo.ListOrder.ToString()));
					ddlListOrder.Items[0].Selected =true;
				}
			}
		}


		private void SetAddInfo()
		{
			oWebInfo.Title =oStringHelper.PutString(txtTitle.Text); 
			string strContent = txtContent.Text;
			// Empty paragraphs become line breaks, and "&nbsp;" loses its semicolon.
			strContent = strContent.Replace("<P></P>","<BR />");
			strContent = strContent.Replace("&nbsp;","&nbsp");
			oWebInfo.Content=strContent;
			oWebInfo.IsDel =0;

			// New entries always start with order 0, icon 0, shown, no URL and open mode 0; the
			// order list is not read here.
			oWebInfo.ListOrder =0;

			oWebInfo.Icon =0;

			oWebInfo.IsShow =true;

			oWebInfo.GoUrl ="";
				
			oWebInfo.OpenMode =0;
		}

		private void SetUpdInfo()
		{
			oWebInfo.Title =oStringHelper.PutString(txtTitle.Text); 
			string strContent = txtContent.Text;
			strContent = strContent.Replace("<P></P>","<BR />");
			strContent = strContent.Replace("&nbsp;","&nbsp");
			oWebInfo.Content=strContent;
			// Unlike adding, the order comes from the list; SelectedItem is null if nothing is
			// selected, and that exception is caught in btnUpdate_Click.
			oWebInfo.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value );
			oWebInfo.GoUrl ="";
			oWebInfo.OpenMode =0;
		}


		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			try
			{
				SetAddInfo();
				oWebInfoCollection.Add( ref oWebInfo );
				oStringHelper.MessageID = 51;
			}
			catch
			{
				oStringHelper.MessageID = 1;
			}
	
			Response.Redirect ("WebInfoList.aspx?MessageId="+oStringHelper.MessageID);
		}

		protected void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				SetUpdInfo();
				oWebInfo.WebInfoID = UpdateID;
				oWebInfoCollection.UpdWebInfoMgt( oWebInfo);
				oStringHelper.MessageID = 52;
			}
			catch
			{
				oStringHelper.MessageID = 1;
			}
			Response.Redirect ("WebInfoList.aspx?MessageId="+oStringHelper.MessageID);
		}

		private void CtrlBind()
		{	
			SysCode.WebInfoCollection oWebInfoCollection = new SysCode.WebInfoCollection();
			// Builds choices 0 to rows+1: the array has rows+2 slots and slot 0 keeps its default
			// 0, so 3 entries give 0, 1, 2, 3, 4 with 0 preselected.
			int intWebInfoCount = oWebInfoCollection.WebInfos().Rows.Count+1;
			
			int[] intArr = new int[intWebInfoCount+1];
			for(int i=1;i<=intWebInfoCount;i++)
			{
				intArr[i]= i;
			}	

			ddlListOrder.DataSource =intArr;
			ddlListOrder.DataBind();
			ddlListOrder.Items[0].Selected =true;
		}

	}
}
