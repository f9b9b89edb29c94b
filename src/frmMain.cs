/*
 * Starts the program with the operator's ID and name taken from the command line, keeps them in
 * static fields, shows them in a label, and opens a new clock-in or clock-out window on each
 * button click.
 */
using System;
using System.Windows.Forms;
using DormeVan.WinOA;

namespace DormeVan.WinMain
{
	/// <summary>
	/// 主窗体：显示当前操作员，打开上班、下班窗体
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		#region ====== 控件变量声明 ======

		/// <summary>
		/// Set these before constructing frmMain, because its constructor copies them into the
		/// label; the tests assign them directly.
		/// </summary>
		public static string operatorID;
		public static string operatorName;

		private Infragistics.Win.Misc.UltraLabel ULOperator;
		private Infragistics.Win.Misc.UltraButton UBGoingTo;
		private Infragistics.Win.Misc.UltraButton UBGettingOff;

		#endregion

		#region ====== 程序入口 ======

		/// <summary>
		/// 不重做登录：两个参数为操作员编号和姓名
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Fewer than two arguments throw IndexOutOfRangeException before any window opens.
			operatorID = args[0];
			operatorName = args[1];
			Application.Run(new frmMain());
		}

		#endregion

		#region ====== 构造函数 ======

		public frmMain()
		{
			InitializeComponent();
			ULOperator.Text = string.Format("当前操作员：{0}（{1}）", operatorName, operatorID);
		}

		#endregion

		#region ====== 设计器标准方法 ======

		private void InitializeComponent()
		{
			this.ULOperator = new Infragistics.Win.Misc.UltraLabel();
			this.UBGoingTo = new Infragistics.Win.Misc.UltraButton();
			this.UBGettingOff = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// ULOperator
			// 
			this.ULOperator.Location = new System.Drawing.Point(16, 16);
			this.ULOperator.Name = "ULOperator";
			this.ULOperator.Size = new System.Drawing.Size(260, 24);
			this.ULOperator.TabIndex = 0;
			// 
			// UBGoingTo
			// 
			this.UBGoingTo.Location = new System.Drawing.Point(16, 56);
			this.UBGoingTo.Name = "UBGoingTo";
			this.UBGoingTo.Size = new System.Drawing.Size(120, 32);
			this.UBGoingTo.TabIndex = 1;
			this.UBGoingTo.Text = "上班";
			this.UBGoingTo.Click += new System.EventHandler(this.UBGoingTo_Click);
			// 
			// UBGettingOff
			// 
			this.UBGettingOff.Location = new System.Drawing.Point(156, 56);
			this.UBGettingOff.Name = "UBGettingOff";
			this.UBGettingOff.Size = new System.Drawing.Size(120, 32);
			this.UBGettingOff.TabIndex = 2;
			this.UBGettingOff.Text = "下班";
			this.UBGettingOff.Click += new System.EventHandler(this.UBGettingOff_Click);
			// 
			// frmMain
			// 
			this.ClientSize = new System.Drawing.Size(292, 104);
			this.Controls.Add(this.ULOperator);
			this.Controls.Add(this.UBGoingTo);
			this.Controls.Add(this.UBGettingOff);
			this.Name = "frmMain";
			this.Text = "考勤";
			this.ResumeLayout(false);
		}

		#endregion

		#region ====== 上班、下班 ======

		private void UBGoingTo_Click(object sender, System.EventArgs e)
		{
			new frmWorkGoingTo().Show();
		}

		private void UBGettingOff_Click(object sender, System.EventArgs e)
		{
			new frmWorkGettingOff().Show();
		}

		#endregion
	}
}
