using System;
using System.IO;

namespace CalroTro.Core.IO
{
	/// <summary>
	/// パス操作
	/// </summary>
	public static class Path
	{
		/// <summary>
		/// 末尾に区切り文字が無ければ付ける
		/// </summary>
		/// <param name="Path">フォルダ</param>
		/// <returns></returns>
		public static string AppendRootMark(string Path)
		{
			string mark = System.IO.Path.DirectorySeparatorChar.ToString();
			return Path.EndsWith(mark) ? Path : Path + mark;
		}

		/// <summary>
		/// ファイルを削除する
		/// </summary>
		/// <param name="FileName">ファイル名フルパス</param>
		public static void DeleteFile(string FileName)
		{
			File.Delete(FileName);
		}
	}
}
