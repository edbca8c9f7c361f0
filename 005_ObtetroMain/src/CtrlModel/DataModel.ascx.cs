/*
 * Renders a data-driven block by filling the host-supplied template in StyleCode with this
 * control's settings and with rows of model data. Page_Load first loads the rows for
 * DefaultModelID through MainProcedure.ListModelData, then resolves the web item's folder path,
 * and only then expands the template, because the expansion reads both. Single bracket tokens such
 * as [BindTitle] are replaced once, while the text between [LoopStart] and [LoopEnd] is repeated
 * for each data row, with {Column} or {Column,Kind,Arg} placeholders filled from that row. The
 * host must set the public fields before Page_Load, and the finished markup is left in DataString.
 */
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using Obtetro.Main.App_Code;
using System;
using System.Text.RegularExpressions;
using System.Data;

namespace Obtetro.Main.CtrlModel
{
    public  partial class CtrlModel_DataModel : System.Web.UI.UserControl
    {
        /// <summary>
        /// Used inside the row loop to shorten text for the BindTCut and BindCCut kinds and to
        /// format dates.
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Key for the rows loaded by BindData; it is also written into the template wherever
        /// [DefaultModelID] appears.
        /// </summary>
        public int DefaultModelID;
        public string ModelName;
        public string ModelWidth;
        public string ModelHeight;
        public string ClassType;
        public byte ShowType;
        public string StyleString;
        public byte IsTitle;
        public string BindImg;
        public string BindTitle;
        public string BindContent;
        public string BindLink;
        public int WebItemID;
        public int TableID;
        public string TableName;
        public int BindCon;
        public byte BindMode;
        /// <summary>
        /// Lengths handed to FormatString when a placeholder's kind is BindTCut or BindCCut
        /// respectively.
        /// </summary>
        public int BindTCut;
        public int BindCCut;
        public byte IsMore;
        public string MoreUrl;
        public byte Style;
        /// <summary>
        /// Template text that GetDataString expands; it must not be null, because Replace is called
        /// on it directly.
        /// </summary>
        public string StyleCode;
        public string TableColumn;
        /// <summary>
        /// Expected as a number followed by px or %; it must not be null, because its Length is
        /// read.
        /// </summary>
        public string BindImgWidth;
        public string BindUIWidth;
        /// <summary>
        /// Only the value 1 lets DateTime placeholders show a date; any other value replaces them
        /// with an empty string.
        /// </summary>
        public byte BindDate;

        /// <summary>
        /// One copy of the loop section is produced for each row of this table.
        /// </summary>
        private DataTable dtModelData = new DataTable();
        /// <summary>
        /// Either "/" followed by the web item's folder, or "/Main" when no web item matches.
        /// </summary>
        private string ItemClip;
        public string DataString;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            BindData(DefaultModelID);
            ItemClip = GetItemClip(WebItemID);
            GetDataString();
        }

        /// <summary>
        /// The parameter shadows the field of the same name, and Page_Load passes the field's value
        /// to it.
        /// </summary>
        private void BindData(int DefaultModelID)
        {
            MainProcedure oMainProcedure = new MainProcedure();
            dtModelData = oMainProcedure.ListModelData(DefaultModelID);
        }

