/*
 * Provides static helpers that convert measurement values, dates and durations between stored,
 * displayed and parsed forms. Missing values are marked with short.MinValue in the stored form and
 * float.MinValue in float form. Several methods build and parse DataKind names from
 * frequency-weighting, time-weighting and display-kind strings. Others map indexes, channels and
 * MachineType values to enum kinds or series checks. Date formatting and parsing both follow
 * AS60Config's DateNotation. Three static properties hold shared state for the whole process, and
 * HaspCheck rebuilds the HaspInfo feature flags by logging in to each licence feature in turn.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Drameza.ELVERIX.AS60
{
	public class Common
	{
        /// <summary>
        /// Receive time history of measurement server
        /// </summary>
        private static string _CalcType;

        /// <summary>
        /// Save mode [ day ]
        /// </summary>
        private static StoreMeasurementMode _StoreModeDaily;

        /// <summary>
        /// Save mode [ period ]
        /// </summary>
        private static StoreMeasurementMode _StoreModePeriod;

        /// <method>
        /// Method name: ReadInt16toSingle
        /// Description: Shorttype value float type to convert a value
        /// Arguments  : __
        ///     value   : short type value
        /// Return     : value is [! = 32,768] Value /: [= 32,768] float.MinValue
        /// </method>
        public static float ReadInt16toSingle(short value)
        {
            // short.MinValue (-32768) is the stored marker for a missing value and becomes
            // float.MinValue, the same marker SingleParse and SingleParsedB return. Any other
            // value is in tenths: 653 gives 65.3 and -12 gives -1.2.
            if (value != short.MinValue)
                return (float)value / 10f;
            return float.MinValue;
        }

        /// <method>
        /// Method name: WriteSingletoInt16
        /// Description: To convert a value of float type short type
        /// Arguments  : __
        ///     value   : float type value
        /// Return     : If value = float.MinValue float.MaxValue or -32,768, otherwise value × 10 rounding
        /// </method>
        public static short WriteSingletoInt16(float value)
        {
            // This is the inverse of ReadInt16toSingle. Both float.MinValue and float.MaxValue map
            // to the short.MinValue marker. Any other value is scaled by ten and rounded half away
            // from zero: 12.25 becomes 122.5 and then 123, and -12.25 becomes -123.
            if (value != float.MinValue && value != float.MaxValue)
                return (short)(Math.Round((double)(value * 10.0f), MidpointRounding.AwayFromZero));
            else
                return short.MinValue;
        }

        /// <method>
        /// Method name: SingleRoundOff
        /// Description: Fractional part of the rounding process
        /// Arguments  : 
        ///     value         : Values
        ///     defaultDigits : Arrangement numbers
        /// Return     : If value the value of defaultDigits = 0, 
        ///              If you do not include the decimal floor (value to remove the decimal point)
        ///              If you have included the decimal floor (value between the first digit than the second decimal point of the number to show)
        /// </method>
        public static float SingleRoundOff(double value, short defaultDigits)
        {
            // The value is formatted with the current culture's default formatting, then trailing
            // zeros are stripped. So 120 becomes "12" and 2.0 (formatted "2") stays "2". Only
            // whether a decimal separator is present matters below.
            string strValue = value.ToString().TrimEnd(new char[] { '0' });
            short Digits;

            // The separator comes from the current culture, the same culture ToString used above,
            // so a value such as "1,5" under a comma-decimal culture is still found.
            int ptn = strValue.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            // When there is no separator, Substring(ptn + 1) is Substring(0), the whole trimmed
            // string. Example: 120 gives "12", length 2, so Digits is 1 and ToHalfAdjust(120, 1)
            // returns 120. A value of 7 gives length 1 and Digits 0, which is clamped to 1. A
            // value of 0 trims to "", gives -1, and is also clamped to 1. When the separator is
            // present, defaultDigits is used instead: 1.25 with defaultDigits 1 rounds to 1.3.
            if (ptn == -1)
            {
                Digits = (short)strValue.Substring(ptn + 1).Length;
                Digits--;
                if (Digits <= 0)
                    Digits = 1;
            }
            else
                Digits = defaultDigits;

            // The double result of ToHalfAdjust is narrowed to float, so digits beyond float
            // precision are lost.
            return (float)ToHalfAdjust(value, Digits);
        }

        /// <method>
        /// Method name: ToHalfAdjust
        /// Description: Toraundopurosessu implementation class functions arithmetic library (round to implement function library components base)
        /// Arguments  : __
        ///     dValue   : value (value)
        ///     iDigits  : Arrangement numbers [Note] (round to any digits)
        /// Return     : Implement rounding value
        /// </method>
        public static double ToHalfAdjust(double dValue, short iDigits)
        {
            // dCoef moves the wanted decimal place to the units position before rounding. For
            // iDigits 2 it is 100, so 2.345 is handled as roughly 234.5.
            double dCoef = Math.Pow(10.0, (double)iDigits);

            // This rounds half away from zero by hand. At 0 digits, 2.5 becomes Floor(3.0), which
            // is 3, and -2.5 becomes Ceiling(-3.0), which is -3. Zero takes the else branch and
            // Ceiling(-0.5) gives 0.
            if (dValue > 0)
                return Math.Floor(dValue * dCoef + 0.5) / dCoef;
            else
                return Math.Ceiling(dValue * dCoef - 0.5) / dCoef;
        }

        /// <method>
        /// Method name: DateToString
        /// Description: To convert a DateTime type to Date character
        /// Arguments  : __
        ///     value: DateTime type value
        /// Return     : Returns a character string
        /// </method>
        public static string DateToString(DateTime value)
        {
            int year = value.Year;
            int month = value.Month;
            int day = value.Day;

            string str;

            // The notation is read from the configuration singleton on every call and compared as
            // an exact string. Any other notation, including an unset one, falls through to
            // year-first. In .NET custom formats "/" is replaced by the current culture's date
            // separator, so the printed separator can differ from the slash shown.
            if (AS60Config.Instance().CommonConfig.DateNotation == "dd/MM/yyyy")
            {
                str = value.ToString("dd/MM/yyyy");
            }
            else if (AS60Config.Instance().CommonConfig.DateNotation == "MM/dd/yyyy")
            {
                str = value.ToString("MM/dd/yyyy");
            }
            else
            {
                str = value.ToString("yyyy/MM/dd");
            }

            return str;
        }

        /// <method>
        /// Method name: DateTimeToString
        /// Description: DateTime type to DateTime character
        /// Arguments  : __
        ///     value: DateTime type value
        /// Return     : Returns a character string
        /// </method>
        public static string DateTimeToString(DateTime value, bool MillisecondsFalg)
        {
            int hour = value.Hour;
            int min = value.Minute;
            int sec = value.Second;
            int millisec = value.Millisecond;

            // The date part comes from DateToString, so it follows the same DateNotation choice.
            string str = DateToString(value);

            // A single space and the 24-hour time are appended. In a custom format ":" is replaced
            // by the culture's time separator.
            str += ' ' + value.ToString("HH:mm:ss");
            // When the flag is set, the millisecond field is always three digits ("fff"), so 5 ms
            // prints as 005. It is joined with whatever StringAdapter.GetSeparator returns.
            if (MillisecondsFalg == true)
                str += StringAdapter.GetSeparator() + value.ToString("fff");
            return str;
        }

        /// <method>
        /// Method name: AddEndDateTime
        /// Description: 6 day end time millisecond end time.
        /// Arguments  : __
        ///     value: DateTime type value
        /// Return     : Returns the modified value
        /// </method>
        public static DateTime AddEndDateTime(DateTime value)
        {
            // 1000 ticks are 100 microseconds, because a tick is 100 ns. Applied to midnight, this
            // gives 23:59:59.9999000 on the previous day, a time just inside the earlier day.
            return value.AddTicks(-1000L);
        }

        /// <method>
        /// Method name: DateTimeParse
        /// Description: DateTime character to go back from the type.
        /// Arguments  : __
        ///     value: time character
        ///     
        /// Return     : Returns DateTime type value
        /// </method>
        public static DateTime DateTimeParse(string value, bool dataRead)
        {
            DateTime tText;

            try
            {
                // The first space-separated token is the date and the second is the time; further
                // tokens are ignored. A string without a space makes str[1] throw further down,
                // which sends control to the ParseExact fallback.
                string[] str = value.Split(' ');
                // The date separator is taken from the date token itself: '/' when present,
                // otherwise '-'.
                string[] str1 = str[0].Split(str[0].Contains("/") ? '/' : '-');

                int cyear;
                int cmonth;
                int cday;

                // With dataRead set, the field order is always year, month, day, whatever
                // DateNotation says.
                if (dataRead)
                {
                    cyear = int.Parse(str1[0]);
                    cmonth = int.Parse(str1[1]);
                    cday = int.Parse(str1[2]);
                }
                else
                {
                    // Otherwise the order follows DateNotation with the same three choices as
                    // DateToString. Text produced by DateTimeToString therefore parses back when
                    // dataRead is false.
                    if (AS60Config.Instance().CommonConfig.DateNotation == "dd/MM/yyyy")
                    {
                        cday = int.Parse(str1[0]);
                        cmonth = int.Parse(str1[1]);
                        cyear = int.Parse(str1[2]);
                    }
                    else if (AS60Config.Instance().CommonConfig.DateNotation == "MM/dd/yyyy")
                    {
                        cmonth = int.Parse(str1[0]);
                        cday = int.Parse(str1[1]);
                        cyear = int.Parse(str1[2]);
                    }
                    else
                    {
                        cyear = int.Parse(str1[0]);
                        cmonth = int.Parse(str1[1]);
                        cday = int.Parse(str1[2]);
                    }
                }

                // The time is split on both ':' and '.', so a fractional part ends up as the
                // fourth field.
                string[] str2 = str[1].Split(new char[] { ':', '.' });
                int cHour = int.Parse(str2[0]);
                int cMin = int.Parse(str2[1]);

                // The branch is chosen by total length, which assumes a four-digit year and
                // two-digit month, day, hour, minute and second. "yyyy/MM/dd HH:mm:ss.f" is 21
                // characters, so the single fraction digit counts hundreds of milliseconds: ".5"
                // becomes 500 ms.
                if (value.Length == 21)		// ".d"
                {
                    int cSec = int.Parse(str2[2]);
                    int cMillisecond = int.Parse(str2[3]) * 100;

                    tText = new DateTime(cyear, cmonth, cday, cHour, cMin, cSec, cMillisecond);
                }
                else if (value.Length == 22)		// ".dd"
                {
                    int cSec = int.Parse(str2[2]);
                    // At 22 characters the fraction has two digits and counts tens of
                    // milliseconds: ".25" becomes 250 ms.
                    int cMillisecond = int.Parse(str2[3]) * 10;

                    tText = new DateTime(cyear, cmonth, cday, cHour, cMin, cSec, cMillisecond);
                }
                else if (value.Length == 23)        // ".ddd"
                {
                    int cSec = int.Parse(str2[2]);
                    // At 23 characters the three fraction digits are already milliseconds.
                    int cMillisecond = int.Parse(str2[3]);

                    tText = new DateTime(cyear, cmonth, cday, cHour, cMin, cSec, cMillisecond);
                }
                else if (value.Length == 16)		// no sec
                {
                    // 16 characters is "yyyy/MM/dd HH:mm", which has no seconds field, so seconds
                    // are set to 0.
                    int cSec = 0;

                    tText = new DateTime(cyear, cmonth, cday, cHour, cMin, cSec);
                }
                else
                {
                    // Any other length, such as 19 for whole seconds, needs a third time field.
                    // Any fraction in a string of another length is not read.
                    int cSec = int.Parse(str2[2]);
                    tText = new DateTime(cyear, cmonth, cday, cHour, cMin, cSec);
                }

            }
            catch
            {
                // Any exception above lands here: a non-numeric field, a missing field, or an
                // out-of-range date or time. The six year-first formats accept a one- or two-digit
                // hour. The null provider means the current culture, whose separators replace "/"
                // and ":" in the formats. If none of them match, the FormatException from
                // ParseExact reaches the caller.
                tText = DateTime.ParseExact(value, new string[] { "yyyy/MM/dd H:mm:ss.f",
                                                                 "yyyy/MM/dd H:mm:ss",
                                                                 "yyyy/MM/dd H:mm",
                                                                 "yyyy-MM-dd H:mm:ss.f",
                                                                 "yyyy-MM-dd H:mm:ss",
                                                                 "yyyy-MM-dd H:mm" }, null, DateTimeStyles.None);
            }

            return tText;

        }

        /// <method>
        /// Method name: TimeSpanParse
        /// Description: Go back from the DateTime type time character.
        /// Arguments  : __
        /// Return     : Returns DateTime type value
        /// </method>
        public static TimeSpan TimeSpanParse(string value)
        {
            // Fields are split on ':' so the hour count can be checked before TimeSpan.Parse sees
            // it.
            string[] str = value.Split(new char[] { ':' });
            int cHour = 0;

            try
            {
                cHour = int.Parse(str[0]);
                // TimeSpan.Parse rejects an hour field above 23, so larger hour counts are split
                // into days by hand. Example: "30:15:00" gives d = 1, h = 6, m = 15, s = 0. This
                // path needs both minutes and seconds fields.
                if (cHour >= 24)
                {
                    int d = cHour / 24;
                    int h = cHour % 24;
                    int m = int.Parse(str[1]);
                    int s = int.Parse(str[2]);

                    return new TimeSpan(d, h, m, s);
                }
                else
                {
                    // Hours below 24 are handed to TimeSpan.Parse, which uses the current culture.
                    return TimeSpan.Parse(value);
                }
            }
            catch
            {
                // Any failure, including a missing field on the 24-hour path, returns
                // TimeSpan.MinValue as a marker that callers have to compare against.
                return TimeSpan.MinValue;
            }
        }

        /// <method>
        /// Method name: Int32TimestringParse
        /// Description: Go back from the Int32 type time character out.
        /// Arguments  : __
        /// Return     : Returns a string type time
        /// </method>
        public static string Int32TimestringParse(int value)
        {
            // The integer is read as milliseconds.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, value);
            double time;

            // The days and hours branches both print TotalHours, so days fold into hours:
            // 90,000,000 ms prints "25 h", and 5,400,000 ms prints "1.5 h". Numbers use the
            // current culture, which is the same culture StringTimeDoubleParse parses with.
            if (ts.Days > 0)
            {
                time = ts.TotalHours;
                return time.ToString() + " h";
            }
            else if (ts.Hours > 0)
            {
                time = ts.TotalHours;
                return time.ToString() + " h";
            }
            else if (ts.Minutes > 0)
            {
                // The largest non-zero unit is minutes, and the full total keeps its fraction:
                // 90,000 ms prints "1.5 m".
                time = ts.TotalMinutes;
                return time.ToString() + " m";
            }
            else if (ts.Seconds > 0)
            {
                time = ts.TotalSeconds;
                // 1,500 ms prints "1.5 s".
                return time.ToString() + " s";
            }
            else
            {
                // This branch covers values under a second, zero (which prints "0 ms"), and
                // negative inputs, since their components are never above 0: -1,500 prints "-1500
                // ms".
                time = ts.TotalMilliseconds;
                return time.ToString() + " ms";
            }
        }

        /// <method>
        /// Method name: TimeSpanTimestringParse
        /// Description: TimeSpan type time to go back from the string.
        /// Arguments  : __
        /// Return     : Returns a string type time
        /// </method>
        public static string TimeSpanTimestringParse(TimeSpan value)
        {
            TimeSpan ts = value;
            int time;

            // For spans of a day or more, TotalHours is rounded to one decimal and then truncated
            // by the int cast. One day 6 h 30 min is 30.5, which stays 30.5 and prints as "30 h".
            if (ts.Days > 0)
            {
                time = (int)Math.Round(ts.TotalHours, 1);
                return time.ToString() + " h";
            }
            else if (ts.Hours > 0)
            {
                // Only the Hours component is printed and minutes are dropped: 1 h 45 min prints
                // "1 h".
                time = ts.Hours;
                return time.ToString() + " h";
            }
            else if (ts.Minutes > 0)
            {
                // Only the Minutes component is printed and seconds are dropped: 2 min 30 s prints
                // "2 m".
                time = ts.Minutes;
                return time.ToString() + " m";
            }
            else if (ts.Seconds > 0)
            {
                // Unlike the hour and minute branches, seconds keep their fraction through
                // TotalSeconds: 1.5 s prints "1.5 s".
                return ts.TotalSeconds.ToString() + " s";
            }
            else
            {
                // Only the Milliseconds component is printed. Zero and negative spans land here
                // too: -1.5 s has Milliseconds -500 and prints "-500 ms".
                return ts.Milliseconds.ToString() + " ms";
            }
        }

        public static double StringTimeDoubleParse(string value)
        {
            string str;

            // "ms" must be tested before "s" because "ms" also ends in 's'. The result is always
            // in milliseconds: "250 ms" gives 250.
            if (value.EndsWith("ms"))
            {
                str = value.Replace("ms", "");
                return double.Parse(str);
            }
            else if (value.EndsWith("s"))
            {
                // Replace removes every 's', leaving a trailing space. double.Parse accepts that
                // under its default styles, and it uses the current culture like the formatting
                // helpers. "1.5 s" gives 1500.
                str = value.Replace("s", "");
                return double.Parse(str) * 1000;
            }
            else if (value.EndsWith("m"))
            {
                str = value.Replace("m", "");
                // "1.5 m" gives 1.5 × 60,000 = 90,000.
                return double.Parse(str) * 1000 * 60;
            }
            else
            {
                // Anything that ends in none of the other suffixes is read as hours. "1.5 h" gives
                // 5,400,000, and a bare "2" gives 7,200,000. Text that still is not a number
                // throws FormatException.
                str = value.Replace("h", "");
                return double.Parse(str) * 1000 * 60 * 60;
            }
        }

        /// <method>
        /// Method name: ReadDataNull
        /// Description: If the data sent a null to "-" convert.
        /// Arguments  : __
        /// Return     : Returns a string type value
        /// </method>
        public static string ReadDataNull(string value)
        {
            // Trim is called directly on the argument, so a null argument throws. A
            // whitespace-only or empty string becomes "-", and any other string comes back
            // trimmed.
            string str = value.Trim();

            if (str == "")
                str = "-";
            return str;
        }

        /// <method>
        /// Method name: SingleParse
        /// Description: Converts a string to float.
        /// Arguments  : __
        /// Return     : Returns a float type value
        /// </method>
        public static float SingleParse(string value)
        {
            string str = value.Trim();

            // The three placeholder spellings are compared after trimming and map to the
            // float.MinValue missing-value marker.
            if (str == "-----" || str == "-" || str == "-.-")
            {
                return Single.MinValue;
            }
            Single isingle;
            // TryParse gets the untrimmed value, which NumberStyles.Float allows because it
            // permits leading and trailing white space and exponents. The culture is invariant, so
            // '.' is the only decimal point. "65,3" fails and returns float.MinValue.
            if (!float.TryParse(value, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out isingle))
            {
                isingle = Single.MinValue;
            }
            return isingle;
        }

        /// <method>
        /// Method name: SingleParsedB
        /// Description: dB → numeric to convert the string.
        /// Arguments  : __
        /// Return     : Returns a string type value
        /// </method>
        public static float SingleParsedB(string value)
        {
            int tmp = 0;

            // Only these two exact placeholders are recognised; "  -.-" has two leading spaces.
            // Any other text goes on to fixed-position digit decoding.
            if ((value == "-") || (value == "  -.-"))
            {
                return Single.MinValue;
            }

            // The input is read as a fixed-width field with the decimal point at index 3, and
            // index 3 is never examined. Each character minus '0' is taken as a digit without
            // validation. Strings shorter than five characters throw IndexOutOfRangeException.
            if (value[0] == ' ')
            {
                // A sign at index 1 gives a negative value with one integer digit: " -5.3" gives
                // 53, then -53, then -5.3.
                if (value[1] == '-')
                {
                    tmp = (value[2] - '0') * 10 + (value[4] - '0');
                    tmp = -tmp;
                }
                else if (value[1] == ' ')
                {
                    // Two leading spaces mean one integer digit: "  5.3" gives 53, which is 5.3.
                    tmp = (value[2] - '0') * 10 + (value[4] - '0');
                }
                else
                {
                    // One leading space means two integer digits: " 65.3" gives 6×100 + 5×10 + 3 =
                    // 653, which is 65.3.
                    tmp = (value[1] - '0') * 100 + (value[2] - '0') * 10 + (value[4] - '0');
                }
            }
            else
            {
                // With no leading space there are three integer digits: "100.5" gives 1×1000 + 0 +
                // 0 + 5 = 1005, which is 100.5.
                tmp = (value[0] - '0') * 1000 + (value[1] - '0') * 100 + (value[2] - '0') * 10 + (value[4] - '0');
            }

            // The integer built above is in tenths.
            return (tmp / 10.0f);
        }

        /// <method>
        /// Method name: AddDateTimeSampling
        /// Description: 
        /// Arguments  : __
        /// Return     : Returns the modified value
        /// </method>
        public static DateTime AddDateTimeSampling(MachineType mType, DateTime SetDateTime, double addSampling)
        {
            // For every machine type except DA40Viewer the step is in milliseconds. For DA40Viewer
            // it is in 100 ns ticks. A step of 100 is therefore 100 ms, or 10 µs on DA40Viewer.
            // The tick path drops any fraction in the cast: 2.7 becomes 2 ticks.
            if (mType != MachineType.DA40Viewer)
                return SetDateTime.AddMilliseconds(addSampling);
            else
                return SetDateTime.AddTicks((long)addSampling);
        }

        /// <method>
        /// Method name: AddDateTimeSampling
        /// Description: 
        /// Arguments  : __
        /// Return     : Returns the modified value
        /// </method>
        public static DateTime AddDateTimeSampling(MachineType mType, DateTime SetDateTime, double addSampling, int correction)
        {
            // The millisecond path multiplies in double: 2.5 × 4 = 10 ms. The tick path casts
            // before multiplying: (long)2.5 is 2, times 4 gives 8 ticks.
            if (mType != MachineType.DA40Viewer)
                return SetDateTime.AddMilliseconds(addSampling*correction);
            else
                return SetDateTime.AddTicks((long)addSampling * correction);
        }

        /// <method>
        /// Method name: SetSupplement
        /// Description: 
        /// Arguments  : __
        /// Return     : 
        /// </method>
        public static DataSup SetSupplement(DataSup supplement)
        {
            DataSup ret = supplement;

            // Invalid takes priority. The result is Invalid alone, and every other flag in the
            // input is dropped.
            if ((ret & DataSup.Invalid) == DataSup.Invalid)
            {
                return DataSup.Invalid;
            }
            // These tests only pass when the bits are already set, so ORing them in leaves ret as
            // it was. Without Invalid, the input flags come back unchanged.
            if ((ret & DataSup.Over) == DataSup.Over)
            {
                ret |= DataSup.Over;
            }
            if ((ret & DataSup.Under) == DataSup.Under)
            {
                ret |= DataSup.Under;
            }
            return ret;
        }

        /// <method>
        /// Method name: GetDataKindIndex
        /// Description:
        /// Arguments  : __
        /// Return     :
        /// </method>
        public static DataKind GetDataKindIndex(string freq, string time)
        {
            // Frequency and time weighting are joined after "L": "A" and "F" give "LAF".
            // StringToDataKind throws StoreDataException for names it cannot map, and this method
            // does not catch it.
            string kind = "L" + freq + time;
            return Common.StringToDataKind(kind); ;

        }
        public static string GetSubChannelLyString(string frequency,string time,string lyString)
        {
            // The default name keeps frequency and time weighting. It is returned when lyString is
            // "Off" or matches none of the four cases.
            string kinddata = "L" + frequency + time;
            if (lyString != "Off")
            {

                switch (lyString)
                {
                    // Modify start # NL43RT OfficialDevelop
                    case "Leq":
                        // "Leq".Substring(1, 2) is "eq", so frequency "A" gives "LAeq". The time
                        // weighting is dropped for this kind.
                        kinddata = "L" + frequency + "Leq".Substring(1, 2);
                        break;

                    case "Ltm5":
                        // This appends "tm5", so "A" gives "LAtm5".
                        kinddata = "L" + frequency + "Ltm5".Substring(1, 3);
                        break;

                    case "Lpeak":
                        // This appends "peak", so "A" gives "LApeak".
                        kinddata = "L" + frequency + "Lpeak".Substring(1, 4);
                        break;

                    case "Lmax":
                        // Lmax appends to the name that still contains the time weighting: "A" and
                        // "F" give "LAFmax".
                        kinddata += "Lmax".Substring(1, 3);
                        break;
                    // Modify end # NL43RT OfficialDevelop

                }
            }
            return kinddata;

        }
        /// <method>
        /// Method name: GetDataKindIndex
        /// Description: 
        /// Arguments  : __
        /// Return     : 
        /// </method>
        public static DataKind GetDataKindIndex(MachineType mIndex, string freq, string time, DataDisplayKind idx)
        {
            string kind = "L";

            // "FLAT" is blanked only for NL21PA1, NL22PA1 and NL2X. For them a Leq request becomes
            // "Leq"; other types keep "FLAT" inside the name.
            if (freq == "FLAT")
            {
                if (mIndex == MachineType.NL21PA1 || mIndex == MachineType.NL22PA1 || mIndex == MachineType.NL2X)
                    freq = "";
            }
            try
            {
            // For NL63 and NX63RT the three filtered Z variants collapse to plain "Z", so "Z(HPF)"
            // with Lmax and "F" gives "LZFmax". Other types keep the filter text, and names
            // StringToDataKind cannot map end in the catch below.
            if (mIndex == MachineType.NL63 || mIndex == MachineType.NX63RT)		// NL-63 NX-63RT
            {
                if ("Z(HPF)" == freq || "Z(LPF100Hz)" == freq || "Z(LPF500Hz)" == freq)
                    freq = "Z";
            }

            switch (idx)
            {
                case DataDisplayKind.Leq:
                    // DA40Viewer and the four VM types listed build "Leq" with no frequency. Every
                    // other type builds "L" + frequency + "eq", for example "LAeq".
                    if (mIndex == MachineType.DA40Viewer)
                    {
                        kind += "Leq".Substring(1, 2);
                    }

                    // 振動系は周波数を使用しない 
                    else if (mIndex == MachineType.VM53A || mIndex == MachineType.VM53PA1 || mIndex == MachineType.VM55 || mIndex == MachineType.VM57) // ..VM-57
                    {
                        kind += ("Leq".Substring(1, 2));
                    }
                    else
                    {
                        kind = kind + freq + "Leq".Substring(1, 2);
                    }
                    break;

                case DataDisplayKind.LE:
                    // "LE".Substring(1, 1) is "E", so "A" gives "LAE".
                    kind = kind + freq + "LE".Substring(1, 1);
                    break;

                case DataDisplayKind.Lmax:
                    // Lmax and Lmin include the time weighting: "A" and "F" give "LAFmax" or
                    // "LAFmin".
                    kind = kind + freq + time + "Lmax".Substring(1, 3);
                    break;

                case DataDisplayKind.Lmin:
                    kind = kind + freq + time + "Lmin".Substring(1, 3);
                    break;

                case DataDisplayKind.LN1:
                    // LN1 to LN5 ignore frequency and time and use the DataKind member's own name,
                    // which Enum.Parse in StringToDataKind maps straight back.
                    kind = DataKind.LN1.ToString();
                    break;

                case DataDisplayKind.LN2:
                    kind = DataKind.LN2.ToString();
                    break;

                case DataDisplayKind.LN3:
                    kind = DataKind.LN3.ToString();
                    break;

                case DataDisplayKind.LN4:
                    kind = DataKind.LN4.ToString();
                    break;

                case DataDisplayKind.LN5:
                    kind = DataKind.LN5.ToString();
                    break;

                case DataDisplayKind.Lpeak:
                    // Lpeak uses frequency but no time weighting: "LApeak".
                    kind = kind + freq + "Lpeak".Substring(1, 4);
                    break;

                case DataDisplayKind.LIeq:
                    // LIeq and Ltm5 ignore the freq argument and always use "A", giving "LAIeq"
                    // and "LAtm5".
                    kind = kind + "A" + "LIeq".Substring(1, 3);
                    break;

                case DataDisplayKind.Ltm5:
                    kind = kind + "A" + "Ltm5".Substring(1, 3);
                    break;

                case DataDisplayKind.Leq_mov:
                    // "eq,mov" gives "LAeq,mov" for frequency "A". That string is one of the
                    // explicit cases in StringToDataKind and maps to LAeq_mov.
                    kind = kind + freq + "Leq,mov".Substring(1, 6);
                    break;
            }

            // A DataDisplayKind with no case here leaves kind as "L" before the lookup.
            return Common.StringToDataKind(kind);

            }
            catch
            {
                // Any exception, including StoreDataException for an unknown name, returns
                // DataKind.Leq. A failed lookup therefore cannot be told apart from a real Leq
                // result.
                return DataKind.Leq;
            }
        }

        /// <method>
        /// Method name: GetCalcType
        /// Description: Set the calculation cycle
        /// Arguments  : __
        /// Return     : Returns Set values
        /// </method>
        public static string CalcType
        {
            // The backing field is static and shared by every caller in the process. Nothing here
            // initialises it, so it reads null until set, and the last write wins, with no
            // locking.
            get { return _CalcType; }
            set { _CalcType = value; }
        }

        /// <method>
        /// Method name: StoreModeDaily
        /// Description: Save mode [ day ] for the 〜 get
        /// Arguments  : __
        /// Return     : Save mode [ day ]
        /// </method>
        public static StoreMeasurementMode StoreModeDaily
        {
            // Like CalcType, this is process-wide static state. It holds the enum's default value
            // until assigned.
            get { return _StoreModeDaily; }
            set { _StoreModeDaily = value; }
        }

        /// <method>
        /// Method name: StoreModePeriod
        /// Description: Save mode [ period ] for the 〜 get
        /// Arguments  : __
        /// Return     : Save mode [ period ]
        /// </method>
        public static StoreMeasurementMode StoreModePeriod
        {
            // This is also process-wide static state, independent of StoreModeDaily.
            get { return _StoreModePeriod; }
            set { _StoreModePeriod = value; }
        }

        /// <method>
        /// Method name: StringToDataKind
        /// Description:
        /// Arguments  : __
        /// Return     :
        /// </method>
        public static DataKind StringToDataKind(string enumString)
        {
            try
            {
                DataKind k = DataKind.NoData;
                // Explicit cases cover names that cannot be enum identifiers. Names with a space,
                // such as "LA10 s", are one group. Names with a comma are the other, because
                // Enum.Parse reads a comma-separated string as a list of flag names and would
                // split "LAeq,mov" into "LAeq" and "mov".
                switch (enumString)
                {

                    // modify start for NL-52
                    case "LA10 s":
                    {
                        k = DataKind.LA10s;
                        break;
                    }
                    case "LC10 s":
                    {
                        k = DataKind.LC10s;
                        break;
                    }
                    case "LZ10 s":
                    {
                        k = DataKind.LZ10s;
                        break;
                    }
                    case "LG10 s":
                    {
                        k = DataKind.LG10s;
                        break;
                    }

                    case "LA10 smax":
                    {
                        k = DataKind.LA10smax;
                        break;
                    }
                    case "LC10 smax":
                    {
                        k = DataKind.LC10smax;
                        break;
                    }
                    case "LZ10 smax":
                    {
                        k = DataKind.LZ10smax;
                        break;
                    }
                    case "LG10 smax":
                    {
                        k = DataKind.LG10smax;
                        break;
                    }

                    case "LA10 smin":
                    {
                        k = DataKind.LA10smin;
                        break;
                    }
                    case "LC10 smin":
                    {
                        k = DataKind.LC10smin;
                        break;
                    }
                    case "LZ10 smin":
                    {
                        k = DataKind.LZ10smin;
                        break;
                    }
                    case "LG10 smin":
                    {
                        k = DataKind.LG10smin;
                        break;
                    }

                    case "LA630 ms":
                    {
                        k = DataKind.LA630ms;
                        break;
                    }
                    case "LC630 ms":
                    {
                        k = DataKind.LC630ms;
                        break;
                    }
                    case "LZ630 ms":
                    {
                        k = DataKind.LZ630ms;
                        break;
                    }
                    case "LG630 ms":
                    {
                        k = DataKind.LG630ms;
                        break;
                    }
                    case "LA630 msmax":
                    {
                        k = DataKind.LA630msmax;
                        break;
                    }
                    case "LC630 msmax":
                    {
                        k = DataKind.LC630msmax;
                        break;
                    }
                    case "LZ630 msmax":
                    {
                        k = DataKind.LZ630msmax;
                        break;
                    }
                    case "LG630 msmax":
                    {
                        k = DataKind.LG630msmax;
                        break;
                    }
                    case "LA630 msmin":
                    {
                        k = DataKind.LA630msmin;
                        break;
                    }
                    case "LC630 msmin":
                    {
                        k = DataKind.LC630msmin;
                        break;
                    }
                    case "LZ630 msmin":
                    {
                        k = DataKind.LZ630msmin;
                        break;
                    }
                    case "LG630 msmin":
                    {
                        k = DataKind.LG630msmin;
                        break;
                    }

                    case "LAeq,mov":	// modify NL-52
                    {
                        k = DataKind.LAeq_mov;
                        break;
                    }
                    case "LCeq,mov":	// modify NL-52
                    {
                        k = DataKind.LCeq_mov;
                        break;
                    }
                    case "LZeq,mov":	// modify NL-52
                    {
                        k = DataKind.LZeq_mov;
                        break;
                    }
                    case "LGeq,mov":	// modify NL-52
                    {
                        k = DataKind.LGeq_mov;
                        break;
                    }

                    // Z with any of the three filter texts and a time weighting folds into the
                    // plain Z member: "LZ(LPF100Hz)S" gives LZS. Only the F, S, 10s, I, 10ms and
                    // 35ms suffixes are covered.
                    case "LZ(HPF)F":
                    case "LZ(LPF100Hz)F":
                    case "LZ(LPF500Hz)F":
                    {
                        k = DataKind.LZF;
                        break;
                    }
                    case "LZ(HPF)S":
                    case "LZ(LPF100Hz)S":
                    case "LZ(LPF500Hz)S":
                    {
                        k = DataKind.LZS;
                        break;
                    }
                    case "LZ(HPF)10s":
                    case "LZ(LPF100Hz)10s":
                    case "LZ(LPF500Hz)10s":
                    {
                        k = DataKind.LZ10s;
                        break;
                    }
                    case "LZ(HPF)I":
                    case "LZ(LPF100Hz)I":
                    case "LZ(LPF500Hz)I":
                    {
                        k = DataKind.LZI;
                        break;
                    }
                    case "LZ(HPF)10ms":
                    case "LZ(LPF100Hz)10ms":
                    case "LZ(LPF500Hz)10ms":
                    {
                        k = DataKind.LZ10ms;
                        break;
                    }
                    case "LZ(HPF)35ms":
                    case "LZ(LPF100Hz)35ms":
                    case "LZ(LPF500Hz)35ms":
                    {
                        k = DataKind.LZ35ms;
                        break;
                    }
                    // modify end for NL-52
                    default:
                    {
                        // Every other string must match a DataKind member name exactly, with case
                        // significant. Enum.Parse also accepts a numeric string and returns that
                        // underlying value.
                        k = (DataKind)Enum.Parse(Type.GetType("Drameza.ELVERIX.AS60.DataKind"), enumString);
                    }

                        break;
                }

                return k;
            }
            catch
            {
                // Every failure becomes StoreDataException with StoreError.NonFile: an unknown
                // name, an empty string, or a null string that reaches Enum.Parse. The original
                // exception is not attached.
                throw new StoreDataException(StoreError.NonFile);
            }
        }

        /// <method>
        /// Method name: ChgDataAdditionKind
        /// Description: It is possible to receive CSV ⇒
        /// Arguments  : __
        /// Return     : kind of value after the change
        /// </method>
        public static DataAdditionKind ChgDataAdditionKind(DataAdditionKind dataAdditionKind)
        {
            // Kinds that are not keys in the table come back unchanged.
            if (CommonConst.NX43RT_RT1RT2ToKind.ContainsKey(dataAdditionKind))
            {
                return CommonConst.NX43RT_RT1RT2ToKind[dataAdditionKind];
            }

            return dataAdditionKind;
        }

        /// <method>
        /// Method name: ChgNormDataAdditionKind
        /// Description: Common File kind -> RT1 / RT2  kind
        /// Arguments  : __
        /// Return     : kind of value after the change
        /// </method>
        public static DataAdditionKind ChgNormDataAdditionKind(DataAdditionKind dataAdditionKind, string strRt1Rt2)
        {
            DataAdditionKind ret = DataAdditionKind.NoData;

            // The selector is compared case-sensitively with "RT1" and "RT2". A kind with no entry
            // in the chosen table comes back unchanged. Any other selector, including "rt1" or
            // null, returns NoData.
            if ("RT1" == strRt1Rt2)
            {
                ret = CommonConst.NX43RT_KindToRT1.ContainsKey(dataAdditionKind) ? CommonConst.NX43RT_KindToRT1[dataAdditionKind] : dataAdditionKind;
            }
            else if ("RT2" == strRt1Rt2)
            {
                ret = CommonConst.NX43RT_KindToRT2.ContainsKey(dataAdditionKind) ? CommonConst.NX43RT_KindToRT2[dataAdditionKind] : dataAdditionKind;
            }

            return ret;
        }

        /// <method>
        /// Method name: DataKindToLNIndex
        /// Description:
        /// Arguments  : __
        /// Return     :
        /// </method>
        public static int DataKindToLNIndex(DataKind dIndex)
        {
            int idxL = 0;

            // Each LN kind and its LAeq_1s_N counterpart share an index from 0 to 4. Every other
            // kind also returns 0, the same as LN1, so a result of 0 is only meaningful for those
            // ten kinds.
            switch (dIndex)
            {
                case DataKind.LN1:
                case DataKind.LAeq_1s_N1: 
                    idxL = 0; break;
                case DataKind.LN2:
                case DataKind.LAeq_1s_N2: 
                    idxL = 1; break;
                case DataKind.LN3:
                case DataKind.LAeq_1s_N3: 
                    idxL = 2; break;
                case DataKind.LN4:
                case DataKind.LAeq_1s_N4: 
                    idxL = 3; break;
                case DataKind.LN5:
                case DataKind.LAeq_1s_N5: 
                    idxL = 4; break;
                default: break;
            }

            return idxL;
        }

        public static bool CultureInfoNotJP()
        {
            var validCount = 0;

            // The comparison is on the exact culture name "ja-JP". A neutral "ja" UI culture does
            // not match and continues to the time-zone count.
            CultureInfo jpCultureInfo = CultureInfo.GetCultureInfo("ja-JP");
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == jpCultureInfo.Name)
            {
                return false;
            }

            // The loop runs to TimeZoneTime.Count but reads TimeZoneValid[i], so TimeZoneValid
            // needs at least that many entries or the indexer throws.
            for (var i = 0; i < AS60Config.Instance().ReportConfig.TimeZoneTime.Count; i++)
            {
                if (AS60Config.Instance().ReportConfig.TimeZoneValid[i] == Valid.ON)
                {
                    validCount++;
                }
            }

            // The result is true only when exactly two or three time zones are ON. ON, ON, OFF
            // gives 2 and returns true; a count of one or four returns false.
            if (validCount != 2 && validCount != 3)
            {
                return false;
            }

            return true;
        }

        /// <method>
        /// Method name: IndexToVibrationChannel
        /// Description: Index to get the channel
        /// Arguments  : __
        /// Return     : VibrationChannel
        /// </method>
        public static VibrationChannel IndexToVibrationChannel(int index)
        {
            // Indexes 0, 1 and 2 give X, Y and Z. Any other index, including a negative one, gives
            // Non.
            switch (index)
            {
                case 0: 
                    return VibrationChannel.X;
                case 1: 
                    return VibrationChannel.Y;
                case 2: 
                    return VibrationChannel.Z;
            }
            return VibrationChannel.Non;
        }

        /// <method>
        /// Method name: IndexToSoundChannel
        /// Description: Index to get the channel
        /// Arguments  : __
        /// Return     : SoundChannel
        /// </method>
        public static SoundChannel IndexToSoundChannel(int index)
        {
            switch (index)
            {
                // Indexes 0 to 3 give Main, Sub1, Sub2 and Sub3. Anything else gives Non.
                case 0:
                    return SoundChannel.Main;
                case 1:
                    return SoundChannel.Sub1;
                case 2:
                    return SoundChannel.Sub2;
                case 3:
                    return SoundChannel.Sub3;
            }
            return SoundChannel.Non;
        }

        // Modify Start # NL43RT OfficialDevelop
        public static SoundChannelRT IndexToSoundChannel43RT(int index)
        {
            switch (index)
            {
                // This has the same ordering as IndexToSoundChannel plus index 4 for Band,
                // returned as a SoundChannelRT value.
                case 0:
                    return SoundChannelRT.Main;
                case 1:
                    return SoundChannelRT.Sub1;
                case 2:
                    return SoundChannelRT.Sub2;
                case 3:
                    return SoundChannelRT.Sub3;
                case 4:
                    return SoundChannelRT.Band;
            }
            return SoundChannelRT.Non;
        }
        // Modify End # NL43RT OfficialDevelop

        /// <method>
        /// Method name: IndexToVM55ChDak
        /// Description: index to get the linear measurement channel and kind
        /// Arguments  : __
        /// Return     : bool
        /// </method>
        public static bool IndexToVM55ChDak(int index, ApplicationType appType, out VibrationChannel ch, out DataAdditionKind dak)
        {
            bool ret = true;
            // Both out values are assigned before the switch, so they hold Non and Lvz even when
            // the method returns false.
            ch = VibrationChannel.Non;
            dak = DataAdditionKind.Lvz;

            if (appType == ApplicationType.NL53)
            {
                // Even indexes give the plain kind and odd indexes the "a" kind, and index / 2
                // selects X, Y or Z: index 3 gives Y with Lvay. The NL53 branch assigns the same
                // pairs as the else branch; only its inline comments differ.
                switch (index)
                {
                    case 0://VM55の4(=NL43)ch目：X（Lvx）
                        ch = VibrationChannel.X;
                        dak = DataAdditionKind.Lvx;
                        break;

                    case 1://VM55の5(=NL43)ch目：X（Lvax）
                        ch = VibrationChannel.X;
                        dak = DataAdditionKind.Lvax;
                        break;

                    case 2://VM55の6(=NL53)ch目：Y（Lvy）
                        ch = VibrationChannel.Y;
                        dak = DataAdditionKind.Lvy;
                        break;

                    case 3://VM55の7(=NL53)ch目：Y（Lvay）
                        ch = VibrationChannel.Y;
                        dak = DataAdditionKind.Lvay;
                        break;

                    case 4://VM55の8(=NL63)ch目：Z（Lvz）
                        ch = VibrationChannel.Z;
                        dak = DataAdditionKind.Lvz;
                        break;

                    case 5://VM55の9(=NL63)ch目：Z（Lvaz）
                        ch = VibrationChannel.Z;
                        dak = DataAdditionKind.Lvaz;
                        break;

                    default:
                        // Indexes outside 0–5 return false and leave the defaults in the out
                        // values.
                        ret = false;
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 0://VM55の1ch目：X（Lvx）
                        ch = VibrationChannel.X;
                        dak = DataAdditionKind.Lvx;
                        break;

                    case 1://VM55の2ch目：X（Lvax）
                        ch = VibrationChannel.X;
                        dak = DataAdditionKind.Lvax;
                        break;

                    case 2://VM55の3ch目：Y（Lvy）
                        ch = VibrationChannel.Y;
                        dak = DataAdditionKind.Lvy;
                        break;

                    case 3://VM55の4ch目：Y（Lvay）
                        ch = VibrationChannel.Y;
                        dak = DataAdditionKind.Lvay;
                        break;

                    case 4://VM55の5ch目：Z（Lvz）
                        ch = VibrationChannel.Z;
                        dak = DataAdditionKind.Lvz;
                        break;

                    case 5://VM55の6ch目：Z（Lvaz）
                        ch = VibrationChannel.Z;
                        dak = DataAdditionKind.Lvaz;
                        break;

                    default:
                        ret = false;
                        break;
                }
            }

            return ret;
        }

        /// <method>
        /// Method name: IndexToVM55ChFreqStr
        /// Description: index to get the linear measurement channel and周波数種類
        /// Arguments  : __
        /// Return     : bool
        /// </method>
        public static bool IndexToVM55ChFreqStr(int index, ApplicationType appType, out VibrationChannel ch, out string freq)
        {
            bool ret = true;
            // The defaults are set before the switch, so the out values are valid even on a false
            // return.
            ch = VibrationChannel.Non;
            freq = "Lv";

            if (appType == ApplicationType.NL53)
            {
                // The layout is the same as IndexToVM55ChDak: even indexes give "Lv", odd give
                // "Lva", and index / 2 picks the axis. Index 3 gives Y with "Lva".
                switch (index)
                {
                    case 0://VM55の4ch目：X補正無値（Lv）
                        ch = VibrationChannel.X;
                        freq = "Lv";
                        break;

                    case 1://VM55の5ch目：X補正あり（Lva）
                        ch = VibrationChannel.X;
                        freq = "Lva";
                        break;

                    case 2://VM55の6ch目：Y補正無値（Lv）
                        ch = VibrationChannel.Y;
                        freq = "Lv";
                        break;

                    case 3://VM55の7ch目：Y補正あり（Lva）
                        ch = VibrationChannel.Y;
                        freq = "Lva";
                        break;

                    case 4://VM55の8ch目：Z補正無値（Lv）
                        ch = VibrationChannel.Z;
                        freq = "Lv";
                        break;

                    case 5://VM55の9ch目：Z補正あり（Lva）
                        ch = VibrationChannel.Z;
                        freq = "Lva";
                        break;

                    // Indexes outside 0–5 return false with Non and "Lv".
                    default:
                        ret = false;
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 0://VM55の1ch目：X補正無値（Lv）
                        ch = VibrationChannel.X;
                        freq = "Lv";
                        break;

                    case 1://VM55の2ch目：X補正あり（Lva）
                        ch = VibrationChannel.X;
                        freq = "Lva";
                        break;

                    case 2://VM55の3ch目：Y補正無値（Lv）
                        ch = VibrationChannel.Y;
                        freq = "Lv";
                        break;

                    case 3://VM55の4ch目：Y補正あり（Lva）
                        ch = VibrationChannel.Y;
                        freq = "Lva";
                        break;

                    case 4://VM55の5ch目：Z補正無値（Lv）
                        ch = VibrationChannel.Z;
                        freq = "Lv";
                        break;

                    case 5://VM55の6ch目：Z補正あり（Lva）
                        ch = VibrationChannel.Z;
                        freq = "Lva";
                        break;

                    default:
                        ret = false;
                        break;
                }
            }

            return ret;
        }

        /// <method>
        /// Method name: ChannelToDataAdditionKind
        /// Description: VibrationChannel to get the DataAdditionKind
        /// Arguments  : __
        /// Return     : DataAdditionKind
        /// </method>
        public static DataAdditionKind ChannelToDataAdditionKind(VibrationChannel channel, string freqStr)
        {
            // The flags are tested in the order X, Y, Z, so a value with several axis bits
            // resolves to the first. Only the exact string "Lv" selects the plain kind; "Lva",
            // null or any other text selects the "a" kind. A channel with no axis bit returns Lvx.
            if ((channel & VibrationChannel.X) == VibrationChannel.X)
                return (freqStr == "Lv") ? DataAdditionKind.Lvx : DataAdditionKind.Lvax;
            else if ((channel & VibrationChannel.Y) == VibrationChannel.Y)
                return (freqStr == "Lv") ? DataAdditionKind.Lvy : DataAdditionKind.Lvay;
            else if ((channel & VibrationChannel.Z) == VibrationChannel.Z)
                return (freqStr == "Lv") ? DataAdditionKind.Lvz : DataAdditionKind.Lvaz;

            return DataAdditionKind.Lvx;
        }

        /// <method>
        /// Method name: SoundChannelToDataAdditionKind
        /// Description: SoundChannel to get the DataAdditionKind
        /// Arguments  : __
        /// Return     : DataAdditionKind
        /// </method>
        public static DataAdditionKind SoundChannelToDataAdditionKind(SoundChannel channel)
        {
            // Any matching bit counts, with priority Main, then Sub1, Sub2, Sub3. If none of the
            // four bits is set, the result is NoData.
            if ((channel & SoundChannel.Main) != 0)
                return DataAdditionKind.Main;
            else if ((channel & SoundChannel.Sub1) != 0)
                return DataAdditionKind.Sub1;
            else if ((channel & SoundChannel.Sub2) != 0)
                return DataAdditionKind.Sub2;
            else if ((channel & SoundChannel.Sub3) != 0)
                return DataAdditionKind.Sub3;

            return DataAdditionKind.NoData;
        }

        /// <method>
        /// Method name: IndexToDataAdditionKind
        /// Description: index to get the DataAdditionKind
        /// Arguments  : __
        /// Return     : DataAdditionKind
        /// </method>
        public static DataAdditionKind IndexToDataAdditionKind(int Index)
        {
            // This uses the same 0–3 ordering as IndexToSoundChannel. Other indexes return NoData.
            switch (Index)
            {
                case 0: return DataAdditionKind.Main;
                case 1: return DataAdditionKind.Sub1;
                case 2: return DataAdditionKind.Sub2;
                case 3: return DataAdditionKind.Sub3;
            }

            return DataAdditionKind.NoData;
        }

        /// <method>
        /// Method name: StoreMeasurementModeToVibration
        /// Description: StoreMeasurementMode to get the linear measurement kind
        /// Arguments  : __
        /// Return     : kind
        /// </method>
        public static string StoreMeasurementModeToVibration(StoreMeasurementMode storeMode)
        {
            // Only Leq maps to "Auto2"; every other mode maps to "Auto1".
            return (storeMode == StoreMeasurementMode.Leq) ? "Auto2" : "Auto1";
        }

        /// <method>
        /// Method name: StoreMeasurementModeToVM55
        /// Description: StoreMeasurementMode to get the linear measurement kind
        /// Arguments  : __
        /// Return     : kind
        /// </method>
        public static string StoreMeasurementModeToVM55(StoreMeasurementMode storeMode)
        {
            // Leq returns its enum name through ToString, which is "Leq". Every other mode returns
            // "Lv".
            return (storeMode == StoreMeasurementMode.Leq) ? storeMode.ToString() : "Lv";
        }

        /// <method>
        /// Method name: HPFModeStringCheck
        /// Description: HPFMode general string
        /// Arguments  : __
        /// Return     : HPFModeのString
        /// </method>
        public static string HPFModeStringCheck(string highPassMode)
        {
            string ret;
            try
            {
                // Only the upper-case "ON" is rewritten to "On". Every other input, including
                // "off" and null, is returned as given.
                ret = highPassMode;
                if(ret == "On" || ret == "ON")
                {
                    ret="On";
                }
            }
            catch
            {
                ret = "Off";
            }

            return ret;
        }

        /// <method>
        /// Method name: GetOct3_VX55RTList
        /// Description: GetData
        /// Arguments  : __
        /// Return     : DataAdditionKind
        /// </method>
        public static DataAdditionKind[] GetOct3_VX55RTList(VibrationChannel ch)
        {
            DataAdditionKind[] result = null;

            // Only the exact X, Y and Z values have lists. Non, or a value combining axes, returns
            // null, so callers must check before iterating.
            switch (ch)
            {
                case VibrationChannel.X:
                    result = CommonConst.Oct3_VX55RTList_X;
                    break;

                case VibrationChannel.Y:
                    result = CommonConst.Oct3_VX55RTList_Y;
                    break;

                case VibrationChannel.Z:
                    result = CommonConst.Oct3_VX55RTList_Z;
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <method>
        /// Method name: dak2VCh
        /// Description: GetData
        /// Arguments  : __
        /// Return     : VibrationChannel
        /// </method>
        public static VibrationChannel dak2VCh(DataAdditionKind dak)
        {
            // A kind with no entry in the channel table returns Non.
            if (CommonConst.VX55RTCh.ContainsKey(dak))
            {
                return CommonConst.VX55RTCh[dak];
            }

            return VibrationChannel.Non;
        }

        /// <method>
        /// Method name: dak2band
        /// Description: GetData
        /// Arguments  : __
        /// Return     : VibrationChannel
        /// </method>
        public static DataAdditionKind dak2band(DataAdditionKind dak)
        {
            // A kind with no entry in the table returns NoData.
            if (CommonConst.VX55RTChDataKindXYZ2NoCh.ContainsKey(dak))
            {
                return CommonConst.VX55RTChDataKindXYZ2NoCh[dak];
            }

            return DataAdditionKind.NoData;
        }

        /// <method>
        /// Method name: IsNL43Series
        /// Description: GetData
        /// Arguments  : __
        /// Return     : bool
        /// </method>
        public static bool IsNL43Series(MachineType type)
        {
            // Exactly three types pass. The NX RT models are checked separately by IsNX43RT63RT.
            if (type == MachineType.NL43
                || type == MachineType.NL53
                || type == MachineType.NL63)
            {
                return true;
            }

            return false;
        }

        /// <method>
        /// Method name: IsNL42Series
        /// Description: GetData
        /// Arguments  : __
        /// Return     : bool
        /// </method>
        public static bool IsNL42Series(MachineType type)
        {
            // Seven types pass, including the A variants and TYPE1010.
            if (type == MachineType.NL42
                || type == MachineType.NL42A
                || type == MachineType.NL52
                || type == MachineType.NL52A
                || type == MachineType.NL62
                || type == MachineType.NL62A
                || type == MachineType.TYPE1010
                )
            {
                return true;
            }

            return false;
        }

        /// <method>
        /// Method name: IsNX43RT63RT
        /// Description: GetData
        /// Arguments  : __
        /// Return     : bool
        /// </method>
        public static bool IsNX43RT63RT(MachineType type)
        {
            // Only NX43RT and NX63RT pass.
            if (type == MachineType.NX43RT
                || type == MachineType.NX63RT
                )
            {
                return true;
            }

            return false;
        }

        /// <method>
        /// Method name: IsNX42RT62RT
        /// Description: GetData
        /// Arguments  : __
        /// Return     : bool
        /// </method>
        public static bool IsNX42RT62RT(MachineType type)
        {
            // Only NX42RT and NX62RT pass.
            if (type == MachineType.NX42RT
                || type == MachineType.NX62RT
                )
            {
                return true;
            }

            return false;
        }

        /// <method>
        /// Method name: IsDisableLowerFrequency
        /// Description: GetData
        /// Arguments  : __
        /// Return     : bool
        /// </method>
        public static bool IsDisableLowerFrequency(string freqWeight)
        {
            bool ret = false;
            // The match is exact and case-sensitive. "Z", "FLAT" and "Z(LPF100Hz)" all return
            // false.
            switch(freqWeight){
		        case "A":
		        case "C":
		        case "Z(HPF)":
                    ret= true;
		            break;
	        }
            return ret;
        }

        /// <method>
        /// Method name: HasIndex3
        /// Description: GetData
        /// Arguments  : MachineType
        /// Return     : true:index3,false:not indx3
        /// </method>
        public static bool HasIndex3(MachineType type)
        {
            // Fifteen types pass. None of them appears in HasIndex4's list, and types in neither
            // list, such as VM53A, return false from both.
            if (type == MachineType.NA28
                || type == MachineType.NA28SLM
                || type == MachineType.DA40Viewer
                || type == MachineType.SXA1RT
                || type == MachineType.NL42
                || type == MachineType.NL52
                || type == MachineType.NL62
                || type == MachineType.NL42A
                || type == MachineType.NL52A
                || type == MachineType.NL62A
                || type == MachineType.NX42RT
                || type == MachineType.NX62RT
                || type == MachineType.TYPE1010
                || type == MachineType.VM55      
                || type == MachineType.VX55RT)     
            {
                return true;
            }

            return false;
        }

        /// <method>
        /// Method name: HasIndex4
        /// Description: GetData
        /// Arguments  : MachineType
        /// Return     : true:index3,false:not indx3
        /// </method>
        public static bool HasIndex4(MachineType type)
        {
            // These are the same seven types as hasMarker4, but the two lists are separate, so
            // editing one does not change the other.
            if (type == MachineType.NL43
                || type == MachineType.NL53
                || type == MachineType.NL63
                || type == MachineType.NX43RT
                || type == MachineType.NX63RT
                || type == MachineType.VM57          // ..VM-57
                || type == MachineType.VX57RT)       // ..VX57RT
            {
                return true;
            }

            return false;
        }

        /// <method>
        /// Method name: hasMarker4
        /// Description: GetData
        /// Arguments  : MachineType
        /// Return     : true:index3,false:not indx3
        /// </method>
        public static bool hasMarker4(MachineType type)
        {
            // This repeats HasIndex4's list of seven types.
            if (type == MachineType.NL43
                || type == MachineType.NL53
                || type == MachineType.NL63
                || type == MachineType.NX43RT
                || type == MachineType.NX63RT
                || type == MachineType.VM57       // ..VM-57
                || type == MachineType.VX57RT)    // ..VX57RT
            {
                return true;
            }

            return false;
        }

        /// <method>
        /// Method name: hasLowFreq
        /// Description: GetData
        /// Arguments  : MachineType
        /// Return     : true:index3,false:not indx3
        /// </method>
        public static bool hasLowFreq(MachineType type)
        {
            // Five types pass: NL62, NL62A, NX62RT, NL63 and NX63RT.
            if (  type == MachineType.NL62
               || type == MachineType.NL62A
               || type == MachineType.NX62RT
               || type == MachineType.NL63
               || type == MachineType.NX63RT)

            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method are compiled only into builds that
        /// define DEBUG. In other builds the call and the evaluation of its arguments are removed.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugLog(string message)
        {
        }

        /// <summary>
        /// The same rule applies to this overload. The params array is only built where the call is
        /// compiled in.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugLog(string format, params object[] args)
        {
        }

        public static int CalcTimeToSeconds(CalcTime t)
        {
            int num = 0;
            // Any CalcTime value not listed, as well as Min1, gives 60 seconds.
            switch (t)
            {
                case CalcTime.Min1:  num = 60; break;
                case CalcTime.Min5: num = 300; break;
                case CalcTime.Min10: num = 600; break;
                case CalcTime.Min15: num = 900; break;
                case CalcTime.Min30: num = 1800; break;
                case CalcTime.Hour1: num = 3600; break;
                default: num = 60; break;

            }

            return num;
        }



        /// <summary>
        /// TAG_1100117 RT1のオクターブバンドのデータ?
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool IsRT1_Oct(DataAdditionKind kind)
        {
            // The bounds are inclusive and apply to the enum's underlying integer: 148–162, which
            // is 15 values. Inserting or reordering DataAdditionKind members near these numbers
            // changes which kinds are classified as RT1.
            const int kindRT1octBegin = 148;
            const int kindRT1octEnd = 162;

            if (kindRT1octBegin > (int)kind || (int)kind > kindRT1octEnd)
            {
                // 範囲外
                return false;
            }

            return true;
        }

        /// <summary>
        /// TAG_1100117 RT1の1/3オクターブバンドのデータ?
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool IsRT1_1_3(DataAdditionKind kind)
        {
            // The inclusive range 178–221 covers 44 values.
            const int kindRT1_1_3Begin = 178;
            const int kindRT1_1_3End = 221;

            if (kindRT1_1_3Begin > (int)kind || (int)kind > kindRT1_1_3End)
            {
                // 範囲外
                return false;
            }

            return true;
        }

        /// <summary>
        /// TAG_1100117 RT1のデータ?
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool IsRT1(DataAdditionKind kind)
        {
            // This is the union of 148–162 and 178–221. The gap 163–177 belongs to RT2, so the RT1
            // set is not one contiguous range.
            if (!IsRT1_1_3(kind) && !IsRT1_Oct(kind))
            {
                // 範囲外
                return false;
            }

            return true;
        }

        /// <summary>
        /// TAG_1100117 RT2のオクターブバンドのデータ?
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool IsRT2_Oct(DataAdditionKind kind)
        {
            // The inclusive range 163–177 (15 values) lies between the two RT1 ranges.
            const int kindRT2octBegin = 163;
            const int kindRT2octEnd = 177;

            if (kindRT2octBegin > (int)kind || (int)kind > kindRT2octEnd)
            {
                // 範囲外
                return false;
            }

            return true;
        }

        /// <summary>
        /// TAG_1100117 RT2の1/3オクターブバンドのデータ?
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool IsRT2_1_3(DataAdditionKind kind)
        {
            // The inclusive range 222–265 covers 44 values and follows directly after the RT1
            // third-octave range.
            const int kindRT2_1_3Begin = 222;
            const int kindRT2_1_3End = 265;

            if (kindRT2_1_3Begin > (int)kind || (int)kind > kindRT2_1_3End)
            {
                // 範囲外
                return false;
            }

            return true;
        }

        /// <summary>
        /// TAG_1100117 RT2のデータ?
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool IsRT2(DataAdditionKind kind)
        {
            // This is the union of 163–177 and 222–265.
            if (!IsRT2_1_3(kind) && !IsRT2_Oct(kind))
            {
                // 範囲外
                return false;
            }

            return true;
        }

        /// <summary>
        /// Obtains the information about the availability of the function.
        /// </summary>
        public static void HaspCheck()
        {
            // The flags are written into the instance returned by HaspInfo.Instance. Clear is
            // called before any bit is ORed in.
            HaspInfo haspInfo = HaspInfo.Instance();

            // リセットを入れないと上位アプリは機能状態を取得できないので追加
            haspInfo.Clear();

            // AS60基本機能
            var feature = Aladdin.HASP.HaspFeature.FromFeature(haspInfo.FeatureId[HaspState.AS60]);
            // Each feature follows the same sequence: build a Hasp from its FeatureId entry, log
            // in with the vendor code, OR the bit in on StatusOk, and log out in finally. Logout
            // also runs after a failed login, and its status overwrites status without being
            // checked. Login is outside the try, so if it throws, no Logout runs and the later
            // features are not checked.
            var hasp = new Aladdin.HASP.Hasp(feature);
            var status = hasp.Login(HaspCode.VendorCode.Code);
            try
            {
                if (status == Aladdin.HASP.HaspStatus.StatusOk)
                {
                    haspInfo.State |= HaspState.AS60;
                }
            }
            finally
            {
                status = hasp.Logout();
            }

            // Sound機能
            feature = Aladdin.HASP.HaspFeature.FromFeature(haspInfo.FeatureId[HaspState.Sound]);
            // The Sound feature repeats the sequence, reusing the feature, hasp and status
            // variables from the previous block.
            hasp = new Aladdin.HASP.Hasp(feature);
            status = hasp.Login(HaspCode.VendorCode.Code);
            try
            {
                if (status == Aladdin.HASP.HaspStatus.StatusOk)
                {
                    haspInfo.State |= HaspState.Sound;
                }
            }
            finally
            {
                status = hasp.Logout();
            }

            // AS60リアルタイム
            feature = Aladdin.HASP.HaspFeature.FromFeature(haspInfo.FeatureId[HaspState.AS60RT]);
            // The AS60RT bit follows the same login, set and logout order.
            hasp = new Aladdin.HASP.Hasp(feature);
            status = hasp.Login(HaspCode.VendorCode.Code);
            try
            {
                if (status == Aladdin.HASP.HaspStatus.StatusOk)
                {
                    haspInfo.State |= HaspState.AS60RT;
                }
            }
            finally
            {
                status = hasp.Logout();
            }

            // 振動VX-55RT
            feature = Aladdin.HASP.HaspFeature.FromFeature(haspInfo.FeatureId[HaspState.AS60VM]);
            // This is the last feature checked. After it, State holds the OR of every feature
            // whose login returned StatusOk during this call.
            hasp = new Aladdin.HASP.Hasp(feature);
            status = hasp.Login(HaspCode.VendorCode.Code);
            try
            {
                if (status == Aladdin.HASP.HaspStatus.StatusOk)
                {
                    haspInfo.State |= HaspState.AS60VM;
                }
            }
            finally
            {
                status = hasp.Logout();
            }
        }
    }
}
