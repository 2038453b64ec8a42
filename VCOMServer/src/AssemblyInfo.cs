// log4net reads its appenders from VCOMServer.exe.config
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
