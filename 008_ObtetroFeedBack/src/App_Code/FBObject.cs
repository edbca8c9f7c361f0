/*
 * Holds one feedback object's ID, name, list position and IsDel flag as plain get/set properties,
 * with no checks and no database access.
 */
using System.Data.SqlClient;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.App_Code
{
	public class FBObject
	{
		public FBObject()
		{
		}


		/// <summary>
		/// Unset fields keep their defaults: 0 for the int fields, null for m_ObjectName.
		/// </summary>
		private int m_FBObjectID;
		/// <summary>
		/// FBObjectID
		/// </summary>
		public int FBObjectID
		{
			set {m_FBObjectID = value;}
			get {return m_FBObjectID;}
		}
		
		private string m_ObjectName;
		public string ObjectName
		{
			set {m_ObjectName = value;}
			get {return m_ObjectName;}
		}
		
		private int m_ListOrder;
		public int ListOrder
		{
			set {m_ListOrder = value;}
			get {return m_ListOrder;}
		}
		
		private int m_IsDel;
		public int IsDel
		{
			set {m_IsDel = value;}
			get {return m_IsDel;}
		}
	}
}
