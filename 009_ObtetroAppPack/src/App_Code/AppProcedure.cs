/*
 * Regenerates one model's query inside the shared stored procedure sp_DataModelBind by editing its
 * stored text. UpdProcedure and DelProcedure each read the current definition through
 * ProcedureHelper.ViewProcedure and locate the block bracketed by the --Model{ID}Start and
 * --Model{ID}End comment markers. They then write the altered text back with UpdateProcedure.
 * GetReplaceValue builds the new block from the DefaultModel fields, so adding, replacing and
 * removing a block all work on plain strings without parsing the SQL itself.
 */
using System;
using System.Web;
using Obtetro.AppPack.HelperCode;
using Obtetro.AppPack.SysCode;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Data;

namespace Obtetro.AppPack.App_Code
{
    /// <summary>
    /// 存储过程工具类
    /// </summary>
    public class AppProcedure
    {
        public AppProcedure()
        {
        }
        public void UpdProcedure(DefaultModel oDefaultModel)
        {
            UpdProcedure_s(oDefaultModel);
        }
        private void UpdProcedure_s(DefaultModel oDefaultModel)
        {
            string ProcedureName = "sp_DataModelBind";
            ProcedureHelper oProcedureHelper = new ProcedureHelper();
            System.Data.DataTable ProcedureView = oProcedureHelper.ViewProcedure(ProcedureName);
            // The definition text is taken from the first row's text column, so the view must
            // return at least one row or Rows[0] throws.
            string SqlString = ProcedureView.Rows[0]["text"].ToString();
            int DefaultModelID = oDefaultModel.DefaultModelID;
            string RegStart = "--Model" + DefaultModelID + "Start";
            string RegEnd = "--Model" + DefaultModelID + "End";
            string ReplaceValue = GetReplaceValue(oDefaultModel);
            // No end marker means this model has no block yet, so the new block is appended to the
            // end of the procedure body.
            if (SqlString.IndexOf(RegEnd) == -1)
            {
                SqlString = SqlString + ReplaceValue;
            }
            else
            {
                // Turning only this model's end marker into a backtick gives the regex a single
                // stop character. For ID 5 the pattern --Model5Start[^`]*` then spans from the
                // start marker through that backtick, and other models' markers are left as they
                // were.
                SqlString = SqlString.Replace(RegEnd, "`");
                Regex oRegex = new Regex(RegStart + "[^`]*`");
                string ReplaceOldValue = oRegex.Match(SqlString).Value;
                SqlString = SqlString.Replace(ReplaceOldValue, ReplaceValue);
            }
            // The fetched text is a CREATE statement, so it is turned into ALTER before being run
            // against the existing procedure.
            SqlString = SqlString.Replace("CREATE", "ALTER");
            oProcedureHelper.UpdateProcedure(ProcedureName, SqlString);
        }

        private string GetReplaceValue(DefaultModel oDefaultModel)
        {
            int DefaultModelID = oDefaultModel.DefaultModelID;
            string RegStart = "--Model" + DefaultModelID + "Start \r\n";
            string RegEnd = "--Model" + DefaultModelID + "End";
            string SqlString = "";
            string IfString = "";
            byte BindMode = oDefaultModel.BindMode;
            int BindCon = oDefaultModel.BindCon;
            string TableName = oDefaultModel.TableName;
            string TableColumn = oDefaultModel.TableColumn;
            int TableID = oDefaultModel.TableID;
            string TableWhere = "";
            string TableOrder = "";
            switch (BindMode)
            {
                case 1:
                    IfString = "IF @DefaultModelID={0} \r\nBEGIN\r\nSELECT TOP {1} {2} FROM {3} WHERE {4} ORDER BY {5}\r\nEND\r\n";
                    TableWhere = "IsDel=0 and  FLItemID=" + TableID;
                    TableOrder = "ListOrder ASC";
                    SqlString = string.Format(IfString, DefaultModelID.ToString(), BindCon.ToString(), TableColumn, TableName, TableWhere, TableOrder);
                    break;
            }
            // Example: ID 5, BindMode 1, BindCon 10, TableColumn Title, TableName News and TableID
            // 3 give a newline and --Model5Start, then IF @DefaultModelID=5 BEGIN SELECT TOP 10
            // Title FROM News WHERE IsDel=0 and FLItemID=3 ORDER BY ListOrder ASC END, then
            // --Model5End. Any other BindMode leaves just the two markers.
            return "\r\n" + RegStart + SqlString + RegEnd;
        }

        public void DelProcedure(int DefaultModelID)
        {
            DelProcedure_s(DefaultModelID);
        }
        private void DelProcedure_s(int DefaultModelID)
        {
            string ProcedureName = "sp_DataModelBind";
            ProcedureHelper oProcedureHelper = new ProcedureHelper();
            System.Data.DataTable ProcedureView = oProcedureHelper.ViewProcedure(ProcedureName);
            string SqlString = ProcedureView.Rows[0]["text"].ToString();
            string RegStart = "--Model" + DefaultModelID + "Start";
            string RegEnd = "--Model" + DefaultModelID + "End";
            if (SqlString.IndexOf(RegEnd) != -1)
            {
                SqlString = SqlString.Replace(RegEnd, "`");
                Regex oRegex = new Regex(RegStart + "[^`]*`");
                string ReplaceOldValue = oRegex.Match(SqlString).Value;
                // GetReplaceValue puts a newline in front of each block, so that newline is
                // removed together with the matched block.
                SqlString = SqlString.Replace("\r\n" + ReplaceOldValue, "");
                SqlString = SqlString.Replace("CREATE", "ALTER");
                oProcedureHelper.UpdateProcedure(ProcedureName, SqlString);
            }
        }
    }
}
