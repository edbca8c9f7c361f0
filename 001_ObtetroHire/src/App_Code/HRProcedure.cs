/*
 * Keeps the text of the sp_DataModelBind stored procedure in step with DefaultModel records. Each
 * model gets its own block: a SELECT guarded by IF @DefaultModelID=n, bounded by --ModelnStart and
 * --ModelnEnd comment markers. UpdProcedure reads the current text through
 * ProcedureHelper.ViewProcedure. It replaces the model's block with one built by GetReplaceValue,
 * or appends it, and writes the whole text back. DelProcedure cuts the block out the same way, so
 * every edit starts from the text as last stored.
 */
using System;
using System.Linq;
using System.Web;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.SysCode;
using System.Data;


namespace Obtetro.Hire.App_Code
{
    public class HRProcedure
    {
        public HRProcedure() { }

        public void UpdProcedure(DefaultModel oDefaultModel)
        {

            UpdProcedure_s(oDefaultModel);

        }

        /// <summary>
        /// 更新数据模型过程
        /// </summary>
        private void UpdProcedure_s(DefaultModel oDefaultModel)
        {
            string strPro = "sp_DataModelBind";

            ProcedureHelper oProcedureHelper = new ProcedureHelper();


            DataTable oDataTable = oProcedureHelper.ViewProcedure(strPro);
            // The text comes from the "text" column of the first row, so an empty result makes
            // Rows[0] throw.
            string strOldText = oDataTable.Rows[0]["text"].ToString();
            string strNewText = "";
            int intID = oDefaultModel.DefaultModelID;
            string strStart = "--Model" + intID + "Start";
            string strEnd = "--Model" + intID + "End";
            string strReplace = GetReplaceValue(oDefaultModel);
            // The block is treated as present only when its end marker is found.
            if (strOldText.IndexOf(strEnd) != -1)
            {
                // The end marker becomes one backtick so the pattern [^`]* stops at this block's
                // end; the match runs from the start marker up to and including that backtick.
                strOldText = strOldText.Replace(strEnd, "`");
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(strStart + "[^`]*" + "`");
                string strtemp = r.Match(strOldText).Value;
                // The match includes the backtick, so the old end marker is consumed and the new
                // block brings its own markers.
                strOldText = strOldText.Replace(strtemp, strReplace);
            }
            else {
                strOldText = strOldText + strReplace;
            }
                // Every occurrence of CREATE in the text becomes ALTER, so the stored definition
                // can be resubmitted over the existing procedure.
                strNewText = strOldText.Replace("CREATE", "ALTER");
            oProcedureHelper.UpdateProcedure(strPro, strNewText);


        }


        /// <summary>
        /// 根据BindMode得到替换值
        /// </summary>
        /// <param name="oDefaultModel"></param>
        /// <returns></returns>
        private string GetReplaceValue(DefaultModel oDefaultModel)
        {
           
            int intID = oDefaultModel.DefaultModelID;
            string strStart = "--Model" + intID + "Start \r\n";
            string strEnd = "--Model" + intID + "End";


            string strReplace = "";
            string strSQL = "";
            byte bytBindMode = oDefaultModel.BindMode; //绑定模式
            int intBindCon = oDefaultModel.BindCon; //绑定数量
            string strTableName = oDefaultModel.TableName; //数据表名称
            string strTableColumn = oDefaultModel.TableColumn; //数据表字段
            int intTableID = oDefaultModel.TableID; //数据表ID
            string strWhere = "";
            string strOrder = "";
            string strTableName2 = "";
            string strWhere2 = "";
            switch (bytBindMode)
            {
                case 1:
                    
                    // For ID 5, BindCon 10, columns "A,B", table T and TableID 3 this gives IF
                    // @DefaultModelID=5 ... SELECT TOP 10 A,B FROM T WHERE IsDel=0 and  HRItemID=3
                    // ORDER BY HRPositionID DESC.
                    strSQL = "IF @DefaultModelID={0} \r\nBEGIN\r\nSELECT TOP {1} {2} FROM {3} WHERE {4} ORDER BY {5}\r\nEND\r\n";
                    strWhere = "IsDel=0 and  HRItemID=" + intTableID;
                    strOrder = "HRPositionID DESC";
                    strReplace =string.Format(strSQL,intID.ToString(),intBindCon.ToString(),strTableColumn,strTableName,strWhere,strOrder);
                    break;
                case 2:

                    strSQL = "IF @DefaultModelID={0} \r\nBEGIN\r\nSELECT TOP {1} {2} FROM {3} "
                        +"JOIN {6} ON {7} WHERE {4} ORDER BY {5}\r\nEND\r\n";

                   //为字段加数据表名---begin
                   string[] strCols=strTableColumn.Split(',');
                    for (int i=0;i<strCols.Length;i++)
                   {
                      
                       // Columns are qualified because two tables are joined, e.g. "Title,Pay"
                       // with table HRPosition becomes "HRPosition.Title,HRPosition.Pay".
                       strCols[i] =strTableName+"."+strCols[i];
                   }
                   strTableColumn = string.Join(",",strCols);
                   //为字段加数据表名---end
                   
                    strTableName2 = "HRCream";
                    // The join condition names HRPosition literally, whatever strTableName holds.
                    strWhere2 = "HRPosition.HRPositionID=HRCream.HRPositionID";

                    strWhere = "HRCream.HRItemID="+ intTableID;
                    strOrder = "HRCream.ListOrder ASC";
                    strReplace = string.Format(strSQL, intID.ToString(), intBindCon.ToString(), strTableColumn, strTableName, strWhere, strOrder,strTableName2,strWhere2);
                    break;

            }

           

            // Any BindMode other than 1 or 2 leaves strReplace empty, giving a block with only its
            // markers; the leading line break is what DelProcedure strips with the block.
            return "\r\n" + strStart + strReplace + strEnd;
            
        }

        //删除对应数据模型的程序
        public void DelProcedure(int DefaultModelID) {
            DelProcedure_s(DefaultModelID);
        }

        private void DelProcedure_s(int DefaultModelID) {
            string strPro = "sp_DataModelBind";

            ProcedureHelper oProcedureHelper = new ProcedureHelper();


            DataTable oDataTable = oProcedureHelper.ViewProcedure(strPro);
            string strOldText = oDataTable.Rows[0]["text"].ToString();
            int intID = DefaultModelID;
            string strStart = "--Model" + intID + "Start";
            string strEnd = "--Model" + intID + "End";

            // When the end marker is absent, nothing is written back.
            if (strOldText.IndexOf(strEnd) != -1)
            {
                strOldText = strOldText.Replace(strEnd, "`");
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(strStart + "[^`]*" + "`");
                string strtemp = r.Match(strOldText).Value;
                strOldText = strOldText.Replace("\r\n" + strtemp, "");
                strOldText = strOldText.Replace("CREATE", "ALTER");
                oProcedureHelper.UpdateProcedure(strPro, strOldText);
            }
        }
    }
}
