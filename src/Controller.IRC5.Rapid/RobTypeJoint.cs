using System;
using System.Globalization;

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid
{
	public enum JointState
	{
		NoPos,
		Angular,
		Linear
	}

	public class RobTypeJoint
	{
		/// <summary>From the controller's text "value,state", as "12.5,Angular".</summary>
		public RobTypeJoint(string text)
		{
			string[] parts = text.Split(',');
			this.Value = double.Parse(parts[0], CultureInfo.InvariantCulture);
			this.JointState = (JointState)Enum.Parse(typeof(JointState), parts[1]);
		}

		/// <summary>Degrees, or mm when linear.</summary>
		public double Value { get; }

		public JointState JointState { get; }
	}
}
