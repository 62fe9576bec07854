using System;
using System.Linq;
using System.Text;
using System.IO;


using CalroTro.Core.IO;

namespace CalroTro.Core
{
	/// <summary>
	/// ログクラス
	/// </summary>
	public class Logger
	{
		#region ロギングモード
		/// <summary>
		/// ログを書き出す際の動作を決める列挙子
		/// </summary>
		protected enum LoggingMode { ONE_FILE, DATE_FILE };
		#endregion
		#region プロパティ

		/// <summary>
		/// ファイル書き込みに使用するエンコード
		/// </summary>
		protected Encoding encoding_ = Encoding.Default;
		/// <summary>
		/// Defaults to the system ANSI code page through Encoding.Default, not UTF-8.
		/// </summary>
		public Encoding Encoding
		{
			get { return this.encoding_; }
			set { this.encoding_ = value; }
		}
		#endregion
		#region メンバ
		private string prefix_ = string.Empty;
		private string suffix_ = string.Empty;

		private string logPath_ = string.Empty;
		private string logFile_ = string.Empty;
		private LoggingMode loggingMode_ = LoggingMode.DATE_FILE;
		#endregion
		#region コンストラクタ

		/// <summary>
		/// １つのファイルに書き出すパターン
		/// </summary>
		/// <param name="LogFile">ファイル名フルパス(無い場合は自動作成)</param>
		public Logger(string LogFile)
		{
			logFile_ = LogFile;
			loggingMode_ = LoggingMode.ONE_FILE;
		}


		/// <summary>
		/// フォルダと接頭語と接尾語を指定する
		/// </summary>
		/// <param name="LogPath">ログが入ったフォルダ</param>
		/// <param name="Prefix">ログファイルの接頭語</param>
		/// <param name="Suffix">ログファイルの接尾語</param>
		public Logger(string LogPath, string Prefix, string Suffix)
		{
			logPath_ = LogPath;
			prefix_ = Prefix;
			suffix_ = Suffix;
			loggingMode_ = LoggingMode.DATE_FILE;
		}
		#endregion
		#region メソッド


		/// <summary>
		/// 時刻付きでログを追記
		/// </summary>
		/// <param name="Message"></param>
		public void WriteWithDate(string Message)
		{
			Write(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") +
				" => " + Message);
		}

		/// <summary>
		/// 添付用ログを書く
		/// </summary>
		public void Write(string Message)
		{
			// Each call opens, appends and closes the file, with no sharing allowed, so a
			// concurrent writer to the same file fails instead of interleaving.
			using (AsciiFileWriter aw = new AsciiFileWriter(logFile(), encoding_, FileMode.Append, FileAccess.Write, FileShare.None))
			{
				aw.StreamWriter.WriteLine(Message);
			}
		}

		/// <summary>
		/// 時刻付きで上書き
		/// </summary>
		/// <param name="Message"></param>
		public void OverwriteWithDate(string Message)
		{
			Overwrite(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
				+ " => " + Message);
		}
		/// <summary>
		/// ログにログを上書き
		/// </summary>
		/// <param name="Message">ログに記録するメッセージ</param>
		public void Overwrite(string Message)
		{
			// FileMode.Create truncates the file, so only this message remains in it.
			using (AsciiFileWriter aw = new AsciiFileWriter(logFile(), encoding_, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				aw.StreamWriter.WriteLine(Message);
			}
		}

		/// <summary>
		/// これからログを書きこむファイルを特定する
		/// </summary>
		/// <returns></returns>
		protected string logFile()
		{
			string log = string.Empty;
			switch (loggingMode_)
			{
				case LoggingMode.ONE_FILE:
					log = logFile_;
					break;
				case LoggingMode.DATE_FILE:
					// The date is read on every call, so writes after midnight go to the next
					// day's file.
					log = System.IO.Path.Combine(logPath_, this.prefix_ + System.DateTime.Now.ToString("yyyyMMdd") +
						this.suffix_ + ".log");
					break;
			}
			return log;
		}
		#endregion

	}
}
