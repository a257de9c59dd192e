using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.TPU.Skin
{
	/// <summary>The colours a TpuGrid paints with.</summary>
	public class Skin
	{
		public Color HeaderBackColor { get; set; } = Color.LightSteelBlue;

		public Color GridLineColor { get; set; } = Color.Gray;

		public Color TextColor { get; set; } = Color.Black;
	}
}
