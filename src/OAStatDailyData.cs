/*
 * Builds the one-table dataset of daily attendance rows that records are loaded into and saved
 * from, keyed by an auto-numbered ID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// 每日考勤数据集：表 OAStatDaily，一人一天一条记录
	/// </summary>
	public class OAStatDailyData : DataSet
	{
		public OAStatDailyData()
		{
			DataTable dtDaily = this.Tables.Add("OAStatDaily");
			// 新记录先取负数编号，由服务器保存时给出正式编号
			DataColumn dcID = dtDaily.Columns.Add("OAStatDailyID", typeof(int));
			dcID.AutoIncrement = true;
			// A seed of -1 and a step of -1 give new rows -1, -2, -3 and so on, so they never
			// clash with the positive IDs a save assigns.
			dcID.AutoIncrementSeed = -1;
			dcID.AutoIncrementStep = -1;
			dtDaily.Columns.Add("StaffID", typeof(string));
			dtDaily.Columns.Add("StatDate", typeof(DateTime));
			dtDaily.Columns.Add("BeginTime", typeof(DateTime));
			dtDaily.Columns.Add("EndTime", typeof(DateTime));
			dtDaily.Columns.Add("CPUProcessorId", typeof(string));
			dtDaily.PrimaryKey = new DataColumn[] { dcID };
		}
	}
}
