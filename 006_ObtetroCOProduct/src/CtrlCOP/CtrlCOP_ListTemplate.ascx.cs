/*
 * Holds the display settings that a product-list template reads while it renders rows: list mode,
 * column widths, cut lengths, price flag and a data table that the host fills. On load it works
 * out the width left for the text column from the image column width. It also offers two helpers:
 * one shortens an intro, and one builds an item's image path.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;

namespace Obtetro.COProduct.CtrlCOP
{
    public class CtrlCOP_ListTemplate : System.Web.UI.UserControl
    {
        /// <summary>
        /// 列表显示模式0：图文，1：文本
        /// </summary>
        public byte ShowMode;

        /// <summary>
        /// 右侧图片显示列宽
        /// </summary>
        public string BindImgWidth;

        /// <summary>
        /// 时间显示模式  1：显示更新时间 3：显示创建时间
        /// </summary>
        public byte TimeShowMode;

        /// <summary>
        /// 标题缩略长度
        /// </summary>
        public int TitleCut;

        /// <summary>
        /// 简介缩略长度
        /// </summary>
        public int IntroCut;

        /// <summary>
        /// 显示价格：0：不显示，1：显示
        /// </summary>
        public byte IsPrice;



        /// <summary>
        /// 取图片列宽
        /// </summary>
        public string BindImgWidthRt;

        /// <summary>
        /// Helper类：对字符串的操作
        /// </summary>
        public StringHelper oStringHelper = new StringHelper();


        protected void Page_Load(object sender, EventArgs e)
        {
            //创建图片描述
            if (BindImgWidth.Length > 0)
            {
                // The first run of digits in BindImgWidth is taken as the width, so "30%" gives
                // 30.
                int BindImgWidthItem = int.Parse(System.Text.RegularExpressions.Regex.Match(BindImgWidth, @"\d+").Value);
                // This keeps the unit, px or %, so the result carries the same unit as the input.
                // If neither unit appears, the unit is empty.
                string BindImgWidthPer = System.Text.RegularExpressions.Regex.Match(BindImgWidth, @"px|%").Value;
                // The result is the remainder of 100 in the same unit: "30%" gives "70%" and
                // "30px" gives "70px".
                BindImgWidthRt = (100 - BindImgWidthItem) + BindImgWidthPer;
            }
        }

        /// <summary>
        /// 图片简介
        /// </summary>
        /// <param name="Input">简介</param>
        /// <returns></returns>
        public string GetMemo(string Input)
        {
            string str = Input;
            // Shortens the intro to a fixed length of 190 through FormatString, with "..." as the
            // suffix.
            return oStringHelper.FormatString(str, 190, "...");
        }

        /// <summary>
        /// 根据产品图片模式和Ext确定产品图片
        /// </summary>
        /// <param name="COPItemID"></param>
        /// <param name="ImgExt"></param>
        /// <param name="ImgMode"></param>
        /// <returns></returns>
        public string GetCOPItemImg(int COPItemID, string ImgExt, byte ImgMode)
        {
            COPItemCollection oCOPItemCollection = new COPItemCollection();
            // Passes the call on to COPItemCollection.GetCOPItemImg with 0 as the fourth argument.
            // A new collection is created on each call.
            return oCOPItemCollection.GetCOPItemImg(COPItemID, ImgExt, ImgMode, 0);
        }


        /// <summary>
        /// 缓存数据模块
        /// </summary>
        public DataTable dtCOPItem = new DataTable();

    }
}
