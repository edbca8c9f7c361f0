/*
 * Holds one record's settings as private fields behind get/set properties, with no logic,
 * validation or links between them. The empty constructor leaves every field at its default, so
 * callers fill the object one property at a time. Nothing in the class enforces which properties
 * must be set, or in what order. Strings stay null until assigned and numeric fields start at
 * zero.
 */
namespace Obtetro.Hire.SysCode
{
	public class DefaultModel
	{
		/// <summary>
		/// Each backing field belongs to exactly one property below, and that property only reads
		/// or writes it, so a change to one field never affects another.
		/// </summary>
		private int m_DefaultModelID;
		private int m_ModelPageID;
		private string m_ModelName;
		/// <summary>
		/// Byte fields accept only 0 through 255, so a caller holding an int must cast. In an
		/// unchecked context a larger value wraps silently: (byte)300 gives 44.
		/// </summary>
		private byte m_ModelPlace;
		/// <summary>
		/// Width and height are stored as strings, so any text is kept exactly as given; nothing
		/// here parses it as a number or checks it.
		/// </summary>
		private string m_ModelWidth;
		private string m_ModelHeight;
		private string m_ClassType;
		private int m_WebItemID;
		private int m_TableID;
		private string m_TableName;
		private int m_BindCon;
		private byte m_BindMode;
		/// <summary>
		/// The two cut lengths are plain ints with no bounds, so zero or a negative value is stored
		/// unchanged; any meaning such values have is up to the code that reads them.
		/// </summary>
		private int m_BindTCut;
		private int m_BindCCut;
		private string m_TableColumn;
		private byte m_ShowType;
		private string m_StyleCode;
		private byte m_Style;
		private string m_StyleString;
		private string m_CustomText;
		private byte m_ModelMode;
		private string m_ImgLink;
		private string m_ImgExt;
		private byte m_IsMore;
		private string m_MoreUrl;
		/// <summary>
		/// IsDel is an int, while IsMore and IsTitle are bytes, so it can hold any int value,
		/// including negatives.
		/// </summary>
		private int m_IsDel;
		private int m_ListOrder;
		private byte m_IsTitle;
		private string m_BindImg;
		private string m_BindTitle;
		private string m_BindContent;
		private string m_BindLink;
		private string m_BindImgWidth;
		private string m_BindUIWidth;
		private byte m_BindDate;
		public DefaultModel()
		{
		}
		/// <summary>
		/// 默认标签编号
		/// </summary>
		public int DefaultModelID {
			// Getter and setter pass the value straight through, so the identifier can be
			// reassigned at any time after construction.
			get { return m_DefaultModelID; }
			set { m_DefaultModelID = value; }
		}
		/// <summary>
		/// 所属页面
		/// </summary>
		public int ModelPageID {
			get { return m_ModelPageID; }
			set { m_ModelPageID = value; }
		}
		/// <summary>
		/// 标签名称
		/// </summary>
		public string ModelName {
			get { return m_ModelName; }
			set { m_ModelName = value; }
		}
		/// <summary>
		/// 标签位置
		/// </summary>
		public byte ModelPlace {
			get { return m_ModelPlace; }
			set { m_ModelPlace = value; }
		}
		/// <summary>
		/// 标签宽度
		/// </summary>
		public string ModelWidth {
			get { return m_ModelWidth; }
			set { m_ModelWidth = value; }
		}
		/// <summary>
		/// 标签高度
		/// </summary>
		public string ModelHeight {
			get { return m_ModelHeight; }
			set { m_ModelHeight = value; }
		}
		/// <summary>
		/// 样式类型
		/// </summary>
		public string ClassType {
			get { return m_ClassType; }
			set { m_ClassType = value; }
		}
		/// <summary>
		/// 网站编号
		/// </summary>
		public int WebItemID {
			// WebItemID has the same name and int type in all three classes here; this class does
			// not compare or check it.
			get { return m_WebItemID; }
			set { m_WebItemID = value; }
		}
		/// <summary>
		/// 表名编号
		/// </summary>
		public int TableID {
			get { return m_TableID; }
			set { m_TableID = value; }
		}
		/// <summary>
		/// 表的名称
		/// </summary>
		public string TableName {
			get { return m_TableName; }
			set { m_TableName = value; }
		}
		/// <summary>
		/// 绑定条件
		/// </summary>
		public int BindCon {
			get { return m_BindCon; }
			set { m_BindCon = value; }
		}
		/// <summary>
		/// 绑定模式
		/// </summary>
		public byte BindMode {
			get { return m_BindMode; }
			set { m_BindMode = value; }
		}
		/// <summary>
		/// 标题长度
		/// </summary>
		public int BindTCut {
			get { return m_BindTCut; }
			set { m_BindTCut = value; }
		}
		/// <summary>
		/// 内容长度
		/// </summary>
		public int BindCCut {
			get { return m_BindCCut; }
			set { m_BindCCut = value; }
		}
		/// <summary>
		/// 选择列表
		/// </summary>
		public string TableColumn {
			// TableColumn is one string that is neither split nor validated here; any structure
			// inside it is handled by callers.
			get { return m_TableColumn; }
			set { m_TableColumn = value; }
		}
		/// <summary>
		/// 标签显示
		/// </summary>
		public byte ShowType {
			get { return m_ShowType; }
			set { m_ShowType = value; }
		}
		/// <summary>
		/// 样式代号
		/// </summary>
		public string StyleCode {
			get { return m_StyleCode; }
			set { m_StyleCode = value; }
		}
		/// <summary>
		/// 样式模式
		/// </summary>
		public byte Style {
			get { return m_Style; }
			set { m_Style = value; }
		}
		/// <summary>
		/// 样式代码
		/// </summary>
		public string StyleString {
			get { return m_StyleString; }
			set { m_StyleString = value; }
		}
		/// <summary>
		/// 自定义代码
		/// </summary>
		public string CustomText {
			// CustomText accepts text of any length, including null or empty, and it is not
			// trimmed or changed on set.
			get { return m_CustomText; }
			set { m_CustomText = value; }
		}
		/// <summary>
		/// 标签排列
		/// </summary>
		public byte ModelMode {
			get { return m_ModelMode; }
			set { m_ModelMode = value; }
		}
		/// <summary>
		/// 图片链接
		/// </summary>
		public string ImgLink {
			get { return m_ImgLink; }
			set { m_ImgLink = value; }
		}
		/// <summary>
		/// 文件后缀
		/// </summary>
		public string ImgExt {
			get { return m_ImgExt; }
			set { m_ImgExt = value; }
		}
		/// <summary>
		/// 显示更多
		/// </summary>
		public byte IsMore {
			get { return m_IsMore; }
			set { m_IsMore = value; }
		}
		/// <summary>
		/// 链接地址
		/// </summary>
		public string MoreUrl {
			get { return m_MoreUrl; }
			set { m_MoreUrl = value; }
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
			// ListOrder has no uniqueness check, so several instances can carry the same value.
			get { return m_ListOrder; }
			set { m_ListOrder = value; }
		}
		/// <summary>
		/// 模块标题
		/// </summary>
		public byte IsTitle {
			get { return m_IsTitle; }
			set { m_IsTitle = value; }
		}
		/// <summary>
		/// 绑定图片
		/// </summary>
		public string BindImg {
			get { return m_BindImg; }
			set { m_BindImg = value; }
		}
		/// <summary>
		/// 绑定标题
		/// </summary>
		public string BindTitle {
			get { return m_BindTitle; }
			set { m_BindTitle = value; }
		}
		/// <summary>
		/// 绑定内容
		/// </summary>
		public string BindContent {
			get { return m_BindContent; }
			set { m_BindContent = value; }
		}
		/// <summary>
		/// 绑定链接
		/// </summary>
		public string BindLink {
			get { return m_BindLink; }
			set { m_BindLink = value; }
		}
		/// <summary>
		/// 图片宽度
		/// </summary>
		public string BindImgWidth {
			get { return m_BindImgWidth; }
			set { m_BindImgWidth = value; }
		}
		/// <summary>
		/// 标题宽度
		/// </summary>
		public string BindUIWidth {
			get { return m_BindUIWidth; }
			set { m_BindUIWidth = value; }
		}
		/// <summary>
		/// 绑定日期
		/// </summary>
		public byte BindDate {
			// BindDate is a byte, so it holds a number from 0 to 255 rather than a DateTime.
			get { return m_BindDate; }
			set { m_BindDate = value; }
		}
	}
}
