using System;
using DormeVan.WebServices;

namespace DormeVan.WinMain
{
	/// <summary>
	/// 公用的 Web 服务调用层
	/// </summary>
	public class WebServicesLayer
	{
		/// <summary>
		/// 服务器的时间
		/// </summary>
		public static DateTime GetSysTime()
		{
			return OAWebService.GetSysTime();
		}
	}
}
