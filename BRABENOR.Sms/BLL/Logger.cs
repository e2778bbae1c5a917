/*
 * Provides one shared log4net logger named "Server", configured from ServerLog.config in the
 * application's base directory the first time the class is used.
 */
using log4net;
using System;
using System.IO;


namespace BRABENOR.Sms.BLL
{
    public class Logger 
    {


        public static readonly log4net.ILog log = GetLog("Server");

        /// <summary>
        /// 得到日志对象
        /// </summary>
        private static log4net.ILog GetLog(string name)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "ServerLog.config";
            // The configuration is loaded before the logger is fetched, so the logger gets the
            // appenders defined in that file.
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(path));
            return log4net.LogManager.GetLogger(name);
        }


    }
}
