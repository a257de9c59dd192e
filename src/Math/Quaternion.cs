namespace DRAVEVIO.Robotics.Paint.Math
{
	/// <summary>A rotation as RAPID's orient: Q1 is the scalar part.</summary>
	public class Quaternion
	{
		public Quaternion(double q1, double q2, double q3, double q4)
		{
			this.Q1 = q1;
			this.Q2 = q2;
			this.Q3 = q3;
			this.Q4 = q4;
		}

		public double Q1 { get; }

		public double Q2 { get; }

		public double Q3 { get; }

		public double Q4 { get; }

		/// <summary>The angles in radians about X, Y and Z (EulerZYX: the rotation is Rz(z) Ry(y) Rx(x)).</summary>
		public void ToEulerAgles(out double x, out double y, out double z)
		{
			double sinY = 2 * (this.Q1 * this.Q3 - this.Q4 * this.Q2);
			x = System.Math.Atan2(2 * (this.Q1 * this.Q2 + this.Q3 * this.Q4), 1 - 2 * (this.Q2 * this.Q2 + this.Q3 * this.Q3));
			y = System.Math.Asin(System.Math.Max(-1, System.Math.Min(1, sinY)));
			z = System.Math.Atan2(2 * (this.Q1 * this.Q4 + this.Q2 * this.Q3), 1 - 2 * (this.Q3 * this.Q3 + this.Q4 * this.Q4));
		}
	}
}
