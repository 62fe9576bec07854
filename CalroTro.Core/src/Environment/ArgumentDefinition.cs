using System;
using System.Text.RegularExpressions;

namespace CalroTro.Core.Environment
{
	/// <summary>
	/// コマンド引数定義（Argumentsの正規表現と説明）
	/// </summary>
	public class ArgumentDefinition
	{
		private string pattern_;
		private string description_;

		/// <summary>
		/// 正規表現と説明から作る
		/// </summary>
		/// <param name="Pattern">引数の正規表現</param>
		/// <param name="Description">説明</param>
		public ArgumentDefinition(string Pattern, string Description)
		{
			this.pattern_ = Pattern;
			this.description_ = Description;
		}

		/// <summary>
		/// 引数全体が正規表現に合うか調べる
		/// </summary>
		/// <param name="Arg">コマンド引数</param>
		/// <returns></returns>
		public ArgumentResult Match(string Arg)
		{
			return new ArgumentResult(Regex.IsMatch(Arg, "^(?:" + this.pattern_ + ")$"), this, Arg);
		}

		/// <summary>
		/// 使用方法（１行）
		/// </summary>
		/// <returns></returns>
		public string Usage()
		{
			return this.pattern_ + "\t" + this.description_ + System.Environment.NewLine;
		}
	}
}
