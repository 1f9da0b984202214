using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Alvotor.WPF.SpinButton {
	/// <summary>
	/// Provides the 'Spin' or 'Increment/Decrement' functionality on a button.
	/// </summary>
	/// <remarks>
	/// The spinner button can control more than one target.
	/// Please note that any instance of this class can control at most one instance
	/// of the same controls. That is, only one instance can control a NumericUpDown,
	/// only one instance can control a DoubleTextBox, etc.
	/// </remarks>
	public class SpinButtonFunctionality : ArrowButtonFunctionality, IDisposable {

		private RoutedEventHandler _handleClick;
		/// <summary>
		/// A boxed Int32 by default, one of the types ProcessIncrement accepts.
		/// </summary>
		private Object _increment = 1;

		#region "Properties"
		/// <summary>
		/// Get or set the value that is added to the target when the
		/// button is clicked.
		/// </summary>
		public Object Increment {
			get { return _increment; }
			set { _increment = value; }
		}

		/// <summary>
		/// Add a target to control with the button.
		/// </summary>
		/// <param name="target"></param>
		public void AddTarget(ISpinnerIncDec target) {
			lock (_spinTargets) {
				// Dictionary.Add throws on a duplicate, so one target cannot be added twice to the
				// same button.
				_spinTargets.Add(target, target);
			}
		}
		/// <summary>
		/// Remove a target from controling with the button.
		/// </summary>
		/// <param name="target"></param>
		public void RemoveTarget(ISpinnerIncDec target) {
			lock (_spinTargets) {
				_spinTargets.Remove(target);
			}
		}
		/// <summary>
		/// Used as a set; the value repeats the key.
		/// </summary>
		private Dictionary<ISpinnerIncDec, ISpinnerIncDec> _spinTargets = new Dictionary<ISpinnerIncDec, ISpinnerIncDec>();
		#endregion


		/// <summary>
		/// Create an instance of the functionality that will be associated with
		/// the given button.
		/// </summary>
		/// <param name="button">
		/// The base component which this functionality will manage.
		/// </param>
		/// <param name="direction">
		/// The direction of the arrow that this button will draw.
		/// </param>
		/// <param name="target">
		/// If not null, the target to control with the button.
		/// </param>
		public SpinButtonFunctionality(ButtonBase button, SpinDirection direction, ISpinnerIncDec target = null)
			: base(button, direction) {

			//Subscribe for the button click event so that we can process it.
			_handleClick = new RoutedEventHandler(button_Click);
			// The handler is kept in a field so Dispose can remove the same delegate.
			button.Click += _handleClick;

			if (target != null)
				AddTarget(target);
		}

		/// <summary>
		/// Unsubscribe for button click events.
		/// </summary>
		new public void Dispose() {
			//Remove our event handler
			if (this.Control != null && _handleClick != null)
				this.Control.Click -= _handleClick;

			lock (_spinTargets) {
				// Targets are cleared before base.Dispose, which sets Control to null.
				_spinTargets.Clear();
			}

			base.Dispose();
		}

		#region "Event Handlers"

		/// <summary>
		/// The button was clicked, increment or decrement the target.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Click(object sender, RoutedEventArgs e) {
			// The lock is held while targets run, so a target that adds or removes targets from
			// its own handler makes the loop throw.
			lock (_spinTargets) {
				//Increment all targets
				foreach (var target in _spinTargets.Keys) {
					// Any direction other than Up or Down does nothing.
					if (this.Direction == SpinDirection.Up)
						target.Increment(this.Increment);
					if (this.Direction == SpinDirection.Down)
						target.Decrement(this.Increment);
				}
			}
		}
		#endregion
	}
}
