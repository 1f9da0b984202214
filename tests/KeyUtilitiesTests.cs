/*
 * Tests that KeyToString returns the typed digit for top-row and keypad keys, and "" for letters.
 */
using System.Windows.Input;
using Alvotor.WPF.SpinTextBox;
using Xunit;

namespace Alvotor.WPF.Tests {
	public class KeyUtilitiesTests {
		[Fact]
		public void KeyToStringGivesTheDigitTyped() {
			Assert.Equal("7", KeyUtilities.KeyToString(Key.D7, false));
			Assert.Equal("0", KeyUtilities.KeyToString(Key.NumPad0, false));
			// Keypad digits ignore shift, while shifted top-row digits give "".
			Assert.Equal("9", KeyUtilities.KeyToString(Key.NumPad9, true));
			Assert.Equal("", KeyUtilities.KeyToString(Key.D7, true));
			Assert.Equal("", KeyUtilities.KeyToString(Key.A, false));
		}
	}
}
