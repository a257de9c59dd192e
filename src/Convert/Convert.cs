namespace DRAVEVIO.Robotics.Paint.Convert
{
	public enum Unit
	{
		Millimeter
	}

	public static class Convert
	{
		private static readonly string[] s_Symbols = { "mm" };

		public static string ToString(double value, Unit unit)
		{
			return value.ToString("0.0 ") + Convert.s_Symbols[(int)unit];
		}
	}
}
