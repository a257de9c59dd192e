namespace DRAVEVIO.Robotics.Paint.Math
{
	public class Vector
	{
		public Vector(double x, double y, double z)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
		}

		public double X { get; }

		public double Y { get; }

		public double Z { get; }
	}
}
