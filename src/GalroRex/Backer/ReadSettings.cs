using System;
using System.Configuration;

namespace GalroRex.Backer
{
    /// <summary>
    /// Settings that Vhosts reads: the program's own from the config file, and the project being
    /// added, which the start sets.
    /// </summary>
    static class ReadSettings
    {
        public static String appPath;
        public static String rootPath;
        public static String rootIP;
        public static String rootPort;
        public static String vhServerName;
        public static String projectPath;

        public static void load()
        {
            appPath = ConfigurationManager.AppSettings["appPath"];
            rootPath = ConfigurationManager.AppSettings["rootPath"];
            rootIP = ConfigurationManager.AppSettings["rootIP"];
            rootPort = ConfigurationManager.AppSettings["rootPort"];
        }
    }
}
