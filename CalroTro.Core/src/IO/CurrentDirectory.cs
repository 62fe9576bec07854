using System;
using System.IO;

namespace CalroTro.Core.IO
{
	/*
	 * 使い方
	 * 
	 * Directory.SetCurrentDirectory( 作業ディレクトリ );
	 * 
	 * using ( CurrentDirectory dir = new CurrentDirectory() )
	 * {
	 *	 dir.ChangeCurrentDirectory( 作業ディレクトリ );
	 *	 //作業
	 * }
	 * */

	/// <summary>
	/// 作業ディレクトリのクラス（スコープを抜けると元のフォルダに戻る！っぽい）
	/// </summary>
	public class CurrentDirectory : IDisposable
	{
		private string currentDirectory_ = string.Empty;

		/// <summary>
		/// 初期化時に、作業ディレクトリを保存しておく
		/// </summary>
		public CurrentDirectory()
		{
			// 現在のカレントディレクトリ（作業フォルダ）を覚えておく
			currentDirectory_ = Directory.GetCurrentDirectory();
		}

		/// <summary>
		/// カレントディレクトリを変更する
		/// </summary>
		public void ChangeCurrentDirectory(string DirectoryName)
		{
			Directory.SetCurrentDirectory(DirectoryName);
		}


		#region IDisposable メンバ

		/// <summary>
		/// カレントディレクトリに元の値を放り込む
		/// </summary>
		public void Dispose()
		{
			// This restores a process-wide setting, so other threads see the change for as long as
			// the scope is open.
			Directory.SetCurrentDirectory(currentDirectory_);
		}

		#endregion
	}
}
