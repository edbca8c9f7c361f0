/*
 * Carries one set of model settings as a plain property bag. Every public property reads or writes
 * its matching private field with no validation, conversion or side effects, and the class never
 * touches the database despite the SqlClient import. A new instance holds 0 in every int and byte
 * field and null in every string field until a caller fills them.
 */
using System.Web;
using Obtetro.FeedBack.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.FeedBack.SysCode
{
    /// <summary>
    /// Byte fields cap at 255, and assigning an int needs an explicit cast that wraps in an
    /// unchecked context, e.g. an int variable holding 300 becomes 44.
    /// </summary>
    public class DefaultModel
    {
        private int m_DefaultModelID;
        private int m_ModelPageID;
        private string m_ModelName;
        private byte m_ModelPlace;
        /// <summary>
        /// Width and height are kept as strings, so a value such as 100px or 50% passes through
        /// unparsed and no numeric range is enforced.
        /// </summary>
        private string m_ModelWidth;
        private string m_ModelHeight;
        private string m_ClassType;
        private int m_WebItemID;
        /// <summary>
        /// TableID and TableName are independent fields; setting one never updates the other.
        /// </summary>
        private int m_TableID;
        private string m_TableName;
        /// <summary>
        /// BindCon, BindTCut and BindCCut are plain ints with no range check, so negative values
        /// are stored as given.
        /// </summary>
        private int m_BindCon;
        private byte m_BindMode;
        private int m_BindTCut;
        private int m_BindCCut;
        private string m_TableColumn;
        private byte m_ShowType;
        private string m_StyleCode;
        private byte m_Style;
        private string m_StyleString;
        /// <summary>
        /// Stored exactly as assigned, with no trimming, encoding or length limit.
        /// </summary>
        private string m_CustomText;
        private byte m_ModelMode;
        private string m_ImgLink;
        private string m_ImgExt;
        private byte m_IsMore;
        private string m_MoreUrl;
        /// <summary>
        /// IsDel is an int while IsMore and IsTitle are bytes, so copying a flag from IsDel into
        /// either of those needs an explicit cast.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;
        private byte m_IsTitle;
        private string m_BindImg;
        private string m_BindTitle;
        private string m_BindContent;
        private string m_BindLink;
        

        /// <summary>
        /// The empty constructor leaves every field at its default, and no other constructor exists
        /// to fill them.
        /// </summary>
        public DefaultModel()
        {
        }

        public int DefaultModelID
        {
            get { return m_DefaultModelID; }
            set { m_DefaultModelID = value; }
        }

        public int ModelPageID
        {
            get { return m_ModelPageID; }
            set { m_ModelPageID = value; }
        }

        public string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        public byte ModelPlace
        {
            get { return m_ModelPlace; }
            set { m_ModelPlace = value; }
        }

        public string ModelWidth
        {
            get { return m_ModelWidth; }
            set { m_ModelWidth = value; }
        }

        public string ModelHeight
        {
            get { return m_ModelHeight; }
            set { m_ModelHeight = value; }
        }

        public string ClassType
        {
            get { return m_ClassType; }
            set { m_ClassType = value; }
        }

        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }

        public int TableID
        {
            get { return m_TableID; }
            set { m_TableID = value; }
        }

        public string TableName
        {
            get { return m_TableName; }
            set { m_TableName = value; }
        }

        public int BindCon
        {
            get { return m_BindCon; }
            set { m_BindCon = value; }
        }

        public byte BindMode
        {
            get { return m_BindMode; }
            set { m_BindMode = value; }
        }

        public int BindTCut
        {
            get { return m_BindTCut; }
            set { m_BindTCut = value; }
        }

        public int BindCCut
        {
            get { return m_BindCCut; }
            set { m_BindCCut = value; }
        }

        public string TableColumn
        {
            get { return m_TableColumn; }
            set { m_TableColumn = value; }
        }

        public byte ShowType
        {
            get { return m_ShowType; }
            set { m_ShowType = value; }
        }

        public string StyleCode
        {
            get { return m_StyleCode; }
            set { m_StyleCode = value; }
        }

        public byte Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        public string StyleString
        {
            get { return m_StyleString; }
            set { m_StyleString = value; }
        }

        public string CustomText
        {
            get { return m_CustomText; }
            set { m_CustomText = value; }
        }

        public byte ModelMode
        {
            get { return m_ModelMode; }
            set { m_ModelMode = value; }
        }

        public string ImgLink
        {
            get { return m_ImgLink; }
            set { m_ImgLink = value; }
        }

        public string ImgExt
        {
            get { return m_ImgExt; }
            set { m_ImgExt = value; }
        }

        public byte IsMore
        {
            get { return m_IsMore; }
            set { m_IsMore = value; }
        }

        public string MoreUrl
        {
            get { return m_MoreUrl; }
            set { m_MoreUrl = value; }
        }

        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }

        /// <summary>
        /// Holds whatever number is assigned; duplicate or negative values are not rejected here.
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        public byte IsTitle
        {
            get { return m_IsTitle; }
            set { m_IsTitle = value; }
        }

        public string BindImg
        {
            get { return m_BindImg; }
            set { m_BindImg = value; }
        }

        public string BindTitle
        {
            get { return m_BindTitle; }
            set { m_BindTitle = value; }
        }

        public string BindContent
        {
            get { return m_BindContent; }
            set { m_BindContent = value; }
        }

        /// <summary>
        /// Like the other Bind string properties, returns exactly what was set, including null.
        /// </summary>
        public string BindLink
        {
            get { return m_BindLink; }
            set { m_BindLink = value; }
        }
    }
}
