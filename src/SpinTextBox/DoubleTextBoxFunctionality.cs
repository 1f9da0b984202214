using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvotor.Utilities.Extensions;
using Alvotor.WPF.SpinButton;

namespace Alvotor.WPF.SpinTextBox {
	/// <summary>
	/// Used to manage the key events of a TextBox that
	/// only handles pure number text with a decimal.
	/// The goal here is to limit numbers from within a range
	/// and, thus, we assume a negative sign.
	/// This class is specifically meant to work with XAML
	/// that is bound to a nullable double.
	/// </summary>
	public class DoubleTextBoxFunctionality : ISpinnerIncDec, IDisposable {
		private bool _isEnabled = true;
		/// <summary>
		/// Defaults to the float range rather than the double range, so an unset bound still
		/// formats and parses as an ordinary number.
		/// </summary>
		private double _minValue = Single.MinValue;
		private double _maxValue = Single.MaxValue;
		private int _decimalPlaces = 0;
		/// <summary>
		/// Held as an object and turned into a double by ProcessIncrement; a type other than Int32,
		/// Int64, float or double makes the up and down keys leave the value unchanged.
		/// </summary>
		private Object _incrementValue = 1;

		private KeyEventHandler _handlePreviewKeyDown;
		private Object _eventLocker = new Object();
		protected ValueChangedDelegate _onValueChanged;

		#region "Properties"

		/// <summary>
		/// Get the TextBox that is being managed.
		/// </summary>
		public TextBox Control { get; protected set; }

