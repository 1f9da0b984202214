using System;

namespace Alvotor.WPF.SpinButton {
	/// <summary>
	/// A target that a spin button steps up or down.
	/// </summary>
	public interface ISpinnerIncDec {
		/// <summary>
		/// Increase the target's value by the given amount.
		/// </summary>
		void Increment(Object value);

		/// <summary>
		/// Decrease the target's value by the given amount.
		/// </summary>
		void Decrement(Object value);
	}
}
