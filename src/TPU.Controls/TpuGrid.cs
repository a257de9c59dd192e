using System.Collections.Generic;
using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
	/// <summary>A grid of text cells that its owner paints through PaintGrid.</summary>
	public class TpuGrid : TpuControlBase
	{
		private readonly TpuGridItemCollection m_Items = new TpuGridItemCollection();

		private Skin.Skin m_Skin = new Skin.Skin();

		private int m_ScrolledRows;

		public TpuGridItemCollection Items
		{
			get
			{
				return this.m_Items;
			}
		}

		public int RowsHeader { get; set; }

		public void SetSkin(Skin.Skin skin)
		{
			this.m_Skin = skin;
			this.TpuInvalidate();
		}

		public void PaintGrid(DrawEventArgs e, Rectangle rcClient)
		{
			int y = rcClient.Y;
			using (Brush headerBrush = new SolidBrush(this.m_Skin.HeaderBackColor), textBrush = new SolidBrush(this.m_Skin.TextColor))
			using (Pen linePen = new Pen(this.m_Skin.GridLineColor))
			{
				for (int row = 0; row < this.RowsHeader && row < this.m_Items.Rows; row++)
				{
					y = this.PaintRow(e.Graphics, rcClient.X, y, row, headerBrush, textBrush, linePen);
				}
				for (int row = this.RowsHeader + this.m_ScrolledRows; row < this.m_Items.Rows && y < rcClient.Bottom; row++)
				{
					y = this.PaintRow(e.Graphics, rcClient.X, y, row, null, textBrush, linePen);
				}
			}
		}

		private int PaintRow(Graphics graphics, int x, int y, int row, Brush backBrush, Brush textBrush, Pen linePen)
		{
			for (int column = 0; column < this.m_Items.Columns; column++)
			{
				TpuGridColumnInfo info = this.m_Items.GetColumnInfo(column);
				Rectangle cell = new Rectangle(x, y, info.Width, this.Font.Height);
				if (backBrush != null)
				{
					graphics.FillRectangle(backBrush, cell);
				}
				using (StringFormat format = new StringFormat { Alignment = (StringAlignment)info.Alignment, LineAlignment = StringAlignment.Center })
				{
					graphics.DrawString(this.m_Items[column, row].Text, this.Font, textBrush, cell, format);
				}
				graphics.DrawRectangle(linePen, cell);
				x = x + info.Width;
			}
			return y + this.Font.Height;
		}

		public void Scroll(NavigationDirection direction, int count)
		{
			int scrolled = this.m_ScrolledRows + (direction == NavigationDirection.Down ? count : -count);
			this.m_ScrolledRows = System.Math.Max(0, System.Math.Min(scrolled, this.m_Items.Rows - this.RowsHeader - 1));
			this.TpuInvalidate();
		}

		public class TpuGridItem
		{
			public string Text { get; set; } = string.Empty;

			public object Tag { get; set; }
		}

		public class TpuGridColumnInfo
		{
			public int Width { get; set; }

			public TextAlignment Alignment { get; set; }

			public enum TextAlignment
			{
				Left,
				Center,
				Right
			}
		}

		public class TpuGridItemCollection
		{
			private readonly List<TpuGridColumnInfo> m_Columns = new List<TpuGridColumnInfo>();

			private readonly List<TpuGridItem[]> m_Rows = new List<TpuGridItem[]>();

			public int Columns
			{
				get
				{
					return this.m_Columns.Count;
				}
			}

			public int Rows
			{
				get
				{
					return this.m_Rows.Count;
				}
			}

			public TpuGridItem this[int column, int row]
			{
				get
				{
					return this.m_Rows[row][column];
				}
			}

			public TpuGridColumnInfo GetColumnInfo(int column)
			{
				return this.m_Columns[column];
			}

			public void SetSize(int columns, int rows)
			{
				this.m_Columns.Clear();
				this.m_Rows.Clear();
				for (int column = 0; column < columns; column++)
				{
					this.m_Columns.Add(new TpuGridColumnInfo());
				}
				while (this.m_Rows.Count < rows)
				{
					this.AddRow();
				}
			}

			public int AddRow()
			{
				TpuGridItem[] cells = new TpuGridItem[this.m_Columns.Count];
				for (int column = 0; column < cells.Length; column++)
				{
					cells[column] = new TpuGridItem();
				}
				this.m_Rows.Add(cells);
				return this.m_Rows.Count;
			}

			public void TruncRows(int rows)
			{
				if (rows < this.m_Rows.Count)
				{
					this.m_Rows.RemoveRange(rows, this.m_Rows.Count - rows);
				}
			}
		}
	}
}
