/*
 * Holds one site menu entry in ten get/set properties over private fields, with no validation or
 * database access, so callers set every value and its meaning.
 */
using System.Web;
using System.Data.SqlClient;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats.SysCode {
    public class SiteMenu {
        private int m_SiteMenuID;
        private string m_MenuName;
        private string m_LinkUrl;
        /// <summary>
        /// A byte, so only 0 to 255 fit, and the class keeps no list of allowed values.
        /// </summary>
        private byte m_TargetMode;
        private int m_WebItemID;
        /// <summary>
        /// TableID and TableName are stored separately, and nothing here keeps them consistent with
        /// each other.
        /// </summary>
        private int m_TableID;
        private string m_TableName;
        /// <summary>
        /// An int rather than a byte like TargetMode and ShowMode, so the full int range is
        /// accepted and nothing here limits it.
        /// </summary>
        private int m_IsDel;
        private int m_ListOrder;
        private byte m_ShowMode;
        public SiteMenu() {
        }

        public int SiteMenuID {
            get { return m_SiteMenuID;}
            set { m_SiteMenuID = value;}
        }

        public string MenuName {
            get { return m_MenuName;}
            set { m_MenuName = value;}
        }

        public string LinkUrl {
            get { return m_LinkUrl;}
            set { m_LinkUrl = value;}
        }

        public byte TargetMode {
            get { return m_TargetMode;}
            set { m_TargetMode = value;}
        }

        public int WebItemID {
            get { return m_WebItemID;}
            set { m_WebItemID = value;}
        }

        public int TableID {
            get { return m_TableID;}
            set { m_TableID = value;}
        }

        public string TableName {
            get { return m_TableName;}
            set { m_TableName = value;}
        }

        public int IsDel {
            get { return m_IsDel;}
            set { m_IsDel = value;}
        }

        public int ListOrder {
            get { return m_ListOrder;}
            set { m_ListOrder = value;}
        }

        public byte ShowMode {
            get { return m_ShowMode;}
            set { m_ShowMode = value;}
        }
    }
}
