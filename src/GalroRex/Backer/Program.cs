using System;

namespace GalroRex.Backer
{
    /// <summary>
    /// Registers the Apache alias of each project named on the command line as pairs of
    /// server name and project path.
    /// </summary>
    static class Program
    {
        public static void Main(string[] args)
        {
            ReadSettings.load();
            Vhosts vhosts = new Vhosts();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                ReadSettings.vhServerName = args[i];
                ReadSettings.projectPath = args[i + 1];
                if (vhosts.addVhost(ReadSettings.appPath + @"\lib"))
                    Console.WriteLine(args[i] + ": added");
                else
                    Console.WriteLine(args[i] + ": already registered");
            }
        }
    }
}
