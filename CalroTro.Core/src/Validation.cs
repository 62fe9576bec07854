using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

namespace CalroTro.Core
{
	/// <summary>
	/// バリデーション
	/// </summary>
	public class Validation
	{
		/// <summary>
		/// パスワード用バリデーション
		/// </summary>
		/// <param name="Password"></param>
		/// <param name="PasswordRetype"></param>
		/// <returns></returns>
		public static bool PasswordValidation(string Password, string PasswordRetype)
		{
			// Throws when Password is null.
			return Password.Equals(PasswordRetype);
		}

		/// <summary>
		/// メールアドレスかどうかの正規表現
		/// </summary>
		/// <param name="MailAddress"></param>
		/// <returns></returns>
		public static bool MailAddressValidation(string MailAddress)
		{
			return Regex.IsMatch(MailAddress, @"^([\w.+-]+@[a-zA-Z0-9_-]+(\.[a-zA-Z0-9_-]+)*\.[a-zA-Z]{2,})$");
		}

		/// <summary>
		/// 整数プラスのバリデーション
		/// </summary>
		/// <param name="String"></param>
		/// <returns></returns>
		public static bool IntegerPlusValidation(string String)
		{
			if(!IntegerValidation(String))
			{
				return false;
			}
			// Excludes a leading minus, but "0" and "+5" still pass.
			if (String.Contains('-'))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 整数バリデーション
		/// </summary>
		/// <param name="String"></param>
		/// <returns></returns>
		public static bool IntegerValidation(string String)
		{
			int i = 0;
			if(!int.TryParse(String, out i))
			{
				return false;
			}
			// int.TryParse already rejects a '.', so this check never changes the result on its
			// own.
			if (String.Contains('.'))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 浮動小数バリデーション
		/// </summary>
		/// <param name="String"></param>
		/// <returns></returns>
		public static bool FloatValidation(string String)
		{
			float flt = 0;
			// Uses the current culture, so the decimal separator accepted depends on the machine
			// settings.
			if (!float.TryParse(String, out flt))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 浮動小数プラスのバリデーション
		/// </summary>
		/// <param name="String"></param>
		/// <returns></returns>
		public static bool FloatPlusValidation(string String)
		{
			float flt = 0;
			if (!float.TryParse(String, out flt))
			{
				return false;
			}
			// "-0" is rejected, but "0" is accepted.
			if (String.Contains('-'))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ブール値バリデーション
		/// </summary>
		/// <param name="String"></param>
		/// <returns></returns>
		public static bool BooleanValidation(string String)
		{
			bool bol = false;
			if (!bool.TryParse(String, out bol))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 日付バリデーション
		/// </summary>
		/// <param name="String"></param>
		/// <returns></returns>
		public static bool DateTimeValidation(string String)
		{
			DateTime date = DateTime.MinValue;
			if (!DateTime.TryParse(String, out date))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// IComparableの値が範囲内かチェックする
		/// </summary>
		/// <param name="Value"></param>
		/// <param name="Max"></param>
		/// <param name="Min"></param>
		/// <returns></returns>
		public static bool RangeValidation<T>(T Value, T Max, T Min) where T: IComparable
		{
			// Note the argument order is Max before Min; both bounds are inclusive.
			return Value.CompareTo(Min) >= 0 && Value.CompareTo(Max) <= 0;
		}

		/// <summary>
		/// ディレクトリ存在チェック
		/// </summary>
		/// <param name="Path">ディレクトリ</param>
		/// <returns></returns>
		public static bool DirectoryValidation(string Path)
		{
			// A null Path throws here instead of returning false.
			return !Path.Equals("") && Directory.Exists(Path);
		}

		/// <summary>
		/// ファイル存在チェック
		/// </summary>
		/// <param name="Path">ファイル名込みのパス</param>
		/// <returns></returns>
		public static bool FileValidation(string Path)
		{
			return !Path.Equals("") && File.Exists(Path);
		}
	}
}
