// STAND-IN: System.ServiceProcess.ServiceController and ServiceControllerStatus for VComConf, in
// place of the framework's, standing in for the Windows service control manager (a host this
// machine lacks). The service is VCOMServer run by mono-service from a copy of mono-service.exe
// in the server's folder: VCOM_SERVICE_DIR (environment; default the server's build folder
// beside this program's, ../../../VCOMServer/bin/Debug) with the lock file
// VCOM_SERVICE_LOCK (default vcom.lock in that folder). Status is Stopped while no live process
// is named in the lock file and none that Start began still lives (StartPending from Start on, as
// the control manager reports), StartPending until that process has logged that OnStart finished
// (only log lines stamped no earlier than the lock file, which mono-service writes before
// OnStart, count), then Running, and StopPending after Stop until the process has gone.
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4
    }

    public class ServiceController
    {
        public string ServiceName { get; set; }

        bool stopRequested;
        /// <summary>The service process already seen to have finished OnStart</summary>
        int runningPid;
        /// <summary>The process Start began</summary>
        Process started;

        public static string ServiceDirectory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("VCOM_SERVICE_DIR");
                if (String.IsNullOrEmpty(dir))
                    dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "VCOMServer", "bin", "Debug");
                return Path.GetFullPath(dir);
            }
        }

        public static string LockFile
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("VCOM_SERVICE_LOCK");
                return String.IsNullOrEmpty(file) ? Path.Combine(ServiceDirectory, "vcom.lock") : file;
            }
        }

        /// <summary>The process named in the lock file, or 0 if none lives</summary>
        static int ServicePid()
        {
            try
            {
                int pid = Int32.Parse(File.ReadAllText(LockFile).Trim());
                return Directory.Exists("/proc/" + pid) ? pid : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                int pid = ServicePid();
                if (pid == 0)
                {
                    if (started != null && !started.HasExited)
                        return stopRequested ? ServiceControllerStatus.StopPending : ServiceControllerStatus.StartPending;
                    stopRequested = false;
                    return ServiceControllerStatus.Stopped;
                }
                if (stopRequested)
                    return ServiceControllerStatus.StopPending;
                if (pid == runningPid)
                    return ServiceControllerStatus.Running;
                string log = "";
                try
                {
                    using (FileStream fs = new FileStream(Path.Combine(ServiceDirectory, "logfile.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                        log = new StreamReader(fs).ReadToEnd();
                }
                catch (IOException)
                {
                }
                int starting = log.LastIndexOf("VCOM_SERVER starting");
                if (starting < 0 || log.IndexOf("VCOM_SERVER started", starting) < 0
                    || String.CompareOrdinal(log.Substring(log.LastIndexOf('\n', starting) + 1, 23), File.GetLastWriteTime(LockFile).ToString("yyyy-MM-dd HH:mm:ss,fff", CultureInfo.InvariantCulture)) < 0)
                    return ServiceControllerStatus.StartPending;
                runningPid = pid;
                return ServiceControllerStatus.Running;
            }
        }

        public void Refresh()
        {
        }

        public void Start()
        {
            if (ServicePid() != 0)
                throw new InvalidOperationException("Service " + ServiceName + " is already running");
            string dir = ServiceDirectory;
            string monoService = Path.Combine(dir, "mono-service.exe");
            if (!File.Exists(monoService))
                File.Copy("/usr/lib/mono/4.5/mono-service.exe", monoService);
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + monoService + "\" -l:\"" + LockFile + "\" -d:\"" + dir + "\" \"" + Path.Combine(dir, "VCOMServer.exe") + "\"");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = dir;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            stopRequested = false;
            started = Process.Start(psi);
        }

        public void Stop()
        {
            int pid = ServicePid();
            if (pid == 0)
                throw new InvalidOperationException("Service " + ServiceName + " is not running");
            stopRequested = true;
            Process.Start("kill", pid.ToString()).WaitForExit();
        }
    }
}
