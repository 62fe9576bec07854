using System;

namespace CalroTro.Core.EslException
{
	/// <summary>
	/// エラーログ（実行中のプログラムのフォルダに日付ごとのファイルで書く）
	/// </summary>
	public static class ELog
	{
		private static Logger logger_ = new Logger(AppDomain.CurrentDomain.BaseDirectory, "ELog", "");

		/// <summary>
		/// メッセージと関連情報を書く
		/// </summary>
		/// <param name="Message">エラーメッセージ</param>
		/// <param name="Object">エラー関連情報</param>
		public static void Error(string Message, string Object)
		{
			logger_.WriteWithDate(Message + " : " + Object);
		}

		/// <summary>
		/// 題名と例外を書く
		/// </summary>
		/// <param name="Ex">例外</param>
		/// <param name="Title">題名</param>
		public static void Error(Exception Ex, string Title)
		{
			logger_.WriteWithDate(Title + " : " + Ex.ToString());
		}
	}
}
