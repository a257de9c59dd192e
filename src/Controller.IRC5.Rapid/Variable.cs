namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid
{
	public class Variable
	{
		public Variable(string name, string type)
		{
			this.Name = name;
			this.Type = type;
		}

		public string Name { get; }

		/// <summary>The RAPID data type: "num", "robtarget"...</summary>
		public string Type { get; }
	}
}
