// 替身：代替办公系统的 Web 服务（服务器端的 Web 服务和其后的数据库），本机无法取得。
// 做服务器的实际工作：给出时间，按给定的 WHERE 子句选出记录，保存新增和修改的记录；
// 记录存放在设置 OAStatDailyFile 所指的文件里，下次运行还在。
using System;
using System.Configuration;
using System.Data;
using System.IO;
using DormeVan.Common.Data;

namespace DormeVan.WebServices
{
	public class OAWebService
	{
		#region ====== 设置 ======

		/// <summary>
		/// 存放记录的文件
		/// </summary>
		public static string DataFile = ConfigurationManager.AppSettings["OAStatDailyFile"] ?? "OAStatDaily.xml";

		#endregion

		#region ====== 服务 ======

		public static DateTime GetSysTime()
		{
			return DateTime.Now;
		}

		public static DataSet GetOAStatDailyByCondition(string sCondition)
		{
			DataSet dsResult = new OAStatDailyData();
			// 数据库的 WHERE 子句去掉 WHERE 即为 DataTable 的筛选条件
			string sFilter = sCondition.Trim().Substring("WHERE".Length);
			foreach (DataRow dr in Load().Tables["OAStatDaily"].Select(sFilter))
			{
				dsResult.Tables["OAStatDaily"].ImportRow(dr);
			}
			return dsResult;
		}

		public static bool SaveOAStatDaily(ref DataSet ds, ref DataSet dsTarget)
		{
			try
			{
				DataSet dsStore = Load();
				DataTable dtStore = dsStore.Tables["OAStatDaily"];
				// 新记录取正式编号，修改的记录按编号覆盖原记录
				int iMaxID = 0;
				foreach (DataRow dr in dtStore.Rows)
				{
					iMaxID = Math.Max(iMaxID, (int)dr["OAStatDailyID"]);
				}
				foreach (DataRow dr in ds.Tables["OAStatDaily"].Select("", "", DataViewRowState.Added))
				{
					dr["OAStatDailyID"] = ++iMaxID;
				}
				dsStore.Merge(ds);
				dsStore.Merge(dsTarget);
				dsStore.WriteXml(DataFile);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion

		#region ====== 读取文件 ======

		private static DataSet Load()
		{
			DataSet dsStore = new OAStatDailyData();
			dsStore.Merge(new OAStatDailyTargetData());
			if (File.Exists(DataFile))
			{
				dsStore.ReadXml(DataFile, XmlReadMode.IgnoreSchema);
			}
			dsStore.AcceptChanges();
			return dsStore;
		}

		#endregion
	}
}
