/*
 * Holds one article record as a plain data object. Each private field is exposed by a get/set
 * property that stores and returns the value unchanged, with no checks. Nothing here reads or
 * writes storage; other code fills and reads the properties.
 */
using System;
using Obtetro.Help.SysCode;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.App_Code
{
	/// <summary>
	///HPArticle 的摘要说明
	/// </summary>
    public class HPArticle
    {
        private int m_HPArticleID;
        private int m_HPSortID;
        private string m_SortPath;
        private string m_Caption;
        private string m_Matter;
        private string m_Intro;
        private int m_UserInfoID;
        private DateTime m_SendTime;
        private int m_ListOrder;
        private int m_IsDel;
        #region 构造函数
        /// <summary>
        /// Leaves every field at its type default: 0 for the ints, null for the strings and
        /// DateTime.MinValue for SendTime. A caller must set whatever it later reads.
        /// </summary>
        public HPArticle()
        {
        }
        #endregion
        #region 属性
        public int HPArticleID
        {
            get { return m_HPArticleID; }
            set { m_HPArticleID = value; }
        }
        public int HPSortID
        {
            get { return m_HPSortID; }
            set { m_HPSortID = value; }
        }
        public string SortPath
        {
            get { return m_SortPath; }
            set { m_SortPath = value; }
        }
        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value; }
        }
        public string Matter
        {
            get { return m_Matter; }
            set { m_Matter = value; }
        }
        public string Intro
        {
            get { return m_Intro; }
            set { m_Intro = value; }
        }
        public int UserInfoID
        {
            get { return m_UserInfoID; }
            set { m_UserInfoID = value; }
        }
        public DateTime SendTime
        {
            get { return m_SendTime; }
            set { m_SendTime = value; }
        }
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        /// <summary>
        /// IsDel is a plain int, so any integer is accepted; this class puts no limit on its
        /// values.
        /// </summary>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        #endregion
    }
}
