using System.Collections.Generic;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid;
using DRAVEVIO.Robotics.Paint.Math;

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.Motion
{
	public enum JoggingMode
	{
		Axis1To3,
		Axis4To6,
		Linear,
		Orientation,
		CoordinatedLinear
	}

	public class MechanicalUnit
	{
		private readonly object m_Lock = new object();

		private JoggingMode m_JoggingMode;

		private RobTypeJoint[] m_Joints;

		private uint m_Status;

		public event Handler<MechanicalUnit, JoggingMode> JoggingModeChanged;

		public List<JointState> Axes { get; } = new List<JointState>();

		public JoggingMode JoggingMode
		{
			get
			{
				return this.m_JoggingMode;
			}
			set
			{
				if (value == this.m_JoggingMode)
				{
					return;
				}
				this.m_JoggingMode = value;
				this.JoggingModeChanged?.Invoke(this, value);
			}
		}

		/// <summary>The tool's position, set by the controller side.</summary>
		public Transformation CartesianPosition { get; set; }

		/// <summary>The joints last reported, and the status reported with them (299010: revolution counters not updated).</summary>
		public uint GetJointValues(out RobTypeJoint[] joints)
		{
			lock (this.m_Lock)
			{
				joints = this.m_Joints;
				return this.m_Status;
			}
		}

		public void SetJointValues(RobTypeJoint[] joints, uint status)
		{
			lock (this.m_Lock)
			{
				this.m_Joints = joints;
				this.m_Status = status;
			}
		}
	}
}
