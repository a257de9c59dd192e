using System;

namespace DRAVEVIO.Robotics.Paint.Logging
{
	public static class Log
	{
		public static void Exception(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}
	}
}
