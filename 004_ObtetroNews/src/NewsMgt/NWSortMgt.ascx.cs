/*
 * Drives a category add/edit form and a set of query-string actions on categories. Page_Load sets
 * ParentID from NWSortID and fills the list-order dropdown on first load. When UpdateID is present
 * it switches to edit mode and loads the record, and when there is a parent it loads the parent's
 * path. It then runs whichever of PreDelID, NoDelID, DelID, DNOrdID or UPOrdID it meets first,
 * each ending in a redirect to NWSortList.aspx with a message number. The button handlers copy
 * form fields into the shared oNWSort and save it through the shared oNWSortCollection; adding
 * also builds the new category's SortPath from its ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.App_Code;
using Obtetro.News.HelperCode;

namespace Obtetro.News.NewsMgt
{
    public class NewsMgt_NWSortMgt_1 : UserControl
    {
        protected TextBox txtSortName;
        protected RequiredFieldValidator RtxtSortName0;
        protected RegularExpressionValidator EtxtSortName1;
        protected RadioButtonList rblShowMode;
        protected TextBox txtPageSize;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtTitleCut;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtIntroCut;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox txtBindImgWidth;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RadioButtonList rblTimeShowMode;
        protected TextBox txtCreamSize;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtAboutSize;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected RadioButtonList rblIsSearch;
        protected RadioButtonList rblTypeMenuMode;
        protected DropDownList ddlListOrder;
        protected Button btnSend;
        protected Button btnUpdate;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Shared by GetInfo, the Set* methods, the click handlers and the delete helpers. In edit
        /// mode GetInfo reloads it on every request, so an update starts from the stored record.
        /// </summary>
        NWSort oNWSort = new NWSort();
        NWSortCollection oNWSortCollection = new NWSortCollection();
        /// <summary>
        /// ParentID comes from NWSortID and is 0 for a top-level category. When UpdateID is present
        /// it is replaced by the stored record's parent.
        /// </summary>
        public int ParentID, UpdateID;
        /// <summary>
        /// ParentPath is the parent's SortPath and is loaded in Page_Load only when ParentID is not
        /// 0. btnSend_Click appends the new ID to it.
        /// </summary>
        string SortPath, ParentPath;
        byte ParentShowMode, ParentPageSize;
        public string TitleName;

     protected System.Web.Profile.DefaultProfile Profile { get { return ( System.Web.Profile.DefaultProfile ) Context.Profile; } }

    protected HttpApplication ApplicationInstance { get { return Context.ApplicationInstance; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            Cache.Remove("NWSort");
            if (Request.QueryString["NWSortID"] != null)
            {
                ParentID = Int32.Parse(Request.QueryString["NWSortID"]);
            }
            else
            {
                ParentID = 0;
                TitleName = "项目";
            }
            // The dropdown is built only on first load, so a postback keeps the posted selection.
            // It must exist before GetInfo selects the stored order.
            if (!IsPostBack)
                CtrlBind();
            // This runs on postbacks too, because Page_Load runs before the click handlers and
            // btnUpdate_Click needs UpdateID and the loaded oNWSort.
            if (Request.QueryString["UpdateID"] != null)
            {
                UpdateID = Int32.Parse(Request.QueryString["UpdateID"]);
                btnSend.Visible = false;
                btnUpdate.Visible = true;
                GetInfo(UpdateID);
            }
            // This comes after GetInfo, so in edit mode the path is read for the record's own
            // parent rather than the query-string one.
            if (ParentID != 0)
            {
                NWSort oParentPath = new NWSort();
                NWSortCollection oParentPathCollection = new NWSortCollection();
                oParentPath = oParentPathCollection.NWSort(ParentID);
                ParentPath = oParentPath.SortPath;
                ParentShowMode = oParentPath.ShowMode;
                ParentPageSize = oParentPath.PageSize;
                TitleName = "子类";
            }
            // Each action ends in Response.Redirect, which by default ends the request. Only the
            // first matching key, in the order written here, takes effect.
            if (Request.QueryString["PreDelID"] != null)
            {
                int PreDelID = Int32.Parse(Request.QueryString["PreDelID"]);
                DoPreDel(PreDelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["NoDelID"] != null)
            {
                int NoDelID = Int32.Parse(Request.QueryString["NoDelID"]);
                DoNoDel(NoDelID);
                oStringHelper.MessageID = 56;
                Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DelID"] != null)
            {
                int DelID = Int32.Parse(Request.QueryString["DelID"]);
                DoDel(DelID);
                oStringHelper.MessageID = 53;
                Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["DNOrdID"] != null)
            {
                int OrdID = Int32.Parse(Request.QueryString["DNOrdID"]);
                // A move down passes -1 and a move up passes 1. UpdNWSortOrd receives only a
                // direction, not a target position.
                int ToOrd = -1;
                oNWSortCollection.UpdNWSortOrd(OrdID, ToOrd);
                oStringHelper.MessageID = 52;
                Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (Request.QueryString["UPOrdID"] != null)
            {
                int OrdID = Int32.Parse(Request.QueryString["UPOrdID"]);
                int ToOrd = 1;
                oNWSortCollection.UpdNWSortOrd(OrdID, ToOrd);
                oStringHelper.MessageID = 52;
                Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }

            Cache.Remove("NWSort");
        }

        private void GetInfo(int UpdateID)
        {
            oNWSort = oNWSortCollection.NWSort(UpdateID);
            ParentID = oNWSort.ParentID;
            if (!IsPostBack)
            {
                txtSortName.Text = oStringHelper.GetString(oNWSort.SortName);

                ddlListOrder.ClearSelection();
                // ListItem equality compares both text and value, so this finds the item whose
                // text and value are both the stored ListOrder.
                int ddlindex = ddlListOrder.Items.IndexOf(new ListItem(oNWSort.ListOrder.ToString(), oNWSort.ListOrder.ToString()));
                if (ddlindex != -1)
                {
                    ddlListOrder.Items[ddlindex].Selected = true;
                }
                else
                {
                    // A stored order outside the generated range, for example 9 when the list
                    // stops at 5, is added as the first item so it can still be shown selected.
                    ddlListOrder.Items.Insert(0, new ListItem(oNWSort.ListOrder.ToString(), oNWSort.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }


                txtPageSize.Text = oNWSort.PageSize.ToString();
                rblShowMode.ClearSelection();
                // Radio items are matched by their value string. If no item matches the stored
                // byte, the list is left with nothing selected.
                for (int i = 0; i < rblShowMode.Items.Count; i++)
                {
                    if (rblShowMode.Items[i].Value == oNWSort.ShowMode.ToString())
                    {
                        rblShowMode.Items[i].Selected = true;
                        break;
                    }
                }
                txtTitleCut.Text = oNWSort.TitleCut.ToString();
                txtIntroCut.Text = oNWSort.IntroCut.ToString();
                txtCreamSize.Text = oNWSort.CreamSize.ToString();
                txtAboutSize.Text = oNWSort.AboutSize.ToString();
				txtBindImgWidth.Text=oNWSort.BindImgWidth;
                rblIsSearch.ClearSelection();
                for (int i = 0; i < rblIsSearch.Items.Count; i++)
                {
                    if (rblIsSearch.Items[i].Value == oNWSort.IsSearch.ToString())
                    {
                        rblIsSearch.Items[i].Selected = true;
                        break;
                    }
                }
                rblTimeShowMode.ClearSelection();
                for (int i = 0; i < rblTimeShowMode.Items.Count; i++)
                {
                    if (rblTimeShowMode.Items[i].Value == oNWSort.TimeShowMode.ToString())
                    {
                        rblTimeShowMode.Items[i].Selected = true;
                        break;
                    }
                }
                rblTypeMenuMode.ClearSelection();
                for (int i = 0; i < rblTypeMenuMode.Items.Count; i++)
                {
                    if (rblTypeMenuMode.Items[i].Value == oNWSort.TypeMenuMode.ToString())
                    {
                        rblTypeMenuMode.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }

        private void SetAddInfo()
        {
            oNWSort.SortName = oStringHelper.PutString(txtSortName.Text);
            oNWSort.ParentID = ParentID;
            // SortPath is left empty because the path contains the new ID, which exists only after
            // the insert. btnSend_Click writes the path afterwards.
            oNWSort.SortPath = "";
            oNWSort.ShowMode = Byte.Parse(rblShowMode.SelectedItem.Value);
            // Only the page size has its own handler: a bad value redirects back to the form with
            // message 13 and a field label. A parse error in any other field throws to the calling
            // click handler.
            try
            {
                oNWSort.PageSize = Byte.Parse(txtPageSize.Text);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "分页条数";
                Response.Redirect("NWSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }

            oNWSort.Custom1 = 0;
            oNWSort.Custom2 = 0;
            oNWSort.IsDel = 0;
            // A new category always starts with IsDel 0 and order 0, whatever is chosen in the
            // order dropdown.
            oNWSort.ListOrder = 0;
            oNWSort.TypeMenuMode = Byte.Parse(rblTypeMenuMode.SelectedItem.Value);
            oNWSort.TimeShowMode = Byte.Parse(rblTimeShowMode.SelectedItem.Value);
            oNWSort.AboutSize = Byte.Parse(txtAboutSize.Text);
            oNWSort.CreamSize = Byte.Parse(txtCreamSize.Text);
            oNWSort.IntroCut = Int32.Parse(txtIntroCut.Text);
            oNWSort.TitleCut = Int32.Parse(txtTitleCut.Text);
            oNWSort.IsSearch = Byte.Parse(rblIsSearch.SelectedItem.Value);
			oNWSort.BindImgWidth=txtBindImgWidth.Text;
        }

        /// <summary>
        /// Unlike SetAddInfo, this leaves ParentID, SortPath and IsDel untouched, so the values
        /// GetInfo loaded into oNWSort are kept on update.
        /// </summary>
        private void SetUpdInfo()
        {
            oNWSort.SortName = oStringHelper.PutString(txtSortName.Text);
            oNWSort.ShowMode = Byte.Parse(rblShowMode.SelectedItem.Value);
            try
            {
                oNWSort.PageSize = Byte.Parse(txtPageSize.Text);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "分页条数";
                // The redirect carries UpdateID so the user lands back on the edit form rather
                // than the add form.
                Response.Redirect("NWSortMgt.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord + "&UpdateID=" + UpdateID);
            }
            oNWSort.Custom1 = 0;
            oNWSort.Custom2 = 0;
            oNWSort.ListOrder = Int32.Parse(ddlListOrder.SelectedItem.Value);

            oNWSort.TypeMenuMode = Byte.Parse(rblTypeMenuMode.SelectedItem.Value);
            oNWSort.TimeShowMode = Byte.Parse(rblTimeShowMode.SelectedItem.Value);
            oNWSort.AboutSize = Byte.Parse(txtAboutSize.Text);
            oNWSort.CreamSize = Byte.Parse(txtCreamSize.Text);
            oNWSort.IntroCut = Int32.Parse(txtIntroCut.Text);
            oNWSort.TitleCut = Int32.Parse(txtTitleCut.Text);
            oNWSort.IsSearch = Byte.Parse(rblIsSearch.SelectedItem.Value);
			oNWSort.BindImgWidth=txtBindImgWidth.Text;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddInfo();
                // Add takes oNWSort by ref, and its NWSortID is read afterwards to build the path.
                oNWSortCollection.Add(ref oNWSort);
                string Path = "";
                if (oNWSort.ParentID == 0)
                {
                    // For example, a top-level category with new ID 7 gets "0,7,", and under a
                    // parent whose path is "0,3," it gets "0,3,7,".
                    Path = "0," + oNWSort.NWSortID + ",";

                    // Only top-level categories are also cached, under "NWSort" plus the ID, with
                    // a fresh read from the store.
                    Cache["NWSort" + oNWSort.NWSortID] = oNWSortCollection.NWSort(oNWSort.NWSortID);
                }
                else
                {
                    Path = ParentPath + oNWSort.NWSortID + ",";
                }
                oNWSortCollection.UpdNWSortPath(oNWSort.NWSortID, Path);
                oStringHelper.MessageID = 51;
            }
            catch
            {
                // Any failure while building or saving reports message 1 instead of 51.
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // The ID comes from the query string parsed in Page_Load, not from the form.
                oNWSort.NWSortID = UpdateID;
                oNWSortCollection.UpdNWSortMgt(oNWSort);
                if (oNWSort.ParentID == 0)
                {
                    Cache["NWSort" + oNWSort.NWSortID] = oNWSortCollection.NWSort(oNWSort.NWSortID);
                }
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
        }

        private void DoDel(int DelID)
        {
            oNWSort = oNWSortCollection.NWSort(DelID);
            string Path = oNWSort.SortPath;
            NWTopicCollection oNWTopicc = new NWTopicCollection();
            // Deletion goes ahead only when PageNWTopicByPathOrdCon returns 0 for the category's
            // path. Otherwise this redirects with message 302, so the caller's own redirect is not
            // reached.
            if (oNWTopicc.PageNWTopicByPathOrdCon(Path) == 0)
            {
                oNWSortCollection.Delete(DelID);
            }
            else
            {
                oStringHelper.MessageID = 302;
                Response.Redirect("NWSortList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void DoPreDel(int PreDelID)
        {
            // The current session's UserInfoID, or 0 when there is none, is stored in IsDel. The
            // same value is then passed with the category's path to PreDeleteSortChild.
            int i = 0;
            if (Session["UserInfoID"] != null)
            {
                i = (int)Session["UserInfoID"];
            }
            oNWSort.NWSortID = PreDelID;
            oNWSort.IsDel = i;
            oNWSortCollection.PreDelete(oNWSort);
            // The record is reread because only NWSortID and IsDel were set on oNWSort before
            // PreDelete, and its SortPath is needed next.
            oNWSort = oNWSortCollection.NWSort(PreDelID);
            string Path = oNWSort.SortPath;
            oNWSortCollection.PreDeleteSortChild(Path, i);
        }

        private void DoNoDel(int NoDelID)
        {
            // Reverses DoPreDel by writing 0 both for the category and, through
            // PreDeleteSortChild, for its path.
            oNWSort.NWSortID = NoDelID;
            oNWSort.IsDel = 0;
            oNWSortCollection.PreDelete(oNWSort);
            oNWSort = oNWSortCollection.NWSort(NoDelID);
            string Path = oNWSort.SortPath;
            oNWSortCollection.PreDeleteSortChild(Path, 0);
        }
        private void CtrlBind()
        {
            NWSortCollection bSC = new NWSortCollection();
            // The order choices run from 0 to the row count plus 1. With 4 categories iCount is 5
            // and the array is {0,1,2,3,4,5}, with slot 0 left at its default 0. The first item,
            // 0, is preselected.
            int iCount = (bSC.NWSorts()).Rows.Count + 1;
            int[] iOrderInt = new int[iCount + 1];
            for (int i = 1; i <= iCount; i++)
            {
                iOrderInt[i] = i;
            }

            ddlListOrder.DataSource = iOrderInt;
            ddlListOrder.DataBind();
            ddlListOrder.Items[0].Selected = true;

        }
    }
}