		/// <summary>
		/// Enable or disable the functionality.
		/// </summary>
		public bool IsEnabled {
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		/// <summary>
		/// Get or set the minimum value allowed by the TextBox.
		/// </summary>
		public double MinValue {
			get { return _minValue; }
			set {
				_minValue = value;
				// Pulling the value in only happens once the range is valid; while MinValue is not
				// below MaxValue the text is left as it is.
				if (this.MinValue < this.MaxValue) {
					if (this.Value < this.MinValue) {
						this.Value = this.MinValue;
					}
				}
			}
		}

		/// <summary>
		/// Get or set the maximum value allowed by the TextBox.
		/// </summary>
		public double MaxValue {
			get { return _maxValue; }
			set {
				_maxValue = value;
				// Pulling the value in only happens once the range is valid, so setting the bounds
				// in either order keeps the text until both make sense.
				if (this.MinValue < this.MaxValue) {
					if (this.Value > this.MaxValue) {
						this.Value = this.MaxValue;
					}
				}
			}
		}

		/// <summary>
		/// Get or set the number of decimal places allowed by the TextBox.
		/// This value must be zero or positive.
		/// </summary>
		public int DecimalPlaces {
			get { return _decimalPlaces; }
			set {
				_decimalPlaces = value;
				if (_decimalPlaces < 0)
					_decimalPlaces = 0;

				//Reformat the current value
				this.Value = this.Value;
			}
		}

		/// <summary>
		/// Get or set the increment value that will
		/// be used when using up/down keyboard commands.
		/// </summary>
		public Object IncrementValue {
			get { return _incrementValue; }
			set { _incrementValue = value; }
		}

		/// <summary>
		/// Get or set the value of the TextBox.
		/// This can return null if the TextBox value
		/// cannot be parsed as a double.
		/// This can be set to null.
		/// </summary>
		public double? Value {
			get {
				double parsedValue;
				// Parsing uses the current culture, so text that fails to parse reads as null
				// rather than throwing.
				if (Double.TryParse(Control.Text, out parsedValue))
					return parsedValue;

				return null;
			}
			set {
				//Don't set if we are disabled
				if (!this.IsEnabled)
					return;

				// A null value leaves the text as it was, and listeners are not told, which
				// SetTextBoxText relies on to only move the caret.
				if (value == null)
					return;
				Control.Text = DoubleTextBoxUtilities.Format(value.Value, this.DecimalPlaces);
				NotifyOnValueChanged(value);
			}
		}

		protected Object EventLocker {
			get {
				// Created on demand so the event accessors always have an object to lock on.
				if (_eventLocker == null)
					_eventLocker = new Object();
				return _eventLocker;
			}
		}


		/// <summary>
		/// Delegate that is used when the value of the TextBox
		/// changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="value"></param>
		public delegate void ValueChangedDelegate(Object sender, double? value);
		/// <summary>
		/// Event that is raised whenever the TextBox value changes.
		/// </summary>
		public event ValueChangedDelegate OnValueChanged {
			add { lock (EventLocker) { _onValueChanged += value; } }
			remove {
				lock (EventLocker) {
					// Removing a null handler clears every subscriber at once, not just one.
					if (value == null) {
						_onValueChanged = null;
						return;
					}
					_onValueChanged -= value;
				}
			}
		}
		protected virtual void NotifyOnValueChanged(double? value) {
			ValueChangedDelegate handler;
			lock (EventLocker) {
				// The handler is copied under the lock and invoked outside it, so a handler may
				// add or remove subscribers without deadlocking.
				handler = _onValueChanged;
			}

			if (handler != null)
				handler(this, value);
		}


		#endregion

		#region "Constructor"

		/// <summary>
		/// Create an instance of the functionality that will
		/// manage the TextBox.
		/// There can be only one instance of this class per TextBox.
		/// </summary>
		/// <param name="textbox">The TextBox to manage.</param>
		public DoubleTextBoxFunctionality(TextBox textbox) {
			if (textbox == null)
				throw new ArgumentNullException("textbox");

			this.Control = textbox;
			_handlePreviewKeyDown = new KeyEventHandler(Control_PreviewKeyDown);
			this.Control.PreviewKeyDown += _handlePreviewKeyDown;
		}

		/// <summary>
		/// Unsubscribe for the TextBox events
		/// that are being used by this functionality.
		/// </summary>
		public void Dispose() {
			//Remove our event handler
			if (this.Control != null && _handlePreviewKeyDown != null)
				this.Control.PreviewKeyDown -= _handlePreviewKeyDown;

			this.Control = null;
		}

		#endregion

		#region "Helper Functions"

		private void Log(String message, Key? key = null) {
			if (key == null)
				Console.WriteLine(message);
			else
				Console.WriteLine(key.ToString() + " | " + message);
		}

		/// <summary>
		/// Set the text of the textbox to the proper value.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="caretindex"></param>
		private void SetTextBoxText(double? value, int caretindex) {
			// Setting the text resets the caret, so the caret and selection are put back only
			// after the value has been written.
			this.Value = value;

			if (caretindex < 0)
				caretindex = 0;
			Control.CaretIndex = caretindex;
			Control.SelectionStart = Control.CaretIndex;
			Control.SelectionLength = 0;
		}

		private void SetTextBoxText(double? value, int caretindex, int selstart, int sellength) {
			// The selection set here overrides the one cleared by the other overload, so the
			// caller's selection survives the new text.
			this.SetTextBoxText(value, caretindex);
			Control.SelectionStart = selstart;
			Control.SelectionLength = sellength;
		}

		#endregion

		#region Public Membets

		/// <summary>
		/// Increment the current value in the control with the given amount.
		/// </summary>
		/// <param name="value"></param>
		public void Increment(Object value) {
			//Parse the current value
			var newValue = this.Value;
			// Empty or unparsable text starts from MinValue on the first step instead of adding to
			// nothing.
			if (newValue == null) {
				//Default to min
				newValue = this.MinValue;
				//Set the textbox text and nothing else
				this.SetTextBoxText(newValue, 0);
				return;
			}

			//Increment by the given value, range are included, and clamping
			var returnValue = DoubleTextBoxUtilities.Increment(newValue.Value, value, this.MinValue, this.MaxValue, true);

			//Set the textbox text
			this.SetTextBoxText(returnValue, 0);
		}

		/// <summary>
		/// Decrement the current value in the control with the given amount.
		/// </summary>
		/// <param name="value"></param>
		public void Decrement(Object value) {
			//Parse the current value
			var newValue = this.Value;
			// Empty or unparsable text starts from MaxValue on the first step instead of
			// subtracting from nothing.
			if (newValue == null) {
				//Default to max
				newValue = this.MaxValue;
				//Set the textbox text and nothing else
				this.SetTextBoxText(newValue, 0);
				return;
			}

			//Decrement by the given value, range are included, and clamping
			var returnValue = DoubleTextBoxUtilities.Decrement(newValue.Value, value, this.MinValue, this.MaxValue, true);

			//Set the textbox text
			this.SetTextBoxText(returnValue, 0);
		}

		#endregion


		#region "Event Handlers"

		/// <summary>
		/// Handle the keydown event of the TextBox.
		/// This is used for the up/down/delete/backspace/negative numbers/decimal
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_PreviewKeyDown(object sender, KeyEventArgs e) {
			TextBox textbox = sender as TextBox;
			if (textbox == null)
				return;

			//The current position of the caret
			var currentPos = textbox.CaretIndex;
			var selPos = textbox.SelectionStart;
			var selChars = textbox.SelectionLength;

			//Get the double value of the textbox
			double currentValue = 0d;
			// This clamp has no lasting effect, because Parse below always overwrites
			// currentValue.
			if (currentValue < this.MinValue)
				currentValue = this.MinValue;

			//Parse the value
			String wholeNumber = "", decimalNumber = "";
			// A failed parse leaves currentValue at zero, so the branches below treat unreadable
			// text as zero.
			DoubleTextBoxUtilities.Parse(textbox.Text, out currentValue, out wholeNumber, out decimalNumber, this.DecimalPlaces);

			switch (e.Key) {
				case Key.Up:
					e.Handled = true;
					//Increment the value
					var incVal = DoubleTextBoxUtilities.Increment(currentValue, this.IncrementValue, this.MinValue, this.MaxValue, true);
					this.SetTextBoxText(incVal, currentPos, selPos, selChars);
					break;
				case Key.Down:
					e.Handled = true;
					//Decrement the value
					var decVal = DoubleTextBoxUtilities.Decrement(currentValue, this.IncrementValue, this.MinValue, this.MaxValue, true);
					this.SetTextBoxText(decVal, currentPos, selPos, selChars);
					break;
				case Key.Home:
					//Let first/home behavior to standard
					break;
				case Key.Left:
					//To left/right behavior to standard
					break;
				case Key.Right:
					//To left/right behavior to standard
					break;
				case Key.End:
					//Let last/end behavior to standard
					break;
				case Key.Tab:
					//Let tab behavior to standard
					break;
				case Key.Insert:
					//Let insert behavior to standard
					break;
				// The minus key toggles the sign of the whole value rather than inserting a
				// character.
				case Key.Subtract:
				case Key.OemMinus:
					e.Handled = true;

					//Don't do anything of main value is zero
					if (currentValue == 0d)
						break;

					//Allow overwritting the negative sign
					if (currentValue < 0d && currentPos == 0) {
						// With the caret before the minus sign of a negative value, the key just
						// steps over the sign.
						Console.WriteLine("Overtyping the minus sign");
						//Nothing to do, there is no change to the number, just move over one spot
						this.SetTextBoxText(null, currentPos + 1);
						break;
					}

					//Change the sign of the whole number, clamp to min/max
					Console.WriteLine("Changing sign of the value");
					// Negating may leave the range, for example 5 with MinValue 0, so the result
					// is clamped back in.
					double newValue = currentValue * -1d;
					if (newValue < this.MinValue)
						newValue = this.MinValue;
					if (newValue > this.MaxValue)
						newValue = this.MaxValue;
					// The caret moves one right when a sign is added and one left when it is
					// removed, so it stays on the same digit.
					var newCaretIndex = -1;
					if (currentValue > 0d)
						newCaretIndex = 1;
					this.SetTextBoxText(newValue, currentPos + newCaretIndex);
					break;
				// Any key not matched here is swallowed, so letters and symbols never reach the
				// text.
				default:
					//Every other key is processed (or swallowed) here
					e.Handled = true;

					//Work with the whole number
					var wholeNumLength = wholeNumber.Length;

					//The starting point of the decimals (one after
					//the decimalpointspot)
					var decimalStart = 0;
					//The length of the decimal part
					var decimalLength = 0;
					//We have decimal values
					if (this.DecimalPlaces > 0) {
						//We have decimals, the decimal portion starts one character
						//past the end of the whole number
						decimalStart = wholeNumLength + 1;
						//Get the length of the decimal portion
						decimalLength = decimalNumber.Length;
					}

					//We are currently somewhere in the whole number portion
					if (currentPos >= 0 && currentPos <= wholeNumLength) {
						// The caret is in the whole part, which includes the spot just before the
						// decimal point.
						switch (e.Key) {
							case Key.NumPad0:
							case Key.NumPad1:
							case Key.NumPad2:
							case Key.NumPad3:
							case Key.NumPad4:
							case Key.NumPad5:
							case Key.NumPad6:
							case Key.NumPad7:
							case Key.NumPad8:
							case Key.NumPad9:
							case Key.D0:
							case Key.D1:
							case Key.D2:
							case Key.D3:
							case Key.D4:
							case Key.D5:
							case Key.D6:
							case Key.D7:
							case Key.D8:
							case Key.D9:
								//Handled the numbers (write over or just inserting)
								e.Handled = true;

								//Work out the best way to handle our incoming number
								//but we clamp to our range

								//We're at the beginning of the number
								//and we currently HAVE no number
								if (String.IsNullOrWhiteSpace(wholeNumber)) {
									Log("Creating a new value", e.Key);
									var newnum = DoubleTextBoxUtilities.Fabricate(KeyUtilities.KeyToString(e.Key, false), decimalNumber, this.MinValue, this.MaxValue, true);
									if (newnum == null) {
										//This should NEVER happen because we've clamped
										Log("PartW: Because we clamped, this should NEVER happen!", e.Key);
										break;
									}
									//Set and move the caret
									this.SetTextBoxText(newnum, currentPos + 1);

									break;
								}

								//We're in the whole number, any number might
								//be leading zeroes
								int wholeNumberInteger;
								// A whole part of zero is replaced by the typed digit, so typing 7
								// into "0.00" gives "7.00" rather than "70.00".
								if (Int32.TryParse(wholeNumber, out wholeNumberInteger)) {
									//If we have a zero
									if (wholeNumberInteger == 0) {
										Log("Replacing zero with new value", e.Key);

										double? newnum = DoubleTextBoxUtilities.Fabricate(KeyUtilities.KeyToString(e.Key, false), decimalNumber, this.MinValue, this.MaxValue, true);
										if (newnum == null) {
											//This should NEVER happen because we've clamped
											Log("PartW: Because we clamped, this should NEVER happen!", e.Key);
											break;
										}
										//Set and move the caret
										this.SetTextBoxText(newnum, currentPos + 1);

										break;
									}
								}

								//Working with a negative digit
								if (currentValue < 0d && currentPos == 0) {
									// With the caret on the minus sign the digit replaces the sign
									// and the first digit; for "-12" typing 3 gives "32".
									Log("PartW: Replacing negative digit with new digit", e.Key);

									//Get the rest of the text that is in front of us
									String restOfWholeNumber = wholeNumber.SafeSubstring(currentPos + 2);

									//Fabricate the new number with it
									var newnum = DoubleTextBoxUtilities.Fabricate(KeyUtilities.KeyToString(e.Key, false) + restOfWholeNumber, decimalNumber, this.MinValue, this.MaxValue, true);
									if (newnum == null) {
										//This should NEVER happen because we've clamped
										Log("PartW: Because we clamped, this should NEVER happen!", e.Key);
										break;
									}
									//Set and move the caret
									this.SetTextBoxText(newnum, currentPos + 1);
									break;
								}

								//We're working with a number, we insert into it.
								String beforeWholePos = wholeNumber.SafeSubstring(0, currentPos);
								String afterWholePos = wholeNumber.SafeSubstring(currentPos);
								//Merge the insert and add back the decimals and try it.
								var insertResult = DoubleTextBoxUtilities.Fabricate(beforeWholePos + KeyUtilities.KeyToString(e.Key, false) + afterWholePos, decimalNumber, this.MinValue, this.MaxValue, false);
								if (insertResult == null) {
									// If inserting would leave the range, the digit replaces the
									// one under the caret instead; with MaxValue 99, typing 5
									// before the 2 in "12" gives "15".
									Log("PartW: Cannot insert into number, we'll try to overwrite!", e.Key);
									beforeWholePos = wholeNumber.SafeSubstring(0, currentPos);
									afterWholePos = wholeNumber.SafeSubstring(currentPos + 1);
									insertResult = DoubleTextBoxUtilities.Fabricate(beforeWholePos + KeyUtilities.KeyToString(e.Key, false) + afterWholePos, decimalNumber, this.MinValue, this.MaxValue, false);
									if (insertResult == null) {
										Log("PartW: Still can't edit number!", e.Key);
										break;
									}
								}

								//Set the final result and move the caret
								this.SetTextBoxText(insertResult, currentPos + 1);

								break;
							case Key.Delete:
								e.Handled = true;

								//Get the position before and after this character
								beforeWholePos = wholeNumber.SafeSubstring(0, currentPos);
								afterWholePos = wholeNumber.SafeSubstring(currentPos + 1);

								//The negative digits are not editable
								if (currentPos == 0 && currentValue < 0d) {
									//Don't remove the negative sign that does NOT have numbers
									//after it as it just becomes a zero
									var result = DoubleTextBoxUtilities.Fabricate(beforeWholePos + afterWholePos, decimalNumber, this.MinValue, this.MaxValue, false);
									if (result == null) {
										Log("PartW: Cannot delete minus sign", e.Key);
										break;
									}

									//Set it, stay put
									this.SetTextBoxText(result, currentPos);
									break;
								}

								//Get the remaining decimals plus the left over from the whole number after moving left
								String cascadeDecimals = decimalNumber.SafeSubstring(0, 1);
								//Get everything else
								String restDecimals = decimalNumber.SafeSubstring(1);

								//Try to fabricate with cascading decimals
								var delFirst = DoubleTextBoxUtilities.Fabricate(beforeWholePos + afterWholePos + cascadeDecimals, restDecimals, this.MinValue, this.MaxValue, false);
								if (delFirst == null) {
									//Let's try without cascaded decimals....
									Log("PartW: Cannot delete across decimal", e.Key);

									//Before and after with the same decimals.
									delFirst = DoubleTextBoxUtilities.Fabricate(beforeWholePos + afterWholePos, decimalNumber, this.MinValue, this.MaxValue, false);
									if (delFirst == null) {
										Log("PartW: Cannot delete number", e.Key);
										break;
									}
								}

								//Set it, stay put
								this.SetTextBoxText(delFirst, currentPos);

								break;
							case Key.Back:
								//Don't backup if we're at the beginning
								if (currentPos <= 0) {
									// At the start of the text Handled stays false, so the key is
									// left to the TextBox.
									Log("PartW: We're at the beginning", e.Key);
									break;
								}

								e.Handled = true;

								//Get the position before and after this character
								beforeWholePos = wholeNumber.SafeSubstring(0, currentPos - 1);
								afterWholePos = wholeNumber.SafeSubstring(currentPos);

								//The negative digits are not editable
								if (currentPos == 0 && currentValue < 0d) {
									//Don't remove the negative sign that does NOT have numbers
									//after it as it just becomes a zero
									var result = DoubleTextBoxUtilities.Fabricate(beforeWholePos + afterWholePos, decimalNumber, this.MinValue, this.MaxValue, false);
									if (result == null) {
										Log("PartW: Cannot backspace over minus sign", e.Key);
										break;
									}
									//Set it, stay put
									this.SetTextBoxText(result, currentPos);
									break;
								}

								//Get the remaining decimals plus the left over from the whole number after moving left
								cascadeDecimals = decimalNumber.SafeSubstring(0, 1);
								//Get everything else
								restDecimals = decimalNumber.SafeSubstring(1);

								//Try to fabricate with cascading decimals
								var backFirst = DoubleTextBoxUtilities.Fabricate(beforeWholePos + afterWholePos + cascadeDecimals, restDecimals, this.MinValue, this.MaxValue, false);
								if (backFirst == null) {
									//Let's try without cascaded decimals....
									Log("PartW: Cannot backspace across decimal", e.Key);

									//Before and after with the same decimals.
									backFirst = DoubleTextBoxUtilities.Fabricate(beforeWholePos + afterWholePos, decimalNumber, this.MinValue, this.MaxValue, false);
									if (backFirst == null) {
										Log("PartW: Cannot backspace over number", e.Key);
										break;
									}
								}

								//Set it, move left for backspace
								this.SetTextBoxText(backFirst, currentPos - 1);

								break;
							case Key.Decimal:
							case Key.OemPeriod:
								//No decimals allowed
								if (this.DecimalPlaces <= 0)
									break;

								//We're right before the decimal point, just move past it
								if (currentPos == wholeNumber.Length) {
									Log("PartW: Skipping past decimal", e.Key);
									this.SetTextBoxText(null, currentPos + 1);
									break;
								}

								//Cut the whole number at the caret and drop the decimals
								var reduced = DoubleTextBoxUtilities.Fabricate(wholeNumber.SafeSubstring(0, currentPos), "", this.MinValue, this.MaxValue, false);
								if (reduced == null) {
									Log("PartW: Cannot reduce number", e.Key);
									break;
								}

								//Set it and move past the decimal point
								this.SetTextBoxText(reduced, currentPos + 1);

								break;
							default:
								//Any other key is ignored
								break;
						}
						break;
					}

					//We are currently somewhere in the decimal portion
					if (currentPos >= decimalStart && currentPos <= decimalStart + decimalLength) {
						switch (e.Key) {
							case Key.NumPad0:
							case Key.NumPad1:
							case Key.NumPad2:
							case Key.NumPad3:
							case Key.NumPad4:
							case Key.NumPad5:
							case Key.NumPad6:
							case Key.NumPad7:
							case Key.NumPad8:
							case Key.NumPad9:
							case Key.D0:
							case Key.D1:
							case Key.D2:
							case Key.D3:
							case Key.D4:
							case Key.D5:
							case Key.D6:
							case Key.D7:
							case Key.D8:
							case Key.D9:
								//Handled the numbers (write over or just inserting)
								e.Handled = true;

								//Get the position before and after this character
								String beforeDecimalPos = decimalNumber.SafeSubstring(0, currentPos - decimalStart);
								// The typed digit always replaces the decimal under the caret, so
								// the decimals keep their length; Parse pads them with zeros.
								String afterDecimalPos = decimalNumber.SafeSubstring(currentPos - decimalStart + 1);

								//Merge the insert and add back the whole
								var insertResult = DoubleTextBoxUtilities.Fabricate(wholeNumber, beforeDecimalPos + KeyUtilities.KeyToString(e.Key, false) + afterDecimalPos, this.MinValue, this.MaxValue, false);
								if (insertResult == null) {
									Log("PartD: Cannot edit number", e.Key);
									break;
								}

								//Set the final result and move the caret and selection
								//past the digit that was typed
								this.SetTextBoxText(insertResult, currentPos + 1, selPos + 1, 0);

								break;

							case Key.Delete:
								e.Handled = true;

								//Get the position before and after this character
								beforeDecimalPos = decimalNumber.SafeSubstring(0, currentPos - decimalStart);
								afterDecimalPos = decimalNumber.SafeSubstring(currentPos - decimalStart + 1);

								var delResult = DoubleTextBoxUtilities.Fabricate(wholeNumber, beforeDecimalPos + afterDecimalPos, this.MinValue, this.MaxValue, false);
								if (delResult == null) {
									Log("PartD: Cannot delete number", e.Key);
									break;
								}

								//Remain in the same spot
								this.SetTextBoxText(delResult, currentPos);

								break;

							case Key.Back:
								//We are at the decimal point, move past it towards the left
								if (currentPos - decimalStart <= 0) {
									Log("PartD: Backspacing over period", e.Key);
									this.SetTextBoxText(null, currentPos - 1);

									break;
								}

								e.Handled = true;

								//Get the position before and after this character
								beforeDecimalPos = decimalNumber.SafeSubstring(0, (currentPos - 1) - decimalStart);
								afterDecimalPos = decimalNumber.SafeSubstring(currentPos - decimalStart);

								var backResult = DoubleTextBoxUtilities.Fabricate(wholeNumber, beforeDecimalPos + afterDecimalPos, this.MinValue, this.MaxValue, false);
								if (backResult == null) {
									Log("PartD: Cannot backspace over number", e.Key);
									break;
								}

								this.SetTextBoxText(backResult, currentPos - 1);

								break;
							case Key.Decimal:
							case Key.OemPeriod:
								//We're at a decimal and we've got some
								if (this.DecimalPlaces > 0) {
									Log("PartD: Cannot add second decimal", e.Key);
									e.Handled = true;
								}
								break;
							default:
								//Any other key is ignored
								break;
						}
						break;
					}

					break;
			}
		}

		#endregion

	}
}
