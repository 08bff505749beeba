/*
 * Checks typed text against a kind of content: a date as year/month/day, a time as hour:minute, a
 * number limited by digit count, decimal places and optional bounds, or any string. Each check
 * first tests a regular expression for the shape and then parses the text, so a value must pass
 * both. Parse errors are caught and become false. value runs the same check without bounds; when
 * it passes, it converts the text to a DateTime, double or int, and otherwise hands the text back.
 * The single-character tests are independent helpers.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Jalvenor.TextCtrl
{
    /// <summary>
    /// 改良版
    /// テキストボックス(文字列チェック)
    /// クラス
    /// </summary>
    public abstract class CheckString
    {
        #region 文字列チェック
        //-----------------------------------------
        // 文字列チェック
        //-----------------------------------------
        /// <summary>
        /// 文字列チェック
        /// </summary>
        /// <param name="text">テキスト</param>
        /// <param name="type">チェック種別</param>
        /// <param name="size">桁数</param>
        /// <param name="scale">小数点以下桁数</param>
        /// <param name="szmax">数値最大値</param>
        /// <param name="szmin">数値最小値</param>
        /// <returns>
        /// true: 有効な文字
        /// false:無効な文字
        /// </returns>
        public static bool checkString(
            string text,
            TextType type,
            int size, 
            int scale,
            string szmax,
            string szmin)
        {
            bool blRtn = false;
            // Any TextType without a case returns false, while STRING accepts every text with no
            // check.
            switch (type)
            {
                case TextType.DATE:	    //日付
                    {
                        blRtn = checkString_date(text);
                    }
                    break;
                case TextType.TIME:		//時間
                    {                       
                        blRtn = checkString_time(text);
                    }
                    break;
                case TextType.NUMERIC:	//数値
                    {
                        blRtn = checkString_numeric(text, size, scale, szmax, szmin);
                    }
                    break;
                case TextType.STRING:	//文字列
                    {
                        blRtn = true;
                    }
                    break;
                default:
                    break;
            }
            return blRtn;
        }

        //-----------------------------------------
        // 文字列チェック(日付)
        //-----------------------------------------
        private static bool checkString_date(
            string text)
        {
            //正規表現チェック
            string regular_expression_str
                = get_regular_expression_str_date();

            bool blRtn;
            // Null text makes Regex.IsMatch throw ArgumentNullException before the try block is
            // reached.
            blRtn = Regex.IsMatch(text, regular_expression_str);
            if (blRtn)
            {
                //DateTime型のParseExactで変換可能チェック
                DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                // The "D" standard format resolves to this LongDatePattern, so ParseExact demands
                // year/month/day with a one- or two-digit month and day. The regex admits
                // impossible values such as month 13, or day 30 of month 2, and ParseExact rejects
                // those.
                dtfi.LongDatePattern = "yyyy/M/d";
                try
                {
                    DateTime dt = DateTime.ParseExact(text, "D", dtfi);
                }
                catch (Exception)
                {
                    blRtn =  false;;
                }
            }
            return blRtn;
        }

        //-----------------------------------------
        // 文字列チェック(時間)
        //-----------------------------------------
        private static bool checkString_time(
            string text)
        {
            //正規表現チェック
            string regular_expression_str
                = get_regular_expression_str_time();

            bool blRtn;
            blRtn = Regex.IsMatch(text, regular_expression_str);
            if (blRtn)
            {
                //DateTime型のParseExactで変換可能チェック
                DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                // Through the "t" format this accepts H:m, so 9:5 and 23:59 pass. 24:00 and 7:60
                // match the regex but fail here.
                dtfi.ShortTimePattern = "H:m";
                try
                {
                    DateTime dt = DateTime.ParseExact(text, "t", dtfi);
                }
                catch (Exception)
                {
                    blRtn = false; ;
                }
            }
            return blRtn;
        }

        //-----------------------------------------
        // 文字列チェック(数値)
        //-----------------------------------------
        private static bool checkString_numeric(
            string text,
            int size,
            int scale,
            string szmax,
            string szmin)
        {
            //正規表現チェック
            string regular_expression_str
                = get_regular_expression_str_numeric(size, scale);

            bool blRtn;
            blRtn = Regex.IsMatch(text, regular_expression_str);
            if (blRtn)
            {
                try
                {
                    Decimal dcl;
                    // The regex lets a lone "-" through, as a sign followed by zero digits.
                    // Convert.ToDecimal then throws and the catch returns false. A bound string
                    // that is not a number also ends up in the catch.
                    dcl = Convert.ToDecimal(text);

                    // A null bound means no limit on that side. Both limits are inclusive, and the
                    // minimum is checked only if the maximum passed.
                    if (szmax != null)
                    {
                        Decimal dcMax;
                        dcMax = Convert.ToDecimal(szmax);
                        blRtn = dcl <= dcMax;
                    }
                    if (szmin != null)
                    {
                        if (blRtn)
                        {
                            Decimal dcMin;
                            dcMin = Convert.ToDecimal(szmin);
                            blRtn = dcl >= dcMin;
                        }
                    }
                }
                catch (Exception)
                {
                    blRtn = false;
                }
            }
            return blRtn;
        }

        //-----------------------------------------
        // 日付用正規表現取得
        //-----------------------------------------
        private static string get_regular_expression_str_date()
        {
            return "^\\d{4}/\\d{1,2}/\\d{1,2}$";
        }

        //-----------------------------------------
        // 時刻用正規表現取得
        //-----------------------------------------
        private static string get_regular_expression_str_time()
        {
            return "^\\d{1,2}:\\d{1,2}$";
        }

        //-----------------------------------------
        // 数値用正規表現取得
        //-----------------------------------------
        private static string get_regular_expression_str_numeric(
            int size,
            int scale)
        {
            string ret = null;
            // size counts every character, including the sign and the dot. Size 6 with scale 2
            // gives ^[-\d]\d{0,2}(\.\d{1,2})?$, so 123.45 and -12.5 pass but 1234 fails. Size 4
            // with no scale gives ^[-\d]\d{0,3}$, which accepts 9999 or -999 and never a dot. With
            // a scale, size must be at least scale + 2, or the upper quantifier is negative and
            // the pattern is invalid.
            if (scale > 0)
            {
                // 小数あり
                ret = string.Format(@"^[-\d]\d{{{0},{1}}}(\.\d{{{2},{3}}})?$",
                    0,
                    size - scale - 2,   // 第一(.前面)桁から小数点(.)と第一(.前面)桁
                    1,
                    scale               // 第二(.後面)桁
                );
            }
            else
            {
                // 小数なし
                ret = string.Format(@"^[-\d]\d{{{0},{1}}}$",
                    0,
                    size - 1            // 第一(.前面)桁から
                );
            }

            return ret;
        }
        #endregion 文字列チェック

        #region チェック
        // 判定
        // 0-9 \d
        // - 
        // .
        //-----------------------------
        //判定処理
        //-----------------------------
        public static bool is_colon(char c)
        {
            //-----------------
            //":"判定
            //-----------------
            return c.CompareTo(':') == 0;
        }

        /// <summary>
        /// Compares the UTF-16 code, so only the ASCII digits 0 to 9 count. The \d in the patterns
        /// above also matches other Unicode digits.
        /// </summary>
        public static bool is_number(char c)
        {
            //-----------------
            //数字判定
            //-----------------
            //0から9であると判定
            int num = System.Convert.ToInt32(c);
            int no0 = System.Convert.ToInt32('0');
            int no9 = System.Convert.ToInt32('9');
            return num >= no0 && num <= no9;
        }
        public static bool is_minus(char c)
        {
            //-----------------
            //"-"判定
            //-----------------
            return c.CompareTo('-') == 0;
        }
        public static bool is_period(char c)
        {
            //-----------------
            //"."判定
            //-----------------
            return c.CompareTo('.') == 0;
        }
        public static bool is_slash(char c)
        {
            //-----------------
            //"/"判定
            //-----------------
            return c.CompareTo('/') == 0;
        }

        #endregion 

        /// <summary>
        /// Validates without min and max. On failure, and always for STRING, the original string is
        /// returned, so callers must check the runtime type of the result.
        /// </summary>
        public static object value(
            string text, 
            TextType type, 
            int size,
            int scale)
        {
            object ret = text;
            if (checkString(text, type, size, scale, null, null))
            {
                if (type == TextType.DATE)
                {
                    DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                    dtfi.LongDatePattern = "yyyy/M/d";
                    ret = DateTime.ParseExact(text, "D", dtfi);
                }
                else if(type == TextType.TIME)
                {
                    DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                    dtfi.ShortTimePattern = "H:m";
                    // The pattern has no date part, so ParseExact fills in the current date and
                    // only the time of day in the result is meaningful.
                    ret = DateTime.ParseExact(text, "t", dtfi);
                }
                else if(type == TextType.NUMERIC)
                {
                    if (scale > 0)
                    {
                        ret = Convert.ToDouble(text);
                    }
                    else
                    {
                        // No bounds were checked, so with a size of 10 or more an integer beyond
                        // the Int32 range can reach this line and throw OverflowException.
                        ret = Convert.ToInt32(text);
                    }
                }
            }
            return ret;
        }
    }
}
