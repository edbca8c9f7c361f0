/*
 * Fetches the rows of the stored procedure sp_DataModelBind for one model ID from the database
 * named by the MainBaseConn connection string and returns them as a DataTable. The public method
 * only forwards to a private one, which builds the single integer parameter and runs it through a
 * new SqlHelper.
 */
using System.Data;
using System.Data.SqlClient;

using System.Configuration;


using Obtetro.Main.HelperCode;

namespace Obtetro.Main.App_Code
{
    public class MainProcedure
    {
        public MainProcedure()
        {
        }
        /// <summary>
        /// 返回模块
        /// </summary>
        /// <param name="DefaultModelID"></param>
        public DataTable ListModelData(int DefaultModelID)
        {
            return ListModelData_s(DefaultModelID);
        }
        private DataTable ListModelData_s(int DefaultModelID)
        {
            const string SpName = "sp_DataModelBind";
            DataTable DT = null;
            
            SqlParameter[] prams = new SqlParameter[1];
            prams[0] = new SqlParameter("@DefaultModelID", SqlDbType.Int);
            prams[0].Value = DefaultModelID;
            
            var sHelper = new SqlHelper();
            DT = sHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.StoredProcedure, SpName, prams);
            return DT;
        }
    }
}
