/*
 * Captures a whole web page shown in a WebView2 control as a PNG image and hands it to subscribers
 * of retImage. The control is first enlarged to the page's scroll size, then captured, and finally
 * set back to its saved size; the file also holds a shared pink colour.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using NPOI.HSSF.Util;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Pic2Map {
    static class clsPic2Map {
        internal static Color c通常 = Color.FromArgb(255, 251, 218, 222);        //薄いピンク色 
    }

    class ClassWebView2_Capt {
        //指定webページからの画像取得
        public delegate void retImageEventHandler(System.Drawing.Image img);
        /// <summary>
        /// Raised inside Task.Run, so handlers run on a worker thread, not the UI thread.
        /// </summary>
        public event retImageEventHandler retImage;

        //WebViewの表示サイズに関係なく全体を取得するために一時的に最大化する。
        public async void webCapture(WebView2 WebView2) {

            //①自動で重い動作する可能性があるのでawaitを記載
            //②返すものがないのでvoidを指定。
            int svW = WebView2.Width;
            int svH = WebView2.Height;
            try {
                string str_w_all = await WebView2.ExecuteScriptAsync("document.body.scrollWidth");
                string str_h_all = await WebView2.ExecuteScriptAsync("document.body.scrollHeight");
                string str_w_view = await WebView2.ExecuteScriptAsync("window.outerWidth");
                string str_h_view = await WebView2.ExecuteScriptAsync("window.outerHeight");
                //表示サイズを全体サイズに比率あわせORG1.02で全体をとらえる
                WebView2.Width = (int)((WebView2.Width * 1.02f) * ((float.Parse(str_w_all) / float.Parse(str_w_view))));
                WebView2.Height = (int)((WebView2.Height * 1.02f) * ((float.Parse(str_h_all) / float.Parse(str_h_view))));
            } catch { }

            MemoryStream ms = new MemoryStream();
            await WebView2.CoreWebView2.CapturePreviewAsync(CoreWebView2CapturePreviewImageFormat.Png, ms);
            //await の中では同期プログラミングできる
            await System.Threading.Tasks.Task.Run(() => {
                // Polls every 100 ms until the capture has written bytes, and waits indefinitely
                // if none arrive.
                while (ms.Length == 0) {
                    System.Threading.Thread.Sleep(100);
                }
                //書き込み後は末尾にあるので先頭から読む
                ms.Position = 0;
                retImage?.Invoke(Image.FromStream(ms));
            });
            //元に戻す
            WebView2.Width = svW;
            WebView2.Height = svH;
        }
    }
}
