/*
 * Shows a clock-out screen and records the operator's end-of-day time. On load, the server time is
 * fetched once into dtToday and shown in a greeting with the operator name. UBSave_Click then
 * looks up the operator's daily record for that date through WSLayer and either stamps its EndTime
 * or creates a new record, reporting the result in a message box. The greeting and the saved end
 * time both read dtToday, so the load handler must run before a save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using DormeVan.WinMain;
using DormeVan.Common.Data;
using System.Data;

namespace DormeVan.WinOA
{
	/// <summary>
	/// frmWorkGettingOff 的摘要说明。
	/// </summary>
	public class frmWorkGettingOff : DormeVan.WinMain.frmBaseMng
	{
		#region ====== 控件变量声明 ======

		private C1.Win.C1Sizer.C1SizerLight c1SizerLight1;
		private System.Windows.Forms.GroupBox GBWelcome;
		private Infragistics.Win.Misc.UltraLabel ULWelcome;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl UTCIdeaSource;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		protected Infragistics.Win.UltraWinGrid.UltraGrid UGOAStaffTarget;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor UTETaskDesc;
		/// <summary>
		/// 必需的设计器变量
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion


		#region ====== 构造函数 ======

		/// <summary>
		/// Server time read once at load and shared by the greeting and the save, so the stored end
		/// time is the time the form opened, not the time the button was clicked.
		/// </summary>
		private System.DateTime dtToday;

		public frmWorkGettingOff()
		{
			// 该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();

		}

		#endregion

		#region ====== 释放资源 ======

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion


		#region ====== 设计器标准方法 ======

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OAStaffTargetID", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StaffID", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OATargetTypeID", 2);
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetValue", 3);
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo", 4);
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.UGOAStaffTarget = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.UTETaskDesc = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.c1SizerLight1 = new C1.Win.C1Sizer.C1SizerLight(this.components);
			this.GBWelcome = new System.Windows.Forms.GroupBox();
			this.ULWelcome = new Infragistics.Win.Misc.UltraLabel();
			this.UTCIdeaSource = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).BeginInit();
			this.GBWelcome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).BeginInit();
			this.UTCIdeaSource.SuspendLayout();
			this.SuspendLayout();
			// 
			// UBSave
			// 
			this.UBSave.Name = "UBSave";
			this.UBSave.Click += new System.EventHandler(this.UBSave_Click);
			// 
			// UBClose
			// 
			this.UBClose.Name = "UBClose";
			this.UBClose.Click += new System.EventHandler(this.UBClose_Click);
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.UGOAStaffTarget);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(772, 325);
			// 
			// UGOAStaffTarget
			// 
			this.UGOAStaffTarget.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			ultraGridColumn6.Header.VisiblePosition = 0;
			ultraGridColumn6.Hidden = true;
			ultraGridColumn7.Header.VisiblePosition = 1;
			ultraGridColumn7.Hidden = true;
			appearance17.TextHAlign = Infragistics.Win.HAlign.Center;
			ultraGridColumn8.CellAppearance = appearance17;
			ultraGridColumn8.Header.Caption = "指标";
			ultraGridColumn8.Header.VisiblePosition = 2;
			ultraGridColumn8.Width = 229;
			appearance18.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn9.CellAppearance = appearance18;
			ultraGridColumn9.Header.Caption = "指标值";
			ultraGridColumn9.Header.VisiblePosition = 3;
			ultraGridColumn9.Width = 141;
			ultraGridColumn10.Header.Caption = "备注";
			ultraGridColumn10.Header.VisiblePosition = 4;
			ultraGridBand1.Columns.AddRange(new object[] {
														 ultraGridColumn6,
														 ultraGridColumn7,
														 ultraGridColumn8,
														 ultraGridColumn9,
														 ultraGridColumn10});
			this.UGOAStaffTarget.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.UGOAStaffTarget.Font = new System.Drawing.Font("宋体", 9F);
			this.UGOAStaffTarget.Location = new System.Drawing.Point(0, 16);
			this.UGOAStaffTarget.Name = "UGOAStaffTarget";
			this.UGOAStaffTarget.Size = new System.Drawing.Size(772, 300);
			this.UGOAStaffTarget.TabIndex = 5;
			this.UGOAStaffTarget.Text = "相关功能点列表";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.UTETaskDesc);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(772, 325);
			// 
			// UTETaskDesc
			// 
			this.UTETaskDesc.AcceptsReturn = true;
			this.UTETaskDesc.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.UTETaskDesc.Font = new System.Drawing.Font("宋体", 9F);
			this.UTETaskDesc.Location = new System.Drawing.Point(12, 12);
			this.UTETaskDesc.Multiline = true;
			this.UTETaskDesc.Name = "UTETaskDesc";
			this.UTETaskDesc.Size = new System.Drawing.Size(748, 304);
			this.UTETaskDesc.TabIndex = 101;
			// 
			// c1SizerLight1
			// 
			this.c1SizerLight1.ResizeFonts = false;
			// 
			// GBWelcome
			// 
			this.GBWelcome.Controls.Add(this.ULWelcome);
			this.GBWelcome.Location = new System.Drawing.Point(8, 40);
			this.GBWelcome.Name = "GBWelcome";
			this.GBWelcome.Size = new System.Drawing.Size(776, 96);
			this.GBWelcome.TabIndex = 85;
			this.GBWelcome.TabStop = false;
			// 
			// ULWelcome
			// 
			appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ULWelcome.Appearance = appearance19;
			this.ULWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
			this.ULWelcome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ULWelcome.Location = new System.Drawing.Point(16, 24);
			this.ULWelcome.Name = "ULWelcome";
			this.ULWelcome.Size = new System.Drawing.Size(748, 56);
			this.ULWelcome.TabIndex = 73;
			// 
			// UTCIdeaSource
			// 
			this.UTCIdeaSource.Controls.Add(this.ultraTabSharedControlsPage1);
			this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl1);
			this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl2);
			this.UTCIdeaSource.Location = new System.Drawing.Point(9, 144);
			this.UTCIdeaSource.Name = "UTCIdeaSource";
			this.UTCIdeaSource.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.UTCIdeaSource.Size = new System.Drawing.Size(776, 348);
			this.UTCIdeaSource.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2003;
			this.UTCIdeaSource.TabIndex = 86;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "今天完成";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "职责描述";
			this.UTCIdeaSource.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																									ultraTab1,
																									ultraTab2});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(772, 325);
			// 
			// frmWorkGettingOff
			// 
			this.c1SizerLight1.SetAutoResize(this, true);
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 500);
			this.Controls.Add(this.UTCIdeaSource);
			this.Controls.Add(this.GBWelcome);
			this.Name = "frmWorkGettingOff";
			this.Text = "下班";
			this.Load += new System.EventHandler(this.frmWorkGettingOff_Load);
			this.Controls.SetChildIndex(this.UBSave, 0);
			this.Controls.SetChildIndex(this.UBClose, 0);
			this.Controls.SetChildIndex(this.GBWelcome, 0);
			this.Controls.SetChildIndex(this.UTCIdeaSource, 0);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).EndInit();
			this.GBWelcome.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).EndInit();
			this.UTCIdeaSource.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		
		#region ====== 窗体加载 ======

		private void frmWorkGettingOff_Load(object sender, System.EventArgs e)
		{
			//初始化界面的操作
			InitControl();
			//设置缺省值
			SetDefaultValue();
		}
		
		#endregion

		#region ====== 界面初始化 ======

		/// <summary>
		/// 界面初始化
		/// </summary>
		private void InitControl()
		{
			this.Text = "下班";

		}

		#endregion
		
		#region ====== 设置缺省值 ======

		/// <summary>
		/// 设置缺省值
		/// </summary>
		private void SetDefaultValue()
		{
			// Time comes from the server rather than the local clock, so the greeting and the
			// stored times follow the server.
			dtToday = WebServicesLayer.GetSysTime();

			string sInfo = string.Format("{0},下午好，现在是{1}，下班了，祝你有一个愉快的夜晚！",
				frmMain.operatorName,
				dtToday.ToShortTimeString());

			ULWelcome.Text = sInfo;
		}

		#endregion
		
		#region ====== 关闭 ======
		private void UBClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region ====== 保存 ======

		private void UBSave_Click(object sender, System.EventArgs e)
		{
			DataSet doaStaffDaily = new OAStatDailyData();

			DateTime dtNextDay = dtToday.AddDays(1);

			// Both date arguments are formatted to the date only, dropping the time of day, so
			// StatDate must fall strictly between today's date text and the next day's date text.
			string sCondition = @"WHERE StaffID='{0}' AND StatDate > '{2:yyyy-MM-dd}' AND StatDate < '{3:yyyy-MM-dd}'";

			// Single quotes in the operator ID are doubled so the ID stays inside its SQL string
			// literal.
			string sNewCondition = string.Format(sCondition, Convert.ToString(frmMain.operatorID).Replace("'", "''"), Helper.GetMachineID(), dtToday, dtNextDay);

			doaStaffDaily = WSLayer.GetOAStatDailyByCondition(sNewCondition);

			// Exactly one match is updated in place; zero or several matches both fall through to
			// adding a new row.
			if(1 == doaStaffDaily.Tables["OAStatDaily"].Rows.Count)
			{
				DataRow drStaffDaily = doaStaffDaily.Tables["OAStatDaily"].Rows[0];

				drStaffDaily["EndTime"] = dtToday;

				// The target dataset is passed empty; no target rows are filled in here.
				DataSet doaStaffDailyTarget = new OAStatDailyTargetData();

				bool bIsSuccessFul = WSLayer.SaveOAStatDaily(ref doaStaffDaily, ref doaStaffDailyTarget);

				if(bIsSuccessFul)
				{
					Helper.MsgInformation("打卡成功！");
				}
				else
				{
					Helper.MsgError("打卡失败！");
				}
			}
			else
			{
				DataRow workRow;

				workRow = doaStaffDaily.Tables["OAStatDaily"].NewRow();

				// The row is attached to the table first, so the save sees it as a new row in
				// doaStaffDaily.
				doaStaffDaily.Tables["OAStatDaily"].Rows.Add(workRow);

				workRow["StaffID"] = frmMain.operatorID;
				workRow["StatDate"] = dtToday;
				workRow["EndTime"] = dtToday;
				// Machine ID is written only on newly created rows; the update branch leaves an
				// existing row's value as it is.
				workRow["CPUProcessorId"] = Helper.GetMachineID();

				DataSet doaStaffDailyTarget = new OAStatDailyTargetData();


				// 调用保存WS
				bool bIsSuccessFul = WSLayer.SaveOAStatDaily(ref doaStaffDaily, ref doaStaffDailyTarget);

				// Same messages as the update branch, so the user cannot tell whether a row was
				// updated or created.
				if(bIsSuccessFul)
				{
					Helper.MsgInformation("打卡成功！");
				}
				else
				{
					Helper.MsgError("打卡失败！");
				}
			}
		}
		#endregion
	}
}
