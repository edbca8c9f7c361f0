/*
 * Removes entries from the ASP.NET application cache: one key, a family of keys built from a
 * prefix plus each web item ID, or every key. Every public method passes through private helpers
 * down to a single Remove call on the shared runtime cache.
 */
using System;
using System.Data;
using System.Collections;

namespace Obtetro.Hire.HelperCode
{
	/// <summary>
	/// 对网站的缓存进行操作,
	/// 那么开发中的缓存有哪些数据需要Cache呢？主要有：
	///（１）需要频繁操作的数据：如网站设置（SiteGeneral表）、广告数据（Ad表）、数据字典（Dictionary）、公司行业等（COMMODE表）。
	///（２）当前访问人数
	/// </summary>
	public class Cachehelper
	{
		private System.Web.Caching.Cache _cache = System.Web.HttpRuntime.Cache; 
		public Cachehelper()
		{}
		private void SetCache(string CType)
		{
			this._cache.Remove(CType);
		}
		public void DoCacheClear(String CType)
		{
			DoCacheClear_m(CType);
		}
		private void DoCacheClear_m(String CType)
		{ 
			SetCache(CType);
		}
		
		public void DoCacheClearItem(String CType)
		{
			DoCacheClearItem_m(CType);
		}
		private void DoCacheClearItem_m(String CType)
		{ 
			// Clears the prefix with suffix 0, then the prefix with each WebItemID; for example,
			// prefix Menu with IDs 3 and 5 clears Menu0, Menu3 and Menu5.
			SetCache(CType+"0");
			Obtetro.Hire.SysCode.WebItemCollection webItems=new Obtetro.Hire.SysCode.WebItemCollection();
			DataTable webItemsInfo=webItems.ListWebItemCache();
			for (int i=0;i<webItemsInfo.Rows.Count;i++)
			{
				SetCache(CType+webItemsInfo.Rows[i]["WebItemID"].ToString());
			}
		}
		
		public void DoCacheClearAll()
		{
			DoCacheClearAll_m();
		}
		private void DoCacheClearAll_m()
		{
			RemoveAllCache();
		}
		private  void RemoveAllCache()
		{ 
			IDictionaryEnumerator CacheEnum = this._cache.GetEnumerator(); 
			// Keys are copied out first, so nothing is removed until the enumeration has finished.
			ArrayList al = new ArrayList();
			while(CacheEnum.MoveNext()) 
				al.Add(CacheEnum.Key);
			foreach(string key in al)
				_cache.Remove(key);
		}
	}
}
