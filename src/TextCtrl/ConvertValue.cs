/*
 * Converts between text and typed values for text input controls, chosen by a TextType plus a size
 * and scale. string_to_object checks text with CheckString.checkString and parses it into DateTime
 * or decimal, object_to_string writes such values back as plain text, and string_to_formatstring
 * chains the parse with display formatting that can add digit grouping. Null, empty or rejected
 * text gives null on the parse side, and string_to_formatstring then returns the input text
 * unchanged.
 */
using System;

namespace Jalvenor.TextCtrl
{
   /// <summary>
   /// 型の種類
   /// </summary>
   public enum TextType
   {
      /// <summary>
      /// NUMERIC starts at 1, so STRING is 2, DATE 3 and TIME 4; no member has the value 0.
      /// </summary>
      NUMERIC = 1      // 数値
      ,STRING           // 文字列
      ,DATE             // 年月日
      ,TIME             // 時分秒
   }


   /// <summary>
   /// 型を換算するクラス
   /// </summary>
   public abstract class ConvertValue
   {
      #region 文字列からオブジェクトに変換

      public static object string_to_object(string text, TextType type, int size, int scale)
      {
         if (text == null) { return null; }
         if (text.Length == 0) { return null; }
         if (!CheckString.checkString(text, type, size, scale, null, null))
         {
            return null;
         }
         // Starts as the raw text, so STRING and any unmatched type value return the text itself.
         object value = text;
         if (type == TextType.DATE)
         {
            value = string_to_object_date(text);
         }
         else if (type == TextType.TIME)
         {
            value = string_to_object_time(text);
         }
         else if (type == TextType.NUMERIC)
         {
            value = string_to_object_numeric(text, size, scale);
         }
         return value;
      }

      private static object string_to_object_date(string text)
      {
         // A new DateTimeFormatInfo has invariant settings with '/' as its date separator, and "D"
         // selects the LongDatePattern set here, so a four-digit year, month and day with or
         // without leading zeros are accepted; other input makes ParseExact throw FormatException.
         System.Globalization.DateTimeFormatInfo dtinfo = new System.Globalization.DateTimeFormatInfo();
         dtinfo.LongDatePattern = "yyyy/M/d";
         return DateTime.ParseExact(text, "D", dtinfo);
      }

      private static object string_to_object_time(string text)
      {
         // "t" selects ShortTimePattern "H:m", so both 9:5 and 09:05 parse as 24-hour times; with
         // no date in the text, the result carries the current date.
         System.Globalization.DateTimeFormatInfo dtinfo = new System.Globalization.DateTimeFormatInfo();
         dtinfo.ShortTimePattern = "H:m";
         return DateTime.ParseExact(text, "t", dtinfo);
      }


      private static object string_to_object_numeric(string text, int size, int scale)
      {
         object value = null;
         // Both branches return decimal, so the result type never depends on scale;
         // Convert.ToDecimal reads the text using the current culture.
         if (scale > 0)
         {
            value = Convert.ToDecimal(text);
         }
         else
         {
            value = Convert.ToDecimal(text);
         }
         return value;
      }

      #endregion


      #region オブジェクトから文字列に変換

      public static string object_to_string(Object value, TextType type, int size, int scale)
      {
         string text = null;
         if (value != null)
         {
            // A type value outside the four members leaves text null.
            switch (type)
            {
               case TextType.DATE:
                  text = object_to_string_date(value);
                  break;
               case TextType.TIME:
                  text = object_to_string_time(value);
                  break;
               case TextType.NUMERIC:
                  text = object_to_string_numeric(value, size, scale);
                  break;
               case TextType.STRING:
                  text = object_to_string_string(value);
                  break;
            }
         }
         return text;
      }


      private static string object_to_string_string(Object value)
      {
         // The string, date and time writers check the exact runtime type and throw a plain
         // Exception instead of converting.
         if (value.GetType() != Type.GetType("System.String"))
         {
            throw new Exception("型が正しくありません");
         }
         string text = value.ToString();
         return text;
      }

      private static string object_to_string_date(Object value)
      {
         if (value.GetType() != Type.GetType("System.DateTime"))
         {
            throw new Exception("型が正しくありません");
         }
         DateTime dt = (DateTime)value;
         // Month and day are zero-padded, and '/' in a custom format is replaced by the current
         // culture's date separator.
         string text = dt.ToString("yyyy/MM/dd");
         return text;
      }

      private static string object_to_string_time(Object value)
      {
         if (value.GetType() != Type.GetType("System.DateTime"))
         {
            throw new Exception("型が正しくありません");
         }
         DateTime dt = (DateTime)value;
         // HH gives a zero-padded 24-hour hour.
         string text = dt.ToString("HH:mm");
         return text;
      }

