// WebView2 の代用品（スタブ）: Windows 以外でビルド・実行するためのもの。
// 本物の WebView2 ランタイム（Edge のレンダラー）は Mono では動かないため、
// このプロジェクトが呼ぶメンバーだけを持つ普通の Control として置き換える。
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms {
    public class WebView2 : Control {
        private CoreWebView2 _core;

        /// <summary>
        /// 表示するページのURL（ここでは保持するだけで読み込まない）
        /// </summary>
        public Uri Source { get; set; }

        /// <summary>
        /// Made on first access; the real control gives null until its core is initialized.
        /// </summary>
        public CoreWebView2 CoreWebView2 {
            get { return _core ?? (_core = new CoreWebView2(this)); }
        }

        /// <summary>
        /// スクリプトエンジンが無いので常に失敗する
        /// </summary>
        public Task<string> ExecuteScriptAsync(string script) {
            TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();
            tcs.SetException(new NotSupportedException("WebView2 stub: no script engine"));
            return tcs.Task;
        }
    }
}

namespace Microsoft.Web.WebView2.Core {
    public enum CoreWebView2CapturePreviewImageFormat {
        Png,
        Jpeg
    }

    public class CoreWebView2 {
        private readonly Control _owner;

        internal CoreWebView2(Control owner) {
            _owner = owner;
        }

        /// <summary>
        /// コントロール自身を描画し、指定形式でストリームに書き込む
        /// </summary>
        public Task CapturePreviewAsync(CoreWebView2CapturePreviewImageFormat imageFormat, Stream imageStream) {
            // Draws the bare control synchronously; the real call captures rendered page content
            // asynchronously.
            using (Bitmap bmp = new Bitmap(_owner.Width, _owner.Height)) {
                _owner.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                bmp.Save(imageStream, imageFormat == CoreWebView2CapturePreviewImageFormat.Png ? ImageFormat.Png : ImageFormat.Jpeg);
            }
            return Task.CompletedTask;
        }
    }
}
