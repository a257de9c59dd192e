// Stand-in for an IRC5 robot controller, a device that is not here. It fills the program's
// Controller with I/O signals, a RAPID task with variables and a six-axis mechanical unit,
// and moves that unit on a timer, reporting it as a running controller would.
using System.Globalization;
using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.IOSystem;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Motion;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid;
using DRAVEVIO.Robotics.Paint.Math;

namespace Stubs
{
	public class VirtualController
	{
		private readonly System.Threading.Timer m_Timer;

		private double m_Time;

		public VirtualController()
		{
			foreach (string name in new[] { "aiPaintFlow", "aiAtomizerSpeed", "aiShapingAir", "aiHighVoltage", "aiTemperature" })
			{
				this.Controller.IOSystem.Signals.Add(new IOSignal(name, IOSignalType.AI));
			}
			this.Controller.IOSystem.Signals.Add(new IOSignal("diBoothDoorClosed", IOSignalType.DI));
			this.Controller.IOSystem.Signals.Add(new IOSignal("doPaintOn", IOSignalType.DO));
			this.Controller.IOSystem.Signals.Add(new IOSignal("goColor", IOSignalType.GO));
			this.Controller.IOSystem.MostCommon.AddRange(new[] { "aiPaintFlow", "doPaintOn" });
			this.Task.Variables.Add(new Variable("nBrushNo", "num"));
			this.Task.Variables.Add(new Variable("pHome", "robtarget"));
			this.Task.Variables.Add(new Variable("nColor", "num"));
			this.Task.Variables.Add(new Variable("bPaintOn", "bool"));
			this.Task.Variables.Add(new Variable("nCycles", "num"));
			for (int axis = 0; axis < 6; axis++)
			{
				this.MechanicalUnit.Axes.Add(JointState.Angular);
			}
			this.m_Timer = new System.Threading.Timer(this.Move, null, 0, 200);
		}

		public Controller Controller { get; } = new Controller();

		public Task Task { get; } = new Task();

		public MechanicalUnit MechanicalUnit { get; } = new MechanicalUnit();

		private void Move(object state)
		{
			this.m_Time = this.m_Time + 0.2;
			RobTypeJoint[] joints = new RobTypeJoint[6];
			for (int axis = 0; axis < joints.Length; axis++)
			{
				double value = 30 * System.Math.Sin(this.m_Time / 4 + axis);
				joints[axis] = new RobTypeJoint(value.ToString(CultureInfo.InvariantCulture) + ",Angular");
			}
			this.MechanicalUnit.SetJointValues(joints, 0);
			double angle = this.m_Time / 4;
			Vector tool = new Vector(1200 + 300 * System.Math.Cos(angle), 300 * System.Math.Sin(angle), 900);
			this.MechanicalUnit.CartesianPosition = new Transformation(tool, new Quaternion(System.Math.Cos(angle / 2), 0, 0, System.Math.Sin(angle / 2)));
		}
	}
}
