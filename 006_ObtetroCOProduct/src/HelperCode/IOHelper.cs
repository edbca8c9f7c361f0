using System;

using System.IO;
namespace Obtetro.COProduct.HelperCode
{
	/// <summary>
	/// IOHelper 的摘要说明。
	/// </summary>
	public class IOHelper
	{
		public IOHelper()
		{
		}
		///<summary>
		///获得实际存放路径
		///</summary>
		///<param name="ClipID">编号</param>
		///<param name="ClipUnit">每个目录存放数量</param>
		///<returns>返回值</returns>
		public string GetFullUri(int ClipID,int ClipUnit)
		{
			return GetFullUri_m(ClipID,ClipUnit);
		}
		///<summary>
		///获得实际存放路径
		///</summary>
		///<param name="ClipID">编号</param>
		///<param name="ClipUnit">每个目录存放数量</param>
		///<returns>返回值</returns>
		private string GetFullUri_m(int ClipID,int ClipUnit)
		{
			int DirClip=0;
			// This is ceiling division. With ClipUnit 100, IDs 1 to 100 map to 1 and ClipID 250
			// maps to 3. A ClipUnit of 0 throws DivideByZeroException.
			if(ClipID%ClipUnit==0)
			{
				DirClip=ClipID/ClipUnit;
			}
			else
			{
				DirClip=ClipID/ClipUnit+1;
			}

			// PadLeft adds zeros up to six digits but never truncates, so 250 with unit 100 gives
			// "000003/". The separator is always a forward slash.
			return DirClip.ToString().PadLeft(6,'0')+"/";
		}
		///<summary>
		///扩展自定义目录
		///</summary>
		///<param name="FullUri">目录物理路径</param>
		public void ExDir(string FullUri)
		{
			ExDir_m(FullUri);
		}
		///<summary>
		///扩展自定义目录
		///</summary>
		///<param name="FullUri">目录物理路径</param>
		private void ExDir_m(string FullUri)
		{
			DirectoryInfo directory=new DirectoryInfo(FullUri);
			if(!directory.Exists)
			{
				// Create also builds any missing parent directories.
				directory.Create();
			}
		}
		///<summary>
		///检查文件扩展名
		///</summary>
		///<param name="RightExts">允许扩展名</param>
		///<param name="FileExt">文件扩展名</param>
		///<returns>返回值</returns>
		public bool ChkFileExt(string RightExts,string FileExt)
		{
			return ChkFileExt_m(RightExts,FileExt);
		}
		///<summary>
		///检查文件扩展名
		///</summary>
		///<param name="RightExts">允许扩展名</param>
		///<param name="FileExt">文件扩展名</param>
		///<returns>返回值</returns>
		private bool ChkFileExt_m(string RightExts,string FileExt)
		{
			bool result=false;
			// Matching is exact and case-sensitive, and entries are not trimmed, so "jpg, gif"
			// does not accept "gif".
			string[] SplitRightExts=RightExts.Split(',');
			for(int i=0;i<SplitRightExts.Length;i++)
			{
				if(SplitRightExts[i]==FileExt)
				{
					result=true;
				}
			}
			return result;
		}
		///<summary>
		///写文本文件
		///</summary>
		///<param name="TextUri">文件物理路径</param>
		///<param name="FileLine">文件内容</param>
		public void WriteText(string TextUri,string FileLine,string EncodingName)
		{
			WriteText_m(TextUri,FileLine,EncodingName);
		}
		///<summary>
		///写文本文件
		///</summary>
		///<param name="TextUri">文件物理路径</param>
		///<param name="FileLine">文件内容</param>
		private void WriteText_m(string TextUri,string FileLine,string EncodingName)
		{
			// GetEncoding runs before the file is opened, so an unknown encoding name throws
			// without touching the file. Passing false overwrites any existing content.
			using (StreamWriter sw = new StreamWriter(TextUri,false,System.Text.Encoding.GetEncoding(EncodingName)))  
			{
				sw.Write(FileLine); 
			}
		}
		///<summary>
		///读取文本文件
		///</summary>
		///<param name="TextUri">文本文件物理路径</param>
		///<returns>返回值</returns>
		public string ReadText(string TextUri,string EncodingName)
		{
			return ReadText_m(TextUri,EncodingName);
		}
		///<summary>
		///读取文本文件
		///</summary>
		///<param name="TextUri">文本文件物理路径</param>
		///<returns>返回值</returns>
		private string ReadText_m(string TextUri,string EncodingName)
		{
			string FileLine="";
			using (StreamReader sr = new StreamReader(TextUri,System.Text.Encoding.GetEncoding(EncodingName)))  
			{
				FileLine=sr.ReadToEnd();
			} 
			return FileLine;
		}		///<summary>
		/// 复制文件夹（及文件夹下所有子文件夹和文件）
		/// </summary>
		/// <param name="srcPath">被复制的文件夹路径</param>
		/// <param name="aimPath">复制文件夹路径</param>
		public void CopyDir(string srcPath, string aimPath)
		{
			// 检查目标目录是否以目录分割字符结束如果不是则添加
			if(aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
				aimPath += Path.DirectorySeparatorChar;
			
			// 判断目标目录是否存在如果不存在则新建之
			if(!Directory.Exists(aimPath))
				Directory.CreateDirectory(aimPath);

			// 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组
			string[] fileList = Directory.GetFileSystemEntries(srcPath);

			// 判断每一个文件名是否是文件夹，如果是文件夹则继续采用递推的方式，否则直接拷贝文件
			foreach(string file in fileList)

				// 先当做目录处理如果存在则递归
				if(Directory.Exists(file))
					CopyDir(file, aimPath + Path.GetFileName(file));

				// 否则直接Copy文件
				else
					File.Copy(file, aimPath + Path.GetFileName(file), true);
		}
	}
}
