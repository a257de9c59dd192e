using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.Drawing
{
	public static class GdiProxy
	{
		public static readonly Brush BlackBrush = new SolidBrush(Color.Black);
	}
}
