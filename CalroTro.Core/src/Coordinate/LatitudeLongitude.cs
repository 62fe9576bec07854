/*
 * Represents an angle of latitude or longitude and breaks it into degrees, minutes and seconds for
 * display. Each constructor stores the sign apart from the magnitude and then calls analyze, which
 * rounds the magnitude to millionths of an arc second and fills the derived fields. ToString picks
 * one of those fields by FORMAT_TYPE and formats it through formatString. It then attaches a sign
 * from SignString, either as a leading minus or as a trailing N, S, E or W.
 */
using System;

namespace CalroTro.Core.Coordinate
{
	/// <summary>
	/// 分単位の経度緯度をつかさどる
	/// </summary>
	public class LatitudeLongitude
	{
		/// <summary>
		/// 表示形式
		/// </summary>
		public enum FORMAT_TYPE
		{
			DECIMAL_DEGREE,
			DECIMAL_MINUTE,
			DEGREE_DOT_MINUTE,
			DEGREE_DECIMALMINUTE,
			DEGREE_MINUTE_SECOND,
			DECIMAL_MINUTE_WITHOUT_DEGREE
		}

		/// <summary>
		/// 符号形式
		/// </summary>
		public enum SIGN_TYPE
		{
			PLUS_MINUS,
			NSEW
		}

		#region メンバ
		/// <summary>
		/// Magnitude only, never negative; the direction is kept in sign_.
		/// </summary>
		private double decimalDegree_;
		private int degree_;
		private int minute_;
		/// <summary>
		/// Whole angle in minutes including the degrees, taken unrounded from decimalDegree_, e.g.
		/// 35.5 degrees gives 2130.
		/// </summary>
		private double decimalMinute_;
		private double decimalMinuteWithoutDegree_;
		private double second_;
		/// <summary>
		/// Either 1 or -1; zero counts as positive, so it prints with no minus and as N or E.
		/// </summary>
		private int sign_;
		#endregion

		#region プロパティ
		/// <summary>
		/// 十進値
		/// </summary>
		public double DecimalDegree
		{
			get
			{
				return this.decimalDegree_;
			}
		}

		/// <summary>
		/// 度
		/// </summary>
		public int Degree
		{
			get
			{
				return this.degree_;
			}
		}

		/// <summary>
		/// 分
		/// </summary>
		public int Minute
		{
			get
			{
				return this.minute_;
			}
		}

		/// <summary>
		/// 十進分
		/// </summary>
		public double DecimalMinute
		{
			get
			{
				return this.decimalMinute_;
			}
		}

		/// <summary>
		/// 分未満を含む分表示で度を含まない
		/// </summary>
		public double DecimalMinuteWithoutDegree
		{
			get
			{
				return this.decimalMinuteWithoutDegree_;
			}
		}

		/// <summary>
		/// 秒分未満を含む秒表示
		/// </summary>
		public double Second
		{
			get
			{
				return this.second_;
			}
		}

		/// <summary>
		/// 符号を表す整数
		/// （これだけじゃわからないけど、プログラムで使う時に、正方向と負方向に意味が無かったり、いろいろあるので）
		/// </summary>
		public int Sign
		{
			get
			{
				return this.sign_;
			}
		}

		/// <summary>
		/// 単位テーブル
		/// </summary>
		private string[] units_ = new string[] { "°", "'", "\"" };
		/// <summary>
		/// DEGREE_MINUTE_SECOND reads indexes 0 to 2, so a replacement array needs at least three
		/// entries.
		/// </summary>
		public string[] Units
		{
			get
			{
				return this.units_;
			}
			set
			{
				this.units_ = value;
			}
		}
		#endregion

		/// <summary>
		/// SIGN_TYPE.NSEWで使用する，緯度経度を変更
		/// </summary>
		private bool isLatitude_ = true;

		/// <summary>
		/// ＜十進表示から生成＞
		/// </summary>
		/// <param name="DecimalDegree">十進度</param>
		public LatitudeLongitude(double DecimalDegree, bool IsLatitude)
		{
			this.sign_ = (DecimalDegree.Equals(0.0)) ? 1 : Math.Sign(DecimalDegree);
			this.decimalDegree_ = Math.Abs(DecimalDegree);
			this.isLatitude_ = IsLatitude;
			this.analyze();
		}

		/// <summary>
		/// ＜度.分表示から生成＞
		/// </summary>
		/// <param name="Sign">符号，マイナスの場合は整数で-1</param>
		/// <param name="Degree">度</param>
		/// <param name="Minute">分</param>
		public LatitudeLongitude(int Sign, int Degree, double Minute, bool IsLatitude)
			: this(Sign * (Math.Abs(Degree) + Math.Abs(Minute) / 60.0), IsLatitude)
		{
			// The chained constructor already ran analyze, and this overrides the degree and
			// whole-minute split with the caller's values; minutes of 60 or more are carried into
			// degrees, e.g. 2 degrees 75 minutes becomes 3 degrees 15 minutes.
			this.degree_ = Math.Abs(Degree);
			for (; Minute >= 60.0; Minute -= 60.0)
			{
				this.degree_++;
			}
			this.decimalMinuteWithoutDegree_ = Minute;
		}

