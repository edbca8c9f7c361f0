/*
 * Handles the topics filed under one feedback item: it saves a reply to a topic and pre-deletes,
 * restores or deletes topics one at a time or in comma-separated batches. Page_Load requires
 * FBItemID and redirects to the message page without it; with ReID it loads the topic and looks up
 * its type and object names. The shared oFBTopic is filled by GetInfo, changed by SetInfo or the
 * delete helpers, and passed to FBTopicCollection. Every action ends with a redirect to
 * FBTopicList.aspx carrying MessageId and FBItemID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Obtetro.FeedBack.App_Code;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.FBMgt
{
	public class FBMgt_FBTopicMgt_1 : System.Web.UI.UserControl
	{
        public StringHelper oStringHelper = new StringHelper();
        public FBTopic oFBTopic = new FBTopic();
        private FBTopicCollection oFBTopicCollection = new FBTopicCollection();

        /// <summary>
        /// Parsed from the query string on every request and repeated in every redirect, so the
        /// list page stays on the same item.
        /// </summary>
        private int FBItemID;
        private DateTime SendTime;
        private string SendIP;
        private int ReUserID;
        private DateTime ReTime;
        private int IsDel;

        /// <summary>
        /// Set only when ReID is present; btnSend_Click relies on Page_Load having set it before
        /// the click handler runs.
        /// </summary>
        private int FBTopicID;
        /// <summary>
        /// Filled in Page_Load; TypeName and ObjectName stay null unless ReID is present, and
        /// become an empty string when their lookup throws.
        /// </summary>
        public string ItemName;
        public string TypeName;
        public string ObjectName;

        private int UserInfoID = 0;

        protected TextBox txtReMatter;
        protected RegularExpressionValidator EtxtReMatter0;
        protected Button btnSend;

		protected void Page_Load(object sender, EventArgs e)
		{
            if (Request.QueryString["FBItemID"] != null)
            {
                FBItemID = int.Parse(Request.QueryString["FBItemID"]);

                FBItem bFBItem = new FBItem();
                FBItemCollection bFBItemCollection = new FBItemCollection();
                bFBItem = bFBItemCollection.FBItem(FBItemID);
                ItemName = bFBItem.ItemName;
            }
            else
            {
                oStringHelper.MessageID = 4;
                // FBItemID is still 0 here because the parse was skipped; the redirect ends the
                // request before ReID or any delete key is read.
                Response.Redirect("/FeedBack/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }

            if (Request.QueryString["ReID"] != null)
            {
                FBTopicID = int.Parse(Request.QueryString["ReID"]);

                GetInfo(FBTopicID);
            }

            // Read before the delete branches because DoPreDel stores this value as IsDel; it is 0
            // when the session has no UserInfoID.
            UserInfoID = GetUserInfoID();

            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = int.Parse(Request.QueryString["PreDelID"]);

                DoPreDel(PreDelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("FBTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }

            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = int.Parse(Request.QueryString["NoDelID"]);

                DoNoDel(NoDelID);

                oStringHelper.MessageID = 56;
                Response.Redirect("FBTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }

            if (Request.QueryString["DelID"] != null)
            {
                int DelID = int.Parse(Request.QueryString["DelID"]);

                DoDel(DelID);

                oStringHelper.MessageID = 53;
                Response.Redirect("FBTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }


            if (Request.QueryString["PreDelIDs"] != null)
            {
                string PreDelIDs = Request.QueryString["PreDelIDs"];
                // The list must end with a separator, e.g. "5,8," becomes "5,8" and then IDs 5 and
                // 8; Remove drops the last character whatever it is.
                PreDelIDs = PreDelIDs.Remove(PreDelIDs.Length - 1, 1);
                string[] bPreDelIDs = PreDelIDs.Split(',');

                // Each ID is applied as soon as it parses, so a bad entry later in the list leaves
                // the earlier ones already processed.
                for (int i = 0; i < bPreDelIDs.Length; i++)
                {
                    int PreDelID = int.Parse(bPreDelIDs[i]);

                    DoPreDel(PreDelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("FBTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }

            if (Request.QueryString["NoDelIDs"] != null)
            {
                string NoDelIDs = Request.QueryString["NoDelIDs"];
                NoDelIDs = NoDelIDs.Remove(NoDelIDs.Length - 1, 1);
                string[] bNoDelIDs = NoDelIDs.Split(',');

                for (int i = 0; i < bNoDelIDs.Length; i++)
                {
                    int NoDelID = int.Parse(bNoDelIDs[i]);

                    DoNoDel(NoDelID);
                }

                oStringHelper.MessageID = 56;
                Response.Redirect("FBTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }

            if (Request.QueryString["DelIDs"] != null)
            {
                string DelIDs = Request.QueryString["DelIDs"];
                DelIDs = DelIDs.Remove(DelIDs.Length - 1, 1);
                string[] bDelIDs = DelIDs.Split(',');

                for (int i = 0; i < bDelIDs.Length; i++)
                {
                    int DelID = int.Parse(bDelIDs[i]);

                    DoDel(DelID);
                }

                oStringHelper.MessageID = 53;
                Response.Redirect("FBTopicList.aspx?P=" + Session["P"] + "&MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
            }
		}

        private void GetInfo(int FBTopicID)
        {
            oFBTopic = oFBTopicCollection.FBTopic(FBTopicID);

            TypeName = GetTypeName(oFBTopic.FBTypeID);
            ObjectName = GetObjectName(oFBTopic.FBObjectID);

            if (!IsPostBack)
            {
                // Filled only on first load so that a reply typed before a postback is not
                // overwritten by the stored one.
                txtReMatter.Text = oStringHelper.GetString(oFBTopic.ReMatter);
            }
        }

        private string GetTypeName(int FBTypeID)
        {
            FBType bFBType = new FBType();
            FBTypeCollection bFBTypeCollection = new FBTypeCollection();

            try
            {
                // Any exception from the lookup yields an empty name instead of stopping the page.
                bFBType = bFBTypeCollection.FBType(FBTypeID);

                return bFBType.TypeName;
            }
            catch
            {
                return "";
            }
        }

        private string GetObjectName(int FBObjectID)
        {
            FBObject bFBObject = new FBObject();
            FBObjectCollection bFBObjectCollection = new FBObjectCollection();

            try
            {
                bFBObject = bFBObjectCollection.FBObject(FBObjectID);

                return bFBObject.ObjectName;
            }
            catch
            {
                return "";
            }
        }

        private void SetInfo()
        {
            oFBTopic.ReMatter = oStringHelper.PutString(txtReMatter.Text);
            // ReUserID comes from the session through Page_Load, so it is 0 when the session has
            // no UserInfoID; ReTime is server local time.
            oFBTopic.ReUserID = UserInfoID;
            oFBTopic.ReTime = DateTime.Now;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetInfo();

                // Only the reply fields are written, keyed by FBTopicID from ReID; with no ReID
                // that ID is 0.
                oFBTopicCollection.UpdFBTopicRe(FBTopicID, oFBTopic.ReMatter, oFBTopic.ReUserID, oFBTopic.ReTime);

                oStringHelper.MessageID = 10302;
            }
            catch
            {
                oStringHelper.MessageID = 1; 
            }

            // Unlike the delete redirects, this one carries no P value.
            Response.Redirect("FBTopicList.aspx?MessageId=" + oStringHelper.MessageID + "&FBItemID=" + FBItemID);
        }

        private void DoDel(int DelID)
        {
            oFBTopicCollection.Delete(DelID);
        }

        private void DoPreDel(int PreDelID)
        {
            oFBTopic.FBTopicID = PreDelID;
            // The current user's ID goes into IsDel; DoNoDel sends 0 through the same PreDelete
            // call.
            oFBTopic.IsDel = UserInfoID;
            oFBTopicCollection.PreDelete(oFBTopic);
        }

        private void DoNoDel(int NoDelID)
        {
            oFBTopic.FBTopicID = NoDelID;
            oFBTopic.IsDel = 0;
            oFBTopicCollection.PreDelete(oFBTopic);
        }

        private int GetUserInfoID()
        {
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }

            return UserInfoID;
        }
	}
}
