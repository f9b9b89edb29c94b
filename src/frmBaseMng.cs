/*
 * Base management form that adds Save and Close buttons side by side at its top left; it attaches
 * no click handlers to either, and the fields are protected for subclasses.
 */
namespace DormeVan.WinMain
{
	/// <summary>
	/// 管理窗体的基类：顶部的保存、关闭按钮
	/// </summary>
	public class frmBaseMng : System.Windows.Forms.Form
	{
		#region ====== 控件变量声明 ======

		protected Infragistics.Win.Misc.UltraButton UBSave;
		protected Infragistics.Win.Misc.UltraButton UBClose;

		#endregion

		#region ====== 构造函数 ======

		public frmBaseMng()
		{
			// 该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
		}

		#endregion

		#region ====== 设计器标准方法 ======

		private void InitializeComponent()
		{
			this.UBSave = new Infragistics.Win.Misc.UltraButton();
			this.UBClose = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// UBSave
			// 
			this.UBSave.Location = new System.Drawing.Point(8, 8);
			this.UBSave.Name = "UBSave";
			this.UBSave.Size = new System.Drawing.Size(75, 26);
			this.UBSave.TabIndex = 0;
			this.UBSave.Text = "保存";
			// 
			// UBClose
			// 
			this.UBClose.Location = new System.Drawing.Point(88, 8);
			this.UBClose.Name = "UBClose";
			this.UBClose.Size = new System.Drawing.Size(75, 26);
			this.UBClose.TabIndex = 1;
			this.UBClose.Text = "关闭";
			// 
			// frmBaseMng
			// 
			this.Controls.Add(this.UBSave);
			this.Controls.Add(this.UBClose);
			this.Name = "frmBaseMng";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
