using System.Collections.ObjectModel;
using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
	public class TpuListBox : TpuControlBase
	{
		private readonly ObservableCollection<TpuListBoxItem> m_Items = new ObservableCollection<TpuListBoxItem>();

		public TpuListBox()
		{
			this.m_Items.CollectionChanged += (sender, e) => this.TpuInvalidate();
		}

		public ObservableCollection<TpuListBoxItem> Items
		{
			get
			{
				return this.m_Items;
			}
		}

		protected override void DoDrawGraphics(DrawEventArgs e, Rectangle rcClient)
		{
			base.DoDrawGraphics(e, rcClient);
			using (Brush brush = new SolidBrush(this.ForeColor))
			{
				for (int i = 0; i < this.m_Items.Count; i++)
				{
					e.Graphics.DrawString(this.m_Items[i].Text, this.Font, brush, rcClient.X, rcClient.Y + i * this.Font.Height);
				}
			}
		}

		public class TpuListBoxItem
		{
			public TpuListBoxItem(string text)
			{
				this.Text = text;
			}

			public string Text { get; set; }

			public object Tag { get; set; }
		}
	}
}
