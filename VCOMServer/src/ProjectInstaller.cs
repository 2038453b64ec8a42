/*
 * Registers the Windows service with the .NET installer tools; RunInstaller lets them find this
 * class. It installs one service, "Vcom Server", which runs under the LocalSystem account.
 */
using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration.Install;
namespace VCOM_Server
{
	[RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{
		private System.ServiceProcess.ServiceInstaller serviceInstaller1;
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;


		/// <summary>
		/// Public Constructor for ProjectInstaller.
		/// </summary>
		public ProjectInstaller()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
			this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
			// 
			// serviceInstaller1
			// 
			this.serviceInstaller1.ServiceName = "Vcom Server";
			this.serviceInstaller1.Description = "Virtual Com2Tcp Redirector, DORDENOR MICROELECTRONICS";
			// 
			// serviceProcessInstaller1
			// 
			this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.serviceProcessInstaller1.Password = null;
			this.serviceProcessInstaller1.Username = null;
			this.serviceProcessInstaller1.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceProcessInstaller1_AfterInstall);
			// 
			// ProjectInstaller
			// 
			this.Installers.AddRange(new System.Configuration.Install.Installer[] {
																					  this.serviceProcessInstaller1,
																					  this.serviceInstaller1});

		}
		private void serviceProcessInstaller1_AfterInstall(object sender, System.Configuration.Install.InstallEventArgs e)
		{

		}

	}

}
