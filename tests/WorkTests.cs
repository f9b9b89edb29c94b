/*
 * Drives the real forms as a user would and checks the stored records: each test gets a fresh temp
 * data file and operator T01, clicks form buttons, and reads rows back through WSLayer, while Save
 * dismisses each modal message box from a timer.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DormeVan.Common.Data;
using DormeVan.WebServices;
using DormeVan.WinMain;
using Xunit;

namespace DormeVan.WinOA.Tests
{
	/// <summary>
	/// 上班、下班：像用户一样显示窗体、点按钮，关闭弹出的消息框；每个测试用自己的记录文件
	/// </summary>
	public class WorkTests : IDisposable
	{
		public WorkTests()
		{
			// DataFile and the operator fields are static, so this setup replaces whatever a
			// previous test left in them.
			OAWebService.DataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			frmMain.operatorID = "T01";
			frmMain.operatorName = "张三";
		}

		public void Dispose()
		{
			if (File.Exists(OAWebService.DataFile))
			{
				File.Delete(OAWebService.DataFile);
			}
		}

		[Fact]
		public void MainWindowOpensBothFormsThatGreetTheOperatorAndClose()
		{
			frmMain main = new frmMain();
			main.Show();
			((Button)main.Controls["UBGoingTo"]).PerformClick();
			AssertGreetsAndCloses(Application.OpenForms.OfType<frmWorkGoingTo>().Single());
			((Button)main.Controls["UBGettingOff"]).PerformClick();
			AssertGreetsAndCloses(Application.OpenForms.OfType<frmWorkGettingOff>().Single());
			main.Close();
		}

		[Fact]
		public void ClockInOncePerDayAndMachine()
		{
			Assert.Equal("打卡成功！", Save(new frmWorkGoingTo()));
			DataRow dr = Records().Single();
			Assert.Equal("T01", dr["StaffID"]);
			Assert.Equal(DateTime.Today, ((DateTime)dr["StatDate"]).Date);
			Assert.Equal(dr["StatDate"], dr["BeginTime"]);
			Assert.Equal(DBNull.Value, dr["EndTime"]);
			Assert.Equal(Helper.GetMachineID(), dr["CPUProcessorId"]);

			Assert.Equal("今天已经打卡了，祝你工作愉快！", Save(new frmWorkGoingTo()));
			frmMain.operatorID = "T02";
			Assert.Equal("本机器已经打过卡！请用自己的机器打卡！", Save(new frmWorkGoingTo()));
			Assert.Single(Records());
		}

		[Fact]
		public void ClockOutClosesTodaysClockInAndNeitherFormMatchesAnotherDay()
		{
			DataSet ds = new OAStatDailyData();
			// Passing null for the ID lets AutoIncrement assign -1; the row is dated yesterday and
			// has no end time, so today's clock-in and clock-out must not match it.
			ds.Tables[0].Rows.Add(null, "T01", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(-1), null, Helper.GetMachineID());
			DataSet dsTarget = new OAStatDailyTargetData();
			Assert.True(WSLayer.SaveOAStatDaily(ref ds, ref dsTarget));

			Assert.Equal("打卡成功！", Save(new frmWorkGoingTo()));
			Assert.Equal("打卡成功！", Save(new frmWorkGettingOff()));
			DataRow[] drs = Records();
			Assert.Equal(2, drs.Length);
			// Sorted by ID, drs[0] is yesterday's seeded row with ID 1, still open, and drs[1] is
			// today's row, which clock-out filled in rather than adding a third.
			Assert.Equal(DBNull.Value, drs[0]["EndTime"]);
			Assert.Equal(DateTime.Today, ((DateTime)drs[1]["BeginTime"]).Date);
			Assert.Equal(DateTime.Today, ((DateTime)drs[1]["EndTime"]).Date);
		}

		[Fact]
		public void ClockOutWithoutClockInStoresANewRecord()
		{
			Assert.Equal("打卡成功！", Save(new frmWorkGettingOff()));
			DataRow dr = Records().Single();
			Assert.Equal("T01", dr["StaffID"]);
			Assert.Equal(DBNull.Value, dr["BeginTime"]);
			Assert.Equal(dr["StatDate"], dr["EndTime"]);
			Assert.Equal(Helper.GetMachineID(), dr["CPUProcessorId"]);
		}

		[Fact]
		public void FailedSaveSaysClockInFailed()
		{
			// The GUID directory is never created, so WriteXml throws and the save returns false.
			OAWebService.DataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "OAStatDaily.xml");
			Assert.Equal("打卡失败！", Save(new frmWorkGoingTo()));
		}

		private static void AssertGreetsAndCloses(Form form)
		{
			Assert.Contains("张三", form.Controls.Find("ULWelcome", true)[0].Text);
			((Button)form.Controls["UBClose"]).PerformClick();
			Assert.True(form.IsDisposed);
		}

		private static DataRow[] Records()
		{
			// Every stored row has a positive ID, so this condition selects all of them, sorted
			// into save order.
			return WSLayer.GetOAStatDailyByCondition("WHERE OAStatDailyID > 0").Tables["OAStatDaily"].Select("", "OAStatDailyID");
		}

		/// <summary>
		/// 显示窗体（Load 取时间），点保存，关闭弹出的消息框并返回其中的消息
		/// </summary>
		private static string Save(Form form)
		{
			form.Show();
			string sMessage = null;
			// This is the WinForms Timer, whose Tick runs on the UI thread inside the loop that
			// the modal MessageBox.Show pumps, so it can close the box while PerformClick is still
			// waiting.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// The box is found by its internal type name and its text read from a private
				// field by reflection, so both names must match the WinForms build running the
				// tests.
				Form msgBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
				if (msgBox != null)
				{
					timer.Stop();
					sMessage = (string)msgBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(msgBox);
					msgBox.Close();
				}
			};
			timer.Start();
			((Button)form.Controls["UBSave"]).PerformClick();
			timer.Dispose();
			form.Close();
			return sMessage;
		}
	}
}
