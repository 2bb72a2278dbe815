/*
 * Settings dialog for image limits, image quality, the initial KML zoom value and the Google Maps
 * API key. The constructor fills the quality and zoom lists, Load reads stored values through
 * _pxml, and each slider and its list drive one another through their event handlers. OK saves
 * through _pxml first. If the key text differs from the value captured at Load, it rebuilds
 * gmap.base from its template, rewrites paths in the batch file, and runs a temporary copy of that
 * batch elevated.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace Pic2Map {
    /// <summary>
    /// アプリケーション設定フォーム（Google Maps APIキー、画像品質、画像サイズ制限等）
    /// </summary>
    public partial class FormSetting : Form {
        #region フィールド（private）
        /// <summary>
        /// Reads and writes the dialog's values as a setting store; it is built with this form so
        /// it can reach the controls.
        /// </summary>
        private PelriraXml _pxml;
        /// <summary>
        /// Key captured right after loading, compared on OK to decide whether the script must be
        /// regenerated.
        /// </summary>
        private string gmapKey = "";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// FormSettingの新しいインスタンスを初期化します
        /// </summary>
        public FormSetting() {
            InitializeComponent();
            _pxml = new PelriraXml(this);
            //品質を設定
            for (int ii = 1; ii <= 100; ii++) {
                // Quality choices run from 1 to 100.
                cboQuality.Items.Add(ii.ToString());
            }
            // In a DropDownList combo, setting Text selects the matching item, which raises
            // SelectedIndexChanged and moves the slider to 90.
            cboQuality.Text = "90";
            // Zoom choices run from 0 to 5000, the slider's range, so every slider position has a
            // matching item.
            for (int ii = 0; ii <= 5000; ii++) {
                cboKmlZoom.Items.Add(ii.ToString());
            }
            cboKmlZoom.Text = "300";
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// フォーム読み込み時に設定を読み込みます
        /// </summary>
        private void FormSetting_Load(object sender, EventArgs e) {
            this.gmapKey = "";
            this.LangChange();
            //設定情報読み込み
            _pxml.LoadSetting();
            this.ForeColor = clsPic2Map.c通常;
            // An empty size box after loading falls back to 600 pixels.
            if (this.txtMaxWidth.Text == "") {
                this.txtMaxWidth.Text = "600";
            }
            if (this.txtMaxHeight.Text == "") {
                this.txtMaxHeight.Text = "600";
            }
            // Taken after LoadSetting so the snapshot holds the stored key, not the blank designer
            // value.
            gmapKey = this.txtGmapKey.Text;
        }

        /// <summary>
        /// 言語設定に応じてUIテキストを切り替えます
        /// </summary>
        private void LangChange() {
            if (Util.Lang == Util.Language.EN) {
                this.lblMaxWidth.Text = "Max Width (pixel)";
                this.lblMaxHeight.Text = "Max Height (pixel)";
                this.lblQuality.Text = "Quality";
                this.lblKmlZoom.Text = "KML initial display ZOOM value";
            } 
        }
        /// <summary>
        /// Google Maps JavaScript APIファイルを生成します
        /// </summary>
        /// <param name="key">Google Maps APIキー</param>
        private void MakeGoogleJavaScript(string key) {
            // Strips the executable name to leave its folder with the trailing separator, so file
            // names can be appended directly.
            string tPath = Application.ExecutablePath.Replace("pic2map.exe","");

            //gmap.baseのコピー作成
            System.IO.File.Copy(tPath + "gmap.base.base", tPath + "gmap.base", true);

            //gmap.baseのAPIキー書き換え
            System.IO.StreamReader wrdat = new System.IO.StreamReader(tPath + "gmap.base", System.Text.Encoding.GetEncoding("UTF-8"));
            string dt = wrdat.ReadToEnd();
            wrdat.Close();
            // gmap.base is recopied from gmap.base.base just above, so the marker is always
            // present here and the key is inserted fresh each time.
            dt = dt.Replace("PaohogeHogepaO", key);
            System.IO.StreamWriter wrdatw = new System.IO.StreamWriter(tPath + "gmap.base", false, System.Text.Encoding.GetEncoding("UTF-8"));
            wrdatw.Write(dt);
            wrdatw.Close();

            //バッチファイルのパス書き変え
            System.IO.StreamReader wbat = new System.IO.StreamReader(tPath + "MakeJavaScript.bat", System.Text.Encoding.GetEncoding("shift_jis"));
            dt = wbat.ReadToEnd();
            wbat.Close();
            // The batch file is edited in place rather than from a template, so once the marker is
            // replaced, later runs find nothing to replace.
            dt = dt.Replace("PaohogeHogepaO\\", tPath);
            System.IO.StreamWriter wbatw = new System.IO.StreamWriter(tPath + "MakeJavaScript.bat", false, System.Text.Encoding.GetEncoding("shift_jis"));
            wbatw.Write(dt);
            wbatw.Close();

            //バッチファイルをテンポラリフォルダにコピー
            System.IO.File.Copy(tPath + "MakeJavaScript.bat", System.IO.Path.GetTempPath() + "MJ.bat", true);


            //JavaScriptファイルを作成
            Process p = new Process();
            p.StartInfo.FileName = System.IO.Path.GetTempPath() + "MJ.bat";
            // RunAs asks the shell to start the batch elevated.
            p.StartInfo.Verb = "RunAs";
            p.Start();
            // Blocks the dialog until the batch finishes, so the temporary copy is not deleted
            // while still in use.
            p.WaitForExit();
            p.Close();
            //テンポラリのバッチファイルを削除
            if (System.IO.File.Exists(System.IO.Path.GetTempPath() + "MJ.bat")) {
                System.IO.File.Delete(System.IO.Path.GetTempPath() + "MJ.bat");
            }


        }


        
        /// <summary>
        /// OKボタンクリック時に設定を保存して閉じます
        /// Google Maps APIキーが変更された場合、JavaScriptファイルを再生成します
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            // Settings are saved before the key check, so they persist even if script generation
            // fails.
            _pxml.SaveSetting();
            if (gmapKey != this.txtGmapKey.Text) {
                MakeGoogleJavaScript(this.txtGmapKey.Text);
            }

            this.Close();
        }
        /// <summary>
        /// Cancelボタンクリック時にフォームを閉じます
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// フォームが最初にアクティブになった時に設定を再読み込みします
        /// </summary>
        private void FormSetting_Activated(object sender, EventArgs e) {
            // Runs only once, so switching away and back keeps the user's unsaved edits.
            this.Activated -= this.FormSetting_Activated;
            _pxml.LoadSetting();
        }

        /// <summary>
        /// 数値のみ入力可能（0-9とBackspaceのみ許可）
        /// </summary>
        private void txtMaxWidth_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar < '0' || e.KeyChar > '9') {
                // Backspace is let through so digits can still be deleted; this handler also
                // serves the height box.
                if (e.KeyChar != (ushort)Keys.Back) { //BackSpaceキーはOK
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 画像品質コンボボックス選択時にスライダーの値を更新します
        /// </summary>
        private void cboQuality_SelectedIndexChanged(object sender, EventArgs e) {
            // Text always comes from a list item, so it parses as an integer.
            this.sld画像品質.Value = int.Parse(this.cboQuality.Text);
        }

        /// <summary>
        /// KML初期表示ZOOM値選択時にスライダーの値を更新します
        /// </summary>
        private void cboKmlZoom_SelectedIndexChanged(object sender, EventArgs e) {
            this.sldKmlZoom.Value = int.Parse(this.cboKmlZoom.Text);
        }
        /// <summary>
        /// 画像品質スライダー変更時にコンボボックスの値を更新します
        /// </summary>
        private void sld画像品質_Scroll(object sender, EventArgs e) {
            // Scroll fires only on user movement, so the slider update made by the combo handler
            // does not loop back here.
            this.cboQuality.Text = this.sld画像品質.Value.ToString();
        }

        /// <summary>
        /// KMLズームスライダー変更時にコンボボックスの値を更新します
        /// </summary>
        private void sldKmlZoom_Scroll(object sender, EventArgs e) {
            this.cboKmlZoom.Text = this.sldKmlZoom.Value.ToString();
        }
        #endregion

    }
}
