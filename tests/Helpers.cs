/*
 * Shared helpers for the tests: the output folder path, running an external program and collecting
 * its output, polling for a condition, and new empty temporary folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// WinForms は一度に一つのテストだけが使う
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    static class Helpers {
        /// <summary>
        /// テストの出力フォルダ（pic2map.exe と ObveRel.exe とその付属ファイルがある作業フォルダ）
        /// </summary>
        internal static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Standard output is read to the end before waiting, so a full pipe cannot block the
        /// child. The exit code is not checked, and the trimmed output, e.g. a window id from
        /// xdotool, is returned.
        /// </summary>
        internal static string Run(string file, string args, string cwd) {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { WorkingDirectory = cwd, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi)) {
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000), file + " " + args);
                return output.Trim();
            }
        }

        /// <summary>
        /// 条件が満たされるまで待つ（最大30秒）
        /// </summary>
        internal static void WaitFor(Func<bool> done) {
            // Checks up to 300 times, 100 ms apart. The final assertion calls done once more, so
            // the result reflects the state after the last sleep.
            for (int i = 0; i < 300 && !done(); i++) {
                Thread.Sleep(100);
            }
            Assert.True(done());
        }

        internal static string NewTempDir() {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a new folder
            // name.
            string dir = Path.Combine(Path.GetTempPath(), "pic2map_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
