using System.Linq;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid;
using DRAVEVIO.Robotics.Paint.TPU.Controls.Robot;
using Xunit;

namespace DRAVEVIO.Robotics.Paint.Tests
{
	public class DataListBoxTests
	{
		[Fact]
		public void SetDataSourceListsTheVariablesOfOneType()
		{
			Task task = new Task();
			task.Variables.Add(new Variable("nCount", "num"));
			task.Variables.Add(new Variable("pHome", "robtarget"));
			task.Variables.Add(new Variable("nSpeed", "num"));
			TpuDataListBox box = new TpuDataListBox();
			box.SetDataSource(task, "num");
			Assert.True(IOViewTests.Pump(() => box.Items.Count == 2));
			Assert.Equal(new[] { "nCount", "nSpeed" }, box.Items.Select(item => item.Text));
			Assert.Same(task.Variables[2], box.Items[1].Tag);
			box.SetDataSource(task, "");
			Assert.Empty(box.Items);
			task.Variables.Add(null);
			Assert.Contains("NullReferenceException", IOViewTests.Logged(() => box.SetDataSource(task, "num"), 5));
			Assert.Empty(box.Items);
		}
	}
}
