namespace DRAVEVIO.Robotics.Paint.Math
{
	public class Transformation
	{
		public Transformation() : this(new Vector(0, 0, 0), new Quaternion(1, 0, 0, 0))
		{
		}

		public Transformation(Vector translation, Quaternion rotation)
		{
			this.Translation = translation;
			this.Rotation = rotation;
		}

		public Vector Translation { get; }

		public Quaternion Rotation { get; }
	}
}
