namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.IOSystem
{
	public enum IOSignalType
	{
		DI,
		DO,
		AI,
		AO,
		GI,
		GO
	}

	public class IOSignal
	{
		public IOSignal(string name, IOSignalType type)
		{
			this.Name = name;
			this.Type = type;
		}

		public string Name { get; }

		public IOSignalType Type { get; }

		public string SignalTypeString
		{
			get
			{
				return this.Type.ToString();
			}
		}
	}
}
