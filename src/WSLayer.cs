using System;
using System.Data;
using DormeVan.WebServices;

namespace DormeVan.WinOA
{
	/// <summary>
	/// 办公模块的 Web 服务调用层
	/// </summary>
	public class WSLayer
	{
		/// <summary>
		/// 按条件（WHERE 子句）取每日考勤记录
		/// </summary>
		public static DataSet GetOAStatDailyByCondition(string sCondition)
		{
			return OAWebService.GetOAStatDailyByCondition(sCondition);
		}

		/// <summary>
		/// 保存每日考勤记录和指标，保存成功返回 true
		/// </summary>
		public static bool SaveOAStatDaily(ref DataSet ds, ref DataSet dsTarget)
		{
			return OAWebService.SaveOAStatDaily(ref ds, ref dsTarget);
		}
	}
}
