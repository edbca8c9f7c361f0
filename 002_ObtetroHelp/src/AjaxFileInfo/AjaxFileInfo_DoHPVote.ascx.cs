/*
 * Records a score vote for an article at most once per client IP address per day, and exposes
 * whether the current client may still vote. Page_Load reads the article ID and an optional score
 * from the request, runs DoVote, then runs ChkVote and stores its result in IsVote. ChkVote also
 * fills the IPADD field that DoVote later saves, so DoVote must call it before writing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.App_Code;

namespace Obtetro.Help.AjaxFileInfo
{
	public class AjaxFileInfo_DoHPVote : System.Web.UI.UserControl
	{

        /// <summary>
        /// IsVote
        /// </summary>
        public bool IsVote = false;
        /// <summary>
        /// HPArticleID
        /// </summary>
        public int HPArticleID;
        /// <summary>
        /// oHPVoteIPCollection
        /// </summary>
        HPVoteIPCollection oHPVoteIPCollection = new HPVoteIPCollection();
        /// <summary>
        /// IPADD
        /// </summary>
        private string IPADD;
        private void Page_Init(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 显示
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing parameter leaves HPArticleID at 0, which skips all voting; a non-numeric
            // value makes int.Parse throw.
            if (Request.Params["HPArticleID"] != null)
            {
                HPArticleID = int.Parse(Request.Params["HPArticleID"].ToString());
            }
            if (HPArticleID != 0)
            {
                if (Request.Params["VoteScore"] != null)
                {
                    int VoteCon = int.Parse(Request.Params["VoteScore"]);
                    // Voting runs before the check below, so IsVote already reflects a vote cast
                    // in this same request.
                    DoVote(VoteCon);
                }
                IsVote = ChkVote(HPArticleID);

            }           

        }
        /// <summary>
        /// 验证能不能投票
        /// </summary>
        /// <param name="HPArticleID"></param>
        /// <returns></returns>
        private bool ChkVote(int HPArticleID)
        {
            bool IsVote = true;
            IPADD = Request.UserHostAddress;

            // Any stored IP record for this article dated today blocks the vote; on a new day the
            // same address may vote again.
            if (oHPVoteIPCollection.TopHPVoteIPForVote(IPADD, HPArticleID, System.DateTime.Today).Rows.Count > 0)
            {
                IsVote = false;
            }
            else
            {
                IsVote = true;
            }
            return IsVote;
        }
        /// <summary>
        /// 开始投票
        /// </summary>
        /// <param name="VoteCon"></param>
        protected void DoVote(int VoteCon)
        {

            // Besides granting permission, this call sets IPADD, which the IP record below stores.
            if (ChkVote(HPArticleID))
            {
                int HPSortID = 0;
                string SortPath = "";
                HPVote oHPVote = new HPVote();
                HPVoteCollection oHPVoteCollection = new HPVoteCollection();
                HPArticle oHPArticle = new HPArticle();
                HPArticleCollection oHPArticleCollection = new HPArticleCollection();
                // If the article lookup fails, the vote is still saved, with HPSortID 0 and an
                // empty SortPath.
                try
                {
                    oHPArticle = oHPArticleCollection.HPArticle(HPArticleID);
                    HPSortID = oHPArticle.HPSortID;
                    SortPath = oHPArticle.SortPath;
                }
                catch { }
                oHPVote.VoteCon = VoteCon;
                oHPVote.HPArticleID = HPArticleID;
                oHPVote.HPSortID = HPSortID;
                oHPVote.SortPath = SortPath;
                oHPVoteCollection.AddHPVoteForVote(ref oHPVote);
                HPVoteIP _HPVoteIP = new HPVoteIP();
                _HPVoteIP.HPArticleID = HPArticleID;
                _HPVoteIP.IPADD = IPADD;
                _HPVoteIP.VoteDate = System.DateTime.Today;
                // Saving the IP with today's date is what makes later ChkVote calls return false
                // for this article and address.
                oHPVoteIPCollection.Add(ref _HPVoteIP);
            }
        }

	}
}
