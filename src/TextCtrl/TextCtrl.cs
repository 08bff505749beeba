/*
 * Decides what a text box of a given TextType lets in, for pasted text and for single key presses.
 * The two classes return opposite senses. checkPaste returns true when the text may be pasted,
 * while check_OnKeyDown returns true when the key is outside the allowed set. TIME allows digits
 * and colons, DATE allows digits and slashes, and NUMERIC allows digits, minus and period. STRING
 * allows any paste and, when editable, any key.
 */
namespace Jalvenor.TextCtrl
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// CheckPaste_canPaste
	/// </summary>
	public abstract class CheckPaste {
		/// <summary>
		/// checkPaste
		/// Textbox貼り付けの制限
		/// </summary>
		/// <returns></returns>
		public static bool checkPaste(TextType type, string text)
		{
			// A type not in the switch leaves this false, so the paste is refused.
			bool result = false;
			switch (type)
			{
				case TextType.TIME:
					result = check_paste_string_TIME(text);
					break;
				case TextType.DATE:
					result = check_paste_string_DATE(text);
					break;
				case TextType.NUMERIC:
					result = check_paste_string_NUMERIC(text);
					break;
				case TextType.STRING:
					result = true;
					break;
			}
			return result;
		}

		private static bool check_paste_string_TIME(string text)
		{
			char[] chars;
			chars = text.ToCharArray();
			// An empty string passes, since the loop never runs. Only each character's kind is
			// checked, not the order or count of separators.
			for (int i = 0; i < chars.Length; i++)
			{
				if ((!CheckString.is_colon(chars[i])) && (!CheckString.is_number(chars[i])))
					return false;
			}
			return true;
		}
		private static bool check_paste_string_DATE(string text)
		{
			char[] chars;
			chars = text.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				if ((!CheckString.is_slash(chars[i])) && (!CheckString.is_number(chars[i])))
					return false;
			}
			return true;
		}
		private static bool check_paste_string_NUMERIC(string text)
		{
			char[] chars;
			chars = text.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				if ((!CheckString.is_minus(chars[i])) && (!CheckString.is_period(chars[i])) && (!CheckString.is_number(chars[i])))
					return false;
			}
			return true;
		}
	}

	/// <summary>
	/// CheckKeyDown
	/// </summary>
	public abstract class CheckKeyDown {
		/// <summary>
		/// check_OnKeyDown
		/// Textboxキー入力の制限
		/// </summary>
		/// <returns></returns>
		public static bool check_OnKeyDown(bool editable, TextType type, KeyEventArgs e)
		{
			// Non-editable boxes block every key except the Left and Right arrows, so the caret
			// can still move.
			bool ret = false;
			if (!editable)
			{
				if (!is_arrow(e))
				{
					ret = true;
				}
			}
			else {
				switch (type)
				{
					case TextType.TIME:
						ret = check_OnKeyDown_TIME(e);
						break;
					case TextType.DATE:
						ret = check_OnKeyDown_DATE(e);
						break;
					case TextType.NUMERIC:
						ret = check_OnKeyDown_NUMERIC(e);
						break;
				}
			}
			return ret;
		}


		private static bool check_OnKeyDown_TIME(KeyEventArgs e)
		{
			bool ret = false;
			if ((!is_colon(e)) && (!is_erase(e)) && (!is_arrow(e)) && (!is_number(e)))
			{
				ret = true;
			}
			return ret;
		}
		private static bool check_OnKeyDown_DATE(KeyEventArgs e)
		{
			bool ret = false;
			Console.WriteLine(e.KeyCode.ToString());
			if ((!is_slash(e)) && (!is_erase(e)) && (!is_arrow(e)) && (!is_number(e)))
			{
				ret = true;
			}
			return ret;
		}
		private static bool check_OnKeyDown_NUMERIC(KeyEventArgs e)
		{
			bool ret = false;
			//中身は数値か？

			if (((e.KeyCode != Keys.C) && (e.KeyCode != Keys.X) && (e.KeyCode != Keys.V)) || (e.Modifiers != Keys.Control))
			{
				if ((!is_period(e)) && (!is_erase(e)) && (!is_arrow(e)) && (!is_minus(e)) && (!is_number(e)))
				{
					ret = true;
				}
			}
			return ret;
		}

		private static bool is_colon(KeyEventArgs e)
		{
			// The colon key (Oem1, 186) without Shift, as on a Japanese keyboard.
			return (e.KeyCode == Keys.Oem1 && !e.Shift);
		}
		private static bool is_number(KeyEventArgs e)
		{
			// Digits come from the top row or the number pad. Shift must be up, so shifted top-row
			// symbols are refused.
			return ((Keys.D0 <= e.KeyCode && e.KeyCode <= Keys.D9) || (Keys.NumPad0 <= e.KeyCode && e.KeyCode <= Keys.NumPad9)) && !e.Shift;
		}
		private static bool is_erase(KeyEventArgs e)
		{
			return (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete);
		}
		private static bool is_arrow(KeyEventArgs e)
		{
			// Only the horizontal arrows count; Up, Down, Home and End are outside every allowed
			// set.
			return (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left);
		}
		private static bool is_minus(KeyEventArgs e)
		{
			return (e.KeyCode == Keys.OemMinus && !e.Shift);
		}
		private static bool is_period(KeyEventArgs e)
		{
			return ((e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal) && !e.Shift);
		}
		private static bool is_slash(KeyEventArgs e)
		{
			// Divide is the number-pad slash, and OemQuestion is the main-keyboard slash key when
			// unshifted.
			return ((e.KeyCode == Keys.Divide || e.KeyCode == Keys.OemQuestion) && !e.Shift);
		}
	}
}
