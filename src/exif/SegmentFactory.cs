/*
 * Chooses the Segment subclass for a marker: APP1 and APP5 get their own classes and every other
 * value gets a DummySegment, so Create never returns null.
 */
namespace RALVIRIX.ME1.exif
{
    /// <summary>
    /// セグメント生成クラス
    /// </summary>
    internal class SegmentFactory
    {                                               // 内部で例外とする場合は呼出側「FxCop」の対応が必要

        /// <summary>
        /// セグメント生成処理
        /// </summary>
        /// <param name="marker">セグメントID</param>
        /// <returns>生成したセグメント</returns>
        public Segment Create(int marker)
        {
            Segment segment = null;

            switch (marker)
            {
                case 0xFFE1:           // APP1
                    segment = new APP1Segment();
                    break;
                case 0xFFE5:           // APP5
                    segment = new APP5Segment();
                    break;
                // Every other value falls through to DummySegment, which keeps its bytes unparsed.
                default:
                    segment = new DummySegment();
                    break;
            }

            return segment;
        }
    }
}
