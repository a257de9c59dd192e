using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Motion;
using DRAVEVIO.Robotics.Paint.Resources;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls.Robot;
using Stubs;

namespace Example
{
	public class MainForm : Form
	{
		private readonly VirtualController m_Robot = new VirtualController();

		private readonly TpuIOView m_IOView = new TpuIOView { Bounds = new Rectangle(10, 10, 300, 120) };

		private readonly TpuRobotPosition m_Position = new TpuRobotPosition { Bounds = new Rectangle(320, 10, 150, 170) };

		private readonly TpuSmallRobotPosition m_SmallPosition = new TpuSmallRobotPosition { Bounds = new Rectangle(480, 10, 130, 150), BackColor = Color.LightYellow };

		private readonly TpuDataListBox m_DataList = new TpuDataListBox { Bounds = new Rectangle(10, 140, 300, 80) };

		public MainForm()
		{
			MechanicalUnit unit = this.m_Robot.MechanicalUnit;
			Button jogging = new Button { Text = "Jogging mode", Bounds = new Rectangle(320, 190, 140, 30) };
			jogging.Click += (sender, e) => unit.JoggingMode = unit.JoggingMode == JoggingMode.Linear ? JoggingMode.Axis1To3 : JoggingMode.Linear;
			Button language = new Button { Text = "Language", Bounds = new Rectangle(470, 190, 140, 30) };
			language.Click += (sender, e) =>
			{
				ResourceManager.Instance.Language = new Language(ResourceManager.Instance.Language.Culture.Name == "de" ? "en" : "de");
				this.Refresh();
			};
			this.Text = "TPU controls (Up/Down scroll the I/O signals)";
			this.ClientSize = new Size(620, 230);
			this.Controls.AddRange(new Control[] { this.m_IOView, this.m_Position, this.m_SmallPosition, this.m_DataList, jogging, language });
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.m_IOView.SetController(this.m_Robot.Controller);
			this.m_Position.SetMechanicalUnit(this.m_Robot.MechanicalUnit);
			this.m_SmallPosition.SetMechanicalUnit(this.m_Robot.MechanicalUnit);
			this.m_DataList.SetDataSource(this.m_Robot.Task, "num");
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Up || keyData == Keys.Down)
			{
				this.m_IOView.Scroll(keyData == Keys.Up ? NavigationDirection.Up : NavigationDirection.Down, 1);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
