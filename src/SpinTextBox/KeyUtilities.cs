using System;
using System.Windows.Input;

namespace Alvotor.WPF.SpinTextBox {
	/// <summary>
	/// Keyboard helpers for the numeric TextBox.
	/// </summary>
	public static class KeyUtilities {

		/// <summary>
		/// The digit a key types, or "" for any other key. With shift the top-row
		/// keys D0-D9 type no digit.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="shift"></param>
		/// <returns></returns>
		public static String KeyToString(Key key, bool shift) {
			if (key >= Key.NumPad0 && key <= Key.NumPad9)
				return (key - Key.NumPad0).ToString();
			if (!shift && key >= Key.D0 && key <= Key.D9)
				return (key - Key.D0).ToString();
			return "";
		}
	}
}
