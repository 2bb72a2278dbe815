namespace Pic2Map {
    /// <summary>
    /// 画像（PelriraKml の ya が型として宣言するのみで、メンバーはどこからも呼ばれない）
    /// </summary>
    class Gazo {
    }
}
