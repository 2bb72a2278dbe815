/*
 * xUnit tests that create Form1, call its internal methods directly and check the grid, the KMZ
 * and KML output and the saved map image. The sample photos gps.jpg and nogps.jpg come from the
 * data folder under the test output folder. The language test runs Program.Main on its own STA
 * thread and reads the first button's text once the message loop goes idle.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using Pic2Map;
using Xunit;

namespace Tests {
    public class Form1Tests {
        private static Form1 OpenMain() {
            Form1 frm = new Form1();
            // The form is shown so its controls get window handles, as they would in use.
            frm.Show();
            return frm;
        }

        /// <summary>
        /// 位置情報つき写真と位置情報なし写真を一覧に追加した画面
        /// </summary>
        private static Form1 OpenWithPhotos() {
            Form1 frm = OpenMain();
            // gps.jpg is added first, so row 0 is the GPS row and row 1 is the row marked 未.
            frm.AddPhotos(new[] { Path.Combine(Helpers.BinDir, "data", "gps.jpg"), Path.Combine(Helpers.BinDir, "data", "nogps.jpg") });
            return frm;
        }

        /// <summary>
        /// Main は ja-JP なら日本語、それ以外は英語でメイン画面を開く
        /// </summary>
        [Theory]
        [InlineData("ja-JP", "写真追加")]
        [InlineData("ja", "Add photos")]
        public void MainOpensForm1InItsLanguage(string culture, string addText) {
            // Main is non-public, so it is found by reflection.
            MethodInfo main = typeof(Form1).Assembly.GetType("Pic2Map.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            string text = null;
            // WinForms needs an STA thread, and the culture is set on that thread before Main
            // runs, so Main sees it.
            Thread t = new Thread(() => {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                EventHandler idle = null;
                idle = (s, e) => {
                    // The handler detaches itself first, so it runs only once. It closes the form
                    // so Main can return and the Join below succeeds.
                    Application.Idle -= idle;
                    Form frm = Application.OpenForms[Application.OpenForms.Count - 1];
                    text = frm.Controls["btnAdd"].Text;
                    frm.Close();
                };
                Application.Idle += idle;
                main.Invoke(null, null);
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Fails instead of hanging if the form never closes within 30 seconds.
            Assert.True(t.Join(30000));
            Assert.Equal(addText, text);
            // Util.Lang is static and shared by all tests, so it is put back to Japanese for the
            // tests that follow.
            Util.Lang = Util.Language.JP;
        }

        [Fact]
        public void AddPhotosReadsGpsFromExif() {
            using (Form1 frm = OpenWithPhotos()) {
                DataGridView dgv = (DataGridView)frm.Controls["dataGridView1"];
                // AllowUserToAddRows is false, so the count equals the number of photos added.
                Assert.Equal(2, dgv.Rows.Count);
                // No holds text, "1" for row 0, not a number.
                Assert.Equal("1", dgv["No", 0].Value);
                Assert.Equal(Path.Combine(Helpers.BinDir, "data", "gps.jpg"), dgv["画像ファイル名", 0].Value);
                Assert.Equal("gps.jpg", dgv["ImageFileName", 0].Value);
                // Compared to 6 decimal places, since the values come from dividing rationals.
                Assert.Equal(35.5, (double)dgv["AfterLat", 0].Value, 6);
                Assert.Equal(-139.25, (double)dgv["AfterLng", 0].Value, 6);
                Assert.Equal(123.4, (double)dgv["Ang", 0].Value, 6);
                Assert.Equal("未", dgv["No", 1].Value);
                // The photo without GPS keeps the initial 0 as a boxed double, which equals 0.0.
                Assert.Equal(0.0, dgv["AfterLat", 1].Value);
            }
        }

        /// <summary>
        /// KMZ には pic2map.kml と files/（写真、矢印、アイコン）が入り、「未」の写真には目印が無い
        /// </summary>
        [Fact]
        public void ExportKmzHoldsKmlAndFiles() {
            string dir = Helpers.NewTempDir();
            string kmz = Path.Combine(dir, "map.kmz");
            using (Form1 frm = OpenWithPhotos()) {
                frm.ExportKml(kmz);
            }

            XmlDocument doc = new XmlDocument();
            using (ZipFile zip = ZipFile.Read(kmz)) {
                // Expects the copied photo, the arrow image for direction 123.4, and both icons
                // inside the archive.
                foreach (string name in new[] { "files/gps.jpg", "files/angle123.png", "files/pMark.png", "files/pAngle.png" }) {
                    Assert.True(zip.ContainsEntry(name), name);
                }
                // The photo marked 未 is skipped by the copy loop, so it is not in the archive.
                Assert.False(zip.ContainsEntry("files/nogps.jpg"));
                using (Stream s = zip["pic2map.kml"].OpenReader()) {
                    doc.Load(s);
                }
            }
            XmlNodeList points = doc.GetElementsByTagName("coordinates");
            Assert.Equal(2, points.Count);
            // KML coordinates are longitude, latitude, altitude, so -139.25 comes before 35.5.
            Assert.Equal("-139.25,35.5,0", points[0].InnerText);
            Assert.Equal("#arrow123", doc.GetElementsByTagName("styleUrl")[1].InnerText);
            // The export must not leave a files folder in the test output folder.
            Assert.False(Directory.Exists(Path.Combine(Helpers.BinDir, "files")));
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// KML では出力ファイルの横に files/ ができ、KML の参照先が揃う
        /// </summary>
        [Fact]
        public void ExportKmlPutsFilesBesideIt() {
            string dir = Helpers.NewTempDir();
            using (Form1 frm = OpenWithPhotos()) {
                frm.ExportKml(Path.Combine(dir, "map.kml"));
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "map.kml"));
            foreach (XmlNode href in doc.GetElementsByTagName("href")) {
                // Arrow images other than angle123.png are skipped, so only the arrow that the GPS
                // photo uses must exist beside the KML.
                if (!href.InnerText.StartsWith("files/angle") || href.InnerText == "files/angle123.png") {
                    Assert.True(File.Exists(Path.Combine(dir, href.InnerText)), href.InnerText);
                }
            }
            using (Image img = Image.FromFile(Path.Combine(dir, "files", "gps.jpg"))) {
                Assert.Equal(new Size(58, 43), img.Size);
            }
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// 地図画像保存は地図表示と同じ大きさの PNG を書き出す
        /// </summary>
        [Fact]
        public void SaveMapImageWritesPng() {
            string png = Path.Combine(Helpers.NewTempDir(), "map.png");
            using (Form1 frm = OpenMain()) {
                // The PNG is written in an event handler after SaveMapImage returns. WaitFor keeps
                // trying to open it until it can be read.
                frm.SaveMapImage(png);
                Image img = null;
                Helpers.WaitFor(() => {
                    try {
                        img = Image.FromFile(png);
                        return true;
                    } catch (Exception) {
                        return false;
                    }
                });
                // The image must have the same size as webView21, which is the control being
                // drawn.
                Assert.Equal(frm.Controls["webView21"].Size, img.Size);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, img.RawFormat.Guid);
                // Image.FromFile keeps the file open until the image is disposed, so it is
                // disposed before the folder is deleted.
                img.Dispose();
                Application.DoEvents();
            }
            Directory.Delete(Path.GetDirectoryName(png), true);
        }
    }
}
