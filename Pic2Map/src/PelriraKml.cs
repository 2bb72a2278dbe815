/*
 * Builds a KML document in memory and saves it either as a .kml file beside a copied files folder
 * or as a zipped KMZ. GenerateKml must run first because it creates the Document element that
 * every other method appends to. The DataGridView overload of AddGroundOverlay must run before the
 * coordinate overload, which adds to the photo folder it creates. The grid methods skip rows whose
 * No cell reads 未. Images are referenced by relative files/... paths in a files folder under the
 * current directory; SaveArrow writes into it, and SaveKml copies or zips that folder and then
 * deletes it.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Pic2Map
{
    /// <summary>
    /// KML生成クラス
    /// </summary>
    class PelriraKml
    {
        /// <summary>
        /// The document being built. GenerateKml adds the declaration and root to it without
        /// clearing it first, so one instance builds one document.
        /// </summary>
        public XmlDocument doc = new XmlDocument();
        public List<string> imgFiles = new List<string>();
        public string Suffix { get; set; }
        public string Url { get; set; }
        public string imgDir { get; set; }
        /// <summary>
        /// Output format read by SaveKml. Any value containing kml, in any letter case, saves plain
        /// KML; every other value, kmz included, saves a zipped KMZ. It must be set before SaveKml,
        /// which calls ToLower on it.
        /// </summary>
        public string KmlKmz { get; set; }

        /// <summary>
        /// Document element created by GenerateKml. Styles, points, the LookAt and both folders are
        /// appended under it, so it is null until GenerateKml has run.
        /// </summary>
        private XmlNode DocumentNode;
        private XmlNode kmlNode;
        /// <summary>
        /// Folder holding the photo placemarks, created by the DataGridView overload of
        /// AddGroundOverlay. The coordinate overload appends ground overlays into it, so it needs
        /// this set first.
        /// </summary>
        private XmlNode SiteNode;

        internal List<Gazo> ya;

        public void GenerateKml()
        {
            imgFiles = new List<string>();  //ファイルリスト
            // Starts the document with an XML declaration, then a kml root. The root carries the
            // default KML namespace and the gx, kml and atom prefix declarations, and holds an
            // empty Document element kept in DocumentNode for the later Add methods.
            XmlNode xmldec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(xmldec);

            // ノードの作成.
            kmlNode = doc.CreateElement("kml");

            // 属性の設定
            XmlAttribute xatt_xmlns = doc.CreateAttribute("xmlns");
            xatt_xmlns.Value = @"http://earth.google.com/kml/2.2";
            kmlNode.Attributes.Append(xatt_xmlns);

            XmlAttribute xatt_xmlns_gx = doc.CreateAttribute("xmlns:gx");
            xatt_xmlns_gx.Value = @"http://www.google.com/kml/ext/2.2";
            kmlNode.Attributes.Append(xatt_xmlns_gx);

            XmlAttribute xatt_xmlns_kml = doc.CreateAttribute("xmlns:kml");
            xatt_xmlns_kml.Value = @"http://www.opengis.net/kml/2.2";
            kmlNode.Attributes.Append(xatt_xmlns_kml);

            XmlAttribute xatt_xmlns_atom = doc.CreateAttribute("xmlns:atom");
            xatt_xmlns_atom.Value = "http://www.w3.org/2005/Atom";
            kmlNode.Attributes.Append(xatt_xmlns_atom);

            doc.AppendChild(kmlNode);

            //  Documentノードの作成
            DocumentNode = doc.CreateElement("Document");
            kmlNode.AppendChild(DocumentNode);
        }

        /// <summary>
        /// kmlファイルをまたはKMZファイル保存
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        public void SaveKml(string filepath)
        {
            // The branch is chosen by whether KmlKmz contains kml after lowercasing.
            if (KmlKmz.ToLower().IndexOf("kml") >= 0)
            {      //KMLの場合
                string dir = Path.GetDirectoryName(filepath);
                // The KML refers to images by relative files/ paths, so the working files folder
                // is copied into the output file's directory before the KML is written there.
                CopyDirectory("files", Path.Combine(dir, "files"));
                doc.Save(filepath);
            }
            else
            {                                     //KMZの場合
                // The KML is first saved beside the target with a .kml extension, from the whole
                // path lowercased: C:\Out\Trip.kmz gives c:\out\trip.kml. It is then copied to
                // pic2map.kml in the current directory, which is the file put into the archive.
                string kmlfile = Path.ChangeExtension(filepath.ToLower(), ".kml");
                doc.Save(kmlfile);
                File.Copy(kmlfile, "pic2map.kml", true);

                //ZIP化
                string target = "pic2map.kml";
                try
                {
                    // Entry names are written in Shift_JIS encoding, and BestCompression favours
                    // size over speed.
                    using (ZipFile zip = new ZipFile(Encoding.GetEncoding("shift_jis")))
                    {
                        zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                        // The empty directory path puts pic2map.kml at the archive root, and files
                        // keeps its name inside the archive, so the relative files/... hrefs in
                        // the KML resolve within the KMZ.
                        zip.AddFile(target, "");
                        zip.AddDirectory("files", "files");
                        zip.Save(filepath);
                    }
                }
                catch (Exception ex)
                {
                    // A zip failure is only reported in a message box in the current UI language.
                    // The method then continues, deleting the temporary KML and the files folder.
                    if (Util.Lang == Util.Language.JP)
                    {
                        MessageBox.Show(ex.Message, "ZIP作成失敗");
                    }

                    else
                    {
                        MessageBox.Show(ex.Message, "failed to ZIP");
                    }

                }

                File.Delete(kmlfile);
            }
            // Runs for both formats and removes the working files folder recursively, arrow images
            // included. SaveKml is therefore the last step; saving again would need the files
            // folder rebuilt first.
            Directory.Delete("files", true);
        }

        /// <summary>
        /// フォルダとその配下のフォルダ、ファイルごとすべてコピーする
        /// </summary>
        /// <param name="sourceDirName">コピー元のフォルダのパス</param>
        /// <param name="destDirName">コピー先のフォルダのパス</param>
        public static void CopyDirectory(string sourceDirName, string destDirName)
        {
            //コピー先のディレクトリがなければ作成する
            if (Directory.Exists(destDirName) == false)
            {
                // Attributes are copied from the source only when the destination is newly
                // created; an existing destination keeps its own.
                Directory.CreateDirectory(destDirName);
                //属性もコピー
                File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
            }

            //コピー先のディレクトリ名の末尾に"\"をつける
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                destDirName = destDirName + Path.DirectorySeparatorChar;

            //コピー元のディレクトリにあるファイルをコピー
            string[] files = Directory.GetFiles(sourceDirName);
            // A trailing separator was appended above, so plain concatenation forms each target
            // path. With destination out\files, source file files\a.png is copied to
            // out\files\a.png, overwriting any file already there.
            foreach (string file in files)
            {
                File.Copy(file, destDirName + Path.GetFileName(file), true);
            }

            //コピー元のディレクトリにあるディレクトリについて、再帰を呼び出す
            string[] dirs = Directory.GetDirectories(sourceDirName);
            // Each subfolder goes through the same steps under the destination, so the whole tree
            // is copied depth-first.
            foreach (string dir in dirs)
            {
                CopyDirectory(dir, destDirName + Path.GetFileName(dir));
            }
        }

        /// <summary>
        /// スタイル定義を追加
        /// </summary>
        public void AddStyle(DataGridView dgv)
        {
            //  Styleノードの作成
            XmlNode styleNode = doc.CreateElement("Style");
            // Adds, in this order, the pMark style, 360 arrow styles, one pPic style per kept grid
            // row, and pAngle. All are direct children of Document, so placemarks can refer to
            // them as #id. pMark shows files/pMark.png at half size with labels at 0.7.
            XmlAttribute xatt_style_id = doc.CreateAttribute("id");
            xatt_style_id.Value = "pMark";
            styleNode.Attributes.Append(xatt_style_id);
            DocumentNode.AppendChild(styleNode);

            XmlNode IconStyleNode_1 = doc.CreateElement("IconStyle");
            styleNode.AppendChild(IconStyleNode_1);

            XmlNode scaleNode_1 = doc.CreateElement("scale");
            scaleNode_1.AppendChild(doc.CreateTextNode("0.5"));
            IconStyleNode_1.AppendChild(scaleNode_1);

            XmlNode IconNode_1 = doc.CreateElement("Icon");
            IconStyleNode_1.AppendChild(IconNode_1);

            XmlNode LabelStyleNode_1 = doc.CreateElement("LabelStyle");
            styleNode.AppendChild(LabelStyleNode_1);

            XmlNode scaleNode_2 = doc.CreateElement("scale");
            scaleNode_2.AppendChild(doc.CreateTextNode("0.7"));
            LabelStyleNode_1.AppendChild(scaleNode_2);

            XmlNode ListStyleNode = doc.CreateElement("ListStyle");
            styleNode.AppendChild(ListStyleNode);

            XmlNode hrefNode_1 = doc.CreateElement("href");
            // The href goes into Icon after ListStyle has been added; it still ends up inside
            // Icon.
            hrefNode_1.AppendChild(doc.CreateTextNode("files/pMark.png"));
            IconNode_1.AppendChild(hrefNode_1);

            // One style per whole degree, arrow0 to arrow359, matching the wrapped angle
            // AddGroundOverlay puts in styleUrl. Each shows files/angleN.png at scale 2.5 with a
            // label scale of 0.0, which hides the placemark name. SaveArrow draws only the images
            // for angles that rows actually use.
            for (int i = 0; i < 360; i++)
            {
                styleNode = doc.CreateElement("Style");
                xatt_style_id = doc.CreateAttribute("id");
                xatt_style_id.Value = "arrow" + i.ToString();
                styleNode.Attributes.Append(xatt_style_id);
                DocumentNode.AppendChild(styleNode);

                IconStyleNode_1 = doc.CreateElement("IconStyle");
                styleNode.AppendChild(IconStyleNode_1);

                scaleNode_1 = doc.CreateElement("scale");
                scaleNode_1.AppendChild(doc.CreateTextNode("2.5"));
                IconStyleNode_1.AppendChild(scaleNode_1);

                IconNode_1 = doc.CreateElement("Icon");
                IconStyleNode_1.AppendChild(IconNode_1);

                LabelStyleNode_1 = doc.CreateElement("LabelStyle");
                styleNode.AppendChild(LabelStyleNode_1);

                scaleNode_2 = doc.CreateElement("scale");
                scaleNode_2.AppendChild(doc.CreateTextNode("0.0"));
                LabelStyleNode_1.AppendChild(scaleNode_2);

                ListStyleNode = doc.CreateElement("ListStyle");
                styleNode.AppendChild(ListStyleNode);

                hrefNode_1 = doc.CreateElement("href");
                hrefNode_1.AppendChild(doc.CreateTextNode("files/angle" + i.ToString() + ".png"));
                IconNode_1.AppendChild(hrefNode_1);
            }

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Rows whose No cell reads 未 are skipped. The cell must hold a value, since
                // ToString is called on it directly.
                if (dgv["No", i].Value.ToString() != "未")
                {
                    string f1, f2;
                    f1 = dgv.Rows[i].Cells["画像ファイル名"].Value.ToString();
                    // Only the file name is kept and placed under files/, so C:\photos\a.jpg
                    // becomes files/a.jpg. This is the same path AddGroundOverlay uses in the
                    // photo description.
                    f2 = "files/" + System.IO.Path.GetFileName(f1);

                    styleNode = doc.CreateElement("Style");
                    xatt_style_id = doc.CreateAttribute("id");
                    // The id uses the grid row index plus one, not a running count of kept rows:
                    // with row index 1 skipped, row index 2 still gives pPic3.
                    xatt_style_id.Value = "pPic" + (i + 1).ToString();
                    styleNode.Attributes.Append(xatt_style_id);
                    DocumentNode.AppendChild(styleNode);

                    IconStyleNode_1 = doc.CreateElement("IconStyle");
                    styleNode.AppendChild(IconStyleNode_1);

                    scaleNode_1 = doc.CreateElement("scale");
                    // The photo itself is the icon, drawn at scale 10.
                    scaleNode_1.AppendChild(doc.CreateTextNode("10"));
                    IconStyleNode_1.AppendChild(scaleNode_1);

                    IconNode_1 = doc.CreateElement("Icon");
                    IconStyleNode_1.AppendChild(IconNode_1);

                    hrefNode_1 = doc.CreateElement("href");
                    hrefNode_1.AppendChild(doc.CreateTextNode(f2));
                    IconNode_1.AppendChild(hrefNode_1);
                }
            }

            // pAngle repeats pMark's icon and label scales, with files/pAngle.png as its icon.
            styleNode = doc.CreateElement("Style");
            xatt_style_id = doc.CreateAttribute("id");
            xatt_style_id.Value = "pAngle";
            styleNode.Attributes.Append(xatt_style_id);
            DocumentNode.AppendChild(styleNode);

            XmlNode IconStyleNode = doc.CreateElement("IconStyle");
            styleNode.AppendChild(IconStyleNode);

            XmlNode scaleNode = doc.CreateElement("scale");
            scaleNode.AppendChild(doc.CreateTextNode("0.5"));
            IconStyleNode.AppendChild(scaleNode);

            XmlNode IconNode = doc.CreateElement("Icon");
            IconStyleNode.AppendChild(IconNode);

            XmlElement LabelStyleNode = doc.CreateElement("LabelStyle");
            styleNode.AppendChild(LabelStyleNode);

            scaleNode = doc.CreateElement("scale");
            scaleNode.AppendChild(doc.CreateTextNode("0.7"));
            LabelStyleNode.AppendChild(scaleNode);

            XmlNode hrefNode = doc.CreateElement("href");
            hrefNode.AppendChild(doc.CreateTextNode("files/pAngle.png"));
            IconNode.AppendChild(hrefNode);

        }

        /// <summary>
        /// ポイントを追加
        /// </summary>
        public void AddPoint(double lat, double lng, double range, string name)
        {
            // Adds a stand-alone Placemark directly under Document, with a Point and a LookAt
            // centred on it; range gives the camera distance.
            XmlNode PlacemarkNode = doc.CreateElement("Placemark");
            DocumentNode.AppendChild(PlacemarkNode);

            //  nameノードの作成と追加
            XmlNode nameNode = doc.CreateElement("name");
            nameNode.AppendChild(doc.CreateTextNode(name));
            PlacemarkNode.AppendChild(nameNode);

            //  Pointノードの作成と追加
            XmlNode PointNode = doc.CreateElement("Point");
            PlacemarkNode.AppendChild(PointNode);

            XmlNode coordinatesNode = doc.CreateElement("coordinates");
            PointNode.AppendChild(coordinatesNode);

            // KML coordinates put longitude first. InvariantCulture keeps a dot as the decimal
            // mark in any locale, so lat 35.5 and lng 139.25 give 139.25,35.5.
            coordinatesNode.AppendChild(doc.CreateTextNode(lng.ToString(CultureInfo.InvariantCulture) + "," + lat.ToString(CultureInfo.InvariantCulture)));

            XmlNode LookAtNode = doc.CreateElement("LookAt");
            PlacemarkNode.AppendChild(LookAtNode);

            XmlNode longitudeNode = doc.CreateElement("longitude");
            LookAtNode.AppendChild(longitudeNode);
            longitudeNode.AppendChild(doc.CreateTextNode(lng.ToString(CultureInfo.InvariantCulture)));

            XmlNode latitudeNode = doc.CreateElement("latitude");
            LookAtNode.AppendChild(latitudeNode);
            latitudeNode.AppendChild(doc.CreateTextNode(lat.ToString(CultureInfo.InvariantCulture)));

            XmlNode rangeNode = doc.CreateElement("range");
            LookAtNode.AppendChild(rangeNode);
            rangeNode.AppendChild(doc.CreateTextNode(range.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// グラウンドオーバーレイ
        /// </summary>
        /// <param name="dgv">DataGridView</param>
        public void AddGroundOverlay(DataGridView dgv, int kmlZoom)
        {
            // Writes the view and both photo folders from the grid: a document-level LookAt on row
            // 0, a hidden folder of photo placemarks, and a hidden folder of direction placemarks
            // whose arrow images are drawn as it goes.
            XmlNode node = null;
            XmlNode node2 = null;

            // Row 0 is used even if its No cell is 未, and the grid needs at least one row here.
            // Convert.ToString with InvariantCulture prints a numeric cell with a dot decimal
            // mark; a string cell passes through unchanged.
            string kmlLng = Convert.ToString(dgv["AfterLng", 0].Value, CultureInfo.InvariantCulture);
            string kmlLat = Convert.ToString(dgv["AfterLat", 0].Value, CultureInfo.InvariantCulture);

            node = doc.CreateElement("LookAt");
            DocumentNode.AppendChild(node);

            node2 = doc.CreateElement("longitude");
            node2.AppendChild(doc.CreateTextNode(kmlLng));
            node.AppendChild(node2);

            node2 = doc.CreateElement("latitude");
            node2.AppendChild(doc.CreateTextNode(kmlLat));
            node.AppendChild(node2);

            node2 = doc.CreateElement("altitude");
            node2.AppendChild(doc.CreateTextNode("0"));
            node.AppendChild(node2);

            node2 = doc.CreateElement("heading");
            node2.AppendChild(doc.CreateTextNode("0"));
            node.AppendChild(node2);

            node2 = doc.CreateElement("tilt");
            node2.AppendChild(doc.CreateTextNode("0"));
            node.AppendChild(node2);

            node2 = doc.CreateElement("range");
            // kmlZoom becomes the camera range both here and in each photo placemark's LookAt.
            node2.AppendChild(doc.CreateTextNode(kmlZoom.ToString()));
            node.AppendChild(node2);

            //  Folderノードの作成
            SiteNode = doc.CreateElement("Folder");
            DocumentNode.AppendChild(SiteNode);

            //  nameノードの作成と追加
            XmlNode nameNode = doc.CreateElement("name");
            nameNode.AppendChild(doc.CreateTextNode("撮影位置・写真"));
            SiteNode.AppendChild(nameNode);

            // visibility 0 makes the folder start hidden in the viewer.
            XmlNode visibilityNode = doc.CreateElement("visibility");
            visibilityNode.AppendChild(doc.CreateTextNode("0"));
            SiteNode.AppendChild(visibilityNode);

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Same 未 filter as AddStyle, so the photo placemarks and the pPic styles come from
                // the same rows.
                if (dgv["No", i].Value.ToString() != "未")
                {
                    XmlNode PlacemarkNode = doc.CreateElement("Placemark");
                    SiteNode.AppendChild(PlacemarkNode);

                    kmlLng = Convert.ToString(dgv["AfterLng", i].Value, CultureInfo.InvariantCulture);
                    kmlLat = Convert.ToString(dgv["AfterLat", i].Value, CultureInfo.InvariantCulture);

                    XmlNode nd1 = null;
                    XmlNode nd2 = null;

                    nd1 = doc.CreateElement("LookAt");
                    PlacemarkNode.AppendChild(nd1);

                    nd2 = doc.CreateElement("longitude");
                    nd2.AppendChild(doc.CreateTextNode(kmlLng));
                    nd1.AppendChild(nd2);

                    nd2 = doc.CreateElement("latitude");
                    nd2.AppendChild(doc.CreateTextNode(kmlLat));
                    nd1.AppendChild(nd2);

                    nd2 = doc.CreateElement("range");
                    nd2.AppendChild(doc.CreateTextNode(kmlZoom.ToString()));
                    nd1.AppendChild(nd2);

                    // The placemark name comes from ImageFileName, while the image path below
                    // comes from 画像ファイル名.
                    string nm2 = dgv["ImageFileName", i].Value.ToString();
                    XmlNode nameNode2 = doc.CreateElement("name");
                    nameNode2.AppendChild(doc.CreateTextNode(nm2));
                    PlacemarkNode.AppendChild(nameNode2);

                    string tmp = dgv["画像ファイル名", i].Value.ToString();
                    tmp = "files/" + System.IO.Path.GetFileName(tmp);

                    XmlNode descNode = doc.CreateElement("description");
                    string sttmp;
                    // The HTML goes into a CDATA section so it stays markup rather than being
                    // escaped. Its src is the relative path, such as files/a.jpg, which the folder
                    // copied or zipped by SaveKml supplies.
                    sttmp = "<img style=\"max-width:500px;\" src=\"" + tmp + "\">";
                    XmlCDataSection data = doc.CreateCDataSection(sttmp);
                    descNode.AppendChild(data);
                    PlacemarkNode.AppendChild(descNode);

                    // Every photo placemark uses the pMark icon, not its own pPic style.
                    XmlNode style = doc.CreateElement("styleUrl");
                    style.AppendChild(doc.CreateTextNode("#pMark"));
                    PlacemarkNode.AppendChild(style);

                    XmlNode mode = doc.CreateElement("altitudeMode");
                    mode.AppendChild(doc.CreateTextNode("clampToGround"));
                    PlacemarkNode.AppendChild(mode);

                    XmlNode coordinateNode = doc.CreateElement("Point");
                    PlacemarkNode.AppendChild(coordinateNode);

                    XmlNode pointNode = doc.CreateElement("coordinates");
                    coordinateNode.AppendChild(pointNode);

                    // Coordinates are longitude,latitude,altitude with altitude 0, kept on the
                    // terrain by clampToGround.
                    pointNode.AppendChild(doc.CreateTextNode(kmlLng + "," + kmlLat + ",0"));
                }
            }

            // Second hidden folder, with one direction placemark per kept row.
            XmlNode FolderNode = doc.CreateElement("Folder");
            DocumentNode.AppendChild(FolderNode);

            XmlNode nameNode6 = doc.CreateElement("name");
            nameNode6.AppendChild(doc.CreateTextNode("撮影方向"));
            FolderNode.AppendChild(nameNode6);

            XmlNode visibilityNode6 = doc.CreateElement("visibility");
            visibilityNode6.AppendChild(doc.CreateTextNode("0"));
            FolderNode.AppendChild(visibilityNode6);

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv["No", i].Value.ToString() != "未")
                {
                    kmlLng = Convert.ToString(dgv["AfterLng", i].Value, CultureInfo.InvariantCulture);
                    kmlLat = Convert.ToString(dgv["AfterLat", i].Value, CultureInfo.InvariantCulture);

                    XmlNode PlacemarkNode = doc.CreateElement("Placemark");
                    FolderNode.AppendChild(PlacemarkNode);

                    XmlNode LookAtNode = doc.CreateElement("LookAt");
                    PlacemarkNode.AppendChild(LookAtNode);

                    XmlNode longitudeNode = doc.CreateElement("longitude");
                    LookAtNode.AppendChild(longitudeNode);
                    longitudeNode.AppendChild(doc.CreateTextNode(kmlLng));

                    XmlNode latitudeNode = doc.CreateElement("latitude");
                    LookAtNode.AppendChild(latitudeNode);
                    latitudeNode.AppendChild(doc.CreateTextNode(kmlLat));

                    XmlNode rangeNode = doc.CreateElement("range");
                    LookAtNode.AppendChild(rangeNode);
                    // Each direction view is fixed at range 40 and tilt 60 and looks along the raw
                    // Ang value. Ang -90 gives heading -90, while the style below uses arrow270.
                    rangeNode.AppendChild(doc.CreateTextNode("40"));

                    XmlNode tiltNode = doc.CreateElement("tilt");
                    LookAtNode.AppendChild(tiltNode);
                    tiltNode.AppendChild(doc.CreateTextNode("60"));

                    XmlNode headingNode = doc.CreateElement("heading");
                    LookAtNode.AppendChild(headingNode);
                    headingNode.AppendChild(doc.CreateTextNode(Convert.ToString(dgv["Ang", i].Value, CultureInfo.InvariantCulture)));

                    string nm3 = dgv["ImageFileName", i].Value.ToString();
                    XmlNode nameNode3 = doc.CreateElement("name");
                    nameNode3.AppendChild(doc.CreateTextNode(nm3));
                    PlacemarkNode.AppendChild(nameNode3);

                    XmlNode style = doc.CreateElement("styleUrl");
                    // The style id and SaveArrow's file name both use this whole degree, wrapped
                    // into 0 to 359, so "#arrowN" names the angleN.png written below. For a
                    // double, Convert.ToInt32 rounds halves to even: 44.5 gives 44.
                    int arrow = (Convert.ToInt32(dgv["Ang", i].Value) % 360 + 360) % 360;
                    style.AppendChild(doc.CreateTextNode("#arrow" + arrow.ToString()));
                    PlacemarkNode.AppendChild(style);

                    // Draws files/angleN.png for this angle, redrawing and overwriting it for each
                    // row with the same angle. The files folder must exist in the current
                    // directory by this point.
                    SaveArrow(arrow);

                    XmlNode mode = doc.CreateElement("altitudeMode");
                    mode.AppendChild(doc.CreateTextNode("clampToGround"));
                    PlacemarkNode.AppendChild(mode);

                    XmlNode coordinateNode = doc.CreateElement("Point");
                    PlacemarkNode.AppendChild(coordinateNode);

                    XmlNode pointNode = doc.CreateElement("coordinates");
                    coordinateNode.AppendChild(pointNode);
                    pointNode.AppendChild(doc.CreateTextNode(kmlLng + "," + kmlLat + ",0"));
                }
            }
        }

        private void SaveArrow(float angle)
        {
            // Draws ya2.png, loaded from the current directory, into the top half of a new 25 by
            // 50 bitmap. The drawing is rotated by angle degrees about (12, 25), since integer
            // division turns 25/2 into 12.
            int h = 50;
            using (Image bmp2 = new Bitmap(h - 25, h))
            {
                using (Graphics image2 = Graphics.FromImage(bmp2))
                {
                    Pen pen = new Pen(Color.Gray, 1);
                    pen.DashStyle = DashStyle.Dot;

                    image2.PageUnit = GraphicsUnit.Pixel;

                    //画像を回転※　引数angleの数値は-360～360度の範囲で指定してください
                    PointF pt = new PointF((h - 25) / 2, h / 2);
                    Matrix mat = new Matrix();
                    mat.RotateAt(angle, pt);
                    image2.MultiplyTransform(mat);

                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;

                    RectangleF rect2 = new RectangleF(0, 0, h-25, h/2);

                    Image im2 = Image.FromFile("ya2.png");
                    image2.DrawImage(im2, rect2);
                    im2.Dispose();
                    // The file name rounds angle to a whole number, so a caller passing whole
                    // degrees 0 to 359 gets the angleN.png that the matching arrowN style names.
                    // Saving fails unless a files folder exists in the current directory.
                    bmp2.Save("files/angle" + Convert.ToInt32(angle).ToString() + ".png", System.Drawing.Imaging.ImageFormat.Png);
                    image2.ResetTransform();
                    mat.Reset();
                }
            }
        }
        static Font yaFont = new Font("HG創英角ﾎﾟｯﾌﾟ体", 78);



        /// <summary>
        /// グラウンドオーバーレイを追加
        /// </summary>
        /// <param name="latN">北</param>
        /// <param name="latS">南</param>
        /// <param name="lngE">東</param>
        /// <param name="lngW">西</param>
        public void AddGroundOverlay(double latN, double latS, double lngE, double lngW, string name, string imgurl, int angle)
        {
            //  GroundOverlay
            XmlNode GoNode = doc.CreateElement("GroundOverlay");
            // Appends into SiteNode, so the DataGridView overload must have run first; otherwise
            // SiteNode is null.
            SiteNode.AppendChild(GoNode);

            XmlNode SoNode = doc.CreateElement("visibility");
            SoNode.AppendChild(doc.CreateTextNode("0"));
            GoNode.AppendChild(SoNode);

            XmlNode NameNode = doc.CreateElement("name");
            NameNode.AppendChild(doc.CreateTextNode(name));
            GoNode.AppendChild(NameNode);

            XmlNode IconNode = doc.CreateElement("Icon");
            GoNode.AppendChild(IconNode);

            XmlNode hrefNode = doc.CreateElement("href");
            IconNode.AppendChild(hrefNode);

            hrefNode.AppendChild(doc.CreateTextNode(imgurl));

            XmlNode viewBoundScaleNode = doc.CreateElement("viewBoundScale");
            IconNode.AppendChild(viewBoundScaleNode);

            viewBoundScaleNode.AppendChild(doc.CreateTextNode("0.75"));

            //  LatLonBoxノードの作成と追加
            XmlNode LatLonBoxNode = doc.CreateElement("LatLonBox");
            GoNode.AppendChild(LatLonBoxNode);

            // North, south, east and west bounds are decimal degrees printed with
            // InvariantCulture. rotation is the int angle in whole degrees.
            XmlNode npsewNode = doc.CreateElement("north");
            LatLonBoxNode.AppendChild(npsewNode);
            npsewNode.AppendChild(doc.CreateTextNode(latN.ToString(CultureInfo.InvariantCulture)));
            npsewNode = doc.CreateElement("south");
            LatLonBoxNode.AppendChild(npsewNode);
            npsewNode.AppendChild(doc.CreateTextNode(latS.ToString(CultureInfo.InvariantCulture)));
            npsewNode = doc.CreateElement("east");
            LatLonBoxNode.AppendChild(npsewNode);
            npsewNode.AppendChild(doc.CreateTextNode(lngE.ToString(CultureInfo.InvariantCulture)));
            npsewNode = doc.CreateElement("west");
            LatLonBoxNode.AppendChild(npsewNode);
            npsewNode.AppendChild(doc.CreateTextNode(lngW.ToString(CultureInfo.InvariantCulture)));

            npsewNode = doc.CreateElement("rotation");
            LatLonBoxNode.AppendChild(npsewNode);
            npsewNode.AppendChild(doc.CreateTextNode(angle.ToString()));
        }



        /// <summary>
        /// 写真ファイルの名前変更、圧縮
        /// </summary>
        /// <param name="in_file">入力ファイル</param>
        /// <param name="out_file">出力ファイル</param>
        /// <param name="compress_per">圧縮する割合</param>
        internal void CopyImage(string in_file, string out_file, int compress_per)
        {
            // Percentages outside 1 to 100 copy the file byte for byte, overwriting out_file, with
            // no resize.
            if (compress_per >= 101 || compress_per <= 0)
            {
                File.Copy(in_file, out_file, true);
                return;
            }
            Bitmap bmp1 = new Bitmap(in_file);
            // Each side is scaled by compress_per percent and rounded by Convert.ToInt32, halves
            // to even. 4000x3000 at 25 gives 1000x750, and a width of 5 at 50 gives 2.5, which
            // rounds to 2. A side that rounds to 0 makes the Bitmap constructor throw.
            int width = Convert.ToInt32(bmp1.Width * (Convert.ToSingle(compress_per) / 100));
            int height = Convert.ToInt32(bmp1.Height * (Convert.ToSingle(compress_per) / 100));
            Bitmap bmp2 = new Bitmap(bmp1, width, height);
            // The output is always written as JPEG, whatever out_file's extension, so even 100
            // re-encodes the image at full size.
            bmp2.Save(out_file, System.Drawing.Imaging.ImageFormat.Jpeg);

            bmp2.Dispose();
            bmp1.Dispose();
        }




    }
}
