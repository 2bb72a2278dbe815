/*
 * Stores settings in one XML file beside the executable, with a Setting root and one child element
 * per control name that holds the control's text. An instance is bound to a form and saves or
 * restores all of its direct TextBox and ComboBox children. The static GetSetting reads a single
 * value without a form, as ExportKml does, and reloads the file on every call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Pic2Map {
    /// <summary>
    /// 設定の保存・読み込みクラス
    /// フォーム上の TextBox と ComboBox の Text をコントロール名ごとに exe と同じフォルダの XML ファイルへ保存する
    /// </summary>
    class PelriraXml {
        #region フィールド（private）
        private Form _form;
        /// <summary>
        /// Built from the application base directory, not the working directory, so the path is the
        /// same whatever folder the program runs in.
        /// </summary>
        private static string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pic2map.xml");
        #endregion

        #region コンストラクタ
        public PelriraXml(Form form) {
            _form = form;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 保存された設定をフォームのコントロールに戻します
        /// </summary>
        public void LoadSetting() {
            // Form.Controls holds only direct children, so boxes inside panels or group boxes are
            // not restored. Each control's current text is the default, so names missing from the
            // file keep their designer values.
            foreach (Control c in _form.Controls) {
                if (c is TextBox || c is ComboBox) {
                    c.Text = GetSetting(c.Name, c.Text);
                }
            }
        }

        /// <summary>
        /// フォームのコントロールの値を保存します
        /// </summary>
        public void SaveSetting() {
            // The file is rebuilt from scratch on every save, so elements for names not found on
            // this form are dropped.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = doc.CreateElement("Setting");
            doc.AppendChild(root);
            foreach (Control c in _form.Controls) {
                if (c is TextBox || c is ComboBox) {
                    root.AppendChild(doc.CreateElement(c.Name)).InnerText = c.Text;
                }
            }
            doc.Save(xmlPath);
        }

        /// <summary>
        /// コントロール名で設定値を取得します（未保存なら既定値）
        /// </summary>
        internal static string GetSetting(string name, string defaultValue) {
            if (!File.Exists(xmlPath)) {
                return defaultValue;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            // The indexer returns the first child element with that name, so with duplicates the
            // first one wins.
            XmlElement node = doc.DocumentElement[name];
            return node == null ? defaultValue : node.InnerText;
        }
        #endregion
    }
}
