/*
 * Lists JPEG photos in the grid with the position and direction read from their EXIF GPS tags,
 * exports the grid as KML or KMZ through PelriraKml, and saves the map view as a PNG. Each button
 * handler only asks for a file or path and passes it to AddPhotos, ExportKml or SaveMapImage,
 * which the tests also call directly. The grid is the state these methods share: AddPhotos fills
 * one row per photo, and ExportKml reads the rows back, skipping those marked 未. GPS rationals are
 * decoded by hand, with a byte-order correction that applies only under Mono.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Pic2Map {
    /// <summary>
    /// メイン画面（写真一覧、KML/KMZ出力、地図表示と画像保存、設定）
    /// </summary>
    public partial class Form1 : Form {
        #region コンストラクタ
        public Form1() {
            InitializeComponent();
        }
        #endregion

        #region イベントハンドラ
        private void Form1_Load(object sender, EventArgs e) {
            // Only English relabels the buttons; any other language keeps the Japanese texts set
            // in InitializeComponent.
            if (Util.Lang == Util.Language.EN) {
                this.btnAdd.Text = "Add photos";
                this.btnKml.Text = "Export KML/KMZ";
                this.btnSetting.Text = "Settings";
                this.btnCapture.Text = "Save map image";
            }
        }

        /// <summary>
        /// 写真追加ボタン
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            using (OpenFileDialog ofd = new OpenFileDialog()) {
                ofd.Filter = "JPEG|*.jpg;*.jpeg";
                // Several files can be chosen at once, and AddPhotos adds them in the order the
                // dialog returns them.
                ofd.Multiselect = true;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog(this) == DialogResult.OK) {
                    AddPhotos(ofd.FileNames);
                }
            }
        }

        /// <summary>
        /// KML/KMZ出力ボタン
        /// </summary>
        private void btnKml_Click(object sender, EventArgs e) {
            // KMZ is listed first, so it is the default type; ExportKml picks the format from the
            // extension of the chosen path.
            string path = AskSavePath("KMZ|*.kmz|KML|*.kml");
            if (path != null) {
                ExportKml(path);
            }
        }

        /// <summary>
        /// 設定ボタン
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e) {
            // ExportKml reads its settings from the XML file on every export, so values saved in
            // this dialog apply to the next export.
            using (FormSetting frm = new FormSetting()) {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 地図画像保存ボタン
        /// </summary>
        private void btnCapture_Click(object sender, EventArgs e) {
            string path = AskSavePath("PNG|*.png");
            if (path != null) {
                SaveMapImage(path);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 保存先を選ばせます（作業フォルダは元に戻す。キャンセルなら null）
        /// </summary>
        private string AskSavePath(string filter) {
            using (SaveFileDialog sfd = new SaveFileDialog()) {
                sfd.Filter = filter;
                sfd.RestoreDirectory = true;
                // A cancelled dialog gives null, which every caller checks before doing anything.
                return sfd.ShowDialog(this) == DialogResult.OK ? sfd.FileName : null;
            }
        }

        /// <summary>
        /// 写真を一覧に追加します（EXIFのGPS情報から緯度・経度・方向を取得、GPS情報が無い写真は No に「未」）
        /// </summary>
        internal void AddPhotos(string[] files) {
            // Every file gets a row, with or without GPS. Image.FromFile throws on a file it
            // cannot read; the exception ends the loop, and rows already added for earlier files
            // stay.
            foreach (string file in files) {
                double lat = 0, lng = 0, ang = 0;
                bool gps = false;
                using (Image img = Image.FromFile(file)) {
                    int[] ids = img.PropertyIdList;
                    //GPS緯度(0x0002)・GPS経度(0x0004)
                    if (Array.IndexOf(ids, 0x0002) >= 0 && Array.IndexOf(ids, 0x0004) >= 0) {
                        gps = true;
                        //Windows の GDI+ は値をリトルエンディアンに揃えるが、libgdiplus はファイルのまま返す
                        bool motorola = Type.GetType("Mono.Runtime") != null && IsMotorola(file);
                        // Worked example: a latitude of 35/1, 30/1, 0/1 with reference "S" gives
                        // -(35 + 30/60) = -35.5. A missing reference gives "", so the sign stays
                        // positive.
                        lat = ToDegree(img.GetPropertyItem(0x0002).Value, motorola) * (GpsRef(img, ids, 0x0001) == "S" ? -1 : 1);
                        lng = ToDegree(img.GetPropertyItem(0x0004).Value, motorola) * (GpsRef(img, ids, 0x0003) == "W" ? -1 : 1);
                        //GPS撮影方向(0x0011)
                        if (Array.IndexOf(ids, 0x0011) >= 0) {
                            // The direction is one rational in degrees, e.g. 1234/10 gives 123.4.
                            // When the tag is missing, ang stays 0.
                            ang = Rational(img.GetPropertyItem(0x0011).Value, 0, motorola);
                        }
                    }
                }
                // Rows.Add returns the new row's index. Numbering follows the grid position, so a
                // GPS photo added after one marked 未 is shown as "2".
                int i = dataGridView1.Rows.Add();
                dataGridView1["No", i].Value = gps ? (i + 1).ToString() : "未";
                // The hidden column keeps the full path. ExportKml copies the original photo from
                // it, while the visible column holds only the name.
                dataGridView1["画像ファイル名", i].Value = file;
                dataGridView1["ImageFileName", i].Value = Path.GetFileName(file);
                dataGridView1["AfterLat", i].Value = lat;
                dataGridView1["AfterLng", i].Value = lng;
                dataGridView1["Ang", i].Value = ang;
            }
        }

        /// <summary>
        /// 一覧の写真を KML または KMZ（ファイルの拡張子による）に出力します
        /// </summary>
        internal void ExportKml(string filepath) {
            // Defaults of 90 and 300 apply when nothing is saved. Saved text that is not a whole
            // number makes int.Parse throw before any file is written.
            int quality = int.Parse(PelriraXml.GetSetting("cboQuality", "90"));
            int kmlZoom = int.Parse(PelriraXml.GetSetting("cboKmlZoom", "300"));
            PelriraKml kml = new PelriraKml();

            //写真とアイコンを files フォルダに用意
            Directory.CreateDirectory("files");
            // The icons are read from the current working directory and overwrite any earlier
            // copies in files.
            File.Copy("pMark.png", "files/pMark.png", true);
            File.Copy("pAngle.png", "files/pAngle.png", true);
            for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                // No is always set by AddPhotos, so Value is never null here; rows marked 未 get no
                // copied photo.
                if (dataGridView1["No", i].Value.ToString() != "未") {
                    // The destination uses only the file name, so two photos with the same name
                    // from different folders target the same path under files.
                    kml.CopyImage(dataGridView1["画像ファイル名", i].Value.ToString(), "files/" + dataGridView1["ImageFileName", i].Value, quality);
                }
            }

            // Path.GetExtension keeps the dot, e.g. ".kmz". It is set before the generate, style,
            // overlay and save calls, which run in that order.
            kml.KmlKmz = Path.GetExtension(filepath);
            kml.GenerateKml();
            kml.AddStyle(dataGridView1);
            kml.AddGroundOverlay(dataGridView1, kmlZoom);
            kml.SaveKml(filepath);
        }

        /// <summary>
        /// 地図の表示内容を PNG で保存します
        /// </summary>
        internal void SaveMapImage(string filepath) {
            ClassWebView2_Capt capt = new ClassWebView2_Capt();
            // The handler is attached before the capture starts. The PNG is written inside it, so
            // the file can appear only after this method returns, which is why the test polls for
            // it.
            capt.retImage += (img) => img.Save(filepath, ImageFormat.Png);
            capt.webCapture(webView21);
        }

        /// <summary>
        /// 度・分・秒の有理数3つを度に変換します
        /// </summary>
        private static double ToDegree(byte[] v, bool motorola) {
            // Degrees, minutes and seconds are rationals at offsets 0, 8 and 16. Worked example:
            // 139/1, 15/1, 0/1 gives 139 + 15/60 + 0 = 139.25.
            return Rational(v, 0, motorola) + Rational(v, 8, motorola) / 60 + Rational(v, 16, motorola) / 3600;
        }

        /// <summary>
        /// 有理数（分子・分母）を読みます。motorola ならビッグエンディアンのまま返された値として並べ替えます
        /// </summary>
        private static double Rational(byte[] v, int offset, bool motorola) {
            if (motorola) {
                // Works on a copy, so the property bytes held by the caller stay unchanged when
                // ToDegree reads the same array three times.
                v = (byte[])v.Clone();
                Array.Reverse(v, offset, 4);
                Array.Reverse(v, offset + 4, 4);
            }
            // Each rational is a 4-byte numerator followed by a 4-byte denominator. The division
            // is in double, so a zero denominator gives infinity, or NaN for 0/0, instead of an
            // exception.
            return (double)BitConverter.ToUInt32(v, offset) / BitConverter.ToUInt32(v, offset + 4);
        }

        /// <summary>
        /// EXIF のバイト順が Motorola（MM）かをファイル先頭の APP1 から調べます
        /// </summary>
        private static bool IsMotorola(string file) {
            // Only the first 64 KiB are searched. A shorter file leaves the rest of the buffer
            // zero.
            byte[] head = new byte[65536];
            using (FileStream fs = File.OpenRead(file)) {
                fs.Read(head, 0, head.Length);
            }
            // Code page 28591 (ISO-8859-1) maps each byte to one char, so the byte pattern can be
            // searched as text. "Exif\0\0" followed by "MM" marks big-endian TIFF data, while "II"
            // gives false.
            return Encoding.GetEncoding(28591).GetString(head).Contains("Exif\0\0MM");
        }

        /// <summary>
        /// N/S、E/W の参照文字を取得します
        /// </summary>
        private static string GpsRef(Image img, int[] ids, int id) {
            // A missing reference tag gives "", which callers treat as north or east.
            if (Array.IndexOf(ids, id) < 0) {
                return "";
            }
            // Trailing NULs are cut, e.g. "S\0" becomes "S", so the comparison with "S" or "W"
            // matches.
            return Encoding.ASCII.GetString(img.GetPropertyItem(id).Value).TrimEnd('\0');
        }
        #endregion
    }
}
