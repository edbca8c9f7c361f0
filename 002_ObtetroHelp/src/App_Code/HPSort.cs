/*
 * Holds one help-category record as plain data: each private field backs one get/set property that
 * stores and returns the value unchanged, with no checks. The controls in this program read
 * ParentID to tell top-level categories from child ones, and split SortPath on commas to work out
 * a category's depth in the tree.
 */
namespace Obtetro.Help.App_Code
// 帮助类目的类 HPSort
{ 
	public class HPSort
	{
		#region 声明变量 Subject
		int m_HPSortID; //编号
		string m_SortName; //标题
		/// <summary>
		/// Parent category ID. IsTopLevel in the controls treats 0 as top level.
		/// </summary>
		int m_ParentID; // 父类
		/// <summary>
		/// Comma-separated path. GetLevel counts its comma-separated parts to find the indent
		/// depth.
		/// </summary>
		string m_SortPath; //栏目路径
		byte m_ShowMode; // 显示方式
		byte m_IndexSize; // 目录大小
		byte m_TitleCut; // 标题截取
		byte m_CreamSize; // 最新限制
		byte m_RankSize; // 排行限制
		byte m_AboutSize; // 相关链接
		byte m_IsSearch; // 可否搜索
		int m_IsDel; // 是否删除
		int m_ListOrder; // 排序
		#endregion

		#region 构造函数，初始化私有成员 Subject
		/// <summary>
		/// Leaves every field at its default: 0 for the numeric fields and null for the two
		/// strings.
		/// </summary>
		public HPSort()
		{
		}
		#endregion

		#region 属性 HPSortID
		public int HPSortID //编号
		{
		   set{ m_HPSortID = value; }
		   get{ return m_HPSortID; }
		}
		#endregion
		
		#region 属性 SortName
		public string SortName //标题
		{
		   set{ m_SortName = value; }
		   get{ return m_SortName; }
		}
		#endregion
		
		#region 属性 ParentID
		public int ParentID // 父类
		{
		   set{ m_ParentID = value; }
		   get{ return m_ParentID; }
		}
		#endregion
		
		#region 属性 SortPath
		public string SortPath //栏目路径
		{
		   set{ m_SortPath = value; }
		   get{ return m_SortPath; }
		}
		#endregion
		
		#region 属性 ShowMode
		public byte ShowMode // 显示方式
		{
		   set{ m_ShowMode = value; }
		   get{ return m_ShowMode; }
		}
		#endregion
		
		#region 属性 IndexSize
		public byte IndexSize // 目录大小
		{
		   set{ m_IndexSize = value; }
		   get{ return m_IndexSize; }
		}
		#endregion
		
		#region 属性 TitleCut
		public byte TitleCut // 标题截取
		{
		   set{ m_TitleCut = value; }
		   get{ return m_TitleCut; }
		}
		#endregion
		
		#region 属性 CreamSize
		public byte CreamSize // 最新限制
		{
		   set{ m_CreamSize = value; }
		   get{ return m_CreamSize; }
		}
		#endregion
		
		#region 属性 RankSize
		public byte RankSize // 排行限制
		{
		   set{ m_RankSize = value; }
		   get{ return m_RankSize; }
		}
		#endregion
		
		#region 属性 AboutSize
		public byte AboutSize // 相关链接
		{
		   set{ m_AboutSize = value; }
		   get{ return m_AboutSize; }
		}
		#endregion
		
		#region 属性 IsSearch
		public byte IsSearch // 可否搜索
		{
		   set{ m_IsSearch = value; }
		   get{ return m_IsSearch; }
		}
		#endregion
		
		#region 属性 IsDel
		public int IsDel // 是否删除
		{
		   set{ m_IsDel = value; }
		   get{ return m_IsDel; }
		}
		#endregion
		
		#region 属性 ListOrder
		public int ListOrder // 排序
		{
		   set{ m_ListOrder = value; }
		   get{ return m_ListOrder; }
		}
		#endregion
		

		
	}
}
