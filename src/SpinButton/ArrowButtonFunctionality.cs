using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Alvotor.WPF.SpinButton {
	/// <summary>
	/// Responsible for drawing an arrow on a Button Control in a particular
	/// direction.
	/// <remarks>
	/// It is meant to draw the proper colour on the button if enabled or disabled.
	/// </remarks>
	/// </summary>
	public class ArrowButtonFunctionality : IDisposable {

		/// <summary>
		/// The button we are working with.
		/// </summary>
		public ButtonBase Control { get; protected set; }

		private SpinDirection _direction;
		/// <summary>
		/// The direction of the arrow on the button.
		/// </summary>
		public SpinDirection Direction {
			get { return _direction; }
			// Setting the direction redraws the arrow in the colour for the button's current
			// enabled state.
			protected set {
				_direction = value;

				//Update the button image with the proper direction
				if (Control != null) {
					if (Control.IsEnabled)
						Control.Content = SpinButtonUtilities.Arrow(this.Direction, this.Size, this.ColorEnabled);
					else
						Control.Content = SpinButtonUtilities.Arrow(this.Direction, this.Size, this.ColorDisabled);
				}
			}
		}

		private int _size = 5;
		/// <summary>
		/// Get or set the size of the arrow.
		/// </summary>
		public int Size {
			get { return _size; }
			// Changing the size does not redraw; it takes effect at the next redraw.
			protected set {
				_size = value;
			}
		}

		private System.Windows.Media.Color _colorEnabled = System.Windows.Media.Colors.Black;
		/// <summary>
		/// Get or set the color of the arrow when enabled.
		/// </summary>
		public System.Windows.Media.Color ColorEnabled {
			get { return _colorEnabled; }
			protected set {
				_colorEnabled = value;
			}
		}

		private System.Windows.Media.Color _colorDisabled = System.Windows.Media.Colors.Gray;
		/// <summary>
		/// Get or set the color of the arrow when disabled.
		/// </summary>
		public System.Windows.Media.Color ColorDisabled {
			get { return _colorDisabled; }
			protected set {
				_colorDisabled = value;
			}
		}

		private DependencyPropertyChangedEventHandler _handleIsEnabledChanged;


		/// <summary>
		/// Create an instance of the functionality that will be responsible for
		/// managing the button.
		/// </summary>
		/// <param name="button"></param>
		/// <param name="direction"></param>
		public ArrowButtonFunctionality(ButtonBase button, SpinDirection direction) {
			if (button == null)
				throw new ArgumentNullException("button");

			//Set and draw the arrows in the control
			this.Control = button;
			// The first arrow is drawn with the default direction, then redrawn once Direction is
			// set below.
			if (this.Control.IsEnabled)
				this.Control.Content = SpinButtonUtilities.Arrow(this.Direction, this.Size, this.ColorEnabled);
			else
				this.Control.Content = SpinButtonUtilities.Arrow(this.Direction, this.Size, this.ColorDisabled);

			//Subscribe for the IsEnabled event so that we can update the enabled/disabled control
			_handleIsEnabledChanged = new DependencyPropertyChangedEventHandler(button_IsEnabledChanged);
			// The handler is kept in a field so Dispose can remove the same delegate.
			this.Control.IsEnabledChanged += _handleIsEnabledChanged;

			//Set the direction, will take care of drawing the arrow
			this.Direction = direction;
		}

		/// <summary>
		/// Clean up the object and unsubscribe.
		/// </summary>
		public void Dispose() {
			//Remove IsEnabled event handler
			if (this.Control != null && _handleIsEnabledChanged != null)
				this.Control.IsEnabledChanged -= _handleIsEnabledChanged;

			// Dropping the button stops the Direction setter from drawing after disposal.
			this.Control = null;
		}

		/// <summary>
		/// IsEnabled has changed in the given button.
		/// Take care of updating the control to the new enabled/disabled
		/// colours.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
			//Get the arrow button
			if (sender == null)
				return;
			// The sender is redrawn rather than Control, so this still works after Dispose clears
			// Control.
			ButtonBase btn = sender as ButtonBase;
			if (btn == null)
				return;

			//Redraw the arrow in the proper colour
			if (btn.IsEnabled)
				btn.Content = SpinButtonUtilities.Arrow(this.Direction, this.Size, this.ColorEnabled);
			else
				btn.Content = SpinButtonUtilities.Arrow(this.Direction, this.Size, this.ColorDisabled);
		}
	
	}
}
