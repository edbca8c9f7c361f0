/*
 * Holds one record's settings as private fields with pass-through properties and no other
 * behavior. System is imported for the DateTime type of LastTime. Every field keeps its default
 * until a caller sets it, and LastTime starts at DateTime.MinValue rather than null.
 */
using System;

namespace Obtetro.Hire.SysCode
{
	public class HtmlCreat
	{
		private int m_HtmlCreatID;
		private string m_PageName;
		private string m_BasePage;
		private string m_PageParam;
		/// <summary>
		/// PageMode is a byte, so only 0 through 255 fit without a cast.
		/// </summary>
		private byte m_PageMode;
		/// <summary>
		/// TtlConSql, PageRule, LookFor and SendTo are plain strings; this class neither builds
		/// their content nor checks it.
		/// </summary>
		private string m_TtlConSql;
		private string m_PageRule;
		private string m_LookFor;
		private string m_SendTo;
		/// <summary>
		/// LastID starts at 0 and this class never changes it; whatever advances it must set it
		/// explicitly.
		/// </summary>
		private int m_LastID;
		/// <summary>
		/// As a non-nullable DateTime, LastTime cannot use null to mean "unset"; an instance that
		/// was never assigned reports DateTime.MinValue.
		/// </summary>
		private DateTime m_LastTime;
		private int m_WebItemID;
		private int m_IsDel;
		private int m_ListOrder;
		public HtmlCreat()
		{
		}
		/// <summary>
		/// 创建编号
		/// </summary>
		public int HtmlCreatID {
			get { return m_HtmlCreatID; }
			set { m_HtmlCreatID = value; }
		}
		/// <summary>
		/// 页面名称
		/// </summary>
		public string PageName {
			get { return m_PageName; }
			set { m_PageName = value; }
		}
		/// <summary>
		/// 起始地址
		/// </summary>
		public string BasePage {
			get { return m_BasePage; }
			set { m_BasePage = value; }
		}
		/// <summary>
		/// 页面参数
		/// </summary>
		public string PageParam {
			get { return m_PageParam; }
			set { m_PageParam = value; }
		}
		/// <summary>
		/// 页面模式
		/// </summary>
		public byte PageMode {
			get { return m_PageMode; }
			set { m_PageMode = value; }
		}
		/// <summary>
		/// 条数语句
		/// </summary>
		public string TtlConSql {
			get { return m_TtlConSql; }
			set { m_TtlConSql = value; }
		}
		/// <summary>
		/// 创建条件
		/// </summary>
		public string PageRule {
			get { return m_PageRule; }
			set { m_PageRule = value; }
		}
		/// <summary>
		/// 查寻方式
		/// </summary>
		public string LookFor {
			get { return m_LookFor; }
			set { m_LookFor = value; }
		}
		/// <summary>
		/// 条件参数
		/// </summary>
		public string SendTo {
			get { return m_SendTo; }
			set { m_SendTo = value; }
		}
		/// <summary>
		/// 最后内容
		/// </summary>
		public int LastID {
			get { return m_LastID; }
			set { m_LastID = value; }
		}
		/// <summary>
		/// 最后创建日期
		/// </summary>
		public DateTime LastTime {
			get { return m_LastTime; }
			set { m_LastTime = value; }
		}
		/// <summary>
		/// 网站编号
		/// </summary>
		public int WebItemID {
			get { return m_WebItemID; }
			set { m_WebItemID = value; }
		}
		/// <summary>
		/// 删除状态
		/// </summary>
		public int IsDel {
			get { return m_IsDel; }
			set { m_IsDel = value; }
		}
		/// <summary>
		/// 排序编号
		/// </summary>
		public int ListOrder {
			get { return m_ListOrder; }
			set { m_ListOrder = value; }
		}
	}
}
