// 替身：代替 Infragistics 的 WinForms 控件（Infragistics.Win、.Misc、.UltraWinTabControl、
// .UltraWinGrid、.UltraWinEditors），本机的包源不提供。只有本项目调用的成员，
// 建立在 System.Windows.Forms 之上，在屏幕上做同样的事。
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum HAlign { Left, Center, Right }

	public enum VAlign { Top, Middle, Bottom }

	public enum EmbeddableElementDisplayStyle { Standard, Office2000 }

	public class Appearance
	{
		public HAlign TextHAlign { get; set; }

		public VAlign TextVAlign { get; set; }

		/// <summary>
		/// ContentAlignment 与 DataGridViewContentAlignment 的值：水平每档一位，垂直每档四位
		/// </summary>
		internal int Alignment
		{
			get { return (1 << (int)TextHAlign) << (4 * (int)TextVAlign); }
		}
	}
}

namespace Infragistics.Win.Misc
{
	public class UltraLabel : Label
	{
		private Infragistics.Win.Appearance appearance;

		public Infragistics.Win.Appearance Appearance
		{
			get { return appearance; }
			set
			{
				appearance = value;
				TextAlign = (ContentAlignment)value.Alignment;
			}
		}
	}

	public class UltraButton : Button
	{
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	public enum UltraTabControlStyle { Office2000, Office2003 }

	/// <summary>
	/// 各页先加入 Controls，EndInit 时按 Tabs 的顺序和标题排成选项卡
	/// </summary>
	public class UltraTabControl : TabControl, ISupportInitialize
	{
		public List<UltraTab> Tabs { get; } = new List<UltraTab>();

		public UltraTabSharedControlsPage SharedControlsPage { get; set; }

		/// <summary>
		/// Style is only stored here and the tabs keep the plain TabControl look, unlike
		/// Infragistics, which draws the chosen style.
		/// </summary>
		public UltraTabControlStyle Style { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			TabPages.Clear();
			foreach (UltraTab tab in Tabs)
			{
				tab.TabPage.Text = tab.Text;
				TabPages.Add(tab.TabPage);
			}
		}
	}

	public class UltraTab
	{
		public UltraTabPageControl TabPage { get; set; }

		public string Text { get; set; }
	}

	public class UltraTabPageControl : TabPage
	{
	}

	public class UltraTabSharedControlsPage : TabPage
	{
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : DataGridView
	{
		public UltraGrid()
		{
			DisplayLayout = new UltraGridLayout(this);
		}

		public UltraGridLayout DisplayLayout { get; private set; }
	}

	public class UltraGridLayout
	{
		internal UltraGridLayout(UltraGrid grid)
		{
			BandsSerializer = new BandsSerializer(grid);
		}

		public BandsSerializer BandsSerializer { get; private set; }
	}

	/// <summary>
	/// 加入 band 时把它的列建成网格的列
	/// </summary>
	public class BandsSerializer
	{
		private readonly UltraGrid grid;

		internal BandsSerializer(UltraGrid grid)
		{
			this.grid = grid;
		}

		public void Add(UltraGridBand band)
		{
			foreach (UltraGridColumn column in band.Columns)
			{
				DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
				gridColumn.Name = gridColumn.DataPropertyName = column.Key;
				gridColumn.HeaderText = column.Header.Caption;
				gridColumn.Visible = !column.Hidden;
				if (column.Width > 0)
				{
					gridColumn.Width = column.Width;
				}
				if (column.CellAppearance != null)
				{
					gridColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)column.CellAppearance.Alignment;
				}
				grid.Columns.Add(gridColumn);
			}
			// 全部列加入后才能排列显示顺序
			foreach (UltraGridColumn column in band.Columns)
			{
				grid.Columns[column.Key].DisplayIndex = column.Header.VisiblePosition;
			}
		}
	}

	public class UltraGridBand
	{
		/// <summary>
		/// This stub drops the key, unlike Infragistics, where the band keeps it as its Key
		/// property.
		/// </summary>
		public UltraGridBand(string key, int parentIndex)
		{
		}

		public ArrayList Columns { get; } = new ArrayList();
	}

	public class UltraGridColumn
	{
		internal readonly string Key;

		public UltraGridColumn(string key, int index)
		{
			Key = key;
			Header.Caption = key;
		}

		public ColumnHeader Header { get; } = new ColumnHeader();

		public bool Hidden { get; set; }

		public int Width { get; set; }

		public Infragistics.Win.Appearance CellAppearance { get; set; }
	}

	public class ColumnHeader
	{
		public string Caption { get; set; }

		public int VisiblePosition { get; set; }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		/// <summary>
		/// DisplayStyle is only stored here and changes nothing on screen, unlike Infragistics,
		/// where it selects how the editor is drawn.
		/// </summary>
		public Infragistics.Win.EmbeddableElementDisplayStyle DisplayStyle { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
