using System;

namespace CalroTro.Core.EslException
{
	/// <summary>
	/// 例外メッセージのまとめ
	/// </summary>
	public static class ExceptionMessage
	{
		/// <summary>
		/// 題名に例外と内部例外のメッセージを続ける
		/// </summary>
		/// <param name="Title">題名</param>
		/// <param name="Ex">例外</param>
		/// <returns></returns>
		public static string GetExceptionMessage(string Title, Exception Ex)
		{
			string message = Title;
			for (Exception ex = Ex; ex != null; ex = ex.InnerException)
			{
				message += System.Environment.NewLine + ex.Message;
			}
			return message;
		}
	}
}
