/*
 * Holds one news topic record as a plain data object. Each private field is read and written
 * through a matching property that stores and returns the value unchanged, with no validation and
 * no defaults beyond the language's own. A new instance therefore starts with every int at 0,
 * every string at null, Status at 0 and PostTime at DateTime.MinValue until a caller assigns them.
 * Nothing here reads or writes storage; filling and saving the object is left to the code that
 * uses its properties.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.App_Code
{
    /// <summary>
    /// NWTopic 主题
    /// </summary>
    public class NWTopic
    {
        /// <summary>
        /// Backing fields, one per property below. The properties touch nothing else, so the fields
        /// can be set in any order and each is read back exactly as stored.
        /// </summary>
        private int m_NWTopicID;
        private int m_NWSortID;
        private string m_SortPath;
        private string m_Caption;
        private string m_VCaption;
        private string m_Intro;
        private string m_Matter;
        private string m_VMatter;
        private int m_UserInfoID;
        private DateTime m_PostTime;
        private string m_ImgExt;
        private string m_Author;
        private string m_ComeFrom;
        /// <summary>
        /// Status is a byte, so it holds 0 to 255. An int value must be cast explicitly, and an
        /// out-of-range value wraps or throws depending on the checked context of the cast.
        /// </summary>
        private byte m_Status;
        private string m_TAG;
        private int m_BrowseCon;
        private string m_GoUrl;
        private int m_ListOrder;
        /// <summary>
        /// IsDel is an int rather than a bool, so any integer is accepted; this class gives no
        /// meaning to particular values.
        /// </summary>
        private int m_IsDel;
        public NWTopic()
        {
        }
        /// <summary>
        /// 主题ID
        /// </summary>
        public int NWTopicID
        {
            get { return m_NWTopicID; }
            set { m_NWTopicID = value; }
        }
        /// <summary>
        /// 分类ID
        /// </summary>
        public int NWSortID
        {
            get { return m_NWSortID; }
            set { m_NWSortID = value; }
        }
        /// <summary>
        /// 路径
        /// </summary>
        public string SortPath
        {
            get { return m_SortPath; }
            set { m_SortPath = value; }
        }
        /// <summary>
        /// 主题名称
        /// </summary>
        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value; }
        }
        /// <summary>
        /// 副标题
        /// </summary>
        public string VCaption
        {
            get { return m_VCaption; }
            set { m_VCaption = value; }
        }
        /// <summary>
        /// 简介
        /// </summary>
        public string Intro
        {
            get { return m_Intro; }
            set { m_Intro = value; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Matter
        {
            get { return m_Matter; }
            set { m_Matter = value; }
        }
        /// <summary>
        /// 纯文本内容
        /// </summary>
        public string VMatter
        {
            get { return m_VMatter; }
            set { m_VMatter = value; }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public int UserInfoID
        {
            get { return m_UserInfoID; }
            set { m_UserInfoID = value; }
        }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime PostTime
        {
            // PostTime is a non-nullable DateTime, so an unassigned topic reports
            // DateTime.MinValue rather than null; code testing for "no date" must compare against
            // that value.
            get { return m_PostTime; }
            set { m_PostTime = value; }
        }
        /// <summary>
        /// 图片后缀
        /// </summary>
        public string ImgExt
        {
            get { return m_ImgExt; }
            set { m_ImgExt = value; }
        }
        /// <summary>
        /// 作者
        /// </summary>
        public string Author
        {
            get { return m_Author; }
            set { m_Author = value; }
        }
        /// <summary>
        /// 来源
        /// </summary>
        public string ComeFrom
        {
            get { return m_ComeFrom; }
            set { m_ComeFrom = value; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public byte Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        /// <summary>
        /// 获得这个ID的TAG
        /// </summary>
        public string TAG
        {
            get { return m_TAG; }
            set { m_TAG = value; }
        }
        /// <summary>
        /// 浏览次数
        /// </summary>
        public int BrowseCon
        {
            get { return m_BrowseCon; }
            set { m_BrowseCon = value; }
        }
        /// <summary>
        /// 跳转URL
        /// </summary>
        public string GoUrl
        {
            get { return m_GoUrl; }
            set { m_GoUrl = value; }
        }
        /// <summary>
        /// 列表顺序
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        /// <summary>
        /// 是否删除
        /// </summary>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
    }
}
