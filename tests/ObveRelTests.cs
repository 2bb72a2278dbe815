/*
 * Runs ObveRel.exe under mono in a fresh temporary working folder. Windows-style paths are used
 * there as literal folder names. A first run with a quoted argument copies the wwwroot tree, and a
 * second run with a plain argument must overwrite the copied file.
 */
using System.IO;
using Xunit;

namespace Tests {
    public class ObveRelTests {
        /// <summary>
        /// インストールフォルダの wwwroot（サブフォルダも）を C:\inetpub\wwwroot にコピーし、2回目は上書きする
        /// （Linux ではどちらも作業フォルダ内のその名前のフォルダ）
        /// </summary>
        [Fact]
        public void CopiesWwwrootIntoInetpubAndOverwrites() {
            string dir = Helpers.NewTempDir();
            // On Linux a backslash is not a separator, so this creates a single folder whose name
            // is the whole string.
            Directory.CreateDirectory(Path.Combine(dir, @"C:\inetpub"));
            string src = Path.Combine(dir, @"inst\wwwroot");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "index.html"), "v1");
            File.WriteAllText(Path.Combine(src, "sub", "a.txt"), "sub");
            string exe = Path.Combine(Helpers.BinDir, "ObveRel.exe");

            // The quoting passes the install folder name with literal double quotes around it, as
            // "inst".
            Helpers.Run("mono", "\"" + exe + "\" \"\\\"inst\\\"\"", dir);
            Assert.Equal("v1", File.ReadAllText(Path.Combine(dir, @"C:\inetpub\wwwroot\index.html")));
            Assert.Equal("sub", File.ReadAllText(Path.Combine(dir, @"C:\inetpub\wwwroot\sub\a.txt")));

            File.WriteAllText(Path.Combine(src, "index.html"), "v2");
            // The same folder is passed without quotes this time; both forms must lead to the same
            // copy.
            Helpers.Run("mono", "\"" + exe + "\" inst", dir);
            Assert.Equal("v2", File.ReadAllText(Path.Combine(dir, @"C:\inetpub\wwwroot\index.html")));
            Directory.Delete(dir, true);
        }
    }
}
