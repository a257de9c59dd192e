/*
 * Fills a list box with controller variables of one type and loads them on a thread-pool thread so
 * the caller is not blocked. SetDataSource(Task, type) clears the list and stores the task, the
 * type and an Initialize command in fields. It then queues DoJob, which reads those fields, copies
 * the variables into a list and hands it to SetDataSource(IList).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.Rapid;
using DRAVEVIO.Robotics.Paint.Logging;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls.Robot
{
	public class TpuDataListBox : TpuListBox
	{
		private TpuDataListBox.Commands m_Command;

		private Task m_Task;

		private string m_Type;

		public TpuDataListBox()
		{
			this.m_Command = TpuDataListBox.Commands.Nothing;
		}

		/// <summary>
		/// Anything that is not a TpuDataListBox is ignored, and a failure while fetching variables
		/// is logged and leaves the list as it is.
		/// </summary>
		private static void DoJob(object instance)
		{
			if (instance == null || !(instance is TpuDataListBox))
			{
				return;
			}
			TpuDataListBox tpuDataListBox = (TpuDataListBox)instance;
			if (tpuDataListBox.m_Command == TpuDataListBox.Commands.Initialize)
			{
				try
				{
					List<Variable> variables = new List<Variable>();
					foreach (Variable variable in tpuDataListBox.m_Task.GetVariables(tpuDataListBox.m_Type))
					{
						variables.Add(variable);
					}
					tpuDataListBox.SetDataSource(variables);
				}
				catch (Exception exception)
				{
					Log.Exception(exception);
				}
			}
		}

		public void SetDataSource(IList<Variable> variables)
		{
			base.Items.Clear();
			if (variables == null)
			{
				return;
			}
			// Each row shows the variable's name and carries the Variable itself in Tag, so a
			// selection can be mapped back to the variable; a failing item is logged and skipped,
			// and the rest are still added.
			foreach (Variable variable in variables)
			{
				try
				{
					TpuListBox.TpuListBoxItem tpuListBoxItem = new TpuListBox.TpuListBoxItem(variable.Name)
					{
						Tag = variable
					};
					base.Items.Add(tpuListBoxItem);
				}
				catch (Exception exception)
				{
					Log.Exception(exception);
				}
			}
		}

		public void SetDataSource(Task task, string type)
		{
			base.Items.Clear();
			if (task == null)
			{
				return;
			}
			// An empty type returns after the clear, so the list stays empty and no work is
			// queued.
			if (type.Length < 1)
			{
				return;
			}
			this.m_Task = task;
			this.m_Type = type;
			this.m_Command = TpuDataListBox.Commands.Initialize;
			ThreadPool.QueueUserWorkItem(new WaitCallback(TpuDataListBox.DoJob), this);
		}

		private enum Commands
		{
			Nothing,
			Initialize
		}
	}
}
