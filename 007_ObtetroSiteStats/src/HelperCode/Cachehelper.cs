/*
 * Removes entries from the application-wide HttpRuntime.Cache by key. It can remove one given key,
 * or a prefix plus "0" and that prefix plus each WebItemID that WebItemCollection lists, or every
 * key. The public methods pass through private _m wrappers to SetCache, which only removes
 * entries.
 */
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Caching;
using Obtetro.SiteStats.SysCode;
using System.Collections.Generic;

/// <summary>
/// 缓存
/// </summary>
namespace Obtetro.SiteStats.HelperCode
{
    public class Cachehelper
    {
        /// <summary>
        /// Every instance shares this field, because HttpRuntime.Cache is a single cache for the
        /// whole application.
        /// </summary>
        private Cache _cache = System.Web.HttpRuntime.Cache;
    
        public Cachehelper()
		{
		}

        private void SetCache(string CType)
        {
            _cache.Remove(CType);
        }

        /// <summary>
        /// 清空当前值
        /// </summary>
        /// <param name="CType">类型</param>
        public void DoCacheClear(string CType)
        {
            DoCacheClear_m(CType);
        }

        private void DoCacheClear_m(string CType)
        {
            SetCache(CType);
        }

        /// <summary>
        /// 清空系统参数值
        /// </summary>
        /// <param name="CType">类型</param>
        public void DoCacheClearItem(string CType)
        {
            DoCacheClearItem_m(CType);
        }

        private void DoCacheClearItem_m(string CType)
        {
            //清理总参数
            SetCache(CType + "0");
            WebItemCollection lWebItemCollection = new WebItemCollection();
            DataTable dt = lWebItemCollection.ListWebItemCache();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // For prefix "P" and WebItemIDs 3 and 7, the keys "P0", "P3" and "P7" are removed
                // and all other keys stay.
                SetCache(CType + dt.Rows[i]["WebItemID"].ToString());
            }
        }

        /// <summary>
        /// 系统级清理清空
        /// </summary>
        public void DoCacheClearAll()
        {
            DoCacheClearAll_m();
        }

        private void DoCacheClearAll_m()
        {
            RemoveAllCache();
        }

        private void RemoveAllCache()
        {
            IDictionaryEnumerator enu = _cache.GetEnumerator();
            ArrayList alKeys = new ArrayList();

            while (enu.MoveNext())
                alKeys.Add(enu.Key);
            // All keys are gathered before any removal, so no entry is removed while the
            // enumerator is still advancing.
            foreach (string key in alKeys)
                _cache.Remove(key);
        }
    }
}
