/*
 * Keeps a position display's data current. A background thread started in the constructor polls
 * the assigned mechanical unit every 500 ms. It stores either joint values or the Cartesian
 * position in volatile fields that subclasses read while painting, then marshals a repaint onto
 * the UI thread. SetMechanicalUnit swaps the unit and its event subscription, and the jogging-mode
 * handler chooses which kind of value the thread reads.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.Convert;
using DRAVEVIO.Robotics.Paint.Drawing;
using DRAVEVIO.Robotics.Paint.Math;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Motion;
using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Skin;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls.Robot
{
	public class TpuRobotPositionBase : TpuControlBase
	{
		protected volatile RobTypeJoint[] _robTypeJoints;

		protected volatile Transformation _tmpPosition;

		protected volatile bool _cartesian;

		protected volatile MechanicalUnit _mechanicalUnit;

		protected int _characterHeight;

		protected int _noOfAxes;

		protected uint _showPosNoRevCounters;

		protected MechanicalUnit MechanicalUnit
		{
			get
			{
				return this._mechanicalUnit;
			}
		}

		public TpuRobotPositionBase()
		{
			base.m_bTpuCanFocus = false;
			this.DoubleBuffered = true;
			base.Transparent = true;
			this._showPosNoRevCounters = 1;
			Graphics graphic = base.CreateGraphics();
			// Every row in the subclasses' layouts uses this height, which is measured once at
			// construction from a single "|" in the control's font.
			this._characterHeight = Drawing.Drawing.MeasureStringEx(graphic, "|", this.Font, base.ClientRectangle).Height;
			graphic.Dispose();
			this._tmpPosition = new Transformation();
			// Six placeholder joints give the joint layout rows to reserve before the first poll
			// replaces the array.
			this._robTypeJoints = new RobTypeJoint[] { new RobTypeJoint("0,NoPos"), new RobTypeJoint("0,NoPos"), new RobTypeJoint("0,NoPos"), new RobTypeJoint("0,NoPos"), new RobTypeJoint("0,NoPos"), new RobTypeJoint("0,NoPos") };
			Thread thread = new Thread(new ThreadStart(this.UpdatePosition));
			thread.IsBackground = true;
			thread.Name = "TpuRobotPositionBase:UpdatePosition";
			thread.Priority = ThreadPriority.BelowNormal;
			thread.Start();
		}

		/// <summary>
		/// The modes Linear, Orientation and CoordinatedLinear select the Cartesian view, and every
		/// other mode selects joints. The axis count is refreshed as well, and it limits how many
		/// joint rows receive values.
		/// </summary>
		protected void m_MechanicalUnit_JoggingModeChanged(MechanicalUnit sender, JoggingMode value)
		{
			this._noOfAxes = sender.Axes.Count;
			switch (value)
			{
				case JoggingMode.Linear:
				case JoggingMode.Orientation:
				case JoggingMode.CoordinatedLinear:
				{
					this._cartesian = true;
					break;
				}
				default:
				{
					this._cartesian = false;
					break;
				}
			}
			this.TpuInvalidate();
		}

		public void SetMechanicalUnit(MechanicalUnit unit)
		{
			if (this._mechanicalUnit != null)
			{
				try
				{
					this._mechanicalUnit.JoggingModeChanged -= new Handler<MechanicalUnit, JoggingMode>(this.m_MechanicalUnit_JoggingModeChanged);
				}
				catch (Exception exception)
				{
					Log.Exception(exception);
				}
				this._mechanicalUnit = null;
			}
			this._mechanicalUnit = unit;
			this._showPosNoRevCounters = 1;
			if (this._mechanicalUnit != null)
			{
				this._mechanicalUnit.JoggingModeChanged += new Handler<MechanicalUnit, JoggingMode>(this.m_MechanicalUnit_JoggingModeChanged);
				// Calling the handler with the current mode sets the view and axis count at once,
				// instead of waiting for the next mode change.
				this.m_MechanicalUnit_JoggingModeChanged(this._mechanicalUnit, this._mechanicalUnit.JoggingMode);
			}
		}

		protected void Redraw()
		{
			this.TpuInvalidate();
		}

		protected void UpdatePosition()
		{
			// The loop runs until the control is disposed, sleeping 500 ms between passes whether
			// or not a unit is set.
			while (!this.IsDisposed)
			{
				try
				{
					if (this._mechanicalUnit != null)
					{
						try
						{
							if (!this._cartesian)
							{
								RobTypeJoint[] joints;
								uint status = this._mechanicalUnit.GetJointValues(out joints);
								// Each joint poll with this status raises the counter that the
								// painters use to hide angular values on multiples of 3. A
								// Cartesian poll or SetMechanicalUnit resets it to 1.
								if (status == 299010)
								{
									this._showPosNoRevCounters = this._showPosNoRevCounters + 1;
								}
								this._robTypeJoints = joints;
							}
							else
							{
								this._tmpPosition = this._mechanicalUnit.CartesianPosition;
								this._showPosNoRevCounters = 1;
							}
						}
						catch (Exception exception)
						{
							Log.Exception(exception);
						}
						// Invoke runs Redraw on the UI thread and waits for it to finish; an
						// exception from it is caught by the outer handler, so polling continues.
						base.Invoke(new Handler(this.Redraw));
					}
				}
				catch (Exception exception)
				{
					Log.Exception(exception);
				}
				Thread.Sleep(500);
			}
		}
	}
}
