/*
 * Runs Program.Main from a temporary folder holding lib/apache2/conf/extra, with console output
 * captured, passing three name/path pairs where the last repeats "shop", then checks the printed
 * status lines and the aliases in httpd-vhosts.conf.
 */
using System;
using System.IO;
using GalroRex.Backer;
using Xunit;

namespace Backer.Tests
{
    /// <summary>
    /// Runs the program as its start does, in a folder that holds Apache's config folder.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void mainWritesRootHostThenEachAliasOnce()
        {
            String folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            String extra = Path.Combine(folder, "lib", "apache2", "conf", "extra");
            Directory.CreateDirectory(extra);
            Directory.SetCurrentDirectory(folder);
            StringWriter output = new StringWriter();
            Console.SetOut(output);

            Program.Main(new[] { "shop", "/srv/shop", "blog", "/srv/blog", "shop", "/srv/other" });

            // Line endings are normalised so the expected text holds whatever newline Console
            // uses.
            Assert.Equal("shop: added\nblog: added\nshop: already registered\n", output.ToString().Replace("\r\n", "\n"));
            String conf = File.ReadAllText(Path.Combine(extra, "httpd-vhosts.conf"));
            Assert.StartsWith("<VirtualHost *:80> \r\n", conf);
            Assert.Contains("Alias /shop \"/srv/shop/\"", conf);
            Assert.Contains("Alias /blog \"/srv/blog/\"", conf);
            // Splitting on "Alias /" yields one more piece than there are aliases, so 3 pieces
            // means exactly two alias lines.
            Assert.Equal(3, conf.Split(new[] { "Alias /" }, StringSplitOptions.None).Length);
            Assert.DoesNotContain("/srv/other", conf);
        }
    }
}
