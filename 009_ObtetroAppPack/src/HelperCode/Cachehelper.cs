/*
 * Removes entries from the process-wide ASP.NET application cache. It can remove a single key, or
 * a column's key plus "0" together with one key per WebItemID row from WebItemCollection, or every
 * key at once. Each public method forwards to a private _m twin, which ends in SetCache or
 * RemoveAllCache, so every removal goes through the one _cache reference.
 */
using System.Security.Cryptography;
using System.Data;
using System.Web.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
//引入自定义类
using Obtetro.AppPack.SysCode;

namespace Obtetro.AppPack.HelperCode
{
    #region 说明文档
    //创建列表名：WebItemCache目录，需要缓存的是每个站点
    //名称规则：前台程序栏目名与主站点网站栏目华为小u数一致，如
    //          当前页面名称：news.aspx，则缓存列表为：news0,
    //          表格内容数：ewsDetail.aspx，则缓存内容为：newsDetail0
    #endregion
    public class Cachehelper
    {
        //缓存对象
        private System.Web.Caching.Cache _cache = System.Web.HttpRuntime.Cache;
        public Cachehelper()
        {
        }
        //单独清除当前栏目缓存
        private void SetCache(string CType)
        {
            //清除“站群设置”WebItemCache目录下的“当前栏目名+0”，
            //例如：当前清除列表0，则删除“news0”           
            _cache.Remove(CType);
        }
        //清除当前栏目缓存
        public void DoCacheClear(string CType)
        {
            // Cache.Remove returns null for a key that is not present, so clearing a column that
            // was never cached does nothing and does not throw.
            DoCacheClear_m(CType);
        }
        //清除当前栏目缓存
        private void DoCacheClear_m(string CType)
        {
            //传入清除参数
            SetCache(CType);
        }
        //清除当前栏目下的子站栏目缓存
        public void DoCacheClearItem(string CType)
        {
            DoCacheClearItem_m(CType);
        }
        //清除当前栏目下的子站栏目缓存
        private void DoCacheClearItem_m(string CType)
        {
            //清除主站点缓存
            //站群子站点与上一级同一级，即当前是子站点下的第2级，则清除子站点下的第1级缓存
            SetCache(CType + "0");
            // Keys are the column name plus a suffix. For CType "news" with WebItemID rows 1 and
            // 2, the keys removed are news0, news1 and news2.
            WebItemCollection dWebItem = new WebItemCollection();
            //资源库
            DataTable objdt2 = dWebItem.ListWebItemCache();
            for (int i = 0; i < objdt2.Rows.Count; i++)
            {
                // ToString turns a DBNull WebItemID into "", so such a row removes the bare CType
                // key.
                SetCache(CType + (objdt2.Rows[i]["WebItemID"].ToString()));
            }
        }
        //清除所有缓存
        public void DoCacheClearAll()
        {
            DoCacheClearAll_m();
        }
        //清除所有缓存
        private void DoCacheClearAll_m()
        {
            RemoveAllCache();
        }

        private void RemoveAllCache()
        {
            // Keys are copied into a list first and removed in a second pass, so the cache is not
            // changed while its enumerator is still walking it.
            System.Collections.IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
            //  定义集合
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            while (CacheEnum.MoveNext())
            {
                //   把key存到arraylist里
                al.Add(CacheEnum.Key);
            }
            // Every key is removed, not only those written by this class, because the cache is
            // shared by the whole application.
            foreach (string key in al)
            {
                // 然后根据key移除cache里的值
                _cache.Remove(key);
            }
        }
    }
}
