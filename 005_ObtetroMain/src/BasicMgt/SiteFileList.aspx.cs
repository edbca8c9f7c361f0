/*
 * Lists uploaded site files in pages of 18, filtered by a name fragment and a project ID taken
 * from the query string. Page_Load reads both values on every request, and BindList counts the
 * matches before fetching a page. The two pager controls and the result table are filled only when
 * something matches. The search button never queries directly: it rewrites the query string and
 * redirects, so filtering and paging both go through the same URL parameters. IsImg tells image
 * extensions apart from other files.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_SiteFileList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private SiteFile oSiteFile = new SiteFile();
        private SiteFileCollection oSiteFileCollection = new SiteFileCollection();
        public DataTable dtSiteFile = new DataTable();
        private string ImgName;
        public DataTable dtWebItem = new DataTable();
        public int WebItemID;
        protected TextBox txtImgName;
        protected Button btnSearch;
        protected Obtetro.Main.SiteGeneral.SiteGeneral_PageSet PageSet2;
        protected Obtetro.Main.SiteGeneral.SiteGeneral_PageSet PageSet1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["ImgName"] != null)
            {
                ImgName = Request.QueryString["ImgName"];
            }
            else
            {
                ImgName = "";
            }
            if (Request.QueryString["WebItemID"]!=null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
            }
            else
            {
                WebItemID = 0;
            }

            if (!IsPostBack)
            {
                // The box is filled only on the first load, so text typed before a postback is not
                // replaced by the old query value.
                txtImgName.Text = ImgName;
            }
            BindWebItem();
            BindList();
        }

        private void BindWebItem()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        private void BindList()
        {
            int PageSize = 18;//18
            int MaxCount = 0;
            // The count call comes first. With 0 matches both pagers are hidden, and dtSiteFile
            // stays the empty table created with the field.
            MaxCount = oSiteFileCollection.PageSiteFileNameSearchCon(ImgName, WebItemID);
            if (MaxCount > 0)
            {
                int PageIndex = 1;
                if (Request.QueryString["P"] != null)
                {
                    // P selects the page and defaults to 1. For example, 40 matches with P=3 ask
                    // PageSiteFileNameSearch for page 3 of size 18.
                    PageIndex = int.Parse(Request.QueryString["P"]);
                }
                PageSet1.PageIndex = PageIndex;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "SiteFileList.aspx";
                PageSet1.TotalCount = MaxCount;
                PageSet1.PageStyle = 1;
                //显示总页数，默认为10,向上取
                PageSet1.ShowCount = 10;
                // Both pagers receive identical settings, the full current query string included.
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = PageIndex;
                PageSet2.PageSize = PageSize;
                PageSet2.PageUrl = "SiteFileList.aspx";
                PageSet2.TotalCount = MaxCount;
                PageSet2.PageStyle = 1;
                //显示总页数，默认为10,向上取
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                dtSiteFile = oSiteFileCollection.PageSiteFileNameSearch(ImgName, WebItemID, PageSize, PageIndex);
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ImgName = txtImgName.Text;
            String Url;
            if (Request.QueryString.Count > 0)
            {
                // Existing ImgName and P entries are rewritten in place, with the new search text
                // and a reset to page 1, and every other key is copied. For example,
                // WebItemID=3&P=4&ImgName=a searched for b becomes WebItemID=3&P=1&ImgName=b.
                if (Request.QueryString["ImgName"] != null || Request.QueryString["P"] != null)
                {
                    string[] strs = new string[Request.QueryString.Count];
                    for (int i = 0; i < Request.QueryString.Count; i++)
                    {
                        if (Request.QueryString.GetKey(i) == "ImgName")
                        {
                            strs[i] = "ImgName=" + ImgName;
                        }
                        else if (Request.QueryString.GetKey(i) == "P")
                        {
                            strs[i] = "P=1";
                        }
                        else
                        {
                            strs[i] = Request.QueryString.Keys[i] + "=" + Request.QueryString[i];
                        }
                    }
                    Url = "SiteFileList.aspx?" + string.Join("&", strs);
                }
                else
                {
                    // With neither key present, the current query string is kept and ImgName is
                    // appended; for example, WebItemID=3 becomes WebItemID=3&ImgName=b.
                    Url = "SiteFileList.aspx?" + Request.QueryString + "&ImgName=" + ImgName;
                }
                
            }
            else
            {
                Url = "SiteFileList.aspx?ImgName=" + ImgName;
            }
            Response.Redirect(Url);
        }

        public bool IsImg(string FileExt)
        {
            bool flag=false;
            // Matching is exact and case-sensitive, so jpg counts as an image but JPG or jpeg do
            // not.
            switch (FileExt)
            {
                case "jpg":
                    flag = true;
                    break;
                case "gif":
                    flag = true;
                    break;
                case "bmp":
                    flag = true;
                    break;
                case "png":
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }
    }
}
