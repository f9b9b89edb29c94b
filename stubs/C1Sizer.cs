// 替身：代替 ComponentOne 的 C1SizerLight（C1.Win.C1Sizer），本机的包源不提供。
// 窗体改变大小时按比例改变其中各控件的位置和大小。字体不缩放：本项目只用 ResizeFonts = false。
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
	public class C1SizerLight : Component, ISupportInitialize
	{
		private Size szBase;
		private readonly Dictionary<Control, Rectangle> dicBounds = new Dictionary<Control, Rectangle>();

		public C1SizerLight(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// This stub only stores ResizeFonts and never reads it, whereas C1SizerLight scales the
		/// controls' fonts along with their bounds when it is true.
		/// </summary>
		public bool ResizeFonts { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void SetAutoResize(Form form, bool bAutoResize)
		{
			if (!bAutoResize)
			{
				return;
			}
			// 窗体加载时记下原来的大小和各控件的位置
			form.Load += delegate
			{
				szBase = form.ClientSize;
				Remember(form);
			};
			form.Resize += delegate
			{
				if (szBase.IsEmpty)
				{
					return;
				}
				foreach (KeyValuePair<Control, Rectangle> kv in dicBounds)
				{
					Rectangle rc = kv.Value;
					kv.Key.SetBounds(rc.X * form.ClientSize.Width / szBase.Width, rc.Y * form.ClientSize.Height / szBase.Height,
						rc.Width * form.ClientSize.Width / szBase.Width, rc.Height * form.ClientSize.Height / szBase.Height);
				}
			};
		}

		private void Remember(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				// 选项卡页的位置由选项卡控件决定
				if (!(control is TabPage))
				{
					dicBounds[control] = control.Bounds;
				}
				Remember(control);
			}
		}
	}
}
