using System.Collections.Generic;

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid
{
	/// <summary>A RAPID task.</summary>
	public class Task
	{
		public List<Variable> Variables { get; } = new List<Variable>();

		public IList<Variable> GetVariables(string type)
		{
			return this.Variables.FindAll(variable => variable.Type == type);
		}
	}
}
