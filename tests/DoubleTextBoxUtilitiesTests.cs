/*
 * Unit tests pin the expected behaviour of DoubleTextBoxUtilities. They cover formatting a value
 * to a number of decimal places, splitting text into whole and decimal parts, rebuilding a value
 * from those parts within a minimum and maximum, and stepping a value up or down. For Fabricate,
 * Increment and Decrement, a final true expects out-of-range results clamped to the range, and
 * false expects null.
 */
using System;
using System.Globalization;
using System.Threading;
using Alvotor.WPF.SpinTextBox;
using Xunit;

namespace Alvotor.WPF.Tests {
	public class DoubleTextBoxUtilitiesTests {
		[Fact]
		public void FormatRoundsToTheDecimalPlaces() {
			// 1.236 rounds up to 1.24 at two places, and 3.7 at zero places gives "4" with no
			// point.
			Assert.Equal("1.24", DoubleTextBoxUtilities.Format(1.236, 2));
			Assert.Equal("4", DoubleTextBoxUtilities.Format(3.7, 0));
		}

		[Fact]
		public void ParseSplitsTheTextAtThePointAndPadsTheDecimals() {
			double value;
			String whole, decimals;
			Assert.True(DoubleTextBoxUtilities.Parse("12.3", out value, out whole, out decimals, 2));
			Assert.Equal(12.3, value);
			Assert.Equal("12", whole);
			// The decimal part is padded with zeros to the requested two places, so "3" becomes
			// "30".
			Assert.Equal("30", decimals);
			// Without a point the whole text is the whole number.
			Assert.True(DoubleTextBoxUtilities.Parse("-7", out value, out whole, out decimals, 2));
			Assert.Equal(-7d, value);
			Assert.Equal("-7", whole);
			Assert.Equal("00", decimals);
		}

		[Fact]
		public void ParseFailsOnTextThatIsNotANumber() {
			double value;
			String whole, decimals;
			Assert.False(DoubleTextBoxUtilities.Parse("abc", out value, out whole, out decimals, 1));
			// A failed parse is expected to leave the value at 0 and, with one decimal place, the
			// decimals at "0".
			Assert.Equal(0d, value);
			Assert.Equal("0", decimals);
			// A negative number of decimal places is expected to throw rather than return false.
			Assert.Throws<ArgumentException>(() => DoubleTextBoxUtilities.Parse("1", out value, out whole, out decimals, -1));
		}

		[Fact]
		public void ParseAndFabricateUseTheCultureDecimalSeparator() {
			var culture = Thread.CurrentThread.CurrentCulture;
			// German culture uses a comma as the decimal separator; the finally block restores the
			// thread's culture so later tests run under the old one.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try {
				double value;
				String whole, decimals;
				Assert.True(DoubleTextBoxUtilities.Parse("5,25", out value, out whole, out decimals, 2));
				Assert.Equal("5", whole);
				Assert.Equal("25", decimals);
				Assert.Equal(5.25, DoubleTextBoxUtilities.Fabricate(whole, decimals, 0, 100, false));
			}
			finally {
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void FabricateMergesThePartsInsideTheRange() {
			Assert.Equal(12.5, DoubleTextBoxUtilities.Fabricate("12", "5", 0, 100, false));
			// An empty whole part counts as zero, so "" and "5" give 0.5.
			Assert.Equal(0.5, DoubleTextBoxUtilities.Fabricate("", "5", 0, 100, false));
		}

		[Fact]
		public void FabricateOutsideTheRangeClampsOrGivesNull() {
			// 123 is above the maximum 100 and clamps down to it, while -6 is below the minimum -5
			// and clamps up.
			Assert.Equal(100d, DoubleTextBoxUtilities.Fabricate("123", "0", 0, 100, true));
			Assert.Equal(-5d, DoubleTextBoxUtilities.Fabricate("-6", "", -5, 5, true));
			Assert.Null(DoubleTextBoxUtilities.Fabricate("123", "0", 0, 100, false));
		}

		[Fact]
		public void FabricateOnTextThatDoesNotParse() {
			// Unparsable whole text is expected to give 0 when 0 lies inside the range, and the
			// minimum 1 when 0 lies below it.
			Assert.Equal(0d, DoubleTextBoxUtilities.Fabricate("x", "0", -5, 5, true));
			Assert.Equal(1d, DoubleTextBoxUtilities.Fabricate("x", "0", 1, 5, true));
			Assert.Null(DoubleTextBoxUtilities.Fabricate("x", "0", -5, 5, false));
		}

		[Fact]
		public void IncrementAndDecrementClampToTheRange() {
			Assert.Equal(3.5, DoubleTextBoxUtilities.Increment(1, 2.5, 0, 10, true));
			// 9 + 5 = 14 passes the maximum 10, giving 10 with clamping and null without.
			Assert.Equal(10d, DoubleTextBoxUtilities.Increment(9, 5, 0, 10, true));
			Assert.Null(DoubleTextBoxUtilities.Increment(9, 5, 0, 10, false));
			// The step may be a long or a float as well as a double; 1 - 5 = -4 clamps to the
			// minimum 0.
			Assert.Equal(0d, DoubleTextBoxUtilities.Decrement(1, 5L, 0, 10, true));
			Assert.Null(DoubleTextBoxUtilities.Decrement(1, 5f, 0, 10, false));
		}

		[Fact]
		public void IncrementOfATypeItDoesNotTakeGivesNull() {
			// A decimal or string step is expected to give null even with clamping on.
			Assert.Null(DoubleTextBoxUtilities.Increment(1, 2m, 0, 10, true));
			Assert.Null(DoubleTextBoxUtilities.Decrement(1, "2", 0, 10, true));
		}
	}
}
