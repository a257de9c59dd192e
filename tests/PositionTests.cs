using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Motion;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid;
using DRAVEVIO.Robotics.Paint.Math;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls.Robot;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
	public class PositionTests
	{
		private class Position : TpuRobotPosition
		{
			public bool Cartesian
			{
				get
				{
					return this._cartesian;
				}
			}

			public RobTypeJoint[] Joints
			{
				get
				{
					return this._robTypeJoints;
				}
			}
		}

		private class SmallPosition : TpuSmallRobotPosition
		{
			public RobTypeJoint[] Joints
			{
				get
				{
					return this._robTypeJoints;
				}
			}

			public uint Blink
			{
				get
				{
					return this._showPosNoRevCounters;
				}
			}

			public Bitmap Draw()
			{
				Bitmap bitmap = new Bitmap(150, 8 * this._characterHeight);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					this.DoDrawGraphics(new DrawEventArgs(graphics), new Rectangle(0, 0, bitmap.Width, bitmap.Height));
				}
				return bitmap;
			}

			/// <summary>Whether anything but the background is drawn in the first row, left (label) or right (value).</summary>
			public bool Inked(Bitmap bitmap, bool value)
			{
				for (int x = value ? 75 : 0; x < (value ? 150 : 75); x++)
				{
					for (int y = 0; y < this._characterHeight; y++)
					{
						if (bitmap.GetPixel(x, y).ToArgb() != this.BackColor.ToArgb())
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		private static MechanicalUnit Unit(uint status)
		{
			MechanicalUnit unit = new MechanicalUnit { CartesianPosition = new Transformation(new Vector(1234.5, 0, 800), new Quaternion(1, 0, 0, 0)) };
			RobTypeJoint[] joints = new RobTypeJoint[6];
			for (int axis = 0; axis < joints.Length; axis++)
			{
				unit.Axes.Add(JointState.Angular);
				joints[axis] = new RobTypeJoint("12.5,Angular");
			}
			unit.SetJointValues(joints, status);
			return unit;
		}

		[Fact]
		public void PositionShowsJointsOrCartesianOfItsUnit()
		{
			MechanicalUnit unit = Unit(0);
			RobTypeJoint[] joints;
			unit.GetJointValues(out joints);
			Position position = new Position();
			position.SetMechanicalUnit(unit);
			Assert.False(position.Cartesian);
			Assert.True(IOViewTests.Pump(() => position.Joints == joints, 1));
			unit.JoggingMode = JoggingMode.Linear;
			Assert.True(position.Cartesian);
			position.SetMechanicalUnit(Unit(0));
			Assert.False(position.Cartesian);
			unit.JoggingMode = JoggingMode.Orientation;
			Assert.False(position.Cartesian);
			Assert.Empty(IOViewTests.Logged(position.Dispose, 1.5));
		}

		[Fact]
		public void SmallPositionDrawsValuesOnItsBackColor()
		{
			MechanicalUnit unit = Unit(0);
			SmallPosition position = new SmallPosition { BackColor = Color.Yellow };
			position.SetMechanicalUnit(unit);
			Assert.True(IOViewTests.Pump(() => position.Joints[0].JointState == JointState.Angular, 1));
			Bitmap joints = position.Draw();
			unit.JoggingMode = JoggingMode.Linear;
			Bitmap cartesian = position.Draw();
			Assert.Equal(Color.Yellow.ToArgb(), joints.GetPixel(joints.Width - 1, joints.Height - 1).ToArgb());
			Assert.True(position.Inked(joints, true));
			Assert.True(position.Inked(cartesian, true));
		}

		[Fact]
		public void UnupdatedRevolutionCountersMakeTheAnglesBlink()
		{
			SmallPosition position = new SmallPosition();
			position.SetMechanicalUnit(Unit(299010));
			Assert.True(IOViewTests.Pump(() => position.Blink % 3 == 0, 2));
			Bitmap hidden = position.Draw();
			Assert.True(position.Inked(hidden, false));
			Assert.False(position.Inked(hidden, true));
		}

		[Fact]
		public void JoggingModeChangedIsRaisedOnlyOnAChange()
		{
			MechanicalUnit unit = new MechanicalUnit();
			List<JoggingMode> modes = new List<JoggingMode>();
			unit.JoggingModeChanged += (sender, mode) => modes.Add(mode);
			unit.JoggingMode = JoggingMode.Linear;
			unit.JoggingMode = JoggingMode.Linear;
			unit.JoggingMode = JoggingMode.Axis1To3;
			Assert.Equal(new[] { JoggingMode.Linear, JoggingMode.Axis1To3 }, modes.ToArray());
		}

		[Fact]
		public void OrientationGivesRapidEulerZYXAngles()
		{
			double x, y, z;
			new Quaternion(0.951549, 0.038135, 0.189308, 0.239298).ToEulerAgles(out x, out y, out z);
			Assert.Equal(10, x * 180 / System.Math.PI, 2);
			Assert.Equal(20, y * 180 / System.Math.PI, 2);
			Assert.Equal(30, z * 180 / System.Math.PI, 2);
		}

		[Fact]
		public void JointTextIsInvariantAndMillimetresFollowTheCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				RobTypeJoint joint = new RobTypeJoint("1234.56,Linear");
				Assert.Equal(1234.56, joint.Value);
				Assert.Equal(JointState.Linear, joint.JointState);
				Assert.Equal("1234,6 mm", Convert.Convert.ToString(joint.Value, Convert.Unit.Millimeter));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
