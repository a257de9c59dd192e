using System.Collections.Generic;

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.IOSystem
{
	public class IOSystem
	{
		public List<IOSignal> Signals { get; } = new List<IOSignal>();

		/// <summary>The names that the controller's configuration lists as most common I/O.</summary>
		public List<string> MostCommon { get; } = new List<string>();

		public static IList<IOSignal> FilterSignals(IList<IOSignal> signals, IOSignalType type)
		{
			return new List<IOSignal>(signals).FindAll(signal => signal.Type == type);
		}

		public static IList<IOSignal> FilterSignalsCommon(Controller controller, IList<IOSignal> signals)
		{
			return new List<IOSignal>(signals).FindAll(signal => controller.IOSystem.MostCommon.Contains(signal.Name));
		}
	}
}
