namespace RALVIRIX.ME1.exif
{
    /// <summary>
    /// GPS情報クラス
    /// </summary>
    public class GpsInfo
    {
        /// <summary>
        /// Public fields filled in by the caller; each may be null.
        /// </summary>
        public string placeInfo;		// 場所情報
        public string gpsMapDatum;		// 測地系情報
        public string copyright;		// 会社情報
        /// <summary>
        /// Kept as display text, not as a DateTime.
        /// </summary>
        public string dateTime;			// 撮影日時情報
    }
}
