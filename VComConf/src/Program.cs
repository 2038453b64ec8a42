/*
 * Runs the main form only if a mutex named from the product and company names can be taken without
 * waiting; otherwise Main returns at once.
 */
using System;
using System.Windows.Forms;
using VComConf.Properties;
using System.Threading;

namespace VComConf
{
	static class Program
	{
		static Mutex siMutex;
		[STAThread]
		static void Main()
		{
			siMutex = new Mutex(false, Application.ProductName + Application.CompanyName);
			if (siMutex.WaitOne(0, false))
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new frmMain());
			}
		}
	}
}
