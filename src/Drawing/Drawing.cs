using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.Drawing
{
	public static class Drawing
	{
		public static Size MeasureStringEx(Graphics graphics, string text, Font font, Rectangle rectangle)
		{
			SizeF size = graphics.MeasureString(text, font, rectangle.Width);
			return new Size((int)System.Math.Ceiling(size.Width), (int)System.Math.Ceiling(size.Height));
		}
	}
}
