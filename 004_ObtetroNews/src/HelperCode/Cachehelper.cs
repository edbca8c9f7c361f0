/*
 * Removes entries from the application-wide ASP.NET cache in three ways: a single key, a family of
 * keys built from a prefix plus each web item ID, or every key. Each public method passes through
 * a private wrapper down to SetCache, which removes a key rather than storing one.
 */
namespace Obtetro.News.HelperCode
{
    public class Cachehelper
    {
        /// <summary>
        /// HttpRuntime.Cache is one cache for the whole application, so every instance of this
        /// class clears the same entries.
        /// </summary>
        System.Web.Caching.Cache _cache = System.Web.HttpRuntime.Cache;
 
        public Cachehelper()
        {
 
        }


        private void SetCache(string CType)
        {
            _cache.Remove(CType);
        }
        public void DoCacheClear(string CType)
        {
            DoCacheClear_m(CType);
        }

        private void DoCacheClear_m(string CType)
        {
            SetCache(CType);
        }


        public void DoCacheClearItem(string CType)
        {
            DoCacheClearItem_m(CType);

        }

        private void DoCacheClearItem_m(string CType)
        {
            // For prefix "News" and web item IDs 3 and 7, this removes "News0", then "News3" and
            // "News7".
            SetCache(CType + "0");
            Obtetro.News.SysCode.WebItemCollection WebItem = new Obtetro.News.SysCode.WebItemCollection();
            System.Data.DataTable DT_WebItem = WebItem.ListWebItemCache();

            for (int i = 0; i < DT_WebItem.Rows.Count; i++)
            {
                SetCache(CType + DT_WebItem.Rows[i]["WebItemID"].ToString());
            }
        }

        public void DoCacheClearAll()
        {
            DoCacheClearAll_m();

        }
        private void DoCacheClearAll_m()
        {
            this.RemoveAllCache();
        }


        private void RemoveAllCache()
        {
            System.Collections.IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            // All keys are collected before any are removed, so removal happens only after the
            // enumeration is finished.
            while (CacheEnum.MoveNext())
            {
                al.Add(CacheEnum.Key);
            }
            foreach (string key in al)
            {
                _cache.Remove(key);
            }
        }
    }
}
