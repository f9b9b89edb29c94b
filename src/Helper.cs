/*
 * Provides the machine key written into attendance records and shows modal information and error
 * message boxes.
 */
using System;
using System.Windows.Forms;

namespace DormeVan.WinMain
{
	/// <summary>
	/// 公用方法
	/// </summary>
	public class Helper
	{
		#region ====== 本机标识 ======

		/// <summary>
		/// 本机的标识，保存为 CPUProcessorId：取计算机名，每次运行都一样
		/// </summary>
		public static string GetMachineID()
		{
			// Computers that share a name return the same value and so count as one machine.
			return Environment.MachineName;
		}

		#endregion

		#region ====== 消息框 ======

		public static void MsgInformation(string sMessage)
		{
			MessageBox.Show(sMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void MsgError(string sMessage)
		{
			MessageBox.Show(sMessage, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion
	}
}
