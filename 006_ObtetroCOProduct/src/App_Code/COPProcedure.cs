/*
 * Rewrites one model's block inside the stored procedure sp_DataModelBind. UpdProcedure reads the
 * current text through ProcedureHelper and has GetReplaceValue build a new block from the model's
 * bind settings. It then swaps that block in, or appends it, and saves the text back as an ALTER.
 * GetSortPath supplies the sort path that the block's filter uses.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

using Obtetro.COProduct.HelperCode;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;


namespace Obtetro.COProduct.App_Code
{
	/// <summary>
	/// Writes the query of a product content block into sp_DataModelBind, between the
	/// --Model{id}Start and --Model{id}End marks of that block.
	/// </summary>
	public class COPProcedure
	{
		public COPProcedure()
		{

		}

		public void UpdProcedure(DefaultModel oDefaultModel)
		{
			//更新存储过程
			UpdProcedure_s(oDefaultModel);
		}

		#region 更新存储过程
		private void UpdProcedure_s(DefaultModel oDefaultModel)
		{
			string ProcedureName = "sp_DataModelBind";
			ProcedureHelper oProcedureHelper = new ProcedureHelper();
			DataTable tw_Procedure = oProcedureHelper.ViewProcedure(ProcedureName);

			// Only the first row's text column is taken as the whole definition.
			string theText = tw_Procedure.Rows[0]["text"].ToString();

			int id = oDefaultModel.DefaultModelID;
			string ModelStart = "--Model" + id + "Start";
			string ModelEnd = "--Model" + id + "End";
			string ReplaceValue = GetReplaceValue(oDefaultModel);

			//替换
			if (theText.IndexOf(ModelEnd) != -1)
			{
				// Turning the end mark into a backtick lets the regex span from start mark to end.
				// For id 3, "--Model3Start[^`]*`" covers the old block, which is then replaced
				// whole. If the start mark is absent, the match is empty and string.Replace throws
				// ArgumentException.
				theText = theText.Replace(ModelEnd, "`");
				Regex theRegex = new Regex(ModelStart + "[^`]*`");
				string theValue = theRegex.Match(theText).Value;
				theText = theText.Replace(theValue, ReplaceValue);
			}
			else
			{
				// A model that has no block yet gets its block appended to the end of the text.
				theText = theText + ReplaceValue;
			}
			// Every "CREATE" in the text becomes "ALTER", so saving redefines the existing
			// procedure instead of creating a new one.
			theText = theText.Replace("CREATE", "ALTER");
			oProcedureHelper.UpdateProcedure(ProcedureName, theText);
		}

		private string GetReplaceValue(DefaultModel oDefaultModel)
		{
			int id = oDefaultModel.DefaultModelID;
			string ModelStart = "--Model" + id + "Start " + "\r\n";
			string ModelEnd = "--Model" + id + "End";

			string TheText = "";
			string TheText2 = "";

			byte BindMode = oDefaultModel.BindMode;
			int BindCon = oDefaultModel.BindCon;
			string TableName = oDefaultModel.TableName;
			string TableColumn = oDefaultModel.TableColumn;

			string SortPath = GetSortPath(oDefaultModel.TableID);
			// Null becomes empty, and single quotes are doubled to fit inside the SQL string
			// literal. An empty path makes left(SortPath,0)='' true, so no sort filter applies.
			SortPath = (SortPath ?? "").Replace("'", "''");

			string strWhere = "";
			string strOrder = "";

			// Any BindMode other than 1 or 2 leaves a block that holds only its two marks.
			switch (BindMode)
			{
				case 1:
					TheText = "IF @DefaultModelID={0} \r\nBEGIN\r\nSELECT TOP {1} {2} FROM {3} WHERE {4} ORDER BY {5}\r\nEND\r\n";

					strWhere = "IsDel=0 and left (SortPath,len('" + SortPath + "'))='" + SortPath + "'";
					strOrder = "COPItemID DESC";

					TheText2 = string.Format(TheText, id.ToString(), BindCon.ToString(), TableColumn, TableName, strWhere, strOrder);
					break;
				case 2:
					TheText = "IF @DefaultModelID={0} \r\nBEGIN\r\nSELECT TOP {1} {2} FROM {3} JOIN {6} ON {7} WHERE {4} ORDER BY {5}\r\nEND\r\n";

					// Each column gets the TableName prefix, so "PDName,Price" with COPItem
					// becomes "COPItem.PDName,COPItem.Price". Columns such as COPItemID exist in
					// both joined tables and would be ambiguous without it.
					string[] myColumn = oDefaultModel.TableColumn.Split(',');
					for (int i = 0; i < myColumn.Length; i++)
					{
						myColumn[i] = TableName + "." + myColumn[i];
					}
					TableColumn = string.Join(",", myColumn);

					string psName = "COPCream";
					string psRelation = "COPItem.COPItemID=COPCream.COPItemID";

					strWhere = "COPItem.IsDel=0 and left (COPCream.SortPath,len('" + SortPath + "'))='" + SortPath + "'";
					strOrder = "COPCream.ListOrder ASC";

					TheText2 = string.Format(TheText, id.ToString(), BindCon.ToString(), TableColumn, TableName, strWhere, strOrder, psName, psRelation);
					break;
			}

			return "\r\n" + ModelStart + TheText2 + ModelEnd;
		}

		private string GetSortPath(int TableID)
		{
			COPSortCollection oCOPSortCollection = new COPSortCollection();
			return oCOPSortCollection.COPSort(TableID).SortPath;
		}
		#endregion
	}
}
