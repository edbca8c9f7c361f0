/*
 * Provides database access for tool categories and language packs, plus plain property bags for
 * tools, page model settings and site code entries. Each collection method builds its own
 * SqlParameter array and calls one stored procedure through a new SqlHelper on the MainBaseConn
 * connection string. No state is kept between calls. Single-row loads copy columns onto a new
 * object with hard casts, list methods return the DataTable unchanged, and write methods send the
 * object's fields. Only LanPackCollection.Add reads a value back after a write.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using Obtetro.SiteStats.HelperCode;
using Obtetro.SiteStats.SysCode;

namespace Obtetro.SiteStats.SysCode
{
    /// <summary>
    /// Stateless: it has no fields and an empty constructor, so any instance can be used for any
    /// call in any order.
    /// </summary>
    public class ToolTypeCollection
    {
        public ToolTypeCollection()
        {
        }
        /// <summary>
        /// Loads one category and throws a plain Exception when no row matches, so a missing ID
        /// cannot be told apart from other failures by exception type. Only the columns read below
        /// are filled, and ToolTypeID is set from the argument.
        /// </summary>
        public ToolType ToolType(int ToolTypeID)
        {
            ToolType lToolType = new ToolType();
            SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parms[0].Value = ToolTypeID;
            SqlHelper lSqlHelper = new SqlHelper();
            // The connection string is looked up on every call. A missing MainBaseConn entry makes
            // the indexer return null, and .ConnectionString then throws NullReferenceException.
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetToolType", parms);
            if (dt.Rows.Count == 0)
            {
                // Thrown before any field is set, so a caller never gets a half-filled ToolType.
                throw new Exception();
            }

            lToolType.ToolTypeID = ToolTypeID;
            // A DBNull ToolTypeName makes this cast throw InvalidCastException, unlike
            // LanPack(int), which goes through ToString() and gets an empty string instead.
            lToolType.ToolTypeName = (string)dt.Rows[0]["ToolTypeName"];
            // These (int) casts unbox only from int columns. A smallint or tinyint column boxes as
            // short or byte, and the cast then throws InvalidCastException.
            lToolType.IsDel = (int)dt.Rows[0]["IsDel"];
            lToolType.ListOrder = (int)dt.Rows[0]["ListOrder"];
            
            lToolType.Icon = (int)dt.Rows[0]["Icon"];
            // IsShow is read as bool, matching the Bit parameter that Add and Update send.
            lToolType.IsShow = (bool)dt.Rows[0]["IsShow"];
            return lToolType;
        }
        /// <summary>
        /// The caller supplies ToolTypeID, which is sent with the other five fields. Despite the
        /// ref parameter, nothing is written back to oToolType, and the result table is dropped.
        /// </summary>
        public void Add(ref ToolType oToolType)
        {
            SqlParameter[] parms = new SqlParameter[6];
            parms[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parms[0].Value = oToolType.ToolTypeID;
            parms[1] = new SqlParameter("@ToolTypeName", SqlDbType.VarChar);
            parms[1].Value = oToolType.ToolTypeName;
            parms[2] = new SqlParameter("@IsDel", SqlDbType.Int);
            parms[2].Value = oToolType.IsDel;
            parms[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            parms[3].Value = oToolType.ListOrder;
            parms[4] = new SqlParameter("@Icon", SqlDbType.Int);
            parms[4].Value = oToolType.Icon;
            parms[5] = new SqlParameter("@IsShow", SqlDbType.Bit);
            parms[5].Value = oToolType.IsShow;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddToolType", parms);
        }

        /// <summary>
        /// Sends the same six parameters as Add, but to sp_UpdToolType. Every field is passed, so
        /// an object not loaded through ToolType(int) sends 0, null or false for anything left
        /// unset.
        /// </summary>
        public void Update(ToolType oToolType)
        {
            SqlParameter[] parms = new SqlParameter[6];
            parms[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parms[0].Value = oToolType.ToolTypeID;
            parms[1] = new SqlParameter("@ToolTypeName", SqlDbType.VarChar);
            parms[1].Value = oToolType.ToolTypeName;
            parms[2] = new SqlParameter("@IsDel", SqlDbType.Int);
            parms[2].Value = oToolType.IsDel;
            parms[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            parms[3].Value = oToolType.ListOrder;
            parms[4] = new SqlParameter("@Icon", SqlDbType.Int);
            parms[4].Value = oToolType.Icon;
            parms[5] = new SqlParameter("@IsShow", SqlDbType.Bit);
            parms[5].Value = oToolType.IsShow;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdToolType", parms);
        }
        /// <summary>
        /// Uses ExecuteNonQuery, whereas the other writes here go through ExecuteDataTable and
        /// discard the table.
        /// </summary>
        public void Delete(int ToolTypeID)
        {
            SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parms[0].Value = ToolTypeID;
            SqlHelper lSqlHelper = new SqlHelper();
            lSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelToolType", parms);
        }

        /// <summary>
        /// Reads only ToolTypeID and IsDel from the object, so the caller sets IsDel to the value
        /// to pass before calling. The other fields are ignored.
        /// </summary>
        public void PreDelete(ToolType oToolType)
        {
            SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@ToolTypeID", SqlDbType.Int);
            parms[0].Value = oToolType.ToolTypeID;
            parms[1] = new SqlParameter("@IsDel", SqlDbType.Int);
            parms[1].Value = oToolType.IsDel;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PreDelToolType", parms);
        }
        /// <summary>
        /// Uses the SqlHelper overload with no parameter array and returns its table as is.
        /// </summary>
        public DataTable ToolTypes()
        {
            DataTable dt = null;
            SqlHelper lSqlHelper = new SqlHelper();
            dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolType");
            return dt;
        }

        /// <summary>
        /// Passes an empty parameter array rather than none. Row order is whatever
        /// sp_ListToolTypeByOrder returns, since nothing is sorted in C#.
        /// </summary>
        public DataTable ListToolTypeByOrder()
        {
            DataTable dt = null;
            SqlParameter[] parms = new SqlParameter[0];
            SqlHelper lSqlHelper = new SqlHelper();
            dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolTypeByOrder", parms);
            return dt;
        }

        public DataTable ListToolTypeByUserPowerID(int UserPowerID)
        {
            DataTable dt = null;
            SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[0].Value = UserPowerID;
            SqlHelper lSqlHelper = new SqlHelper();
            dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListToolTypeByUserPowerID", parms);
            return dt;
        }

        /// <summary>
        /// The SqlHelper is created before the parameters here, which has no effect on the call.
        /// </summary>
        public DataTable JoinToolTypeByUserPower(int UserPowerID)
        {
            DataTable dt = null;
            SqlHelper lSqlHelper = new SqlHelper();
            SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parms[0].Value = UserPowerID;
            dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_JoinToolTypeByUserPower", parms);
            return dt;
        }
    }
    /// <summary>
    /// Language pack access in the same stateless pattern as ToolTypeCollection. IsUse is carried
    /// as a byte and sent as TinyInt in every method that touches it.
    /// </summary>
    public class LanPackCollection
    {
        public LanPackCollection()
        {
        }

        /// <summary>
        /// Throws a plain Exception when the ID has no row. LanPackID is set from the argument.
        /// </summary>
        public LanPack LanPack(int LanPackID)
        {
            LanPack lLanPack = new LanPack();
            SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            parms[0].Value = LanPackID;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetLanPack", parms);
            if (dt.Rows.Count == 0)
            {
                // Thrown before any field is set, so an unknown ID yields no object at all.
                throw new Exception();
            }
            lLanPack.LanPackID = LanPackID;
            // ToString() turns a DBNull LanName or XmlName into an empty string instead of
            // throwing. The byte and int casts below have no such fallback.
            lLanPack.LanName = dt.Rows[0]["LanName"].ToString();
            lLanPack.XmlName = dt.Rows[0]["XmlName"].ToString();
            // The (byte) cast unboxes only when IsUse comes back as tinyint. An int column throws
            // InvalidCastException.
            lLanPack.IsUse = (byte)dt.Rows[0]["IsUse"];
            lLanPack.ListOrder = (int)dt.Rows[0]["ListOrder"];
            return lLanPack;
        }
        /// <summary>
        /// LanPackID is not sent. The procedure's first result row must carry a LanPackID column,
        /// which is written into the caller's object through ref.
        /// </summary>
        public void Add(ref LanPack oLanPack)
        {
            SqlParameter[] parms = new SqlParameter[4];
            parms[0] = new SqlParameter("@LanName", SqlDbType.VarChar);
            parms[0].Value = oLanPack.LanName;
            parms[1] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            parms[1].Value = oLanPack.XmlName;
            parms[2] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            parms[2].Value = oLanPack.IsUse;
            parms[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            parms[3].Value = oLanPack.ListOrder;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPack", parms);
            // Going through ToString() and int.Parse accepts any column type whose text is a whole
            // number, such as a decimal 12, which a direct (int) cast would reject; 12 then
            // becomes oLanPack.LanPackID. An empty result table throws IndexOutOfRangeException
            // here.
            oLanPack.LanPackID = int.Parse(dt.Rows[0]["LanPackID"].ToString());
        }
        /// <summary>
        /// LanPackID is sent with the four other fields. An object loaded through LanPack(int)
        /// has LanPackID set from the argument.
        /// </summary>
        public void Update(LanPack oLanPack)
        {
            SqlParameter[] parms = new SqlParameter[5];
            parms[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            parms[0].Value = oLanPack.LanPackID;
            parms[1] = new SqlParameter("@LanName", SqlDbType.VarChar);
            parms[1].Value = oLanPack.LanName;
            parms[2] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            parms[2].Value = oLanPack.XmlName;
            parms[3] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            parms[3].Value = oLanPack.IsUse;
            parms[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            parms[4].Value = oLanPack.ListOrder;
            SqlHelper lSqlHelper = new SqlHelper();
            // The result table is discarded. Rows matched or changed are not reported back to the
            // caller.
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPack", parms);
        }

        public void Delete(int LanPackID)
        {
            SqlParameter[] parms = new SqlParameter[1];
            parms[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            parms[0].Value = LanPackID;
            SqlHelper lSqlHelper = new SqlHelper();
            // Uses ExecuteNonQuery like ToolTypeCollection.Delete, so nothing is returned.
            lSqlHelper.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelLanPack", parms);
        }

        public DataTable LanPacks()
        {
            DataTable dt = null;
            SqlHelper lSqlHelper = new SqlHelper();
            dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPack");
            return dt;
        }

        /// <summary>
        /// Sets ListOrder for one ID without a loaded LanPack object. Sending the same ListOrder
        /// for two IDs is not checked here.
        /// </summary>
        public void UpdLanPackOrd(int LanPackID, int ListOrder)
        {
            SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            parms[0].Value = LanPackID;
            parms[1] = new SqlParameter("@ListOrder", SqlDbType.Int);
            parms[1].Value = ListOrder;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackOrd", parms);
        }

        /// <summary>
        /// Returns sp_ListLanPackOrd's table unchanged, with no sorting in C#.
        /// </summary>
        public DataTable ListLanPackOrd()
        {
            DataTable dt = null;
            SqlHelper lSqlHelper = new SqlHelper();
            dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackOrd");
            return dt;
        }

        /// <summary>
        /// Takes the same four fields as Add but calls sp_AddLanPackMgt. Unlike Add, it reads no ID
        /// back, so the ref object's LanPackID keeps whatever value it had.
        /// </summary>
        public void AddLanPackMgt(ref LanPack oLanPack)
        {
            SqlParameter[] parms = new SqlParameter[4];
            parms[0] = new SqlParameter("@LanName", SqlDbType.VarChar);
            parms[0].Value = oLanPack.LanName;
            parms[1] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            parms[1].Value = oLanPack.XmlName;
            parms[2] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            parms[2].Value = oLanPack.IsUse;
            parms[3] = new SqlParameter("@ListOrder", SqlDbType.Int);
            parms[3].Value = oLanPack.ListOrder;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddLanPackMgt", parms);
        }

        /// <summary>
        /// The parameter list matches Update exactly; only the procedure name differs.
        /// </summary>
        public void UpdLanPackMgt(LanPack oLanPack)
        {
            SqlParameter[] parms = new SqlParameter[5];
            parms[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            parms[0].Value = oLanPack.LanPackID;
            parms[1] = new SqlParameter("@LanName", SqlDbType.VarChar);
            parms[1].Value = oLanPack.LanName;
            parms[2] = new SqlParameter("@XmlName", SqlDbType.VarChar);
            parms[2].Value = oLanPack.XmlName;
            parms[3] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            parms[3].Value = oLanPack.IsUse;
            parms[4] = new SqlParameter("@ListOrder", SqlDbType.Int);
            parms[4].Value = oLanPack.ListOrder;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackMgt", parms);
        }

        /// <summary>
        /// Changes only IsUse for the given ID. The byte type matches the TinyInt parameter and the
        /// byte cast in LanPack(int).
        /// </summary>
        public void UpdLanPackUse(int LanPackID, byte IsUse)
        {
            SqlParameter[] parms = new SqlParameter[2];
            parms[0] = new SqlParameter("@LanPackID", SqlDbType.Int);
            parms[0].Value = LanPackID;
            parms[1] = new SqlParameter("@IsUse", SqlDbType.TinyInt);
            parms[1].Value = IsUse;
            SqlHelper lSqlHelper = new SqlHelper();
            DataTable dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdLanPackUse", parms);
        }
        /// <summary>
        /// RowNo selects a column, not a row, within the first row of sp_ListLanPackUse. With RowNo
        /// 1, the second column's value is returned as text. An empty result and a DBNull cell both
        /// give an empty string, and a RowNo past the last column throws IndexOutOfRangeException.
        /// </summary>
        public string GetLanPackUse(byte RowNo)
        {
            DataTable dt = null;
            SqlParameter[] parms = new SqlParameter[0];
            SqlHelper lSqlHelper = new SqlHelper();
            dt = lSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListLanPackUse",parms);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][(int)RowNo].ToString();
            }
            else
            {
                return "";
            }
        }
    }
    /// <summary>
    /// A property bag with no logic, which none of the collection classes above fill. Its IsDel,
    /// ListOrder, Icon and IsShow have the same types as the columns ToolTypeCollection maps.
    /// </summary>
    public class Tool
    {

        #region "类变量名称定义"

        /// <summary>
        /// Fields start at CLR defaults, so an unfilled Tool has ID 0, null ToolName and ToolUrl,
        /// and IsShow false.
        /// </summary>
        private int m_ToolID;
        private int m_ToolTypeID;
        private string m_ToolName;
        private string m_ToolUrl;
        private int m_IsDel;
        private int m_ListOrder;
        private int m_Icon;
        private bool m_IsShow;

        #endregion
        public Tool()
        {
        }

        #region "属性"

        /// <summary>
        /// Each property reads and writes its m_ field unchanged, with no validation.
        /// </summary>
        public int ToolID
        {
            get
            {
                return m_ToolID;
            }
            set
            {
                m_ToolID = value;
            }
        }
        public int ToolTypeID
        {
            get
            {
                return m_ToolTypeID;
            }
            set
            {
                m_ToolTypeID = value;
            }
        }
        public string ToolName
        {
            get
            {
                return m_ToolName;
            }
            set
            {

                m_ToolName = value;

            }
        }
        /// <summary>
        /// ToolUrl is held as given; no format or emptiness check is made.
        /// </summary>
        public string ToolUrl
        {
            get
            {
                return m_ToolUrl;
            }
            set
            {

                m_ToolUrl = value;

            }
        }
        public int IsDel
        {
            get
            {
                return m_IsDel;
            }
            set
            {
                m_IsDel = value;
            }
        }
        public int ListOrder
        {
            get
            {
                return m_ListOrder;
            }
            set
            {
                m_ListOrder = value;
            }
        }
        public int Icon
        {
            get
            {
                return m_Icon;
            }
            set
            {
                m_Icon = value;
            }
        }
        public bool IsShow
        {
            get
            {
                return m_IsShow;
            }
            set
            {
                m_IsShow = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// A property bag with no logic. Every property passes values straight to and from its m_
    /// field, so nothing checks ranges or consistency between settings.
    /// </summary>
    public class DefaultModel
    {



        #region "类变量名称定义"

        /// <summary>
        /// Flags are split across types: ModelPlace, IsMore, IsTitle and ModelMode are bytes, while
        /// IsDel is an int. When assigning from boxed DataRow values, the cast must match, because
        /// a boxed int will not unbox to byte.
        /// </summary>
        private int m_DefaultModelID;
        private int m_ModelPageID;
        private string m_ModelName;
        private byte m_ModelPlace;
        /// <summary>
        /// ModelWidth and ModelHeight are strings, so no numeric parsing or range check happens
        /// here.
        /// </summary>
        private string m_ModelWidth;
        private string m_ModelHeight;
        private string m_ClassType;
        private int m_WebItemID;
        /// <summary>
        /// TableID and TableName are stored independently, and nothing keeps them pointing at the
        /// same table.
        /// </summary>
        private int m_TableID;
        private string m_TableName;
        private int m_BindCon;
        private byte m_BindMode;
        /// <summary>
        /// BindTCut and BindCCut are plain ints, so negative values are accepted as given.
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
        private int m_IsDel;
        private int m_ListOrder;
        private byte m_IsTitle;
        private string m_BindImg;
        private string m_BindTitle;
        private string m_BindContent;
        private string m_BindLink;
        

        #endregion
        public DefaultModel()
        {
        }

        #region "属性"

        public int DefaultModelID
        {
            get
            {
                return m_DefaultModelID;
            }
            set
            {
                m_DefaultModelID = value;
            }
        }
        public int ModelPageID
        {
            get
            {
                return m_ModelPageID;
            }
            set
            {
                m_ModelPageID = value;
            }
        }
        public string ModelName
        {
            get
            {
                return m_ModelName;
            }
            set
            {
                m_ModelName = value;
            }
        }
        /// <summary>
        /// As a byte, ModelPlace accepts any value from 0 to 255.
        /// </summary>
        public byte ModelPlace
        {
            get
            {
                return m_ModelPlace;
            }
            set
            {
                m_ModelPlace = value;
            }
        }
        public string ModelWidth
        {
            get
            {
                return m_ModelWidth;
            }
            set
            {

                m_ModelWidth = value;

            }
        }
        public string ModelHeight
        {
            get
            {
                return m_ModelHeight;
            }
            set
            {
                m_ModelHeight = value;
            }
        }
        public string ClassType
        {
            get
            {
                return m_ClassType;
            }
            set
            {
                m_ClassType = value;
            }
        }
        public int WebItemID
        {
            get
            {
                return m_WebItemID;
            }
            set
            {
                m_WebItemID = value;
            }
        }
        public int TableID
        {
            get
            {
                return m_TableID;
            }
            set
            {
                m_TableID = value;
            }
        }
        /// <summary>
        /// Setting TableName leaves TableID as it was.
        /// </summary>
        public string TableName
        {
            get
            {
                return m_TableName;
            }
            set
            {
                m_TableName = value;
            }
        }
        public int BindCon
        {
            get
            {
                return m_BindCon;
            }
            set
            {

                m_BindCon = value;

            }
        }
        public byte BindMode
        {
            get
            {
                return m_BindMode;
            }
            set
            {
                m_BindMode = value;
            }
        }
        public int BindTCut
        {
            get
            {
                return m_BindTCut;
            }
            set
            {
                m_BindTCut = value;
            }
        }
        public int BindCCut
        {
            get
            {
                return m_BindCCut;
            }
            set
            {
                m_BindCCut = value;
            }
        }
        public string TableColumn
        {
            get
            {
                return m_TableColumn;
            }
            set
            {
                m_TableColumn = value;
            }
        }
        /// <summary>
        /// ShowType, like the other byte settings, is stored without checking against any list of
        /// allowed values.
        /// </summary>
        public byte ShowType
        {
            get
            {
                return m_ShowType;
            }
            set
            {
                m_ShowType = value;
            }
        }
        public string StyleCode
        {
            get
            {
                return m_StyleCode;
            }
            set
            {
                m_StyleCode = value;
            }
        }
        public byte Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                m_Style = value;
            }
        }
        public string StyleString
        {
            get
            {
                return m_StyleString;
            }
            set
            {
                m_StyleString = value;
            }
        }
        public string CustomText
        {
            get
            {
                return m_CustomText;
            }
            set
            {
                m_CustomText = value;
            }
        }
        public byte ModelMode
        {
            get
            {
                return m_ModelMode;
            }
            set
            {
                m_ModelMode = value;
            }
        }
        public string ImgLink
        {
            get
            {
                return m_ImgLink;
            }
            set
            {
                m_ImgLink = value;
            }
        }
        public string ImgExt
        {
            get
            {
                return m_ImgExt;
            }
            set
            {
                m_ImgExt = value;
            }
        }
        /// <summary>
        /// IsMore is a byte, not a bool, so values other than 0 and 1 are kept as given.
        /// </summary>
        public byte IsMore
        {
            get
            {
                return m_IsMore;
            }
            set
            {
                m_IsMore = value;
            }
        }
        public string MoreUrl
        {
            get
            {
                return m_MoreUrl;
            }
            set
            {
                m_MoreUrl = value;
            }
        }
        /// <summary>
        /// This IsDel is an int, matching Tool and ToolType rather than the byte flags in this
        /// class.
        /// </summary>
        public int IsDel
        {
            get
            {
                return m_IsDel;
            }
            set
            {
                m_IsDel = value;
            }
        }
        public int ListOrder
        {
            get
            {
                return m_ListOrder;
            }
            set
            {
                m_ListOrder = value;
            }
        }
        /// <summary>
        /// IsTitle is a byte flag stored as given.
        /// </summary>
        public byte IsTitle
        {
            get
            {
                return m_IsTitle;
            }
            set
            {
                m_IsTitle = value;
            }
        }
        public string BindImg
        {
            get
            {
                return m_BindImg;
            }
            set
            {
                m_BindImg = value;
            }
        }
        public string BindTitle
        {
            get
            {
                return m_BindTitle;
            }
            set
            {
                m_BindTitle = value;
            }
        }
        public string BindContent
        {
            get
            {
                return m_BindContent;
            }
            set
            {
                m_BindContent = value;
            }
        }
        /// <summary>
        /// BindLink, like BindImg, BindTitle and BindContent, is free text with no null or format
        /// check.
        /// </summary>
        public string BindLink
        {
            get
            {
                return m_BindLink;
            }
            set
            {
                m_BindLink = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// A property bag with no logic. SiteCodeID and SiteCodeNo are separate ints, and CodeBody and
    /// DefaultCode are separate strings, so setting one never changes the other.
    /// </summary>
    public class SiteCode
    {
        #region "类变量名称定义"

        /// <summary>
        /// Fields start at CLR defaults, so a new SiteCode has 0 IDs, null strings and 0 for
        /// OpenStatus and IsRule.
        /// </summary>
        private int m_SiteCodeID;
        private int m_SiteCodeNo;
        private string m_CodeName;
        private string m_CodeBody;
        private string m_DefaultCode;
        private byte m_OpenStatus;
        private int m_WebItemID;
        private byte m_IsRule;

        #endregion
        public SiteCode()
        {
        }

        #region "属性"

        public int SiteCodeID
        {
            get
            {
                return m_SiteCodeID;
            }
            set
            {
                m_SiteCodeID = value;
            }
        }
        public int SiteCodeNo
        {
            get
            {
                return m_SiteCodeNo;
            }
            set
            {
                m_SiteCodeNo = value;
            }
        }
        public string CodeName
        {
            get
            {
                return m_CodeName;
            }
            set
            {
                m_CodeName = value;
            }
        }
        /// <summary>
        /// CodeBody is held as any string, including null.
        /// </summary>
        public string CodeBody
        {
            get
            {
                return m_CodeBody;
            }
            set
            {

                m_CodeBody = value;

            }
        }
        public string DefaultCode
        {
            get
            {
                return m_DefaultCode;
            }
            set
            {
                m_DefaultCode = value;
            }
        }
        /// <summary>
        /// OpenStatus is a byte, so any value from 0 to 255 is stored unchanged.
        /// </summary>
        public byte OpenStatus
        {
            get
            {
                return m_OpenStatus;
            }
            set
            {
                m_OpenStatus = value;
            }
        }
        /// <summary>
        /// WebItemID here is a plain int with no link to any other field in this class.
        /// </summary>
        public int WebItemID
        {
            get
            {
                return m_WebItemID;
            }
            set
            {
                m_WebItemID = value;
            }
        }
        /// <summary>
        /// IsRule is a byte, and nothing here limits it to 0 and 1.
        /// </summary>
        public byte IsRule
        {
            get
            {
                return m_IsRule;
            }
            set
            {
                m_IsRule = value;
            }
        }
        #endregion
    }

}