      private static string object_to_string_numeric(Object value, int size, int scale)
      {
         string str = null;
         // Unlike the date and time writers, this accepts any value Convert.ToDecimal can convert,
         // so a double or an int works too.
         decimal input_value = Convert.ToDecimal(value);
         if (scale > 0)
         {
            string dec = "";
            dec = dec.PadRight(scale, '0');
            // For scale 2 this builds "0.00;-0.00;0.00" with positive, negative and zero sections,
            // so 3.456 becomes "3.46" and zero becomes "0.00".
            string fm = string.Format("0.{0};-0.{0};0.{0}", dec);
            str = input_value.ToString(fm);
         }
         else
         {
            // With no decimals, 12.4 becomes "12".
            str = input_value.ToString("0");
         }
         return str;
      }

      private static string object_to_string_numeric_double(Object value, int size, int scale)
      {
         // Builds the same format as the decimal writer but requires an exact double.
         if (value.GetType() != Type.GetType("System.Double"))
         {
            throw new Exception("型が正しくありません");
         }
         string dec = "";
         dec = dec.PadRight(scale, '0');
         string fm = string.Format("0.{0};-0.{0};0.{0}", dec);

         double dbl = (double)value;
         string text = dbl.ToString(fm);
         return text;
      }

      private static string object_to_string_numeric_int(Object value, int size, int scale)
      {
         // Requires an exact Int32 and ignores size and scale.
         if (value.GetType() != Type.GetType("System.Int32"))
         {
            throw new Exception("型が正しくありません");
         }
         int x = (int)value;
         string text = x.ToString();
         return text;
      }
      #endregion


      #region 文字列から書式付き文字列に変換 

      public static string string_to_formatstring(string text, TextType type, int size, int scale, bool canma)
      {
         // The input text is the fallback, so text that fails to parse is returned exactly as
         // typed.
         string str = text;
         object value = string_to_object(text, type, size, scale);
         if (value != null)
         {
            switch (type)
            {
               case TextType.DATE:
                  str = object_to_formatstring_date(value);
                  break;
               case TextType.TIME:
                  str = object_to_formatstring_time(value);
                  break;
               case TextType.NUMERIC:
                  str = object_to_formatstring_numeric(value, size, scale, canma);
                  break;
               case TextType.STRING:
                  str = object_to_string_string(value);
                  break;
            }
         }
         return str;
      }


      private static string object_to_formatstring_string(Object value)
      {
         string str = value.ToString();
         return str;
      }

      private static string object_to_formatstring_date(Object value)
      {
         DateTime dt = (DateTime)value;
         string str = dt.ToString("yyyy/MM/dd");
         return str;
      }

      private static string object_to_formatstring_time(Object value)
      {
         DateTime dt = (DateTime)value;
         string str = dt.ToString("HH:mm");
         return str;
      }

      private static string object_to_formatstring_numeric(Object value, int size, int scale, bool canma)
      {
         string str = null;
         if (scale > 0)
         {
            // Scale chooses the path: above 0, the value is formatted as a double with that many
            // decimals; otherwise it is formatted as an Int32 with none.
            str = object_to_formatstring_numeric_double(value, size, scale, canma);
         }
         else
         {
            str = object_to_formatstring_numeric_int(value, size, scale, canma);
         }
         return str;
      }

      private static string object_to_formatstring_numeric_double(Object value, int size, int scale, bool canma)
      {
         string dec_column = "";
         dec_column = dec_column.PadRight(scale, '0');

         string fm = null;
         if (canma == true)
         {
            // With canma, 1234567 at scale 2 becomes "1,234,567.00"; the ',' and '.' are replaced
            // by the current culture's group and decimal symbols.
            fm = string.Format("#,##0.{0};-#,##0.{0};0.{0}", dec_column); ;
         }
         else
         {
            fm = string.Format("0.{0};-0.{0};0.{0}", dec_column); ;
         }
         // The parsed decimal becomes a double here, which keeps only about 15 significant digits.
         double dbl = Convert.ToDouble(value);
         string text = dbl.ToString(fm);
         return text;
      }

      private static string object_to_formatstring_numeric_int(Object value, int size, int scale, bool canma)
      {
         string fm = null;
         if (canma == true)
         {
            fm = string.Format("#,##0;-#,##0;0");
         }
         else
         {
            fm = string.Format("0;-0;0");
         }

         // Convert.ToInt32 rounds to the nearest integer, with halves going to even, and throws
         // OverflowException outside the Int32 range.
         int x = Convert.ToInt32(value);
         string text = x.ToString(fm);
         return text;
      }
      #endregion
   }
}
