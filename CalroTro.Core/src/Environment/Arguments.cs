/*
 * Command-line switch constants; the two RGX values are regular-expression patterns for /sd= and
 * /ed= followed by any value.
 */
using System;

namespace CalroTro.Core.Environment
{
	/// <summary>
	/// 引数リスト
	/// </summary>
	public class Arguments
	{
		public static string FORCE = "/force";

		public static string ALL = "/all";

		//希望する日付ごとに処理を回す時に使ったり
		public static string START_DATE_RGX = "/sd=.*";
		public static string END_DATE_RGX = "/ed=.*";
	}
}
