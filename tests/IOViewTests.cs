using System;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.IOSystem;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.TPU.Controls.Robot;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
	public class IOViewTests
	{
		internal static bool Pump(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
			}
			return done();
		}

		internal static TpuGrid Grid(TpuIOView view)
		{
			return (TpuGrid)typeof(TpuIOView).GetField("gridIOSignals", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
		}

		[Fact]
		public void SetControllerShowsHeaderAndAnalogInputs()
		{
			Controller.IRC5.Controller controller = new Controller.IRC5.Controller();
			controller.IOSystem.Signals.Add(new IOSignal("aiPressure", IOSignalType.AI));
			controller.IOSystem.Signals.Add(new IOSignal("diDoorClosed", IOSignalType.DI));
			controller.IOSystem.Signals.Add(new IOSignal("aiFlow", IOSignalType.AI));
			TpuIOView view = new TpuIOView();
			IntPtr handle = view.Handle;
			view.SetController(controller);
			TpuGrid grid = Grid(view);
			Assert.True(Pump(() => grid.Items.Rows == 3));
			Assert.Equal(new[] { "Name", "Value", "Type" }, new[] { grid.Items[0, 0].Text, grid.Items[1, 0].Text, grid.Items[2, 0].Text });
			Assert.Equal(new[] { "aiPressure", "?", "AI" }, new[] { grid.Items[0, 1].Text, grid.Items[1, 1].Text, grid.Items[2, 1].Text });
			Assert.Equal(new[] { "aiFlow", "?", "AI" }, new[] { grid.Items[0, 2].Text, grid.Items[1, 2].Text, grid.Items[2, 2].Text });
		}
	}
}
