/*
 * Reads and writes resume attachment records through stored procedures on the "MainBaseConn"
 * connection string. Every method follows the same path: build a SqlParameter array, fill it by
 * index, create a fresh SqlHelper, and run one procedure. No state is kept between calls. The
 * single-record read throws a plain Exception when no row comes back. Add writes the new key back
 * into the caller's entity. The paged list and the count method take the same Status filter, so a
 * pager can use them together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obtetro.Hire.HelperCode;
using System.Configuration;

namespace Obtetro.Hire.App_Code
{
	/// <summary>
	/// 简历附件表的集合类
	/// </summary>
	public class HRResumeCollection
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public HRResumeCollection()
		{
		}
		
		/// <summary>
		/// 得到一个 HRResume 的实体类
		/// </summary>
		/// <param name="HRResumeID">简历附件表的ID</param>
		/// <returns>HRResume</returns>
		public HRResume HRResume( int HRResumeID)
		{
			// The key is copied from the argument, not read from the row. The direct (int), (byte)
			// and DateTime casts below throw InvalidCastException if the column holds DBNull or a
			// different SQL type. RMName and RMInfo use ToString instead, so a DBNull there
			// becomes an empty string.
			HRResume hrHRResume = new HRResume();
		
			//定义sqlparameter数组
			SqlParameter[] parHRResumeID = 
			{
				new SqlParameter("@HRResumeID", SqlDbType.Int)
			};
			//参数赋值
			parHRResumeID[0].Value = HRResumeID;
		
			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable dtHRResume = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_GetHRResume", parHRResumeID);

			//判断是否存在数据
			if (dtHRResume.Rows.Count == 0)
			{
				//弹出系统错误页面
				throw new Exception();
			}
			//添加值
			hrHRResume.HRResumeID = HRResumeID;
			//职位ID
			hrHRResume.HRPositionID =  (int)dtHRResume.Rows[0]["HRPositionID"];
			//姓名
			hrHRResume.RMName =  dtHRResume.Rows[0]["RMName"].ToString();
			//简历附件信息 XML格式
			hrHRResume.RMInfo =  dtHRResume.Rows[0]["RMInfo"].ToString();
			//投递时间
			hrHRResume.PostDate =  (System.DateTime)dtHRResume.Rows[0]["PostDate"];
			//简历状态 1-未处理 2-已阅 3-不符 4-符合 5-通知面试
			hrHRResume.Status =  (byte)dtHRResume.Rows[0]["Status"];
			//面试时间
			hrHRResume.InterviewDate =  (System.DateTime)dtHRResume.Rows[0]["InterviewDate"];

			//返回实体
			return hrHRResume;
		}
		
		/// <summary>
		/// 添加一个 HRResume
		/// </summary>
		/// <param name="oHRResume">HRResume的引用</param>
		public void Add(ref HRResume oHRResume)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@HRPositionID", SqlDbType.Int),
					new SqlParameter("@RMName", SqlDbType.NVarChar),
					new SqlParameter("@RMInfo", SqlDbType.NText),
					new SqlParameter("@PostDate", SqlDbType.SmallDateTime),
					new SqlParameter("@Status", SqlDbType.TinyInt),
					new SqlParameter("@InterviewDate", SqlDbType.SmallDateTime)
				};
			//参数赋值
			parAdd[0].Value = oHRResume.HRPositionID;
			// Values are set by array position, so index 0 must stay HRPositionID. Adding a
			// parameter to the array means shifting every index after it.
			parAdd[1].Value = oHRResume.RMName;
			// RMInfo is sent as NText with no size, so SqlClient takes the length from the value
			// itself.
			parAdd[2].Value = oHRResume.RMInfo;
			parAdd[3].Value = oHRResume.PostDate;
			parAdd[4].Value = oHRResume.Status;
			// A SqlDbType.SmallDateTime parameter only accepts dates from 1900-01-01 to
			// 2079-06-06, rounded to the minute. A default DateTime (year 1) falls outside that
			// range, so the call fails.
			parAdd[5].Value = oHRResume.InterviewDate;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_AddHRResume", parAdd);
			//返回简历附件表的ID
			oHRResume.HRResumeID = int.Parse(DT.Rows[0]["HRResumeID"].ToString());
		}
		
		/// <summary>
		/// 更新一个 HRResume
		/// </summary>
		/// <param name="oHRResume">HRResume的引用</param>
		public void Update(HRResume oHRResume)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@HRResumeID", SqlDbType.Int),
					new SqlParameter("@HRPositionID", SqlDbType.Int),
					new SqlParameter("@RMName", SqlDbType.NVarChar),
					new SqlParameter("@RMInfo", SqlDbType.NText),
					new SqlParameter("@PostDate", SqlDbType.SmallDateTime),
					new SqlParameter("@Status", SqlDbType.TinyInt),
					new SqlParameter("@InterviewDate", SqlDbType.SmallDateTime)
				};
			//参数赋值
			parAdd[0].Value = oHRResume.HRResumeID;
			// Update has the same layout as Add, except that HRResumeID takes index 0. Every other
			// field therefore sits one position later than in Add.
			parAdd[1].Value = oHRResume.HRPositionID;
			parAdd[2].Value = oHRResume.RMName;
			parAdd[3].Value = oHRResume.RMInfo;
			parAdd[4].Value = oHRResume.PostDate;
			parAdd[5].Value = oHRResume.Status;
			// The same SmallDateTime range applies here, and an unset InterviewDate is rejected
			// the same way as in Add.
			parAdd[6].Value = oHRResume.InterviewDate;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRResume", parAdd);
		}
		
		/// <summary>
		/// 删除一个 HRResume
		/// </summary>
		/// <param name="HRResumeID">简历附件表的ID</param>
		public void Delete(int HRResumeID)
		{
			//定义sqlparameter数组
			SqlParameter[] parDel =
				{
					new SqlParameter("@HRResumeID", SqlDbType.Int)
				};
			//参数赋值
			parDel[0].Value = HRResumeID;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			sh.ExecuteNonQuery(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_DelHRResume", parDel);
		}
        /// <summary>
        /// 得到当前HRResume列表(HRResumeID,)
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HRResumes()
        {
            //声明DataTable
            DataTable DT = null;
            //创建对象
            SqlHelper sh = new SqlHelper();
            //调用方法
            DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_ListHRResume");
            // The table is returned exactly as sp_ListHRResume produced it, with no filtering or
            // reshaping in this layer.
            return DT;
        }

        /// <summary>
        /// 得到当前HRResume列表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable PageHRResumeByStatus(byte Status,int PageSize,int PageIndex)
        {
            //声明DataTable
            DataTable DT = null;

            //定义sqlparameter数组
            SqlParameter[] parPageHRResumeByStatus = 
			{
				new SqlParameter("@Status", SqlDbType.TinyInt),
                new SqlParameter("@PageSize", SqlDbType.Int),
                new SqlParameter("@PageIndex", SqlDbType.Int)
			};
            //参数赋值
            parPageHRResumeByStatus[0].Value = Status;
            // Page size and index are not checked here. Zero or negative values reach
            // sp_PageHRResumeByStatus unchanged, and that procedure decides how they are read.
            parPageHRResumeByStatus[1].Value = PageSize;
            // Whether PageIndex counts from 0 or 1 is decided by the procedure, so callers must
            // match its convention.
            parPageHRResumeByStatus[2].Value = PageIndex;


            //创建对象
            SqlHelper sh = new SqlHelper();
            //调用方法
            DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHRResumeByStatus", parPageHRResumeByStatus);
            // The rows are the procedure's result for the requested page only; the total count
            // comes from PageHRResumeByStatusCon.
            return DT;
        }

        
        /// <summary>
        /// Companion to PageHRResumeByStatus. It takes the same Status filter and returns one
        /// scalar from sp_PageHRResumeByStatusCon. For example, a value of 45 with PageSize 10
        /// means pages 1 through 5, the last one holding 5 rows.
        /// </summary>
        public int PageHRResumeByStatusCon(byte Status)
        {
            //声明DataTable
            DataTable DT = null;

            //定义sqlparameter数组
            SqlParameter[] parPageHRResumeByStatus = 
			{
				new SqlParameter("@Status", SqlDbType.TinyInt)
			};
            //参数赋值
            parPageHRResumeByStatus[0].Value = Status;
            

            //创建对象
            SqlHelper sh = new SqlHelper();
            //调用方法
            DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_PageHRResumeByStatusCon", parPageHRResumeByStatus);
            // The value is unboxed straight to int, so the procedure must return an SQL int in the
            // first column of the first row. A bigint, a DBNull or an empty result throws instead
            // of yielding 0.
            return (int)DT.Rows[0][0];
        }

		/// <summary>
		/// 更新简历状态和面试时间
		/// </summary>
		/// <param name="HRResumeID">表的ID</param>
		/// <param name="Status">简历状态 1-未处理 2-已阅 3-不符 4-符合 5-通知面试</param>
		/// <param name="InterviewDate">面试时间</param>
        public void UpdHRResumeMgt(
			int HRResumeID,
			byte Status,
			System.DateTime InterviewDate)
		{
			//定义sqlparameter数组
			SqlParameter[] parAdd =
				{
					new SqlParameter("@HRResumeID", SqlDbType.Int),
					new SqlParameter("@Status", SqlDbType.TinyInt),
					new SqlParameter("@InterviewDate", SqlDbType.SmallDateTime)
				};
			//参数赋值
			parAdd[0].Value = HRResumeID;
			// Only the key, Status and InterviewDate are sent, so the caller does not need a full
			// HRResume entity as Update does. Status travels as TinyInt, which holds 0–255.
			parAdd[1].Value = Status;
			// The SmallDateTime range (1900-01-01 to 2079-06-06) applies, so the caller must pass
			// a real date even when no interview is set.
			parAdd[2].Value = InterviewDate;

			//创建对象
			SqlHelper sh = new SqlHelper();
			//调用方法
			DataTable DT = sh.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, "sp_UpdHRResumeMgt", parAdd);
		}
	}
}
