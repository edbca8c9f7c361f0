/*
 * Data holder for one style row: an ID, the owning web item ID, a byte style number, style code
 * text and a table column string, each a get/set property over a private field without checks.
 */
using System;

namespace Obtetro.News.SysCode
{
    public class ModelStyle
    {
        #region 成员
    private System.Int32 m_ModelStyleID;
    private System.Int32 m_WebItemID;
    private System.Byte m_StyleNo;
    private System.String m_StyleCode;
    private System.String m_TableColumn;
        #endregion

        #region 公有方法
	public int ModelStyleID
	{
		get{ return m_ModelStyleID;}
		set{m_ModelStyleID=value;}
	}
	
	public int WebItemID
	{
		get{ return m_WebItemID;}
		set{m_WebItemID=value;}
	}
	
	public byte StyleNo
	{
		get{ return m_StyleNo;}
		set{m_StyleNo=value;}
	}
	
	public string StyleCode
	{
		get{ return m_StyleCode;}
		set{m_StyleCode=value;}
	}
	
	public string TableColumn
	{
		get{ return m_TableColumn;}
		set{m_TableColumn=value;}
	}

        #endregion
    }
}
