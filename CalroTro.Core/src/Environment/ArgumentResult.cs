/*
 * Holds the outcome of matching one command argument against an ArgumentDefinition: whether the
 * whole argument fit the pattern, the definition that was tried and the argument text. All three
 * are fixed at construction.
 */
using System;

namespace CalroTro.Core.Environment
{
	/// <summary>
	/// コマンド引数の照合結果
	/// </summary>
	public class ArgumentResult
	{
		private bool isMatch_;
		/// <summary>
		/// 定義に合ったか
		/// </summary>
		public bool IsMatch
		{
			get { return this.isMatch_; }
		}

		private ArgumentDefinition definition_;
		/// <summary>
		/// 照合した定義
		/// </summary>
		public ArgumentDefinition Definition
		{
			get { return this.definition_; }
		}

		private string argument_;
		/// <summary>
		/// 引数の文字列
		/// </summary>
		public string Argument
		{
			get { return this.argument_; }
		}

		public ArgumentResult(bool IsMatch, ArgumentDefinition Definition, string Argument)
		{
			this.isMatch_ = IsMatch;
			this.definition_ = Definition;
			this.argument_ = Argument;
		}
	}
}
