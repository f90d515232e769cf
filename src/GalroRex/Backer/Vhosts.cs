/*
 * Builds an Apache virtual-host configuration file. addVhost stores one Alias-and-Directory block
 * for the server name read from ReadSettings, then calls genVhostFile to rewrite the whole
 * httpd-vhosts.conf. The written file starts with a single root VirtualHost built from the root
 * settings, followed by every stored block joined in dictionary enumeration order. The vhosts
 * dictionary is the only state kept between calls, so each rewrite reflects every block added on
 * this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroRex.Backer
{
    class Vhosts
    {
        /// <summary>
        /// Maps a server name to its complete config block; the key stops a second block for the
        /// same name.
        /// </summary>
        public Dictionary<string, string> vhosts = new Dictionary<string, string>();

        public bool addVhost(String libpath)
        {

            // A name already present returns false and leaves the file untouched, so adding the
            // same server name twice writes the file only once.
            if (!vhosts.ContainsKey(ReadSettings.vhServerName))
            {
                //Create Vhosts entry
                String vhost = "Alias /" + ReadSettings.vhServerName + " \"" + ReadSettings.projectPath + "/\" \r\n"
                + "ErrorLog \"" + ReadSettings.projectPath + "/" + ReadSettings.vhServerName + "-error.log\" \r\n"
                + "CustomLog \"" + ReadSettings.projectPath + "/" + ReadSettings.vhServerName + "-access.log\" common \r\n"
                + "<Directory " + ReadSettings.projectPath + "/> \r\n"
                + "Options +FollowSymLinks -indexes \r\n"
                + "DirectoryIndex start.php start.html \r\n"
                + "RewriteEngine On \r\n"
                + "RewriteCond %{REQUEST_URI} \\.(html|htm)$ [NC] \r\n"
                + "RewriteCond %{REQUEST_FILENAME} !-f \r\n"
                + "RewriteCond %{REQUEST_FILENAME} !-d \r\n"
                + "RewriteRule ^(.*)$ start.php [NC,L] \r\n"
                + "AllowOverride All \r\n"
                + "Order allow,deny \r\n"
                + "allow from all \r\n" +
              "</Directory> \r\n";

                // The block must be stored before regenerating, because genVhostFile reads only
                // the dictionary.
                vhosts.Add(ReadSettings.vhServerName, vhost);
                genVhostFile();

                return true;
            }
            else return false;
        }

        public void genVhostFile()
        {
            // Rebuilt from scratch on each call, so the file holds only the root host and current
            // dictionary entries.
            String allvhosts = "<VirtualHost *:" + ReadSettings.rootPort + "> \r\n"
            + "ServerAdmin support@mail.example \r\n"
            + "DocumentRoot \"" + ReadSettings.rootPath + "/\" \r\n"
            + "ServerName " + ReadSettings.rootIP + " \r\n"
            + "ErrorLog \"" + ReadSettings.rootPath + "/" + ReadSettings.rootIP + "-error.log\" \r\n"
            + "CustomLog \"" + ReadSettings.rootPath + "/" + ReadSettings.rootIP + "-access.log\" common \r\n"
            + "<Directory " + ReadSettings.rootPath + "/> \r\n"
            + "Options +FollowSymLinks -indexes \r\n"
            + "DirectoryIndex start.php start.html \r\n"
            + "RewriteEngine On \r\n"
            + "RewriteCond %{REQUEST_URI} \\.(html|htm)$ [NC] \r\n"
            + "RewriteCond %{REQUEST_FILENAME} !-f \r\n"
            + "RewriteCond %{REQUEST_FILENAME} !-d \r\n"
            + "RewriteRule ^(.*)$ start.php [NC,L] \r\n"
            + "Order allow,deny \r\n"
            + "allow from all \r\n" +
             "</Directory> \r\n" +
             "</VirtualHost> \r\n";

            foreach (KeyValuePair<string, string> kvp in vhosts)
            {
                allvhosts = allvhosts + kvp.Value;
            }


            // Overwrites any existing file rather than appending to it.
            System.IO.File.WriteAllText(ReadSettings.appPath + @"\lib\apache2\conf\extra\httpd-vhosts.conf", allvhosts);
        }
    }
}
