using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.IOSystem;
using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.Resources;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Skin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls.Robot
{
	/// <summary>
	/// Grid of one controller's IO signals. They are loaded on a pool thread, narrowed by m_Filter
	/// and m_MostCommon, then written to the grid on the UI thread.
	/// </summary>
	public class TpuIOView : TpuControlBase
	{
		private Resources.Resources m_Resources;

		private TpuGrid gridIOSignals;

		private Controller.IRC5.Controller m_Controller;

		/// <summary>
		/// Volatile because UpdateFilter reads these on a pool thread.
		/// </summary>
		private volatile IOSignalType m_Filter;

		private volatile bool m_MostCommon;

		private List<IOSignal> m_lstSignalsAll;

		private List<IOSignal> m_lstSignalsViewed;

		private Controller.IRC5.Controller Controller
		{
			get
			{
				return this.m_Controller;
			}
		}

		public event Handler<TpuIOView, bool> Busy;

		public TpuIOView()
		{
			this.m_lstSignalsAll = new List<IOSignal>();
			this.m_lstSignalsViewed = new List<IOSignal>();
			this.m_Filter = IOSignalType.AI;
			this.m_MostCommon = false;
			this.gridIOSignals = new TpuGrid();
			// Four columns and one row, which is the header row only.
			this.gridIOSignals.Items.SetSize(4, 1);
			this.gridIOSignals.RowsHeader = 1;
			this.gridIOSignals.Items[0, 0].Text = this.GetString("gridIOSignals.Header.Name");
			this.gridIOSignals.Items[1, 0].Text = this.GetString("gridIOSignals.Header.Value");
			this.gridIOSignals.Items[2, 0].Text = this.GetString("gridIOSignals.Header.Type");
			// The Name column takes the leftover width. For example, a width of 320 gives 320 - 75
			// - 55 - 1 = 189.
			this.gridIOSignals.Items.GetColumnInfo(0).Width = this.gridIOSignals.Width - 75 - 55 - 1;
			this.gridIOSignals.Items.GetColumnInfo(1).Width = 75;
			this.gridIOSignals.Items.GetColumnInfo(1).Alignment = TpuGrid.TpuGridColumnInfo.TextAlignment.Right;
			this.gridIOSignals.Items.GetColumnInfo(2).Width = 55;
			this.gridIOSignals.Items.GetColumnInfo(2).Alignment = TpuGrid.TpuGridColumnInfo.TextAlignment.Center;
			this.gridIOSignals.Dock = DockStyle.Fill;
			// The grid is not shown as a child control; DoDrawGraphics paints it onto this control
			// through PaintGrid.
			this.gridIOSignals.Visible = false;
			// If the skin fails, the grid keeps its default look and the exception is dropped.
			try
			{
				Skin.Skin skin = new Skin.Skin();
				this.gridIOSignals.SetSkin(skin);
			}
			catch
			{
			}
			this.Controls.Add(this.gridIOSignals);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.gridIOSignals == null)
			{
				return;
			}
			this.gridIOSignals.Height = base.ClientSize.Height;
			this.gridIOSignals.Width = base.ClientSize.Width;
			// Recomputed here so the Name column keeps filling the new width.
			this.gridIOSignals.Items.GetColumnInfo(0).Width = this.gridIOSignals.Width - 75 - 55 - 1;
			this.gridIOSignals.Items.GetColumnInfo(1).Width = 75;
			this.gridIOSignals.Items.GetColumnInfo(1).Alignment = TpuGrid.TpuGridColumnInfo.TextAlignment.Right;
			this.gridIOSignals.Items.GetColumnInfo(2).Width = 55;
			this.gridIOSignals.Items.GetColumnInfo(2).Alignment = TpuGrid.TpuGridColumnInfo.TextAlignment.Center;
			base.Invalidate();
		}

		private string GetString(string id)
		{
			// Resources load on first lookup. The language handler is subscribed at that same
			// point, so it is added only once.
			if (this.m_Resources == null)
			{
				this.m_Resources = ResourceManager.Instance.LoadResources(typeof(TpuIOView));
				ResourceManager.Instance.LanguageChanged += new Handler<ResourceManager, Language>(this.Instance_LanguageChanged);
			}
			return this.m_Resources.GetString(id);
		}

		private void Instance_LanguageChanged(ResourceManager sender, Language value)
		{
			// Relabels only once the header row and at least three columns exist.
			if (this.gridIOSignals == null || this.gridIOSignals.Items.Rows == 0 || this.gridIOSignals.Items.Columns < 3)
			{
				return;
			}
			this.gridIOSignals.Items[0, 0].Text = this.GetString("gridIOSignals.Header.Name");
			this.gridIOSignals.Items[1, 0].Text = this.GetString("gridIOSignals.Header.Value");
			this.gridIOSignals.Items[2, 0].Text = this.GetString("gridIOSignals.Header.Type");
		}

		protected override void DoDrawGraphics(DrawEventArgs e, Rectangle rcClient)
		{
			base.DoDrawGraphics(e, rcClient);
			this.gridIOSignals.PaintGrid(e, rcClient);
		}

		public void SetController(Controller.IRC5.Controller controller)
		{
			// Refreshes the header text even when the controller is unchanged; the handler ignores
			// both arguments.
			this.Instance_LanguageChanged(null, null);
			if (this.m_Controller == controller)
			{
				return;
			}
			this.m_Controller = controller;
			// Drops the previous controller's signals at once; LoadSignals refills the list on a
			// pool thread.
			this.Clear();
			ThreadPool.QueueUserWorkItem(new WaitCallback(this.LoadSignals));
		}

		private void Clear()
		{
			// m_lstSignalsAll is its own lock, shared by the UI thread and the pool threads.
			lock (this.m_lstSignalsAll)
			{
				this.m_lstSignalsAll.Clear();
			}
		}

		private void Fire_Busy(bool busy)
		{
			// Raised on the caller's thread, which is a pool thread when called from LoadSignals
			// and UpdateFilter.
			if (this.Busy != null)
			{
				this.Busy(this, busy);
			}
		}

		private void LoadSignals(object user)
		{
			try
			{
				// Read once into a local so a concurrent SetController cannot swap it partway
				// through the load.
				Controller.IRC5.Controller controller = this.Controller;
				if (controller == null)
				{
					return;
				}
				this.Fire_Busy(true);
				IList<IOSignal> signals = controller.IOSystem.Signals;
				lock (this.m_lstSignalsAll)
				{
					this.m_lstSignalsAll.Clear();
					this.m_lstSignalsAll.AddRange(signals);
				}
				this.UpdateFilter();
				this.Fire_Busy(false);
			}
			catch (Exception exception)
			{
				Log.Exception(exception);
			}
		}

		private void UpdateFilter()
		{
			try
			{
				this.Fire_Busy(true);
				List<IOSignal> items = new List<IOSignal>();
				IList<IOSignal> signals;
				lock (this.m_lstSignalsAll)
				{
					// Works on a snapshot copy, so filtering runs outside the lock.
					items.AddRange(this.m_lstSignalsAll);
				}
				Controller.IRC5.Controller controller = this.Controller;
				signals = IOSystem.FilterSignals(items, this.m_Filter);
				// The common-signal filter applies only when a controller is set.
				if (this.m_MostCommon && controller != null)
				{
					signals = IOSystem.FilterSignalsCommon(controller, signals);
				}
				this.Fire_Busy(false);
				// The grid is touched only on the UI thread, so FillGrid is marshalled there.
				base.BeginInvoke(new Handler<IList<IOSignal>>(this.FillGrid), signals);
			}
			catch (Exception exception)
			{
				Log.Exception(exception);
			}
		}

		private void FillGrid(IList<IOSignal> signals)
		{
			// Removes all data rows and keeps the header row.
			this.gridIOSignals.Items.TruncRows(this.gridIOSignals.RowsHeader);
			foreach (IOSignal signal in signals)
			{
				int row = this.gridIOSignals.Items.AddRow() - 1;
				this.gridIOSignals.Items[0, row].Text = signal.Name;
				this.gridIOSignals.Items[0, row].Tag = signal;
				// The value cell starts as "?" with a false Tag. The name cell's Tag holds the
				// IOSignal.
				this.gridIOSignals.Items[1, row].Text = "?";
				this.gridIOSignals.Items[1, row].Tag = false;
				this.gridIOSignals.Items[2, row].Text = signal.SignalTypeString;
			}
			this.TpuInvalidate();
		}

		public void Scroll(NavigationDirection direction, int count)
		{
			this.gridIOSignals.Scroll(direction, count);
			this.TpuInvalidate();
		}
	}
}
