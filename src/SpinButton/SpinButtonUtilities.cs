using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Alvotor.WPF.SpinButton {
	/// <summary>
	/// Some utilities to help create our spin buttons.
	/// </summary>
	public static class SpinButtonUtilities {

		/// <summary>
		/// Create a Geometry object in the shape of a visual path that ends
		/// when reaching the original starting point of the shape.
		/// </summary>
		/// <param name="direction"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		private static StreamGeometry ArrowGeometry(SpinDirection direction, int size) {
			StreamGeometry geom = new StreamGeometry();
			// Any direction other than Up or Down gives an empty geometry.
			switch (direction) {
				case SpinDirection.Up:
					using (StreamGeometryContext ctxt = geom.Open()) {
						// A triangle twice as wide as it is tall; a size of 5 gives a shape 10 by
						// 5 with its tip at (5, 0).
						ctxt.BeginFigure(new Point(0, size), true, true);
						ctxt.LineTo(new Point(size, 0), true, true);
						ctxt.LineTo(new Point(size * 2, size), true, true);
						ctxt.LineTo(new Point(0, size), true, true);
					}
					break;

				case SpinDirection.Down:
					using (StreamGeometryContext ctxt = geom.Open()) {
						// The mirror of the up arrow, with its tip at (size, size).
						ctxt.BeginFigure(new Point(0, 0), true, true);
						ctxt.LineTo(new Point(size, size), true, true);
						ctxt.LineTo(new Point(size * 2, 0), true, true);
						ctxt.LineTo(new Point(0, 0), true, true);
					}
					break;
			}
			return geom;
		}

		/// <summary>
		/// Create a Path object (visual shape) consisting
		/// only of an arrow with the given dimensions and colour.
		/// </summary>
		/// <param name="direction"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public static Path Arrow(SpinDirection direction, int size, System.Windows.Media.Color color) {
			// No stroke brush is set, so only the fill shows despite the stroke thickness.
			Path arrowPath = new Path() {
				//Set the attributes of the selected
				StrokeThickness = 1,
				Fill = new SolidColorBrush(color),

				//Set the geometery based on the starting point
				Data = ArrowGeometry(direction, size),
			};
			return arrowPath;
		}
	}
}
