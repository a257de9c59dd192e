using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.IOSystem;
using DRAVEVIO.Robotics.Paint.Resources;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.TPU.Controls.Robot;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVEVIO.Robotics.Paint.Tests
{
	public class IOViewTests
	{
		internal static bool Pump(Func<bool> done, double seconds = 5)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
			}
			return done();
		}

		/// <summary>What the program logs to standard error while the action runs and after it, until something is logged or the seconds pass.</summary>
		internal static string Logged(Action action, double seconds)
		{
			StringWriter log = new StringWriter();
			TextWriter synchronized = TextWriter.Synchronized(log);
			Func<string> text = () =>
			{
				lock (synchronized)
				{
					return log.ToString();
				}
			};
			TextWriter error = Console.Error;
			Console.SetError(synchronized);
			try
			{
				action();
				Pump(() => text().Length > 0, seconds);
				return text();
			}
			finally
			{
				Console.SetError(error);
			}
		}

		private static Controller.IRC5.Controller NewController()
		{
			Controller.IRC5.Controller controller = new Controller.IRC5.Controller();
			controller.IOSystem.Signals.Add(new IOSignal("aiPressure", IOSignalType.AI));
			controller.IOSystem.Signals.Add(new IOSignal("diDoorClosed", IOSignalType.DI));
			controller.IOSystem.Signals.Add(new IOSignal("aiFlow", IOSignalType.AI));
			controller.IOSystem.MostCommon.Add("aiFlow");
			return controller;
		}

		private static TpuGrid Grid(TpuIOView view)
		{
			return (TpuGrid)typeof(TpuIOView).GetField("gridIOSignals", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
		}

		private static string[] Row(TpuGrid grid, int row)
		{
			return new[] { grid.Items[0, row].Text, grid.Items[1, row].Text, grid.Items[2, row].Text };
		}

		private static TpuIOView LoadedView(List<bool> busy)
		{
			TpuIOView view = new TpuIOView { Size = new Size(300, 100) };
			IntPtr handle = view.Handle;
			view.Busy += (sender, value) => busy.Add(value);
			view.SetController(NewController());
			Assert.True(Pump(() => Grid(view).Items.Rows == 3 && busy.Count == 4));
			return view;
		}

		private static string Picture(TpuGrid grid)
		{
			using (Bitmap bitmap = new Bitmap(300, 2 * grid.Font.Height))
			using (MemoryStream stream = new MemoryStream())
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					grid.PaintGrid(new DrawEventArgs(graphics), new Rectangle(0, 0, bitmap.Width, bitmap.Height));
				}
				bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
				return System.Convert.ToBase64String(stream.ToArray());
			}
		}

		[Fact]
		public void SetControllerShowsHeaderAndAnalogInputsWhileBusy()
		{
			List<bool> busy = new List<bool>();
			TpuGrid grid = Grid(LoadedView(busy));
			Assert.Equal(new[] { true, true, false, false }, busy);
			Assert.Equal(new[] { "Name", "Value", "Type" }, Row(grid, 0));
			Assert.Equal(new[] { "aiPressure", "?", "AI" }, Row(grid, 1));
			Assert.Equal(new[] { "aiFlow", "?", "AI" }, Row(grid, 2));
		}

		[Fact]
		public void ScrollMovesTheFirstVisibleRowWithinTheRows()
		{
			TpuIOView view = LoadedView(new List<bool>());
			TpuGrid grid = Grid(view);
			string top = Picture(grid);
			view.Scroll(NavigationDirection.Up, 1);
			Assert.Equal(top, Picture(grid));
			view.Scroll(NavigationDirection.Down, 1);
			string last = Picture(grid);
			Assert.NotEqual(top, last);
			view.Scroll(NavigationDirection.Down, 5);
			Assert.Equal(last, Picture(grid));
			view.Scroll(NavigationDirection.Up, 5);
			Assert.Equal(top, Picture(grid));
		}

		[Fact]
		public void HeadersFollowTheLanguage()
		{
			TpuGrid grid = Grid(new TpuIOView());
			try
			{
				ResourceManager.Instance.Language = new Language("de");
				Assert.Equal(new[] { "Name", "Wert", "Typ" }, Row(grid, 0));
			}
			finally
			{
				ResourceManager.Instance.Language = new Language("en");
			}
			Assert.Equal(new[] { "Name", "Value", "Type" }, Row(grid, 0));
		}

		[Fact]
		public void GridAddsAndTruncatesRows()
		{
			TpuGrid grid = new TpuGrid();
			grid.Items.SetSize(2, 1);
			Assert.Equal(2, grid.Items.AddRow());
			grid.Items[1, 1].Text = "kept";
			Assert.Equal(3, grid.Items.AddRow());
			grid.Items.TruncRows(2);
			Assert.Equal(2, grid.Items.Rows);
			Assert.Equal("kept", grid.Items[1, 1].Text);
			grid.Items.TruncRows(5);
			Assert.Equal(2, grid.Items.Rows);
		}

		[Fact]
		public void SignalsFilterByTypeAndByMostCommon()
		{
			Controller.IRC5.Controller controller = NewController();
			IList<IOSignal> analog = IOSystem.FilterSignals(controller.IOSystem.Signals, IOSignalType.AI);
			Assert.Equal(new[] { "aiPressure", "aiFlow" }, analog.Select(signal => signal.Name));
			IList<IOSignal> common = IOSystem.FilterSignalsCommon(controller, analog);
			Assert.Equal("aiFlow", Assert.Single(common).Name);
		}
	}
}
