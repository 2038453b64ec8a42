using System.ComponentModel;
using System.ServiceProcess;


namespace VCOM_Server
{
    public class WinService1 : ServiceBase
    {
		private System.ComponentModel.Container components = null;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public WinService1()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        static void Main(string[] args)
		{
            if (args.Length > 0 && args[0] == "-console")
            {
                do
                {
                    Program.Start();
                    Program.ConsoleLoop();
                    Program.Shutdown();
                } while (Program.fRestart);
                return;
            }
			ServiceBase[] ServicesToRun;
			ServicesToRun = new ServiceBase[] { new WinService1() };
            
            ServiceBase.Run(ServicesToRun);
            
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// WinService1
			// 
			this.components = new System.ComponentModel.Container();
			this.ServiceName = "VCOM_SERVER";
		}

        /// <summary>
        /// Start the Service
        /// </summary>         
        protected override void OnStart(string[] args)
        {       
            log.Info("VCOM_SERVER starting...");



            Program.Start();

            log.Info("VCOM_SERVER started");
        }
        /// <summary>
        /// Shutdown the service
        /// </summary>    
        protected override void OnStop()
        {
            log.Info("VCOM_SERVER stopping...");
            Program.Shutdown();
            log.Info("VCOM_SERVER stopped...");
        }
    }

}
