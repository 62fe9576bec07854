/*
 * Opens a file through a StreamWriter, which flushes and closes it on Dispose, so buffered text
 * may not reach the file until the using block ends. The one-argument constructor creates or
 * truncates the file with the default encoding and shares nothing while it is open.
 */
using System;
using System.IO;
using System.Text;

namespace CalroTro.Core.IO
{
	/// <summary>
	/// テキストファイルの書き込み（スコープを抜けると閉じる）
	/// </summary>
	public class AsciiFileWriter : IDisposable
	{
		private StreamWriter streamWriter_;
		/// <summary>
		/// 書き込み用ストリーム
		/// </summary>
		public StreamWriter StreamWriter
		{
			get { return this.streamWriter_; }
		}

		/// <summary>
		/// ファイルを新規作成（または上書き）する
		/// </summary>
		/// <param name="FileName">ファイル名フルパス</param>
		public AsciiFileWriter(string FileName)
			: this(FileName, Encoding.Default, FileMode.Create, FileAccess.Write, FileShare.None)
		{
		}

		/// <summary>
		/// エンコードと開き方を指定してファイルを開く
		/// </summary>
		public AsciiFileWriter(string FileName, Encoding Encoding, FileMode Mode, FileAccess Access, FileShare Share)
		{
			this.streamWriter_ = new StreamWriter(new FileStream(FileName, Mode, Access, Share), Encoding);
		}

		public void Dispose()
		{
			this.streamWriter_.Dispose();
		}
	}
}
