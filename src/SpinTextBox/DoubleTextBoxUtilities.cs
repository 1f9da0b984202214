using System;
using System.Globalization;
using Alvotor.Utilities.Extensions;
using System.Text;

namespace Alvotor.WPF.SpinTextBox {
	/// <summary>
	/// Various TextBox utility functions
	/// </summary>
	public static class DoubleTextBoxUtilities {

		/// <summary>
		/// Returns the proper string format when using the string.Format() 
		/// command when displaying numbers in a textbox.
		/// Can only be 0 or above.
		/// </summary>
		/// <param name="decimalPlaces"></param>
		/// <returns></returns>
		public static String OutputFormat(int decimalPlaces) {
			// Builds a composite format string such as "{0:0.00}" for two places, which rounds
			// rather than truncates.
			StringBuilder format = new StringBuilder("{0:0");

			//Process decimals
			if (decimalPlaces > 0) {
				format.Append(".");
				for (int a = 0; a < decimalPlaces; a++)
					format.Append("0");
			}

			format.Append("}");

			return format.ToString();
		}

		/// <summary>
		/// Convert the double to the proper format expected by the TextBox.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static String Format(double value, int decimalPlaces) {
			return String.Format(OutputFormat(decimalPlaces), value);
		}


		/// <summary>
		/// Parse a value from the text input.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="value"></param>
		/// <param name="wholeNumber"></param>
		/// <param name="decimalNumber"></param>
		/// <returns>True if parsing the value succeeded, false if there was an error with the input.</returns>
		public static bool Parse(String source, out double value, out String wholeNumber, out String decimalNumber, int decimalPlaces) {
			if (decimalPlaces < 0)
				throw new ArgumentException("decimal places must be zero or positive");

			// The out values are set up front so they hold defaults even when parsing fails.
			value = 0d;
			wholeNumber = "";
			decimalNumber = "";

			//Prepare to always have the same number of decimals.
			for (int a = 0; a < decimalPlaces; a++)
				decimalNumber += "0";

			bool success = false;
			// Parsing and the split below both use the current culture's decimal separator.
			if (Double.TryParse(source, out value))
				success = true;

			//We have some decimal places indicator
			int decimalPos = source.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			if (decimalPos >= 0) {
				//Make sure that the decimal always contains the correct amount of decimal placesS
				for (int a = 0; a < decimalPlaces; a++)
					source += "0";

				//Get the whole number (which might be empty)
				wholeNumber = source.SafeSubstring(0, decimalPos);
				//Get the decimal numbers
				decimalNumber = source.SafeSubstring(decimalPos + 1, decimalPlaces);
			}
			else {
				// With no point, the whole text, a minus sign included, counts as the whole part.
				wholeNumber = source;
			}

			return success;
		}


		/// <summary>
		/// Re-merge a string and a string into a new number
		/// </summary>
		/// <param name="wholePart"></param>
		/// <param name="decimalPart"></param>
		/// <param name="clamp"></param>
		/// <returns></returns>
		public static double? Fabricate(String wholePart, String decimalPart, double minValue, double maxValue, bool clamp) {
			// Empty parts read as zero, so "" and "5" give 0.5 and "5" and "" give 5.0.
			if (String.IsNullOrWhiteSpace(wholePart))
				wholePart = "0";
			if (String.IsNullOrWhiteSpace(decimalPart))
				decimalPart = "0";

			//Can we reparse the whole number?
			double result;
			if (double.TryParse(wholePart + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + decimalPart, out result)) {
				//Clamp the whole
				if (minValue < maxValue) {
					if (result < minValue) {
						if (clamp)
							return minValue;
						return null;
					}
					if (result > maxValue) {
						if (clamp)
							return maxValue;
						return null;
					}
				}

				return result;
			}

			//Error, no number, just send something back
			if (clamp) {
				// Text that cannot be parsed becomes zero if zero is in range, or MinValue
				// otherwise.
				if (minValue <= 0d && maxValue >= 0d)
					return 0d;
				else
					return minValue;
			}
			return null;
		}

		/// <summary>
		/// Convert a given value into the proper double.
		/// </summary>
		/// <param name="increment"></param>
		/// <returns></returns>
		public static double? ProcessIncrement(Object increment) {
			// Only these four boxed numeric types are accepted; a decimal, short or string gives
			// null.
			if (increment is Int32)
				return (Double)((Int32)increment);

			if (increment is Int64)
				return (Double)((Int64)increment);

			if (increment is float)
				return (Double)((float)increment);

			if (increment is Double)
				return (Double)increment;

			return null;
		}

		/// <summary>
		/// Increment the number and only the number (ignore everything else in this control)
		/// with the given amount.
		/// </summary>
		/// <param name="amount"></param>
		public static double? Increment(double value, Object amount, double minValue, double maxValue, bool clamp) {
			//Increment
			var procVal = ProcessIncrement(amount);
			// An increment of an unsupported type gives null, which callers write as no change.
			if (procVal == null)
				return null;
			var incAmount = (double)procVal;
			value += incAmount;

			//Validate our number
			if (minValue < maxValue) {
				if (value < minValue) {
					if (clamp)
						return minValue;
					return null;
				}
				if (value > maxValue) {
					if (clamp)
						return maxValue;
					return null;
				}
			}

			//Return the new result
			return value;
		}

		/// <summary>
		/// Decrement the number and only the number (ignore everything else in this control)
		/// by the given amount.
		/// </summary>
		/// <param name="amount"></param>
		public static double? Decrement(double value, Object amount, double minValue, double maxValue, bool clamp) {
			//Decrement
			var procVal = ProcessIncrement(amount);
			// An increment of an unsupported type gives null, which callers write as no change.
			if (procVal == null)
				return null;
			var decAmount = (double)procVal;
			value -= decAmount;

			//Validate our number
			if (minValue < maxValue) {
				if (value < minValue) {
					if (clamp)
						return minValue;
					return null;
				}
				if (value > maxValue) {
					if (clamp)
						return maxValue;
					return null;
				}
			}

			//Return the new result
			return value;
		}

	}
}
