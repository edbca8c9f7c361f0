/*
 * Keeps one shared stored procedure, sp_DataModelBind, in step with data-model settings by editing
 * its SQL text as a string. Each model owns a block in that text, marked by --Model{ID}Start and
 * --Model{ID}End. An update rebuilds the model's block from its settings, and a delete removes the
 * block. Both paths read the current text through ProcedureHelper, turn CREATE into ALTER and
 * write the text back, so the procedure must already exist.
 */
using System;
using System.Data;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;
using System.Text.RegularExpressions;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;

namespace Obtetro.Help.App_Code
{
	/// <summary>
	/// HPProcedure 的摘要说明。
	/// </summary>
	public class HPProcedure
	{
		
		public HPProcedure()
		{
		}


		#region 更新程序
		public void UpdProcedure(DefaultModel oDefaultModel)
		{
			UpdProcedure_s(oDefaultModel);	
		}

		private void UpdProcedure_s(DefaultModel oDefaultModel)
		{
			string ProcedureName = "sp_DataModelBind";
			Obtetro.Help.HelperCode.ProcedureHelper oProcedureHelper=new Obtetro.Help.HelperCode.ProcedureHelper();
			DataTable dt=oProcedureHelper.ViewProcedure(ProcedureName);
			string ProcedureText=dt.Rows[0]["text"].ToString();

			int DefaultModelID=oDefaultModel.DefaultModelID;
			string StartCode="--Model"+DefaultModelID+"Start";
			string EndCode="--Model"+DefaultModelID+"End";
			string ReplaceValue = GetReplaceValue(oDefaultModel);
			
			// A present end marker means the model already has a block, which is replaced in
			// place; otherwise the new block is appended at the end of the text.
			if(ProcedureText.IndexOf(EndCode)!=-1)
			{	
				// The end marker becomes a backtick so the regex can match from the start marker
				// up to the first backtick. For example, --Model5Start ... --Model5End becomes
				// --Model5Start ... `, and that whole span is the old block.
				ProcedureText=ProcedureText.Replace(EndCode,"`");
				
				Regex regex=new Regex(StartCode+@"[^`]*`");   
				string OldModel=regex.Match(ProcedureText).Value; 
				ProcedureText=ProcedureText.Replace(OldModel,ReplaceValue);
			}
			else
			{
				ProcedureText=ProcedureText+ReplaceValue;		
			}
			
			// Every CREATE in the text becomes ALTER, so the saved text redefines the existing
			// procedure.
			ProcedureText=ProcedureText.Replace("CREATE","ALTER");
			oProcedureHelper.UpdateProcedure(ProcedureName,ProcedureText);
		}

		private string GetReplaceValue(DefaultModel oDefaultModel)
		{
			int DefaultModelID=oDefaultModel.DefaultModelID;
			string StartCode="--Model"+DefaultModelID+"Start \r\n";
			string EndCode="--Model"+DefaultModelID+"End";
			string ModelCode="";
			string ReturnValue="";
			byte BindMode=oDefaultModel.BindMode;
			int BindCon=oDefaultModel.BindCon;
			string TableName=oDefaultModel.TableName;
			string TableColumn=oDefaultModel.TableColumn;
			string Path=GetSortPath(oDefaultModel.TableID);
			string Where="";
			string OrderBy="";
			switch(BindMode)
			{
				case 1: 
				#region 普通列表
					ModelCode="IF @DefaultModelID={0} \r\nBEGIN\r\nSELECT TOP {1} {2} FROM {3} WHERE {4} ORDER BY {5}\r\nEND\r\n";
					// For example, ID 5, BindCon 10, columns Title,Url, table HPArticle and path
					// 001 give SELECT TOP 10 Title,Url FROM HPArticle WHERE IsDel=0 and left
					// (SortPath,len('001'))='001' ORDER BY ListOrder ASC.
					Where="IsDel=0 and left (SortPath,len('"+Path+"'))='"+Path+"'";
					OrderBy="ListOrder ASC";
					ReturnValue=string.Format(ModelCode,DefaultModelID.ToString(),BindCon.ToString(),TableColumn,TableName,Where,OrderBy);
				#endregion
					break;
				case 2: 
				#region 推荐列表
					ModelCode="IF @DefaultModelID={0} \r\nBEGIN\r\nSELECT TOP {1} {2} FROM {3} JOIN {6} ON {7} WHERE {4} ORDER BY {5}\r\nEND\r\n";
					// Columns get the table prefix so they stay unambiguous after the join, so
					// Title,Url becomes HPArticle.Title,HPArticle.Url. The join condition names
					// HPArticle itself, so this case expects TableName to be HPArticle.
					string[] ColArray=TableColumn.Split(',');
					for(int i=0;i<ColArray.Length ;i++)
					{
						ColArray[i]=TableName+"."+ColArray[i];
					}
					TableColumn=string.Join(",",ColArray);
					string TableName_Cream="HPCream";
					string JoinWhere="HPArticle.HPArticleID=HPCream.HPArticleID";
					Where="left (HPCream.SortPath,len('"+Path+"'))='"+Path+"'";
					OrderBy="HPCream.ListOrder ASC";
					ReturnValue=string.Format(ModelCode,DefaultModelID.ToString(),BindCon.ToString(),TableColumn,TableName,Where,OrderBy,TableName_Cream,JoinWhere);
				#endregion
					break;
			}

			return "\r\n"+StartCode+ReturnValue+EndCode;
		}
		
		/// <summary>
		/// Looks up the HPSort for the ID through HPSortCollection and returns its SortPath, which
		/// serves as the prefix in the WHERE clauses.
		/// </summary>
		private string GetSortPath(int TableID)
		{
			string Path="";
			HPSort oHPSort=new HPSort();
			HPSortCollection oHPSortCollection=new HPSortCollection();
			oHPSort=oHPSortCollection.HPSort(TableID);
			Path=oHPSort.SortPath;
			return Path;
		}
		
		#endregion

		#region 删除程序
		public void DelProcedure(int DefaultModelID)
		{
			DelProcedure_s(DefaultModelID);	
		}

		private void DelProcedure_s(int DefaultModelID)
		{
			string ProcedureName = "sp_DataModelBind";
			Obtetro.Help.HelperCode.ProcedureHelper oProcedureHelper=new Obtetro.Help.HelperCode.ProcedureHelper();
			DataTable dt=oProcedureHelper.ViewProcedure(ProcedureName);
			string ProcedureText=dt.Rows[0]["text"].ToString();

			string StartCode="--Model"+DefaultModelID+"Start";
			string EndCode="--Model"+DefaultModelID+"End";

			// Nothing is written back when the model has no block.
			if(ProcedureText.IndexOf(EndCode)!=-1)	
			{	
				ProcedureText=ProcedureText.Replace(EndCode,"`");
				
				Regex regex=new Regex(StartCode+@"[^`]*`");   
				string OldModel=regex.Match(ProcedureText).Value; 
				// The line break that GetReplaceValue puts before each block is removed along with
				// the block.
				ProcedureText=ProcedureText.Replace("\r\n"+OldModel,"");

				ProcedureText=ProcedureText.Replace("CREATE","ALTER");
				oProcedureHelper.UpdateProcedure(ProcedureName,ProcedureText);
			}
		}



		#endregion

	}
}
