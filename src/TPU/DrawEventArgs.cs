using System;
using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.TPU
{
	public class DrawEventArgs : EventArgs
	{
		public DrawEventArgs(Graphics graphics)
		{
			this.Graphics = graphics;
		}

		public Graphics Graphics { get; }
	}
}
