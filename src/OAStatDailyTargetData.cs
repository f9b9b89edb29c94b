/*
 * Builds the dataset of target values, each tied to a daily attendance row by OAStatDailyID, with
 * no primary key.
 */
using System.Data;

namespace DormeVan.Common.Data
{
	/// <summary>
	/// 每日指标数据集：表 OAStatDailyTarget，与每日考勤记录一起保存
	/// </summary>
	public class OAStatDailyTargetData : DataSet
	{
		public OAStatDailyTargetData()
		{
			DataTable dtTarget = this.Tables.Add("OAStatDailyTarget");
			dtTarget.Columns.Add("OAStatDailyID", typeof(int));
			dtTarget.Columns.Add("OATargetTypeID", typeof(int));
			dtTarget.Columns.Add("TargetValue", typeof(decimal));
		}
	}
}