		/// <summary>
		/// 文字列化
		/// </summary>
		public string ToString(FORMAT_TYPE FormatType = FORMAT_TYPE.DECIMAL_DEGREE, SIGN_TYPE SignType = SIGN_TYPE.PLUS_MINUS, int DecimalPoint = -1)
		{
			string str = string.Empty;
			// 小数点
			string format = formatString(DecimalPoint);
			// A negative DecimalPoint yields an empty format string, which writes the number in
			// its default text form.
			switch(FormatType)
			{
				case FORMAT_TYPE.DECIMAL_DEGREE: str = this.decimalDegree_.ToString(format); break;
				case FORMAT_TYPE.DECIMAL_MINUTE: str = this.decimalMinute_.ToString(format); break;
				case FORMAT_TYPE.DEGREE_DECIMALMINUTE:
					// The minutes are rebuilt from minute_ and second_ so they agree with the
					// rounded degree split, e.g. 35 degrees 30 minutes 36 seconds prints 35° and
					// 30.6'.
					str = this.degree_.ToString() + this.units_[0] +
										(this.minute_ + this.second_ / 60.0).ToString(format) + this.units_[1];
					break;
				case FORMAT_TYPE.DEGREE_DOT_MINUTE:
					// Ignores DecimalPoint and units, and writes minutes without zero padding,
					// e.g. 35 degrees 5 minutes gives 35.5.
					str = this.degree_.ToString() + "." + this.minute_.ToString();
					break;
				case FORMAT_TYPE.DEGREE_MINUTE_SECOND:
					str = this.degree_.ToString() + this.units_[0] +
										this.minute_.ToString() + this.units_[1] +
										this.second_.ToString(format) + this.units_[2];
					break;
				case FORMAT_TYPE.DECIMAL_MINUTE_WITHOUT_DEGREE:
					// After the four-argument constructor this holds the caller's minutes after
					// carrying, not the value analyze derived.
					str = this.decimalMinuteWithoutDegree_.ToString(format);
					break;
			}

			// 符号を付加
			switch (SignType)
			{
				case SIGN_TYPE.PLUS_MINUS: str = this.SignString(SignType) + str; break;
				// NSEW puts the letter after the number, e.g. -35.5 as a latitude gives 35.5S.
				case SIGN_TYPE.NSEW: str += this.SignString(SignType); break;
			}

			return str;
		}

		/// <summary>
		/// 符号形式毎に符号を決定
		/// </summary>
		/// <returns>符号を表す文字列</returns>
		public string SignString(SIGN_TYPE SignType)
		{
			string str = string.Empty;
			switch (SignType)
			{
				case SIGN_TYPE.PLUS_MINUS: str = (this.sign_ < 0) ? "-" : ""; break;
				case SIGN_TYPE.NSEW: str = (this.sign_ < 0) ? (this.isLatitude_ ? "S" : "W") :
														(this.isLatitude_ ? "N" : "E"); break;
			}
			return str;
		}

		/// <summary>
		/// 十進値から，度，分，分未満，秒，秒未満を出す。
		/// </summary>
		private void analyze()
		{
			// 小数点６桁まで対応
			// 100万分の1度=3.6/10000秒で 100万分の1度以下は四捨五入
			long adjust = (long)Math.Floor((this.decimalDegree_ * 60.0 * 60.0 * 1000 * 1000) + 0.5);

			// adjust counts millionths of an arc second, e.g. 35.5 degrees gives 127800000000. The
			// lowest three digits are millionths and the next three are thousandths of a second;
			// they are added back to the whole seconds as a fraction.
			int mp10 = (int)(adjust % 1000);
			int mp9 = (int)((adjust / 1000) % 1000);
			this.second_ = (adjust / 1000000) % 60;
			this.second_ += mp9 / 1000.0 + mp10 / 1000000.0;

			// Dividing by 60000000 gives total minutes (2130 in the example), and % 60 keeps 30.
			// Dividing by 3600000000 gives the degrees, 35.
			this.minute_ = (int)((adjust / 60000000) % 60);
			this.degree_ = (int)(adjust / 3600000000);
			this.decimalMinute_ = this.decimalDegree_ * 60.0;
			// Minutes within the degree plus seconds as a fraction, e.g. 30 minutes 36 seconds
			// gives 30.6.
			this.decimalMinuteWithoutDegree_ = this.minute_ + this.second_ / 60.0;
		}

		/// <summary>
		/// フォーマットを作る
		/// </summary>
		/// <param name="decimalPoint"></param>
		/// <returns></returns>
		private string formatString(int decimalPoint)
		{
			string str = string.Empty;
			// 0 gives "#0" for whole numbers, 3 gives "#0.000" for three rounded places, and a
			// negative value leaves the string empty.
			if (decimalPoint.Equals(0))
			{
				str = "#0";
			}
			else if (decimalPoint > 0)
			{
				str = "#0." + new string('0', decimalPoint);
			}
			return str;
		}
	}
}
