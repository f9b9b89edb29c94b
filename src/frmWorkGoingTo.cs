/*
 * A clock-in form: on load it reads the server time and shows a greeting for the operator. On save
 * it looks up today's daily records matching the operator's staff ID or this machine's ID. It adds
 * and saves one new record only when that lookup returns no rows. The tab control with the
 * description editor and the target grid is only laid out here.
 */
using System;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Drawing;
using DormeVan.Common.Data;
using C1.Win.C1Sizer;

namespace DormeVan.WinOA
{
	public class frmWorkGoingTo : DormeVan.WinMain.frmBaseMng
	{
		private C1SizerLight c1SizerLight1;
		private Infragistics.Win.Misc.UltraLabel ULWelcome;
        private System.Windows.Forms.GroupBox GBWelcome;
        private UltraTabControl UTCIdeaSource;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
		protected UltraGrid UGOAStaffTarget;
        private UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor UTETaskDesc;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by SetDefaultValue during Load; UBSave_Click builds its date window from this value,
        /// so it must be set before Save is clicked.
        /// </summary>
        private DateTime dtToday;

        public frmWorkGoingTo()
		{
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OAStaffTargetID", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StaffID", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OATargetTypeID", 2);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetValue", 3);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo", 4);
			this.GBWelcome = new System.Windows.Forms.GroupBox();
			this.ULWelcome = new Infragistics.Win.Misc.UltraLabel();
			this.c1SizerLight1 = new C1.Win.C1Sizer.C1SizerLight(this.components);
			this.UTCIdeaSource = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.UGOAStaffTarget = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.UTETaskDesc = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.GBWelcome.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).BeginInit();
			this.UTCIdeaSource.SuspendLayout();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).BeginInit();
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
			// GBWelcome
			// 
			this.GBWelcome.Controls.Add(this.ULWelcome);
			this.GBWelcome.Location = new System.Drawing.Point(8, 40);
			this.GBWelcome.Name = "GBWelcome";
			this.GBWelcome.Size = new System.Drawing.Size(776, 96);
			this.GBWelcome.TabIndex = 84;
			this.GBWelcome.TabStop = false;
			// 
			// ULWelcome
			// 
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ULWelcome.Appearance = appearance1;
			this.ULWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
			this.ULWelcome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ULWelcome.Location = new System.Drawing.Point(16, 24);
			this.ULWelcome.Name = "ULWelcome";
			this.ULWelcome.Size = new System.Drawing.Size(748, 56);
			this.ULWelcome.TabIndex = 73;
			// 
			// c1SizerLight1
			// 
			this.c1SizerLight1.ResizeFonts = false;
			// 
			// UTCIdeaSource
			// 
			this.UTCIdeaSource.Controls.Add(this.ultraTabSharedControlsPage1);
			this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl1);
			this.UTCIdeaSource.Controls.Add(this.ultraTabPageControl2);
			this.UTCIdeaSource.Location = new System.Drawing.Point(8, 144);
			this.UTCIdeaSource.Name = "UTCIdeaSource";
			this.UTCIdeaSource.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.UTCIdeaSource.Size = new System.Drawing.Size(776, 348);
			this.UTCIdeaSource.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2000;
			this.UTCIdeaSource.TabIndex = 85;
			ultraTab1.TabPage = this.ultraTabPageControl2;
			ultraTab1.Text = "职责描述";
			ultraTab2.TabPage = this.ultraTabPageControl1;
			ultraTab2.Text = "职责指标";
			this.UTCIdeaSource.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(772, 325);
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
			this.UGOAStaffTarget.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Hidden = true;
			appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
			ultraGridColumn3.CellAppearance = appearance2;
			ultraGridColumn3.Header.Caption = "指标";
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Width = 229;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn4.CellAppearance = appearance3;
			ultraGridColumn4.Header.Caption = "指标值";
			ultraGridColumn4.Header.VisiblePosition = 3;
			ultraGridColumn4.Width = 141;
			ultraGridColumn5.Header.Caption = "备注";
			ultraGridColumn5.Header.VisiblePosition = 4;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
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
			// frmWorkGoingTo
			// 
			this.c1SizerLight1.SetAutoResize(this, true);
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 500);
			this.Controls.Add(this.UTCIdeaSource);
			this.Controls.Add(this.GBWelcome);
			this.Name = "frmWorkGoingTo";
			this.Text = "上班";
			this.Load += new System.EventHandler(this.frmWorkGoingTo_Load);
			this.Controls.SetChildIndex(this.UBSave, 0);
			this.Controls.SetChildIndex(this.UBClose, 0);
			this.Controls.SetChildIndex(this.GBWelcome, 0);
			this.Controls.SetChildIndex(this.UTCIdeaSource, 0);
			this.GBWelcome.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UTCIdeaSource)).EndInit();
			this.UTCIdeaSource.ResumeLayout(false);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UGOAStaffTarget)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UTETaskDesc)).EndInit();
			this.ResumeLayout(false);

        }

		/// <summary>
		/// Must run before any save, because SetDefaultValue sets dtToday.
		/// </summary>
		private void frmWorkGoingTo_Load(object sender, System.EventArgs e)
		{
			InitControl();
			// 缺省值
			SetDefaultValue();
		}

        private void InitControl()
        {
            this.Text = "上班";
        }

        private void SetDefaultValue()
        {
			// 取系统时间
			dtToday = WinMain.WebServicesLayer.GetSysTime();
			// The weekday comes from DayOfWeek.ToString(), so it is the enum name, such as
			// "Monday".
			string strOfficeHello = string.Format("{0},早上好，现在是{1} {2}，开始工作了，加油啊！"
				, WinMain.frmMain.operatorName
				, dtToday.DayOfWeek.ToString()
				, dtToday.ToShortTimeString()
				);
			ULWelcome.Text = strOfficeHello;
        }

        private void UBClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, for example a'b
        /// becomes a''b.
        /// </summary>
        private static string EscapeQuotes(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? string.Empty : text.Replace("'", "''");
        }

        private void UBSave_Click(object sender, System.EventArgs e)
        {
			DataSet ds = new OAStatDailyData();
			//----------------------------8<-------------------------------
			// 业务逻辑
			DateTime nextday = dtToday.AddDays(1);
			// The window runs from dtToday to the next day, both formatted as yyyy-MM-dd, and
			// matches on either the staff ID or the machine ID.
			string strWhere = "WHERE (StaffID='{0}' OR CPUProcessorId='{1}') AND StatDate > '{2:yyyy-MM-dd}' AND StatDate < '{3:yyyy-MM-dd}'";
			strWhere = string.Format(strWhere
				, EscapeQuotes(WinMain.frmMain.operatorID)
				, EscapeQuotes(WinMain.Helper.GetMachineID())
				, dtToday, nextday
				);
			ds = WSLayer.GetOAStatDailyByCondition(strWhere);
			if (ds.Tables["OAStatDaily"].Rows.Count > 0)
			{
				DataRow[] drs;
				// A staff match is checked first, so it wins over a machine match in the message
				// shown.
				drs = ds.Tables[0].Select(string.Format("StaffID='{0}'", EscapeQuotes(WinMain.frmMain.operatorID)));
				if (drs.Length > 0)
				{
					WinMain.Helper.MsgInformation("今天已经打卡了，祝你工作愉快！");
					return;
				}
				else
				{
					drs = ds.Tables[0].Select(string.Format("CPUProcessorId='{0}'", EscapeQuotes(WinMain.Helper.GetMachineID())));
					if (drs.Length > 0)
					{
						WinMain.Helper.MsgInformation("本机器已经打过卡！请用自己的机器打卡！");
						return;
					}
				}
			}
			else
			{
				// 业务逻辑
				//----------------------------8<-------------------------------
				DataRow dr = ds.Tables["OAStatDaily"].NewRow();
				// The row is added to the table before its columns are filled.
				ds.Tables["OAStatDaily"].Rows.Add(dr);
				dr["StaffID"] = WinMain.frmMain.operatorID;
				// StatDate and BeginTime both take the server time read on load.
				dr["StatDate"] = dtToday;
				dr["BeginTime"] = dtToday;
				dr["CPUProcessorId"] = WinMain.Helper.GetMachineID();

				DataSet dsReturn = new OAStatDailyTargetData();
				// Both data sets are passed by ref, and the returned flag chooses the message.
				bool bOK = WSLayer.SaveOAStatDaily(ref ds, ref dsReturn);
				if (bOK)
				{
					WinMain.Helper.MsgInformation("打卡成功！");
				}
				else
				{
					WinMain.Helper.MsgError("打卡失败！");
				}
			}
        }
	}
}
