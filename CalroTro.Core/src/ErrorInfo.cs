using System;

using CalroTro.Core.EslException;

namespace CalroTro.Core
{
	/// <summary>
	/// 共通用クラス  エラーを検出したら、これにエラー情報を書く
	/// </summary>
	public class ErrorInfo
	{
		#region エラー項目
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string errorMessage_ = string.Empty;
		public string Message
		{
			get { return this.errorMessage_; }
			set { this.errorMessage_ = value; }
		}

		/// <summary>
		/// エラーあるかないか
		/// </summary>
		private bool hasError_;
		public bool HasError
		{
			get { return hasError_; }
			set { this.hasError_ = value; }
		}

		/// <summary>
		/// エラー事象
		/// </summary>
		private object object_;
		public object Object
		{
			get { return this.object_; }
			set { this.object_ = value; }
		}

		/// <summary>
		/// エラーログ
		/// </summary>
		private Logger errorLogger_;
		public Logger ErrorLogger
		{
			get { return this.errorLogger_; }
			set { this.errorLogger_ = value; }
		}

		/// <summary>
		/// エラーのクリアするの
		/// </summary>
		public void Clear()
		{
			this.errorMessage_ = string.Empty;
			this.hasError_ = false;
			this.object_ = null;
		}
		#endregion

		public ErrorInfo()
		{
		}

		/// <summary>
		/// 自分のエラー情報を相手にコピーする
		/// </summary>
		/// <param name="Other">コピー先</param>
		public void SetOther(ErrorInfo Other)
		{
			// Logger is not copied; only the error state is passed to Other.
			Other.HasError = this.hasError_;
			Other.Message = this.errorMessage_;
			Other.Object = this.object_;
		}

		/// <summary>
		/// 付属情報付きのエラー情報をセットする
		/// </summary>
		/// <param name="Message">エラーメッセージ</param>
		/// <param name="Object">エラー関連情報</param>
		public void SetError(string Message, object Object
												, bool IsELog = true)
		{
			this.errorMessage_ = Message;
			this.object_ = Object;
			this.hasError_ = true;

			// 特別クラスのELogを使ったログ
			if (IsELog)
			{
				// A null Object is logged as an empty string.
				ELog.Error(Message, this.object_ != null ? this.object_.ToString() : "");
			}
			// 個別ログ
			if (errorLogger_ != null)
			{
				errorLogger_.WriteWithDate(Message);
			}
		}

		/// <summary>
		/// 例外メッセージにまとめちゃって設定する
		/// </summary>
		/// <param name="Title"></param>
		/// <param name="Ex"></param>
		/// <param name="Object"></param>
		public void SetError(string Title, Exception Ex, object Object)
		{
			// ELog is called here with the exception itself, and the inner call passes false so
			// the same error is not logged to ELog a second time.
			ELog.Error(Ex, Title);
			SetError(ExceptionMessage.GetExceptionMessage(Title, Ex)
				, Object, false);
		}
	}
}
