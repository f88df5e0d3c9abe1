/*
 * Holds a clip's offset, size and position as three public integer fields.
 */
namespace RALVIRIX.ME1.exif
{
    /// <summary>
    /// クリップ情報クラス
    /// </summary>
    public class ClipInfo
    {
        public int clipOffset;
        public int clipSize;
        public int clipPosition;
    }
}
