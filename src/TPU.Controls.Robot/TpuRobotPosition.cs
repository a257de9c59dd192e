/*
 * Draws a robot's current position inside a rounded frame, either as X, Y and Z translation plus
 * three Euler angles, or as one row per joint, depending on the view mode the base class tracks.
 * The values come from fields that the base class refreshes on a background thread. This override
 * only lays them out, moving a rectangle one character high down the frame row by row, with
 * right-aligned values drawn over left-aligned labels.
 */
using System;
using System.Drawing;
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
	public class TpuRobotPosition : TpuRobotPositionBase
	{
		public TpuRobotPosition()
		{
		}

		protected override void DoDrawGraphics(DrawEventArgs e, Rectangle rcClient)
		{
			base.DoDrawGraphics(e, rcClient);
			Graphics graphics = e.Graphics;
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Far;
			// One pixel is removed from each size so that an outline drawn along the right and
			// bottom edges stays inside the client area.
			rcClient.Width = rcClient.Width - 1;
			rcClient.Height = rcClient.Height - 1;
			// The frame holds seven text rows plus a half-row margin at the top and bottom; with a
			// character height of 13 that is 7*13 + 6*2 = 103 pixels.
			rcClient.Height = 7 * this._characterHeight + (this._characterHeight >> 1) * 2;
			base.PaintRoundedRectangle(graphics, rcClient, this._characterHeight >> 1);
			rcClient.Y = rcClient.Y + (this._characterHeight >> 1);
			rcClient.X = rcClient.X + (this._characterHeight >> 1);
			rcClient.Height = this._characterHeight;
			// Masking with -2 rounds the height down to an even number, which equals the two
			// half-row side margins: 13 gives 12.
			rcClient.Width = rcClient.Width - (this._characterHeight & -2);
			if (this._cartesian)
			{
				// In Cartesian mode with no position yet, only the empty frame is drawn.
				if (this._tmpPosition != null)
				{
					graphics.DrawString("X:", this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient);
					graphics.DrawString(Convert.Convert.ToString(this._tmpPosition.Translation.X, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
					rcClient.Y = rcClient.Y + rcClient.Height;
					graphics.DrawString("Y:", this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient);
					graphics.DrawString(Convert.Convert.ToString(this._tmpPosition.Translation.Y, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
					rcClient.Y = rcClient.Y + rcClient.Height;
					graphics.DrawString("Z:", this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient);
					graphics.DrawString(Convert.Convert.ToString(this._tmpPosition.Translation.Z, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
					rcClient.Y = rcClient.Y + rcClient.Height;
					// The second advance leaves a blank row between the translation and rotation
					// groups, which gives the seven rows counted for the frame height.
					rcClient.Y = rcClient.Y + rcClient.Height;
					double x = 0;
					double y = 0;
					double z = 0;
					this._tmpPosition.Rotation.ToEulerAgles(out x, out y, out z);
					graphics.DrawString("αX:", this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient);
					// The Euler angles come back in radians and are converted to degrees for
					// display; for example π/2 gives "90.0 °".
					graphics.DrawString((x * 180 / System.Math.PI).ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
					rcClient.Y = rcClient.Y + rcClient.Height;
					graphics.DrawString("αY:", this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient);
					graphics.DrawString((y * 180 / System.Math.PI).ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
					rcClient.Y = rcClient.Y + rcClient.Height;
					graphics.DrawString("αZ:", this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient);
					graphics.DrawString((z * 180 / System.Math.PI).ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
					rcClient.Y = rcClient.Y + rcClient.Height;
					return;
				}
			}
			else if (this._robTypeJoints != null)
			{
				// A row is reserved for every array entry, even past the unit's axis count or with
				// no unit set; those rows stay blank but still take space.
				for (int i = 0; i < this._robTypeJoints.Length; i++)
				{
					if (this._mechanicalUnit != null && i < this._noOfAxes)
					{
						graphics.DrawString((i + 1) + ":", this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient);
						if (this._robTypeJoints[i].JointState == JointState.Angular)
						{
							// The base class raises this counter at each joint poll that returns
							// status 299010, starting from 1. Angular values are hidden whenever
							// it is a multiple of 3 (3, 6, 9...), so they blink while such polls
							// continue.
							if (this._showPosNoRevCounters % 3 != 0)
							{
								graphics.DrawString(this._robTypeJoints[i].Value.ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
							}
						}
						else if (this._robTypeJoints[i].JointState == JointState.Linear)
						{
							graphics.DrawString(Convert.Convert.ToString(this._robTypeJoints[i].Value, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rcClient, stringFormat);
						}
					}
					rcClient.Y = rcClient.Y + rcClient.Height;
					// A blank row after the third joint splits the first three joints from the
					// rest.
					if (i == 2)
					{
						rcClient.Y = rcClient.Y + rcClient.Height;
					}
				}
			}
		}
	}
}
