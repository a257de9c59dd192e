using System.Globalization;

namespace DRAVEVIO.Robotics.Paint.Resources
{
	public class Language
	{
		public Language(string name)
		{
			this.Culture = CultureInfo.GetCultureInfo(name);
		}

		public CultureInfo Culture { get; }
	}
}
