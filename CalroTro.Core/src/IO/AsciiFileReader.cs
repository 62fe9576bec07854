/*
 * Opens a file through a StreamReader and closes it on Dispose, so a using block releases the file
 * handle. The one-argument constructor opens an existing file read-only with the system's default
 * encoding and lets others read but not write. A missing file makes FileStream throw.
 */
using System;
using System.IO;
using System.Text;

namespace CalroTro.Core.IO
{
	/// <summary>
	/// テキストファイルの読み込み（スコープを抜けると閉じる）
	/// </summary>
	public class AsciiFileReader : IDisposable
	{
		private StreamReader streamReader_;
		/// <summary>
		/// 読み込み用ストリーム
		/// </summary>
		public StreamReader StreamReader
		{
			get { return this.streamReader_; }
		}

		/// <summary>
		/// 既存のファイルを読み込み用に開く
		/// </summary>
		/// <param name="FileName">ファイル名フルパス</param>
		public AsciiFileReader(string FileName)
			: this(FileName, Encoding.Default, FileMode.Open, FileAccess.Read, FileShare.Read)
		{
		}

		/// <summary>
		/// エンコードと開き方を指定してファイルを開く
		/// </summary>
		public AsciiFileReader(string FileName, Encoding Encoding, FileMode Mode, FileAccess Access, FileShare Share)
		{
			this.streamReader_ = new StreamReader(new FileStream(FileName, Mode, Access, Share), Encoding);
		}

		public void Dispose()
		{
			this.streamReader_.Dispose();
		}
	}
}