        private void GetDataString()
        {

            DataString = StyleCode;
            // The regexes below use '.', which does not match a newline, so a marker pair split
            // across lines would not be found; only CRLF pairs are removed here.
            DataString = DataString.Replace("\r\n", "");
            DataString = DataString.Replace("[BindLink]", BindLink);
            DataString = DataString.Replace("[ItemClip]", ItemClip);
            DataString = DataString.Replace("[DefaultModelID]", DefaultModelID.ToString());
            DataString = DataString.Replace("[BindImg]", BindImg);
            DataString = DataString.Replace("[BindTitle]", BindTitle);
            DataString = DataString.Replace("[BindContent]", BindContent);
            DataString = DataString.Replace("[More]", LanguageHelper.GetLanContent(1002));
            if (BindImgWidth.Length > 0)
            {
                DataString = DataString.Replace("[BindImgWidth]", BindImgWidth);
                // The first run of digits is the width and the unit is px or %, so "30%" gives
                // width 30, unit "%", and [BindImgWidthRt] becomes "70%". A value with no digits
                // makes int.Parse throw.
                int width = int.Parse(Regex.Match(BindImgWidth, @"\d+").Value);
                string unit = Regex.Match(BindImgWidth, @"px|%").Value;
                DataString = DataString.Replace("[BindImgWidthRt]", (100 - width) + unit);
            }
            if (BindUIWidth.Length > 0)
            {
                DataString = DataString.Replace("[BindUIWidth]", BindUIWidth);
                // Same complement rule as the image width, applied to [BindUIWidthRt].
                int width = int.Parse(Regex.Match(BindUIWidth, @"\d+").Value);
                string unit = Regex.Match(BindUIWidth, @"px|%").Value;
                DataString = DataString.Replace("[BindUIWidthRt]", (100 - width) + unit);
            }
            
            if (Style == 1)
            {
                DataString = DataString.Replace("[Style]", "target=\"_blank\"");
            }
            else
            {
                DataString = DataString.Replace("[Style]", "");
            }
            // With IsMore set to 1 the markers are dropped and their content kept; otherwise each
            // [MoreStart]…[MoreEnd] span is removed together with its content.
            if (IsMore == 1)
            {
                DataString = DataString.Replace("[MoreUrl]", MoreUrl);
                DataString = DataString.Replace("[MoreStart]", "");
                DataString = DataString.Replace("[MoreEnd]", "");
            }
            else
            {
                DataString = Regex.Replace(DataString, @"\[MoreStart\](.*?)\[MoreEnd\]", "");
            }

            // Only the first [LoopStart]…[LoopEnd] section is taken; when there is none, the
            // result is an empty string.
            string strLoop = GetLoopCode(DataString);

            string strLp = "";
            // The lookarounds capture the text inside each brace pair without the braces, so
            // "{Title,BindTCut,x}" yields "Title,BindTCut,x"; the matches are computed once and
            // reused for every row.
            Regex RegExp = new Regex(@"(?<=\{)(.*?)(?=\})");
            MatchCollection matches = RegExp.Matches(strLoop);

            for (int i = 0; i < dtModelData.Rows.Count; i++)
            {
                // Each row starts from a fresh copy of the loop body, so the replacements made for
                // one row never leak into the next.
                string tstrLoop = strLoop;
                for (int x = 0; x < matches.Count; x++)
                {
                    string strValue = matches[x].Value;

                    if (strValue.IndexOf(",") == -1)
                    {
                        tstrLoop = tstrLoop.Replace("{" + strValue + "}", dtModelData.Rows[i][strValue].ToString());
                    }
                    else
                    {
                        // Parts are column, kind and an optional argument at index 2; a kind that
                        // matches none of the cases below leaves the placeholder in place.
                        string[] strFun = strValue.Split(',');
                        int CCut = 0;
                        if (strFun[1] == "BindTCut")
                        {
                            CCut = BindTCut;
                            tstrLoop = tstrLoop.Replace("{" + strValue + "}", oStringHelper.FormatString(dtModelData.Rows[i][strFun[0]].ToString(), CCut, strFun[2]));
                        }
                        if (strFun[1] == "BindCCut")
                        {
                            CCut = BindCCut;
                            tstrLoop = tstrLoop.Replace("{" + strValue + "}", oStringHelper.FormatString(dtModelData.Rows[i][strFun[0]].ToString(), CCut, strFun[2]));
                        }
                        if (strFun[1] == "DateTime")
                        {
                            if (BindDate == 1)
                            {
                                // The column must hold a DateTime, and the third part is parsed as
                                // a byte format code for FormatDateTime.
                                tstrLoop = tstrLoop.Replace("{" + strValue + "}", oStringHelper.FormatDateTime((DateTime)dtModelData.Rows[i][strFun[0]], byte.Parse(strFun[2])));
                            }
                            else
                            {
                                tstrLoop = tstrLoop.Replace("{" + strValue + "}", "");
                            }
                        }
                        if (strFun[1] == "Target")
                        {
                            string strTarget = "";
                            // The column must hold a byte; any nonzero value makes the link open a
                            // new window.
                            if ((byte)dtModelData.Rows[i][strFun[0]] != 0)
                            {
                                strTarget = "target=\"_blank\"";
                            }
                            tstrLoop = tstrLoop.Replace("{" + strValue + "}", strTarget);
                        }
                        if (strFun[1] == "Image")
                        {
                            // An empty image value removes every [ImgStart]…[ImgEnd] span in this
                            // row's copy; otherwise the value is filled in and only the markers
                            // are removed.
                            if (dtModelData.Rows[i][strFun[0]].ToString().Length == 0)
                            {
                                tstrLoop = Regex.Replace(tstrLoop, @"\[ImgStart\](.*?)\[ImgEnd\]", "");
                            }
                            else
                            {
                                tstrLoop = tstrLoop.Replace("{" + strValue + "}", dtModelData.Rows[i][strFun[0]].ToString());
                                tstrLoop = tstrLoop.Replace("[ImgStart]", "");
                                tstrLoop = tstrLoop.Replace("[ImgEnd]", "");
                            }
                        }
                        if (strFun[1] == "ImgClip")
                        {
                            IOHelper oIOHelper = new IOHelper();
                            // The column must hold an int; the text is the prefix from GetFullUri,
                            // built from that int and the third part, followed by the column value
                            // itself.
                            tstrLoop = tstrLoop.Replace("{" + strValue + "}", oIOHelper.GetFullUri((int)dtModelData.Rows[i][strFun[0]], int.Parse(strFun[2].ToString())) + dtModelData.Rows[i][strFun[0]]);
                        }
                    }
                }
                strLp += tstrLoop;
            }
            // The whole original section, markers included, is replaced by the rows joined
            // together, so zero rows leave nothing in its place.
            DataString = DataString.Replace("[LoopStart]" + strLoop + "[LoopEnd]", strLp);

        }

        /// <summary>
        /// Returns the body of the first marker pair, or an empty string when the template has no
        /// such pair.
        /// </summary>
        private string GetLoopCode(string DataString)
        {
            Regex RegExp = new Regex(@"\[LoopStart\](.*?)\[LoopEnd\]");
            string strCon = RegExp.Match(DataString).Value;

            string strLoop = strCon;

            strLoop = strLoop.Replace("[LoopStart]", "");
            strLoop = strLoop.Replace("[LoopEnd]", "");
            return strLoop;
        }

        private string GetItemClip(int WebItemID)
        {
            string sItemClip = "";
            WebItemCollection oWebItem = new WebItemCollection();
            DataTable dtWebItem = oWebItem.ListWebItemCache();
            // The filter runs against the cached web item table and is built from an int, so at
            // most the matching ID rows are returned.
            DataRow[] drWebItem = dtWebItem.Select("WebItemID=" + WebItemID, "");
            if (drWebItem.Length>0)
            {
                // For example, an ItemClip of "News" gives "/News".
                sItemClip = "/" + drWebItem[0]["ItemClip"];
            }
            else
            {
                sItemClip = "/Main";
            }
            return sItemClip;
        }
    }
}
