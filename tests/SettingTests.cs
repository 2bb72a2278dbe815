/*
 * Tests FormSetting: values that persist through pic2map.xml, keystroke filtering, combo boxes and
 * sliders that follow each other, and English labels. One test drives the real program under X
 * with xdotool and checks that a new API key rewrites gmap.base. Tests that depend on saved values
 * delete the XML first, so they start from defaults.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pic2Map;
using Xunit;

namespace Tests {
    public class SettingTests {
        /// <summary>
        /// The same path PelriraXml uses, since both are built from the base directory.
        /// </summary>
        private static readonly string xmlPath = Path.Combine(Helpers.BinDir, "pic2map.xml");

        private static FormSetting OpenSetting() {
            FormSetting frm = new FormSetting();
            frm.Show();
            return frm;
        }

        private static void Raise(Control c, string method, object e) {
            // Calls a protected On... method by reflection, which raises the event without real
            // input.
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// OK で保存した値は次に開いた設定画面に表示され、再アクティブ化で編集は消えず、Cancel は何も保存しない
        /// </summary>
        [Fact]
        public void OkSavesAndCancelDoesNot() {
            // Starts with no saved file, so only the values saved below can be read back.
            File.Delete(xmlPath);
            FormSetting frm = OpenSetting();
            frm.Controls["txtMaxWidth"].Text = "1234";
            frm.Controls["cboQuality"].Text = "50";
            ((Button)frm.Controls["button1"]).PerformClick();

            frm = OpenSetting();
            // Activation must not reload the file over the text already shown.
            Raise(frm, "OnActivated", System.EventArgs.Empty);
            Assert.Equal("1234", frm.Controls["txtMaxWidth"].Text);
            // The slider follows the quality value loaded into the combo box.
            Assert.Equal(50, ((TrackBar)frm.Controls["sld画像品質"]).Value);
            frm.Controls["txtMaxWidth"].Text = "999";
            //別のウィンドウから戻っても未保存の編集は残る
            Raise(frm, "OnActivated", System.EventArgs.Empty);
            Assert.Equal("999", frm.Controls["txtMaxWidth"].Text);
            ((Button)frm.Controls["button2"]).PerformClick();

            // After Cancel the value saved by OK is still 1234.
            frm = OpenSetting();
            Assert.Equal("1234", frm.Controls["txtMaxWidth"].Text);
            frm.Close();
            File.Delete(xmlPath);
        }

        /// <summary>
        /// 幅・高さは数字と BackSpace のみ、コンボとスライダーは互いに追従、英語表示
        /// </summary>
        [Fact]
        public void DialogRules() {
            // Set before the dialog opens so its labels come up in English; it is put back to
            // Japanese at the end.
            Util.Lang = Util.Language.EN;
            using (FormSetting frm = OpenSetting()) {
                foreach (string name in new[] { "txtMaxWidth", "txtMaxHeight" }) {
                    // Tries a letter, a digit and backspace; only the letter must be rejected
                    // (Handled is true).
                    foreach (char ch in "a5\b") {
                        KeyPressEventArgs e = new KeyPressEventArgs(ch);
                        Raise(frm.Controls[name], "OnKeyPress", e);
                        Assert.Equal(ch == 'a', e.Handled);
                    }
                }

                frm.Controls["cboKmlZoom"].Text = "1200";
                Assert.Equal(1200, ((TrackBar)frm.Controls["sldKmlZoom"]).Value);
                TrackBar sld = (TrackBar)frm.Controls["sld画像品質"];
                // Setting Value in code does not raise Scroll, so OnScroll is called by hand to
                // update the combo box.
                sld.Value = 70;
                Raise(sld, "OnScroll", System.EventArgs.Empty);
                Assert.Equal("70", frm.Controls["cboQuality"].Text);

                Assert.Equal("Max Width (pixel)", frm.Controls["lblMaxWidth"].Text);
            }
            Util.Lang = Util.Language.JP;
        }

        /// <summary>
        /// 起動した pic2map で設定画面を開き、APIキーを変えて OK すると gmap.base がそのキーで書き直される
        /// </summary>
        [Fact]
        public void ChangedKeyRewritesGmapBase() {
            File.Delete(xmlPath);
            string gmapBase = Path.Combine(Helpers.BinDir, "gmap.base");
            // Both files are deleted so the waits below prove they were written again.
            File.Delete(gmapBase);
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start("mono", "\"" + Path.Combine(Helpers.BinDir, "pic2map.exe") + "\"")) {
                try {
                    // xdotool waits for a window titled exactly pic2map, under a 30 second limit,
                    // and prints its id.
                    string main = Helpers.Run("timeout", "30 xdotool search --sync --name ^pic2map$", Helpers.BinDir);
                    // From btnAdd, which has tab index 0, two Tabs reach btnSetting (tab index 2)
                    // and space presses it.
                    Helpers.Run("xdotool", "key --window " + main + " Tab Tab space", Helpers.BinDir);
                    string dlg = Helpers.Run("timeout", "30 xdotool search --sync --name ^(設定|Settings)$", Helpers.BinDir);
                    // The keystrokes in this and the next steps follow the dialog's tab order to
                    // the key field and then to the OK button.
                    Helpers.Run("xdotool", "key --window " + dlg + " shift+Tab", Helpers.BinDir);
                    Helpers.Run("xdotool", "type --window " + dlg + " newkey42", Helpers.BinDir);
                    Helpers.Run("xdotool", "key --window " + dlg + " Tab Tab Tab Tab space", Helpers.BinDir);
                    // Waits until gmap.base holds the new key in "key=newkey42&" form.
                    Helpers.WaitFor(() => File.Exists(gmapBase) && File.ReadAllText(gmapBase).Contains("key=newkey42&"));
                    //バッチファイルは gmap.base の後に書き換えられる
                    Helpers.WaitFor(() => File.ReadAllText(Path.Combine(Helpers.BinDir, "MakeJavaScript.bat")).Contains(gmapBase));
                    Assert.Equal("newkey42", PelriraXml.GetSetting("txtGmapKey", ""));
                } finally {
                    // Killed in finally, so the program does not stay open after a failed
                    // assertion.
                    p.Kill();
                }
            }
            File.Delete(xmlPath);
        }
    }
}
