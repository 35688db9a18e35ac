/*
 * Converts dates, times, durations, measurement values, enum kinds and weekday flags into the
 * strings shown in windows and written to output files, plus a few parsers that turn those strings
 * back into enum values. DateTime.MinValue, TimeSpan.MinValue and float.MinValue act as "no value"
 * markers and become dash placeholders shaped like the real text. Most converters read
 * AS60Config.Instance().CommonConfig on every call: BreakWord picks the decimal separator (comma
 * in TsvComma mode, period otherwise), DateNotation shapes empty dates, and LN supplies the
 * numbers in LN labels. Overloads taking a float[] LN use the caller's array instead of the
 * configuration. The static FormatInfo is shared, and GetNumberFormatInfo rewrites its decimal
 * separator on each call.
 */
using System;
using System.Globalization;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60
{
	/// <summary>
	/// ##  ウィンドウ表示用オブジェクトを文字列に変換するクラス  ##
	///
	///  例）DateTime → string
	///
	/// </summary>
	public class StringAdapter
	{
		#region "オブジェクト→文字列"

		/// <summary>
		/// 日付時間 → 文字変換
		/// </summary>
		public static string DateTimeToString(DateTime value, bool showSec)
		{
			// Each half handles MinValue on its own, so an empty value with notation "yyyy/MM/dd"
			// and showSec false gives "----/--/-- --:--".
			return ( DateToString( value ) + " " + TimeToString( value, showSec ) );
		}

		/// <summary>
		/// 日付 → 文字列変換
		/// </summary>
		public static string DateToString(DateTime value)
		{
			// DateTime.MinValue is the "no date" marker here and in every time converter below.
			if ( value == DateTime.MinValue )
			{
				// The placeholder comes from the configured notation so it has the same shape as a
				// real date: each y, M and d becomes '-', and separators are kept, so "yyyy/MM/dd"
				// gives "----/--/--". The configuration is read on every call, so a changed
				// notation applies at once.
				string s = AS60Config.Instance().CommonConfig.DateNotation.Replace("y", "-");
				s = s.Replace("M", "-"); 
				return s.Replace("d", "-");
			}
			else
			{
				// Real dates go to Common.DateToString.
				return Common.DateToString(value);
			}
		}

		/// <summary>
		/// 時刻文字変換
		/// </summary>
		public static string TimeToString(DateTime value, bool showSec){
			// showSec selects both the format and the placeholder width, so real and empty values
			// stay the same length in a column.
			if(showSec)
			{
				if ( value != DateTime.MinValue )
				{
					return value.ToString("HH:mm:ss");
				}
				return "--:--:--";
			}
			else
			{
				if ( value != DateTime.MinValue )
				{
					return value.ToString("HH:mm");
				}

				return "--:--";
			}

		}

		/// <summary>
		/// ロングタイムの時刻文字変換
		/// </summary>
		public static string LongTimeToString( DateTime value )
		{
			// In TsvComma mode the fraction is set off by a comma, matching GetSeparator; any
			// other mode uses a period. "f" prints truncated tenths, so 12:34:56.789 gives
			// "12:34:56,7" or "12:34:56.7".
			if ( AS60Config.Instance().CommonConfig.BreakWord == BreakWord.TsvComma )
			{
				if ( value != DateTime.MinValue )
				{
					return value.ToString( "HH:mm:ss,f" );
				}
				return "--:--:--,-";
			}
			if ( value != DateTime.MinValue )
			{
				return value.ToString( "HH:mm:ss.f" );
			}
			return "--:--:--.-";
		}

		/// <summary>
		/// ロングタイム(HH:MM:SS.fff)の時刻文字変換
		/// </summary>
		public static string LongTimeToStringHHMMSSFFF(DateTime value){
			
			// Same separator rule as LongTimeToString, with three fraction digits (milliseconds):
			// 12:34:56.789 gives "12:34:56.789".
			if ( AS60Config.Instance().CommonConfig.BreakWord == BreakWord.TsvComma )
			{
				if ( value != DateTime.MinValue )
				{
					return value.ToString( "HH:mm:ss,fff" );
				}
				return "--:--:--,---";
			}
			else if ( value != DateTime.MinValue )
			{
				return value.ToString( "HH:mm:ss.fff" );
			}

			return "--:--:--.---";
		}

		/// <summary>
		/// ColumnItemのHead部分の文字返還処理
		/// <param name="iIndex">ItemのHead要素</param>
		/// <param name="iSoundChannel">サウンドチャンネル設定</param>
		/// <returns>Head部分の文字列</returns>
		/// </summary>
		public static string GetColumnItemHeadOfIndex( int iIndex, SoundChannel iSoundChannel )
		{
			// Stays null when the index is outside 0–3 or the channel bit is clear, so callers get
			// null rather than an empty string.
			string sConvStr = null;

			// The index chooses a channel (0 Main, 1 Sub1, 2 Sub2, 3 Sub3), and the label is
			// returned only if that bit is set in the flags. For Main|Sub2, index 2 gives "Sub2 "
			// and index 1 gives null.
			switch( iIndex )
			{
				case 0:
					if( ( iSoundChannel & SoundChannel.Main ) == SoundChannel.Main )
					{
						sConvStr = "Main ";
					}
					break;
				case 1:
					if( ( iSoundChannel & SoundChannel.Sub1 ) == SoundChannel.Sub1 )
					{
						sConvStr = "Sub1 ";
					}
					break;
				case 2:
					if( ( iSoundChannel & SoundChannel.Sub2 ) == SoundChannel.Sub2 )
					{
						sConvStr = "Sub2 ";
					}
					break;
				case 3:
					if( ( iSoundChannel & SoundChannel.Sub3 ) == SoundChannel.Sub3 )
					{
						sConvStr = "Sub3 ";
					}
					break;
				default:
					break;
			}
			return sConvStr;
		}

		/// <summary>
		/// ロングタイム(HH:MM:SS.fff)の時刻文字変換
		/// </summary>
		public static string LongTimeToString2( DateTime value, bool isLp10msCycle)
		{
			// isLp10msCycle chooses hundredths ("ff") over tenths ("f"), and the placeholder dash
			// count follows suit. 12:00:01.234 gives "12:00:01.23" or "12:00:01.2".
			if ( AS60Config.Instance().CommonConfig.BreakWord == BreakWord.TsvComma )
			{
				if ( value != DateTime.MinValue )
				{
					return isLp10msCycle ? value.ToString("HH:mm:ss,ff") : value.ToString("HH:mm:ss,f");
				}
				return isLp10msCycle ? "--:--:--,--" : "--:--:--,-";
			}
			else if ( value != DateTime.MinValue )
			{
				return isLp10msCycle ? value.ToString("HH:mm:ss.ff") : value.ToString("HH:mm:ss.f");
			}

			return isLp10msCycle ? "--:--:--.--" : "--:--:--.-";
		}

		/// <summary>
		/// float → 文字変換
		/// </summary>
		public static string MeasDataToString(float measData)
		{
			// float.MinValue means no data. Other values get one rounded decimal, with the
			// separator taken from GetNumberFormatInfo, so 65.27 gives "65.3", or "65,3" in
			// TsvComma mode.
			return (measData <= float.MinValue) ? "-----" : measData.ToString("f1", GetNumberFormatInfo());
		}

		/// <summary>
		/// float → 文字変換
		/// </summary>
		public static string EUDataToString(float measData)
		{
			// Same sentinel and separator rule as MeasDataToString, but with four decimals: 1.5
			// gives "1.5000".
			return (measData <= float.MinValue) ? "-----" : string.Format(GetNumberFormatInfo(),"{0:f4}", measData);
		}
		/// <summary>
		/// NL-62,NL-52の出力CSVV用
		/// float->文字列変換(有効データ自動抽出⇒小数点３桁まで)
		/// </summary>
		public static string EURealDataToString(float measData)
		{
			string formatString;

			// Precision is computed before the sentinel check; for float.MinValue the result is
			// not used.
			int nPrecision = GetPrecision1(measData);

			// Builds a composite format such as "{0:f3}" from the digit count.
			formatString = "{0:f" + nPrecision.ToString() + "}";

			// For 0.125f, GetPrecision1 returns 3 and the result is "0.125". For 42f it returns 0
			// and the result is "42".
			return (measData <= float.MinValue) ? "-----" : string.Format(GetNumberFormatInfo(),formatString, measData);	
			
		}

		/// <summary>
		/// 有効数字を計算する
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static int GetPrecision1(float value)
		{
			// Uses the float's default string in the current culture and strips trailing '0'
			// characters before counting. For "10" this leaves "1", which has no separator, so the
			// count is still 0.
			string s = value.ToString().TrimEnd(new char[] { '0' });
			// The search uses the current culture's separator, not the configured one that is
			// later used for printing.
			int i = s.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			if (i == -1)
			{
				return 0; 
			}
			else
			{
				// Counts every character after the separator: "3.25" gives 2.
				return s.Substring(i + 1).Length;
			}	
		}

		/// <summary>
		/// 各センサーデータ有効・無効表示のための文字返還処理
		/// </summary>
		/// <param name="boolData"></param>
		/// <returns></returns>
		public static string BoolToString( bool boolData )
		{
			// "o" marks an enabled sensor and "-" a disabled one.
			if( true == boolData )
			{
				return "o";
			}
			else
			{
				return "-";
			}
		}

		/// <summary>
		/// inValidWeek → 文字変換
		/// </summary>
		/// <param name="inValidWeek">無効にする曜日を入力</param>
		/// <returns></returns>
		public static string InValidWeekToString( InValidWeek inValidWeek )
		{	
			// Starting empty makes InValidWeek.Non return "".
			string	inValidWeekStrings = "";
			
			// Flags are tested in a fixed Sunday-to-Saturday order, so the output order does not
			// depend on how the flags were combined. Each name comes from the enum's ToString,
			// which gives the same names StringToInValidWeek matches.
			if( ( inValidWeek & InValidWeek.Sunday ) == InValidWeek.Sunday )
			{
				inValidWeekStrings = inValidWeekStrings + InValidWeek.Sunday + ",";
			}
			if( ( inValidWeek & InValidWeek.Monday ) == InValidWeek.Monday )
			{
				inValidWeekStrings = inValidWeekStrings + InValidWeek.Monday + ",";
			}	
			if( ( inValidWeek & InValidWeek.Tuesday ) == InValidWeek.Tuesday )
			{
				inValidWeekStrings = inValidWeekStrings + InValidWeek.Tuesday + ",";
			}
			if( ( inValidWeek & InValidWeek.Wednesday ) == InValidWeek.Wednesday )
			{
				inValidWeekStrings = inValidWeekStrings + InValidWeek.Wednesday + ",";
			}
			if( ( inValidWeek & InValidWeek.Thursday ) == InValidWeek.Thursday )
			{
				inValidWeekStrings = inValidWeekStrings + InValidWeek.Thursday + ",";
			}
			if( ( inValidWeek & InValidWeek.Friday ) == InValidWeek.Friday )
			{
				inValidWeekStrings = inValidWeekStrings + InValidWeek.Friday + ",";
			}
			if( ( inValidWeek & InValidWeek.Saturday ) == InValidWeek.Saturday )
			{
				inValidWeekStrings = inValidWeekStrings + InValidWeek.Saturday + ",";
			}	
			// Drops the trailing comma left by the last appended day: Monday|Friday builds
			// "Monday,Friday," and returns "Monday,Friday".
			if( inValidWeekStrings.Length >= 1 )		//条件記述不整合対策
			{
				if(inValidWeekStrings[inValidWeekStrings.Length-1] == ',')
				{
					inValidWeekStrings = inValidWeekStrings.Remove(inValidWeekStrings.Length-1);
				}
			}	
			return inValidWeekStrings;
		}

		/// <summary>
		/// 文字 → inValidWeek変換
		/// </summary>
		/// <param name="inValidWeekStrings"></param>
		/// <returns></returns>
		public static InValidWeek StringToInValidWeek( string inValidWeekStrings )
		{			
			InValidWeek inValidWeek;
			// Split runs before the empty check, so the input must not be null. An empty string
			// returns Non.
			string[]	separatorString = inValidWeekStrings.Split(',');
	
			inValidWeek = InValidWeek.Non;
			if( inValidWeekStrings != "" )
			{
				for (int count = 0;count <= (separatorString.Length - 1);count++)
				{
					// Trimming lets "Monday, Friday" parse the same as "Monday,Friday".
					separatorString[count] = separatorString[count].Trim();
				}
	
				// The outer loop walks the Week names and the inner loop the tokens. break adds
				// each day at most once, so repeated tokens change nothing, and tokens matching no
				// name are ignored. Comparison is case-sensitive.
				foreach( string week in Week )
				{
					for (int count = 0;count <= (separatorString.Length - 1);count++)
					{
						if( separatorString[count] == week )
						{
							inValidWeek = inValidWeek | 
								(InValidWeek)Enum.Parse( System.Type.GetType( "Drameza.ELVERIX.AS60.InValidWeek" ), week );
							break;
						}
					}
				}
			}
		
			return inValidWeek;
		}

		/// <summary>
		/// targetStr->DataKind変換
		/// </summary>
		/// <param name="targetStr">targetStr</param>
		/// <returns>DataKind</returns>
		public static DataKind StrToDataKind( string targetStr )
		{
			try
			{				
				// LN labels are built from the current configuration, so the same text can map to
				// a different kind after LN changes. For example, with LN[0] set to 90, "L90" maps
				// to LN1.
				if( targetStr == FormatMergeLAeq1Sec( "L", 0 ) )
				{
					return DataKind.LN1;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "L", 1 ) )
				{
					return DataKind.LN2;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "L", 2 ) )
				{
					return DataKind.LN3;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "L", 3 ) )
				{
					return DataKind.LN4;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "L", 4 ) )
				{
					return DataKind.LN5;	
				}

				// These labels are "LAeq,1s" followed by an LN value, for example "LAeq,1s90".
				// They must be matched here because a comma can never match an enum member name.
				if( targetStr == FormatMergeLAeq1Sec( "LAeq,1s", 0 ) )
				{
					return DataKind.LAeq_1s_N1;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "LAeq,1s", 1 ) )
				{
					return DataKind.LAeq_1s_N2;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "LAeq,1s", 2 ) )
				{
					return DataKind.LAeq_1s_N3;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "LAeq,1s", 3 ) )
				{
					return DataKind.LAeq_1s_N4;	
				}
				if( targetStr == FormatMergeLAeq1Sec( "LAeq,1s", 4 ) )
				{
					return DataKind.LAeq_1s_N5;		
				}

				// Any other text is parsed as a DataKind member name, case-sensitively; Enum.Parse
				// also accepts numeric text. Unknown names throw, and the exception is caught
				// below.
				return (DataKind)System.Enum.Parse( System.Type.GetType( "Drameza.ELVERIX.AS60.DataKind" ), targetStr );
			}
			catch
			{
			}
			// Returned for any failure inside the try, including failures while building the LN
			// labels.
			return DataKind.NoData;
		}

		/// <summary>
		/// 簡易SLM用dataKind->文字変換
		/// </summary>
		public static string DataKindToStrDisp_SimpleSLM( DataKind dataKind )
		{
			string ret = "";

			// LAIeq is tested before the integer ranges.
			if ( DataKind.LAIeq == dataKind )
			{
				ret = "LIeq";
			}
			else if ( ( (13 <= (int) dataKind) && ((int) dataKind <= 17) ) ||
					  ( (61 <= (int) dataKind) && ((int) dataKind <= 65) ) ||
					  ( (139 <= (int) dataKind) && ((int) dataKind <= 143) ) )
			{
				// The ranges compare the enum's underlying integers, so the grouping depends on
				// DataKind's numeric order; inserting or renumbering members changes the label a
				// kind gets. The first matching branch wins.
				ret = "Leq";
			}
			else if ( (42 <= (int) dataKind) && ((int) dataKind <= 45) )
			{
				ret = "LE";
			}
			else if ( ( (18 <= (int) dataKind) && ((int) dataKind <= 29) ) ||
					  ( (84 <= (int) dataKind) && ((int) dataKind <= 87) ) ||
					  ( (96 <= (int) dataKind) && ((int) dataKind <= 99) ) ||
					(DataKind.LA1msmax == dataKind) ||
					(DataKind.LA630msmax == dataKind) ||
					(DataKind.LC1msmax == dataKind) ||
					(DataKind.LC630msmax == dataKind) ||
					(DataKind.LG630msmax == dataKind) ||
					(DataKind.LZ1msmax == dataKind) ||
					(DataKind.LZ630msmax == dataKind) ||
					(DataKind.L1msmax == dataKind) ||
					(DataKind.L10msmax == dataKind) ||
					(DataKind.L630msmax == dataKind) ||
					(DataKind.LA35msmax == dataKind) ||
					(DataKind.LC35msmax == dataKind) ||
					(DataKind.LZ35msmax == dataKind) ||
					(DataKind.LG35msmax == dataKind) ||
					(DataKind.LG1msmax == dataKind) )
			{
				// The Lmax group combines integer ranges with named members outside them; the Lmin
				// group below does the same.
				ret = "Lmax";
			}
			else if ( ( (30 <= (int) dataKind) && ((int) dataKind <= 41) ) ||
					  ( (88 <= (int) dataKind) && ((int) dataKind <= 91) ) ||
					  ( (100 <= (int) dataKind) && ((int) dataKind <= 103) ) ||
					  (DataKind.LA1msmin == dataKind) ||
					  (DataKind.LA630msmin == dataKind) ||
					  (DataKind.LC1msmin == dataKind) ||
					  (DataKind.LC630msmin == dataKind) ||
					  (DataKind.LG630msmin == dataKind) ||
					  (DataKind.LZ1msmin == dataKind) ||
					  (DataKind.LZ630msmin == dataKind) ||
					  (DataKind.L1msmin == dataKind) ||
					  (DataKind.L10msmin == dataKind) ||
					  (DataKind.L630msmin == dataKind) ||
					  (DataKind.LA35msmin == dataKind) ||
					  (DataKind.LC35msmin == dataKind) ||
					  (DataKind.LZ35msmin == dataKind) ||		
					  (DataKind.LG35msmin == dataKind) ||		
					  (DataKind.LG1msmin == dataKind) )
			{
				ret = "Lmin";
			}
			else if ( (DataKind.LN1 == dataKind) ||
					  (DataKind.LN2 == dataKind) ||
					  (DataKind.LN3 == dataKind) ||
					  (DataKind.LN4 == dataKind) ||
					  (DataKind.LN5 == dataKind) )
			{
				// LN kinds keep their enum names such as "LN1" here, not the configured LN
				// numbers.
				ret = dataKind.ToString();
			}
			else if ( ((int) DataKind.Lpeak <= (int) dataKind) && ((int) dataKind <= (int) DataKind.LGpeak) ||
					  (DataKind.LApeak == dataKind) )
			{
				// Lpeak through LGpeak is taken as a contiguous enum range; LApeak is checked
				// separately.
				ret = "Lpeak";
			}
			else if ( ( ((int) DataKind.LCtm5 <= (int) dataKind) && ((int) dataKind <= (int) DataKind.LGtm5) ) ||
					  (DataKind.LAtm5 == dataKind) )
			{
				ret = "Ltm5";
			}
			else
			{
				// LAeq_1s_N1–N5 are shown as "LN1"–"LN5", the same labels the LN kinds get above.
				// Any other kind shows its enum name.
				switch ( dataKind )
				{
					case DataKind.LAeq_1s_N1:
						ret = "LN1"; break;
					case DataKind.LAeq_1s_N2:
						ret = "LN2"; break;
					case DataKind.LAeq_1s_N3:
						ret = "LN3"; break;
					case DataKind.LAeq_1s_N4:
						ret = "LN4"; break;
					case DataKind.LAeq_1s_N5:
						ret = "LN5"; break;
					default:
						ret = dataKind.ToString(); break;
				}
			}
			return ret;
		}

		/// <summary>
		/// dataKind->文字変換
		/// </summary>
		public static string DataKindToStrDisp( DataKind dataKind, bool print )
		{
			string str;

			// In print mode the first switch returns for LN, LAeq_1s and max/min kinds. The long
			// group of plain kinds only breaks out and falls through to the general path, which
			// ends in ToString.
			if( true == print )
			{
				switch( dataKind )
				{
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// Common.DataKindToLNIndex picks the configuration LN entry. If it returns
						// 2 and LN[2] is 50, the result is "L50".
						return FormatMergeLAeq1Sec( "L", Common.DataKindToLNIndex( dataKind ));

					case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
						// Print mode uses "#" as a short prefix in place of "LAeq,1s".
						return FormatMergeLAeq1Sec( "#", Common.DataKindToLNIndex( dataKind ));
						
					case DataKind.Lpeak:			//ピーク値
					case DataKind.LCpeak:
					case DataKind.LZpeak:
					case DataKind.LGpeak:

					case DataKind.LA10s:			//10秒サンプリング粒
					case DataKind.LC10s:
					case DataKind.LZ10s:
					case DataKind.LG10s:

					case DataKind.LA10smax:			//10秒サンプリング粒
					case DataKind.LC10smax:
					case DataKind.LZ10smax:
					case DataKind.LG10smax:
					case DataKind.LA10smin:
					case DataKind.LC10smin:
					case DataKind.LZ10smin:
					case DataKind.LG10smin:

					case DataKind.LApeak:			//PEAKレベル(A) Peak Sound Level
					case DataKind.LCtm5:			//最大発生騒音レベル(C) Maximum Transient Sound Level
					case DataKind.LZtm5:			//最大発生騒音レベル(Z) Maximum Transient Sound Level
					case DataKind.LGtm5:			//最大発生騒音レベル(G) Maximum Transient Sound Level

					case DataKind.Lv:				//振動加速度 Vibration Acceleration Level
					case DataKind.LA1ms:
					case DataKind.LA630ms:
					case DataKind.LC1ms:
					case DataKind.LC630ms:
					case DataKind.LG630ms:
					case DataKind.LZ1ms:
					case DataKind.LZ630ms:
					case DataKind.L1ms:
					case DataKind.L10ms:
					case DataKind.L630ms:

					case DataKind.LC35ms:
					case DataKind.LZ35ms:
					case DataKind.LG35ms:
						break;

					case DataKind.LA10msmax:
					case DataKind.LC10msmax:
					case DataKind.LZ10msmax:
					case DataKind.LG10msmax:
					case DataKind.LA10msmin:
					case DataKind.LC10msmin:
					case DataKind.LZ10msmin:
					case DataKind.LG10msmin:
					case DataKind.LA1msmax:
					case DataKind.LA1msmin:
					case DataKind.LA630msmax:
					case DataKind.LA630msmin:
					case DataKind.LC1msmax:
					case DataKind.LC1msmin:
					case DataKind.LC630msmax:
					case DataKind.LC630msmin:
					case DataKind.LG630msmax:
					case DataKind.LG630msmin:
					case DataKind.LZ1msmax:
					case DataKind.LZ1msmin:
					case DataKind.LZ630msmax:
					case DataKind.LZ630msmin:
					case DataKind.L1msmax:
					case DataKind.L1msmin:
					case DataKind.L10msmax:
					case DataKind.L10msmin:
					case DataKind.L630msmax:
					case DataKind.L630msmin:
					case DataKind.LA35msmax:
					case DataKind.LA35msmin:
					case DataKind.LC35msmax:
					case DataKind.LC35msmin:
					case DataKind.LZ35msmax:
					case DataKind.LZ35msmin:
					case DataKind.LG35msmax:
					case DataKind.LG35msmin:
						// FormatChangeMaxMin removes the two characters before the trailing max or
						// min, so in print mode "LA10msmax" becomes "LA10max".
						return FormatChangeMaxMin( dataKind.ToString());
				}
			}

			// This path handles non-print mode and the print-mode kinds that broke out above.
			switch( dataKind )
			{
				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					return FormatMergeLAeq1Sec( "L", Common.DataKindToLNIndex( dataKind ));

				case DataKind.LAeq_1s_N1:
				case DataKind.LAeq_1s_N2:
				case DataKind.LAeq_1s_N3:
				case DataKind.LAeq_1s_N4:
				case DataKind.LAeq_1s_N5:
					// In non-print mode the full "LAeq,1s" prefix is used, for example
					// "LAeq,1s90".
					return FormatMergeLAeq1Sec( "LAeq,1s", Common.DataKindToLNIndex( dataKind ));
			}


			// Only this overload rewrites the moving kinds: the underscore becomes a comma, so
			// "LAeq_mov" gives "LAeq,mov".
			if( DataKind.LAeq_mov == dataKind ||
				DataKind.LCeq_mov == dataKind ||
				DataKind.LZeq_mov == dataKind ||
				DataKind.LGeq_mov == dataKind )
			{
				str = dataKind.ToString();
				return str.Replace( "_", "," );
			}

			// Every other kind, including non-print max/min kinds such as "LA1msmax", shows its
			// enum name unchanged.
			return dataKind.ToString();
		}

		/// <summary>
		/// dataKind->文字変換
		/// </summary>
		public static string DataKindToStrDisp( DataKind dataKind, bool print, float[] LN )
		{
			// Works like the two-argument overload, but the LN numbers come from the caller's
			// array, which must hold the index that DataKindToLNIndex returns.
			if( true == print )
			{
				switch( dataKind )
				{
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						return FormatMergeLAeq1Sec( "L", Common.DataKindToLNIndex( dataKind ), LN );

					case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
						return FormatMergeLAeq1Sec( "#", Common.DataKindToLNIndex( dataKind ), LN );

					case DataKind.Lpeak:			//ピーク値
					case DataKind.LCpeak:
					case DataKind.LZpeak:
					case DataKind.LGpeak:

					case DataKind.LA10s:			//10秒サンプリング粒
					case DataKind.LC10s:
					case DataKind.LZ10s:
					case DataKind.LG10s:

					case DataKind.LA10smax:			//10秒サンプリング粒
					case DataKind.LC10smax:
					case DataKind.LZ10smax:
					case DataKind.LG10smax:
					case DataKind.LA10smin:
					case DataKind.LC10smin:
					case DataKind.LZ10smin:
					case DataKind.LG10smin:

					case DataKind.LApeak:			//PEAKレベル(A) Peak Sound Level
					case DataKind.LCtm5:			//最大発生騒音レベル(C) Maximum Transient Sound Level
					case DataKind.LZtm5:			//最大発生騒音レベル(Z) Maximum Transient Sound Level
					case DataKind.LGtm5:			//最大発生騒音レベル(G) Maximum Transient Sound Level

					case DataKind.Lv:				//振動加速度 Vibration Acceleration Level
					case DataKind.LA1ms:
					case DataKind.LA630ms:
					case DataKind.LC1ms:
					case DataKind.LC630ms:
					case DataKind.LG630ms:
					case DataKind.LZ1ms:
					case DataKind.LZ630ms:
					case DataKind.L1ms:
					case DataKind.L10ms:
					case DataKind.L630ms:

					case DataKind.LC35ms:
					case DataKind.LZ35ms:
					case DataKind.LG35ms:
						// Print-mode plain kinds return their enum name here directly, without the
						// _mov rewrite.
						return dataKind.ToString();

					case DataKind.LA10msmax:
					case DataKind.LC10msmax:
					case DataKind.LZ10msmax:
					case DataKind.LG10msmax:
					case DataKind.LA10msmin:
					case DataKind.LC10msmin:
					case DataKind.LZ10msmin:
					case DataKind.LG10msmin:
					case DataKind.LA1msmax:
					case DataKind.LA1msmin:
					case DataKind.LA630msmax:
					case DataKind.LA630msmin:
					case DataKind.LC1msmax:
					case DataKind.LC1msmin:
					case DataKind.LC630msmax:
					case DataKind.LC630msmin:
					case DataKind.LG630msmax:
					case DataKind.LG630msmin:
					case DataKind.LZ1msmax:
					case DataKind.LZ1msmin:
					case DataKind.LZ630msmax:
					case DataKind.LZ630msmin:
					case DataKind.L1msmax:
					case DataKind.L1msmin:
					case DataKind.L10msmax:
					case DataKind.L10msmin:
					case DataKind.L630msmax:
					case DataKind.L630msmin:
					case DataKind.LA35msmax:
					case DataKind.LA35msmin:
					case DataKind.LC35msmax:
					case DataKind.LC35msmin:
					case DataKind.LZ35msmax:
					case DataKind.LZ35msmin:
					case DataKind.LG35msmax:
					case DataKind.LG35msmin:
						return FormatChangeMaxMin( dataKind.ToString());
				}
			}

			switch( dataKind )
			{
				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					return FormatMergeLAeq1Sec( "L", Common.DataKindToLNIndex( dataKind ), LN );

				case DataKind.LAeq_1s_N1:
				case DataKind.LAeq_1s_N2:
				case DataKind.LAeq_1s_N3:
				case DataKind.LAeq_1s_N4:
				case DataKind.LAeq_1s_N5:
					return FormatMergeLAeq1Sec( "LAeq,1s", Common.DataKindToLNIndex( dataKind ), LN );
			}
			// In this overload a _mov kind shows its raw name, for example "LAeq_mov".
			return dataKind.ToString();
		}

		/// <summary>
		///  振動dataKind->文字変換
		/// </summary>
		public static string VibrationToStr2( DataKind dataKind, DataAdditionKind dataAddKind )
		{
			// str1 holds the sensor prefix and str2 the quantity suffix; the result is their
			// concatenation.
			string str1 = "";        
			string str2 = "";        

			switch( dataKind )
			{
				case DataKind.Leq:
					str2 = "eq";
					break;

				case DataKind.Lmax:
					str2 = "max";
					break;

				case DataKind.Lmin:
					str2 = "min";
					break;

				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					// The suffix is the configured LN number itself, with no "L", so "Lv" and 10
					// give "Lv10".
					str2 = AS60Config.Instance().CommonConfig.LN[ Common.DataKindToLNIndex( dataKind ) ].ToString();
					break;	

				// LE, Lv and unlisted kinds leave the suffix empty, so the result is just "Lv" or
				// "Lva".
				case DataKind.LE:
					break;

				case DataKind.Lv:
					str2 = "";
					break;

				default:
					break;
			}	

			// The addition kind chooses only the prefix; the axis is ignored. Lvay with Lmax gives
			// "Lvamax", and an unlisted addition kind gives no prefix, so Leq yields "eq".
			switch( dataAddKind )
			{
				case DataAdditionKind.Lvx:
				case DataAdditionKind.Lvy:
				case DataAdditionKind.Lvz:	
					str1 = "Lv";
					break;	

				case DataAdditionKind.Lvax:
				case DataAdditionKind.Lvay:
				case DataAdditionKind.Lvaz:	
					str1 = "Lva";
					break;	

				default:
					break;
			}

			return str1 + str2;
		}
		
		/// <summary>
		/// Same as the overload above, but the LN suffix comes from the caller's array instead of
		/// the configuration.
		/// </summary>
		public static string VibrationToStr2( DataKind dataKind, DataAdditionKind dataAddKind,float[] LN)
		{
			string str1 = "";        
			string str2 = "";        

			switch( dataKind )
			{
				case DataKind.Leq:
					str2 = "eq";
					break;

				case DataKind.Lmax:
					str2 = "max";
					break;

				case DataKind.Lmin:
					str2 = "min";
					break;

				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					// The index from DataKindToLNIndex must lie within the caller's LN array.
					str2 = LN[ Common.DataKindToLNIndex( dataKind ) ].ToString();
					break;	

				case DataKind.LE:
					break;

				case DataKind.Lv:
					str2 = "";
					break;

				default:
					break;
			}	

			switch( dataAddKind )
			{
				case DataAdditionKind.Lvx:
				case DataAdditionKind.Lvy:
				case DataAdditionKind.Lvz:	
					str1 = "Lv";
					break;	

				case DataAdditionKind.Lvax:
				case DataAdditionKind.Lvay:
				case DataAdditionKind.Lvaz:	
					str1 = "Lva";
					break;	

				default:
					break;
			}

			return str1 + str2;
		}

		/// <summary>
		///  振動dataKind->文字変換
		/// </summary>
		public static string VibrationToStr( DataKind dataKind, DataAdditionKind dataAddKind )
		{
			string str1 = "";        
			string str2 = "";        
			// str3 holds the axis letter that is placed in front of the label.
			string str3 = "";

			switch( dataKind )
			{
				case DataKind.Leq:
					str2 = "eq";
					break;

				case DataKind.Lmax:
					str2 = "max";
					break;

				case DataKind.Lmin:
					str2 = "min";
					break;

				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					str2 = AS60Config.Instance().CommonConfig.LN[ Common.DataKindToLNIndex( dataKind ) ].ToString();
					break;	

				case DataKind.LE:
					break;

				case DataKind.Lv:
					str2 = "";
					break;

				default:
					break;
			}	

			// Sets the axis letter and the prefix together, so Lvx with Lmax gives "X Lvmax".
			switch( dataAddKind )
			{
				case DataAdditionKind.Lvx:
					str1 = "Lv";
					str3 = "X";
					break;

				case DataAdditionKind.Lvy:
					str1 = "Lv";
					str3 = "Y";
					break;

				case DataAdditionKind.Lvz:	
					str1 = "Lv";
					str3 = "Z";
					break;

				case DataAdditionKind.Lvax:	
					str1 = "Lva";
					str3 = "X";
					break;	

				case DataAdditionKind.Lvay:	
					str1 = "Lva";
					str3 = "Y";
					break;	

				case DataAdditionKind.Lvaz:	
					str1 = "Lva";
					str3 = "Z";
					break;
				default:
					try
					{
						// Any other addition kind takes its whole label from
						// DataKindToOutputBandStr, and dataKind is not used.
						return AS60.DataProcess.StringAdapterDataKind.DataKindToOutputBandStr(dataAddKind);
					}
					catch{break;}
			}
			// If that call throws, the break leaves the axis and prefix empty, so the result is a
			// space plus the suffix, for example " eq".
			return str3 + " " + str1 + str2;
		}


		/// <summary>
		/// 音圧レベルdataKind->文字変換
		/// </summary>
		public static string SoundToStr( DataKind dataKind, DataAdditionKind dataAddKind )
		{
			string addKind = "";         
			string ret = "";       
			 
			// The name part is the non-print DataKindToStrDisp result, so LN labels use the
			// configured values.
			ret = DataKindToStrDisp( dataKind, false );

			// The channel prefix keeps a trailing space; unknown addition kinds add nothing. Main
			// with Leq gives "Main Leq".
			switch( dataAddKind )
			{
				case DataAdditionKind.Main:
					addKind = "Main ";
					break;

				case DataAdditionKind.Sub:
					addKind = "Sub ";
					break;

				case DataAdditionKind.Sub1:
					addKind = "Sub1 ";
					break;

				case DataAdditionKind.Sub2:
					addKind = "Sub2 ";
					break;

				case DataAdditionKind.Sub3:
					addKind = "Sub3 ";
					break;

				default:
					break;
			}
			 
			return addKind + ret;
		}

		/// <summary>
		/// 音圧レベルSoundChannel->文字変換
		/// </summary>
		public static string SoundToStr( SoundChannel sch )
		{
			string ret = "";
			
			// Only exact single values match. A combined value such as Main|Sub1 falls to default
			// and gives "", unlike GetColumnItemHeadOfIndex, which tests bits.
			switch( sch )
			{
				case SoundChannel.Non:
					ret = "";     
					break;

				case SoundChannel.Main:
					ret = "Main ";     
					break;

				case SoundChannel.Sub1:
					ret = "Sub1 ";     
					break;

				case SoundChannel.Sub2:
					ret = "Sub2 ";     
					break;

				case SoundChannel.Sub3:
					ret = "Sub3 ";     
					break;

				default:
					break;
			}
			 
			return ret;
		}

		/// <summary>
		/// 音圧レベルDataAdditionKind->文字変換
		/// </summary>
		public static string SoundToStr( DataAdditionKind dataAddKind )
		{
			string ret = "";
			
			// Same prefixes as the ones SoundToStr(DataKind, DataAdditionKind) prepends, returned
			// on their own.
			switch( dataAddKind )
			{
				case DataAdditionKind.Main:
					ret = "Main ";     
					break;

				case DataAdditionKind.Sub:
					ret = "Sub ";     
					break;

				case DataAdditionKind.Sub1:
					ret = "Sub1 ";     
					break;

				case DataAdditionKind.Sub2:
					ret = "Sub2 ";     
					break;

				case DataAdditionKind.Sub3:
					ret = "Sub3 ";     
					break;

				default:
					break;
			}
			 
			return ret;
		}

		/// <summary>
		/// 音圧レベルdataKind->文字変換
		/// </summary>
		public static string DataKindToStrDisp( DataKind dataKind, DataAdditionKind dataAddKind, bool print, float[] LN )
		{
			string addKind = "";         
			
			// The channel prefix is computed first and added to the front of every return below.
			switch( dataAddKind )
			{
				case DataAdditionKind.Main:
					addKind = "Main ";
					break;

				case DataAdditionKind.Sub:
					addKind = "Sub ";
					break;

				case DataAdditionKind.Sub1:
					addKind = "Sub1 ";
					break;

				case DataAdditionKind.Sub2:
					addKind = "Sub2 ";
					break;

				case DataAdditionKind.Sub3:
					addKind = "Sub3 ";
					break;

				default:
					break;
			}

			if( true == print )
			{
				switch( dataKind )
				{
					case DataKind.LN1:
					case DataKind.LN2:
					case DataKind.LN3:
					case DataKind.LN4:
					case DataKind.LN5:
						// LN numbers come from the caller's array, not the configuration.
						return addKind + FormatMergeLAeq1Sec( "L", Common.DataKindToLNIndex( dataKind ), LN );

					case DataKind.LAeq_1s_N1:
					case DataKind.LAeq_1s_N2:
					case DataKind.LAeq_1s_N3:
					case DataKind.LAeq_1s_N4:
					case DataKind.LAeq_1s_N5:
						return addKind + FormatMergeLAeq1Sec( "#", Common.DataKindToLNIndex( dataKind ), LN );

					case DataKind.Lpeak:			//ピーク値
					case DataKind.LCpeak:
					case DataKind.LZpeak:
					case DataKind.LGpeak:

					case DataKind.LA10s:			//10秒サンプリング粒
					case DataKind.LC10s:
					case DataKind.LZ10s:
					case DataKind.LG10s:

					case DataKind.LA10smax:			//10秒サンプリング粒
					case DataKind.LC10smax:
					case DataKind.LZ10smax:
					case DataKind.LG10smax:
					case DataKind.LA10smin:
					case DataKind.LC10smin:
					case DataKind.LZ10smin:
					case DataKind.LG10smin:

					case DataKind.LApeak:			//PEAKレベル(A) Peak Sound Level
					case DataKind.LCtm5:			//最大発生騒音レベル(C) Maximum Transient Sound Level
					case DataKind.LZtm5:			//最大発生騒音レベル(Z) Maximum Transient Sound Level
					case DataKind.LGtm5:			//最大発生騒音レベル(G) Maximum Transient Sound Level

					case DataKind.Lv:				//振動加速度 Vibration Acceleration Level
					case DataKind.LA1ms:
					case DataKind.LA630ms:
					case DataKind.LC1ms:
					case DataKind.LC630ms:
					case DataKind.LG630ms:
					case DataKind.LZ1ms:
					case DataKind.LZ630ms:
					case DataKind.L1ms:
					case DataKind.L10ms:
					case DataKind.L630ms:

					case DataKind.LC35ms:
					case DataKind.LZ35ms:
					case DataKind.LG35ms:
						// Plain kinds keep their enum name after the prefix.
						return addKind + dataKind.ToString();

					case DataKind.LA10msmax:
					case DataKind.LC10msmax:
					case DataKind.LZ10msmax:
					case DataKind.LG10msmax:
					case DataKind.LA10msmin:
					case DataKind.LC10msmin:
					case DataKind.LZ10msmin:
					case DataKind.LG10msmin:
					case DataKind.LA1msmax:
					case DataKind.LA1msmin:
					case DataKind.LA630msmax:
					case DataKind.LA630msmin:
					case DataKind.LC1msmax:
					case DataKind.LC1msmin:
					case DataKind.LC630msmax:
					case DataKind.LC630msmin:
					case DataKind.LG630msmax:
					case DataKind.LG630msmin:
					case DataKind.LZ1msmax:
					case DataKind.LZ1msmin:
					case DataKind.LZ630msmax:
					case DataKind.LZ630msmin:
					case DataKind.L1msmax:
					case DataKind.L1msmin:
					case DataKind.L10msmax:
					case DataKind.L10msmin:
					case DataKind.L630msmax:
					case DataKind.L630msmin:
					case DataKind.LA35msmax:
					case DataKind.LA35msmin:
					case DataKind.LC35msmax:
					case DataKind.LC35msmin:
					case DataKind.LZ35msmax:
					case DataKind.LZ35msmin:
					case DataKind.LG35msmax:
					case DataKind.LG35msmin:
						// "LA1msmax" has length 8: the last three characters "max" are kept and
						// "LA1" is prefixed, so Sub1 in print mode gives "Sub1 LA1max".
						return addKind + FormatChangeMaxMin( dataKind.ToString());
				}
			}

			switch( dataKind )
			{
				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					return addKind + FormatMergeLAeq1Sec( "L", Common.DataKindToLNIndex( dataKind ), LN );

				case DataKind.LAeq_1s_N1:
				case DataKind.LAeq_1s_N2:
				case DataKind.LAeq_1s_N3:
				case DataKind.LAeq_1s_N4:
				case DataKind.LAeq_1s_N5:
					return addKind + FormatMergeLAeq1Sec( "LAeq,1s", Common.DataKindToLNIndex( dataKind ), LN );

			}

			// This overload has no _mov rewrite, so those kinds show raw names after the prefix.
			return addKind + dataKind.ToString();
		}

		/// <summary>
		///  振動dataKind->文字変換
		/// </summary>
		public static string VibrationToStr( DataKind dataKind, DataAdditionKind dataAddKind, float[] LN )
		{
			// Same as the two-argument VibrationToStr, but the LN suffix comes from the caller's
			// array.
			string str1 = "";        
			string str2 = "";        
			string str3 = "";

			switch( dataKind )
			{
				case DataKind.Leq:
					str2 = "eq";
					break;

				case DataKind.Lmax:
					str2 = "max";
					break;

				case DataKind.Lmin:
					str2 = "min";
					break;

				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					// Reads the caller's array at the index from DataKindToLNIndex.
					str2 = LN[ Common.DataKindToLNIndex( dataKind ) ].ToString();
					break;	

				case DataKind.LE:
					break;

				case DataKind.Lv:
					str2 = "";
					break;

				default:
					break;
			}	

			switch( dataAddKind )
			{
				case DataAdditionKind.Lvx:
					str1 = "Lv";
					str3 = "X";
					break;	

				case DataAdditionKind.Lvy:
					str1 = "Lv";
					str3 = "Y";
					break;	

				case DataAdditionKind.Lvz:	
					str1 = "Lv";
					str3 = "Z";
					break;	

				case DataAdditionKind.Lvax:	
					str1 = "Lva";
					str3 = "X";
					break;	

				case DataAdditionKind.Lvay:	
					str1 = "Lva";
					str3 = "Y";
					break;	

				case DataAdditionKind.Lvaz:	
					str1 = "Lva";
					str3 = "Z";
					break;

				default:
					try
					{
						return AS60.DataProcess.StringAdapterDataKind.DataKindToOutputBandStr(dataAddKind);
					}
					catch{break;}
			}

			// For an LN kind with Lvaz and an array value of 80, the result is "Z Lva80".
			return str3 + " " + str1 + str2;
		}

		/// <summary>
		/// DataDisplayKindの文字列
		/// </summary>
		/// <param name="dk">DataDisplayKind</param>
		/// <returns></returns>
		public static string DataDisplayKindString( DataDisplayKind dk )
		{
			// Stays empty for any display kind not listed below.
			string str = string.Empty;

			switch( dk )
			{
				case DataDisplayKind.Leq:
					str = "Leq";
					break;

				case DataDisplayKind.LE:
					str = "LE";
					break;

				case DataDisplayKind.Lmax:
					str = "Lmax";
					break;

				case DataDisplayKind.Lmin:
					str = "Lmin";
					break;

				case DataDisplayKind.LN1:
					// Uses fixed indices 0–4 into the configuration array, so LN must hold at
					// least five entries. A value of 5 gives "L5".
					str = "L" + AS60Config.Instance().CommonConfig.LN[0].ToString();
					break;

				case DataDisplayKind.LN2:
					str = "L" + AS60Config.Instance().CommonConfig.LN[1].ToString();
					break;

				case DataDisplayKind.LN3:
					str = "L" + AS60Config.Instance().CommonConfig.LN[2].ToString();
					break;

				case DataDisplayKind.LN4:
					str = "L" + AS60Config.Instance().CommonConfig.LN[3].ToString();
					break;

				case DataDisplayKind.LN5:
					str = "L" + AS60Config.Instance().CommonConfig.LN[4].ToString();
					break;
			}

			return str;
		}

		/// <summary>
		/// DataDisplayKindの文字列
		/// </summary>
		/// <param name="dk">DataDisplayKind</param>
		/// <returns></returns>
		public static string DataDisplayKindString( DataDisplayKind dk ,float[] LN)
		{
			// Same mapping as the configuration-based overload, reading fixed indices 0–4 of the
			// caller's array.
			string str = string.Empty;

			switch( dk )
			{
				case DataDisplayKind.Leq:
					str = "Leq";
					break;

				case DataDisplayKind.LE:
					str = "LE";
					break;

				case DataDisplayKind.Lmax:
					str = "Lmax";
					break;

				case DataDisplayKind.Lmin:
					str = "Lmin";
					break;

				case DataDisplayKind.LN1:
					str = "L" + LN[0].ToString();
					break;

				case DataDisplayKind.LN2:
					str = "L" + LN[1].ToString();
					break;

				case DataDisplayKind.LN3:
					str = "L" + LN[2].ToString();
					break;

				case DataDisplayKind.LN4:
					str = "L" + LN[3].ToString();
					break;

				case DataDisplayKind.LN5:
					str = "L" + LN[4].ToString();
					break;
			}

			return str;
		}

		/// <summary>
		/// DataDisplayKindの文字列43RT用
		/// </summary>
		/// <param name="dk">DataDisplayKind</param>
		/// <returns></returns>
		public static string DataDisplayKindString43RT( DataDisplayKind dk ,float[] LN)
		{
			// Same mapping as DataDisplayKindString with an LN array, plus four extra display
			// kinds.
			string str = string.Empty;

			switch( dk )
			{
				case DataDisplayKind.Leq:
					str = "Leq";
					break;

				case DataDisplayKind.LE:
					str = "LE";
					break;

				case DataDisplayKind.Lmax:
					str = "Lmax";
					break;

				case DataDisplayKind.Lmin:
					str = "Lmin";
					break;

				case DataDisplayKind.LN1:
					str = "L" + LN[0].ToString();
					break;

				case DataDisplayKind.LN2:
					str = "L" + LN[1].ToString();
					break;

				case DataDisplayKind.LN3:
					str = "L" + LN[2].ToString();
					break;

				case DataDisplayKind.LN4:
					str = "L" + LN[3].ToString();
					break;

				case DataDisplayKind.LN5:
					str = "L" + LN[4].ToString();
					break;
				// Fixed text with a comma, not derived from LN values.
				case DataDisplayKind.Leq_mov:
					str = "Leq,mov";
					break;
				case DataDisplayKind.Lpeak:
					str = "Lpeak";
					break;
				case DataDisplayKind.LIeq:
					str = "LIeq";
					break;
				case DataDisplayKind.Ltm5:
					str = "Ltm5";
					break;
			}

			return str;
		}
	
		/// <summary>
		/// DataKindの文字列
		/// </summary>
		/// <param name="dk">DataKind</param>
		/// <returns></returns>
		public static string DataKindString2( DataKind dk )
		{
			string str = string.Empty;

			// LN kinds become "L" plus the configured number; other kinds keep their raw enum
			// name, with no _mov or max/min rewriting.
			switch( dk )
			{
				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					str =  "L" + AS60Config.Instance().CommonConfig.LN[ Common.DataKindToLNIndex( dk ) ].ToString();
					break;

				default:
					str =  dk.ToString();
					break;
			}

			return str;
		}

		/// <summary>
		/// DataKindの文字列
		/// </summary>
		/// <param name="dk">DataKind</param>
		/// <returns></returns>
		public static string DataKindString2( DataKind dk, float[] LN )
		{
			string str = string.Empty;

			switch( dk )
			{
				case DataKind.LN1:
				case DataKind.LN2:
				case DataKind.LN3:
				case DataKind.LN4:
				case DataKind.LN5:
					// Reads the caller's array instead of the configuration.
					str =  "L" + LN[ Common.DataKindToLNIndex( dk ) ].ToString();
					break;

				default:
					str =  dk.ToString();
					break;
			}

			return str;
		}
	

		/// <summary>
		/// LN番号から振動の測定値を文字列化する
		/// </summary>
		/// <param name="LN">Output.txtに出力される設定値番号</param>
		/// <param name="dispLN">実行しているPCに依存する表示LN値</param>
		/// <returns>振動の測定値を示す文字列</returns>
		public static string GetVibrationLNStr( string LN ,float[] dispLN)
		{
			// Stays empty when the text matches none of the labels.
			string outStr = string.Empty;

			// The text is compared with the labels of the output enum members. Each match fixes
			// the LN kind, the axis and Lv versus Lva before calling VibrationToStr with dispLN.
			// The X_LvaN2 label gives VibrationToStr(LN2, Lvax), that is "X Lva" followed by the
			// dispLN value.
			if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvN1) )
			{
				outStr = VibrationToStr( DataKind.LN1, DataAdditionKind.Lvx, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvN2) )
			{
				outStr = VibrationToStr( DataKind.LN2, DataAdditionKind.Lvx, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvN3) )
			{
				outStr = VibrationToStr( DataKind.LN3, DataAdditionKind.Lvx, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvN4) )
			{
				outStr = VibrationToStr( DataKind.LN4, DataAdditionKind.Lvx, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvN5) )
			{
				outStr = VibrationToStr( DataKind.LN5, DataAdditionKind.Lvx, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvaN1) )
			{
				outStr = VibrationToStr( DataKind.LN1, DataAdditionKind.Lvax, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvaN2) )
			{
				outStr = VibrationToStr( DataKind.LN2, DataAdditionKind.Lvax, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvaN3) )
			{
				outStr = VibrationToStr( DataKind.LN3, DataAdditionKind.Lvax, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvaN4) )
			{
				outStr = VibrationToStr( DataKind.LN4, DataAdditionKind.Lvax, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Leq.X_LvaN5) )
			{
				outStr = VibrationToStr( DataKind.LN5, DataAdditionKind.Lvax, dispLN);
			}

			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvN1) )
			{
				// The Y-axis group works the same as the X group above, with Lvy and Lvay.
				outStr = VibrationToStr( DataKind.LN1, DataAdditionKind.Lvy, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvN2) )
			{
				outStr = VibrationToStr( DataKind.LN2, DataAdditionKind.Lvy, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvN3) )
			{
				outStr = VibrationToStr( DataKind.LN3, DataAdditionKind.Lvy, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvN4) )
			{
				outStr = VibrationToStr( DataKind.LN4, DataAdditionKind.Lvy, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvN5) )
			{
				outStr = VibrationToStr( DataKind.LN5, DataAdditionKind.Lvy, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvaN1) )
			{
				outStr = VibrationToStr( DataKind.LN1, DataAdditionKind.Lvay, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvaN2) )
			{
				outStr = VibrationToStr( DataKind.LN2, DataAdditionKind.Lvay, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvaN3) )
			{
				outStr = VibrationToStr( DataKind.LN3, DataAdditionKind.Lvay, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvaN4) )
			{
				outStr = VibrationToStr( DataKind.LN4, DataAdditionKind.Lvay, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Leq.Y_LvaN5) )
			{
				outStr = VibrationToStr( DataKind.LN5, DataAdditionKind.Lvay, dispLN);
			}

			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvN1) )
			{
				// The Z-axis group works the same way, with Lvz and Lvaz.
				outStr = VibrationToStr( DataKind.LN1, DataAdditionKind.Lvz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvN2) )
			{
				outStr = VibrationToStr( DataKind.LN2, DataAdditionKind.Lvz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvN3) )
			{
				outStr = VibrationToStr( DataKind.LN3, DataAdditionKind.Lvz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvN4) )
			{
				outStr = VibrationToStr( DataKind.LN4, DataAdditionKind.Lvz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvN5) )
			{
				outStr = VibrationToStr( DataKind.LN5, DataAdditionKind.Lvz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvaN1) )
			{
				outStr = VibrationToStr( DataKind.LN1, DataAdditionKind.Lvaz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvaN2) )
			{
				outStr = VibrationToStr( DataKind.LN2, DataAdditionKind.Lvaz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvaN3) )
			{
				outStr = VibrationToStr( DataKind.LN3, DataAdditionKind.Lvaz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvaN4) )
			{
				outStr = VibrationToStr( DataKind.LN4, DataAdditionKind.Lvaz, dispLN);
			}
			else if( LN == LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Leq.Z_LvaN5) )
			{
				outStr = VibrationToStr( DataKind.LN5, DataAdditionKind.Lvaz, dispLN);
			}

			return outStr;
		}
	

		/// <summary>
		/// 1秒毎集計LAeqNを文字列化する
		/// </summary>
		private static string FormatMergeLAeq1Sec( string dispLAeqName, int lNIndex )
	    {
	        // Appends the configured LN float in the current culture, so a prefix of "L" and 90
	        // give "L90".
	        return dispLAeqName + AS60Config.Instance().CommonConfig.LN[ lNIndex ].ToString();
	    }
  	
		/// <summary>
		/// 1秒毎集計LAeqNを文字列化する
		/// </summary>
		private static string FormatMergeLAeq1Sec( string dispLAeqName, int lNIndex, float[] LN )
	    {
	        // Appends the value from the caller's array at the given index.
	        return dispLAeqName + LN[ lNIndex ].ToString();
	    }

		/// <summary>
		/// Max,Minを最後につけるべき文字のフォーマットを変更します
		/// </summary>
		private static string FormatChangeMaxMin( string dispName )
		{
			// Expects a name ending in a three-letter max or min with at least two characters
			// before it. For "LZ35msmin": length 9, nLength 6, temp "min", Substring(0, 4) is
			// "LZ35", so the result is "LZ35min".
			int nLength = dispName.Length - 3;
			string temp = dispName.Substring(nLength, 3);
			return dispName.Substring(0, nLength - 2) + temp;
		}

		/// <summary>
		/// splitData1->何らかの文字で区切ってある文字列を文字列配列に変更
		/// </summary>
		public static string[] SplitData( string str)
		{
			// Splits on commas only, with no trimming; an empty string gives one empty element.
			return str.Split(',');
		}
		#endregion

		#region "local method"

		/// <summary>
		/// 機種名を変換メソッド
		/// </summary>
		/// <param name="machineType"></param>
		/// <returns>機種表記での文字列</returns>
		public static string MachineTypeToStr( MachineType machineType )
		{
			// Maps each known machine type to its fixed display name; unlisted types give "".
			switch( machineType )
			{
				case MachineType.NL2X:
					return "NL-2x/3x";

				case MachineType.NL21PA1:
					return "NL-21PA1";

				case MachineType.NL22PA1:
					return "NL-22PA1";

				case MachineType.VM53A:
					return "VM-53A";

				case MachineType.VM53PA1:
					return "VM-53PA1";

				case MachineType.NA28:
					return "NA-28";

				case MachineType.NA28SLM:
					return "NA-28 SLM";

				case MachineType.DA40Viewer:
					return "DA-40Viewer";

				case MachineType.SXA1RT:
					return "SX-A1RT";

				case MachineType.NL42:
					return "NL-42";

				case MachineType.NL52:
					return "NL-52";

				case MachineType.NL62:
					return "NL-62";

				case MachineType.NL42A:
					return "NL-42A";

				case MachineType.NL52A:
					return "NL-52A";

				case MachineType.NL62A:
					return "NL-62A";

				case MachineType.NX42RT:
					return "NX-42RT";

				case MachineType.NX62RT:
					return "NX-62RT";

				case MachineType.TYPE1010:
					return "TYPE1010";

				case MachineType.NL43:	
					return "NL-43";

				case MachineType.NL53:
					return "NL-53";

				case MachineType.NL63:
					return "NL-63";

				case MachineType.NX43RT:
					return "NX-43RT";

				case MachineType.NX63RT:
					return "NX-63RT";

				case MachineType.VM55:
					return "VM-55";

				case MachineType.VX55RT:
					return "VX-55RT";

				case MachineType.VM57:
					return "VM-57";

				case MachineType.VX57RT:
					return "VX-57RT";

				default:
					return "";

			}
		}

		public static string DispCountFormat( int startHour, int endHour )
		{
			// A negative value on either side gives the placeholder; zero is valid.
			if ( !( ( startHour >= 0 ) && ( endHour >= 0 ) ) )
			{
				return "-----";
			}
			// Both numbers are right-aligned to width 2: 5 and 17 give " 5 / 17".
			return string.Format( "{0, 2} / {1, 2}", startHour, endHour );
		}

		public static string BaseTimeFormat( int startHour, int endHour )
		{
			if ( !( ( startHour >= 0 ) && ( endHour >= 0 ) ) )
			{
				return "-----";
			}
			// Both numbers are zero-padded to two digits: 5 and 17 give "05-17". Wider values are
			// not cut.
			return string.Format( "{0:D2}-{1:D2}", startHour, endHour );
		}

		//ファイル名表示用日付フォーマット→ YYYYMMDD or DDMMYYYY or MMDDYYYY
		public static string DateNotationToFileNameFormat()
		{
			// / を消去
			string[] str = AS60Config.Instance().CommonConfig.DateNotation.Split('/');
			// Joining the pieces removes every '/', so "dd/MM/yyyy" becomes "ddMMyyyy"; other
			// separators stay.
			string wkString="";

			for(int i=0;i<=(str.Length-1);i++)
			{
				wkString=wkString + str[i];
			}
			return wkString;
		}
		/// <summary>
		/// 区切り文字設定値(TSV/CSV)→文字返還(1:TSV 2:CSV)
		/// </summary>
		public static string BreakWordToSplitter()
		{
			// Any BreakWord other than the enum's default value gives a tab; only the default
			// gives a comma.
			return AS60Config.Instance().CommonConfig.BreakWord != default(BreakWord) ? "\t" : ",";
		}

		/// <summary>
		/// タイムスパン → 文字列変換
		/// 非日時対応
		/// </summary>
		public static string TimeSpanToString(TimeSpan value){
			
			// Only TimeSpan.MinValue satisfies this test; the placeholder uses the current
			// separator.
			if(value <= TimeSpan.MinValue){
				return "--:--:--" + GetSeparator() + "-";
			}else{
				
				try{
					
					// Days are folded into hours, so 1 day and 2 hours shows as 26 rather than
					// wrapping.
					int over24Times  =  value.Days*24 + value.Hours;
					// Tenths come from integer division of milliseconds: 1 d 2 h 3 m 4 s 560 ms
					// gives "26:03:04.5".
					return string.Format("{0:0}:{1:00}:{2:00}" + GetSeparator() + "{3:0}",over24Times,value.Minutes,value.Seconds,value.Milliseconds/100);
				}catch{
					// Any formatting failure returns the same placeholder as MinValue.
					return "--:--:--" + GetSeparator() + "-";
				}
			}
		}
		/// <summary>
		/// Lpの周期が10ms用  タイムスパン → 文字列変換
		/// 非日時対応
		/// </summary>
		public static string TimeSpanToString2(TimeSpan value, bool isLp10msCycle){
			if(value <= TimeSpan.MinValue){
				return isLp10msCycle ? "--:--:--" + GetSeparator() + "--" : "--:--:--" + GetSeparator() + "-";
			}else{
				
				try{
					int over24Times  =  value.Days*24 + value.Hours;
					// Tenths by default (milliseconds/100, one digit). The 10 ms cycle gives
					// hundredths (milliseconds/10, two padded digits), so 560 ms gives "56" and 50
					// ms gives "05".
					string timeForamt = "{3:0}";
					int dividend = 100;
					if(isLp10msCycle)
					{
						timeForamt = "{3:00}";
						dividend = 10;
					}
					return string.Format("{0:0}:{1:00}:{2:00}" + GetSeparator() + timeForamt,over24Times,value.Minutes,value.Seconds,value.Milliseconds/dividend);
				}catch{
					return isLp10msCycle ? "--:--:--" + GetSeparator() + "--" : "--:--:--" + GetSeparator() + "-";
				}
			}
		}

		public static string TimeSpanToStringHHMMSSFFF(TimeSpan value)
		{
			if(value <= TimeSpan.MinValue){
				// The placeholder has three dashes to match the millisecond field.
				return "--:--:--" + GetSeparator() + "---";
			}else{
				
				try{
					int over24Times  =  value.Days*24 + value.Hours;
					// "{3:000}" pads milliseconds to three digits: 7 ms gives "007".
					return string.Format("{0:0}:{1:00}:{2:00}" + GetSeparator() + "{3:000}", over24Times, value.Minutes, value.Seconds, value.Milliseconds);
				}catch{
					return "--:--:--" + GetSeparator() + "---";
				}
			}
		}

		public static NumberFormatInfo GetNumberFormatInfo()
		{
			// Every call rewrites the separator on the one shared static instance and returns that
			// same object, so a later call after BreakWord changes also changes it for earlier
			// holders.
			FormatInfo.NumberDecimalSeparator = AS60Config.Instance().CommonConfig.BreakWord== BreakWord.TsvComma ? "," : ".";
			
			return FormatInfo;
		}

		public static string GetSeparator()
		{
			// The same separator rule as GetNumberFormatInfo, returned as text for the time and
			// duration converters.
			return AS60Config.Instance().CommonConfig.BreakWord== BreakWord.TsvComma ? "," : ".";
		}

		public static string MachineDisplayTypeToStr( MachineDisplayType machineDisplayType )
		{
			// ALL is shown as "All"; every other value shows its enum name.
			switch ( machineDisplayType )
			{
				case MachineDisplayType.ALL:
					return "All";

				default:
					return machineDisplayType.ToString();
			}
		}
		#endregion

		/// <summary>
		/// 無効にする曜日の配列
		/// </summary>
		public static readonly int[] IntInValidWeek = 
			{	0x00, 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40};

		/// <summary>
		/// 曜日の配列
		/// </summary>
		private static readonly string[] Week =
			{	"",
		 		"Sunday", "Monday", "Tuesday", 
				"Wednesday", "Thursday", "Friday", "Saturday"};
		/// <summary>
		/// カンマ(.)をコンマ(,)に変換するためのNumberFormatオブジェクト
		/// </summary>
		private static NumberFormatInfo FormatInfo = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
	}
}
