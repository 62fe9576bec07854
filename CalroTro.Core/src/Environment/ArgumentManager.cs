/*
 * Filters command-line arguments by testing each one against the definitions in list order. The
 * first definition whose result reports a match supplies that argument's result, and an argument
 * that no definition matches is dropped without error. Usage joins every definition's usage text
 * in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CalroTro.Core.Environment
{
	/// <summary>
	/// コマンド引数管理（要素はArgumentDefinition）
	/// </summary>
	public class ArgumentManager
	{
		#region メンバ
		/// <summary>
		/// コマンド引数定義の管理リスト
		/// </summary>
		private List<ArgumentDefinition> definitions_ = new List<ArgumentDefinition>();
		#endregion

		/// <summary>
		/// 受け取った定義を自分に貼る
		/// </summary>
		/// <param name="Definitions"></param>
		public ArgumentManager(List<ArgumentDefinition> Definitions)
		{
			// Keeps the caller's list itself, not a copy, so later changes to that list affect
			// checks.
			this.definitions_ = Definitions;
		}

		/// <summary>
		/// コマンド引数チェック
		/// </summary>
		public List<ArgumentResult> CheckArguments(string[] Args)
		{
			List<ArgumentResult> results = new List<ArgumentResult>();

			ArgumentResult result;
			foreach (string arg in Args)
			{
				result = null;
				// 自分たちの定義を使って正規表現チェック
				foreach (ArgumentDefinition definition in definitions_)
				{
					result = definition.Match(arg);
					if (result.IsMatch)
					{
						results.Add(result);
						break;
					}
				}
			}
			return results;
		}

		/// <summary>
		/// 使用方法
		/// </summary>
		/// <returns></returns>
		public string Usage()
		{
			string Msg = string.Empty;
			foreach (ArgumentDefinition def in definitions_)
			{
				Msg += def.Usage();
			}
			return Msg;
		}
	}
}
