/*
 * Draws a compact, frameless version of the position readout. It shows the same
 * translation-and-Euler-angle rows or per-joint rows as the framed version, but starts at the top
 * edge, uses only half-row gaps between groups and fills an opaque background. It reads the
 * volatile fields that the base class's polling thread refreshes. A brush and a string format kept
 * in fields are reused on every paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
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
	public class TpuSmallRobotPosition : TpuRobotPositionBase
	{
		private Brush _backgroundBrush;

		private StringFormat _stringFormat;

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// The brush is rebuilt on every BackColor change, so the background fill always
				// matches the current color.
				this._backgroundBrush = new SolidBrush(base.BackColor);
			}
		}

		public TpuSmallRobotPosition()
		{
			this._backgroundBrush = new SolidBrush(base.BackColor);
			this._stringFormat = new StringFormat();
			this._stringFormat.Alignment = StringAlignment.Far;
			// Values are right-aligned and vertically centred in each row; labels are drawn
			// without this format and stay at the left.
			this._stringFormat.LineAlignment = StringAlignment.Center;
			base.m_bTpuCanFocus = false;
			this.DoubleBuffered = true;
			// Turning transparency off makes DoDrawGraphics fill the background before drawing
			// text.
			base.Transparent = false;
		}

		protected override void DoDrawGraphics(DrawEventArgs e, Rectangle rcClient)
		{
			base.DoDrawGraphics(e, rcClient);
			Graphics graphics = e.Graphics;
			Rectangle rectangle = rcClient;
			if (!base.Transparent)
			{
				graphics.FillRectangle(this._backgroundBrush, rectangle);
			}
			rectangle.Height = this._characterHeight;
			// The width is trimmed by the character height rounded down to an even number (13
			// becomes 12), which keeps right-aligned values away from the edge.
			rectangle.Width = rectangle.Width - (this._characterHeight & -2);
			if (this._cartesian)
			{
				// In Cartesian mode with no position yet, only the background is painted.
				if (this._tmpPosition != null)
				{
					graphics.DrawString("X:", this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle);
					graphics.DrawString(Convert.Convert.ToString(this._tmpPosition.Translation.X, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
					rectangle.Y = rectangle.Y + rectangle.Height;
					graphics.DrawString("Y:", this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle);
					graphics.DrawString(Convert.Convert.ToString(this._tmpPosition.Translation.Y, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
					rectangle.Y = rectangle.Y + rectangle.Height;
					graphics.DrawString("Z:", this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle);
					graphics.DrawString(Convert.Convert.ToString(this._tmpPosition.Translation.Z, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
					rectangle.Y = rectangle.Y + rectangle.Height;
					// Only a half row separates translation from rotation here; with a character
					// height of 13 the gap is 6 pixels.
					rectangle.Y = rectangle.Y + (this._characterHeight >> 1);
					double x = 0;
					double y = 0;
					double z = 0;
					// The Euler angles are returned in radians and are shown in degrees by
					// multiplying by 180/π.
					this._tmpPosition.Rotation.ToEulerAgles(out x, out y, out z);
					graphics.DrawString("αX:", this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle);
					graphics.DrawString((x * 180 / System.Math.PI).ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
					rectangle.Y = rectangle.Y + rectangle.Height;
					graphics.DrawString("αY:", this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle);
					graphics.DrawString((y * 180 / System.Math.PI).ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
					rectangle.Y = rectangle.Y + rectangle.Height;
					graphics.DrawString("αZ:", this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle);
					graphics.DrawString((z * 180 / System.Math.PI).ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
					rectangle.Y = rectangle.Y + rectangle.Height;
					return;
				}
			}
			else if (this._robTypeJoints != null)
			{
				// A row is reserved for every array entry; entries beyond the axis count, or all
				// of them when no unit is set, stay blank.
				for (int i = 0; i < this._robTypeJoints.Length; i++)
				{
					if (this._mechanicalUnit != null && i < this._noOfAxes)
					{
						graphics.DrawString((i + 1) + ":", this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle);
						if (this._robTypeJoints[i].JointState == JointState.Angular)
						{
							// Angular values are skipped while the base class's counter is a
							// multiple of 3, so they blink while the controller keeps returning
							// the status that raises it.
							if (this._showPosNoRevCounters % 3 != 0)
							{
								graphics.DrawString(this._robTypeJoints[i].Value.ToString("0.0 °"), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
							}
						}
						else if (this._robTypeJoints[i].JointState == JointState.Linear)
						{
							graphics.DrawString(Convert.Convert.ToString(this._robTypeJoints[i].Value, Convert.Unit.Millimeter), this.Font, GdiProxy.BlackBrush, (RectangleF)rectangle, this._stringFormat);
						}
					}
					rectangle.Y = rectangle.Y + rectangle.Height;
					if (i == 2)
					{
						// A half-row gap after the third joint separates the first three joints
						// from the rest.
						rectangle.Y = rectangle.Y + (this._characterHeight >> 1);
					}
				}
			}
		}
	}
}
