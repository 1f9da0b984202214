namespace Alvotor.WPF.SpinButton {
	/// <summary>
	/// The direction a spin button points and steps its targets.
	/// </summary>
	public enum SpinDirection {
		Up,
		Down
	}
}
