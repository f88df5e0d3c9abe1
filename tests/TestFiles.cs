/*
 * Builds, in memory, the photos and movies the tests read. A photo is the encoder's JPEG with
 * Exif, memo and voice segments spliced in after its first two bytes; a movie is ftyp, mdat and
 * moov boxes whose nested box carries the same segments between FFD8 and FFD9. Exif data is
 * little-endian with offsets counted from the TIFF header, while segment and box headers are
 * big-endian. App1 works out every offset up front from the fixed IFD sizes. Field and Call reach
 * private members so the tests can act as the forms' own events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ME1.Tests
{
    /// <summary>
    /// Builds photos and movies laid out as ME1 files: little-endian Exif (GPS, copyright, date,
    /// thumbnail) and big-endian memo and voice segments.
    /// </summary>
    internal static class TestFiles
    {
        /// <summary>
        /// The memo entries written by MemoSegment, which the tests also expect to read back.
        /// </summary>
        public static readonly string[][] Entries = { new[] { "Place", "Tokyo tower" }, new[] { "Who", "Taro" } };

        public static string NewFolder()
        {
            // Format "N" gives 32 hex digits without hyphens, so each call gets its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "me1test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Write(string dir, string name, byte[] data)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        public static byte[] Jpeg(int width, int height, Color color)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                // A single flat colour lets the tests identify which image was drawn by pixel
                // colour alone.
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>A photo: FFD8, Exif, memo and voice segments, then the encoder's JPEG.</summary>
        public static byte[] Photo(bool memo = true, bool gps = true, byte[] wave = null, string date = "2026:12:14 09:30:15")
        {
            byte[] image = Jpeg(64, 48, Color.SteelBlue);
            // The metadata goes after the encoder's two-byte start marker and before the rest of
            // its JPEG.
            return Concat(image.Take(2).ToArray(), MetaStream(memo, gps, wave, date), image.Skip(2).ToArray());
        }

        /// <summary>A movie: ftyp, mdat, moov(mvhd, trak, udta(ME1 (FFD8 .. FFD9))).</summary>
        public static byte[] Movie(byte[] media, byte[] wave = null)
        {
            byte[] stream = Concat(new byte[] { 0xFF, 0xD8 }, MetaStream(true, true, wave, "2026:12:14 09:30:15"), new byte[] { 0xFF, 0xD9 });
            // The nested box is wrapped in udta, which becomes the last child of moov below.
            byte[] udta = Box("udta", Box("ME1 ", stream));
            return Concat(Box("ftyp", Encoding.ASCII.GetBytes("qt  \0\0\0\0qt  ")), Box("mdat", media),
                          Box("moov", Concat(Box("mvhd", new byte[100]), Box("trak", new byte[24]), udta)));
        }

        /// <summary>A RIFF WAVE file of 8-bit mono samples.</summary>
        public static byte[] Wave(int samples)
        {
            // 8-bit samples are unsigned around 128, so 128 ± 60 keeps every value between 68 and
            // 188.
            byte[] data = Enumerable.Range(0, samples).Select(i => (byte)(128 + 60 * Math.Sin(i / 4.0))).ToArray();
            byte[] fmt = Concat(Le16(1), Le16(1), Le32(8000), Le32(8000), Le16(1), Le16(8));
            // The RIFF size counts everything after its own field: 4 for "WAVE" + 8 + 16 of fmt +
            // 8 + the data. For Wave(200) that is 236, giving a 244-byte file.
            return Concat(Ascii("RIFF"), Le32(4 + 8 + fmt.Length + 8 + data.Length), Ascii("WAVE"),
                          Ascii("fmt "), Le32(fmt.Length), fmt, Ascii("data"), Le32(data.Length), data);
        }

        public static int IndexOf(byte[] data, byte[] part, int start = 0)
        {
            // Returns the first match at or after start, or -1 when there is none.
            for (int i = start; i <= data.Length - part.Length; i++)
            {
                if (data.Skip(i).Take(part.Length).SequenceEqual(part)) return i;
            }
            return -1;
        }

        private static byte[] MetaStream(bool memo, bool gps, byte[] wave, string date)
        {
            List<byte[]> parts = new List<byte[]> { App1(gps, date) };
            if (memo)
            {
                parts.Add(MemoSegment(wave != null));
                // the voice memo is split over two segments; only the first starts with RIFF
                int half = wave == null ? 0 : wave.Length / 2;
                if (wave != null)
                {
                    parts.Add(VoiceSegment(1, wave.Take(half).ToArray()));
                    parts.Add(VoiceSegment(2, wave.Skip(half).ToArray()));
                }
            }
            return Concat(parts.ToArray());
        }

        private static byte[] App1(bool gps, string dateText)
        {
            byte[] thumb = Jpeg(32, 24, Color.OrangeRed);
            // TIFF header, IFD0 at 8
            List<byte[]> ifd0 = new List<byte[]>();
            // IFD0 is a 2-byte count, three 12-byte entries and a 4-byte next offset, 42 bytes. So
            // the Exif IFD sits at 50 (18 bytes), the GPS IFD at 68 (66 bytes), and the values
            // start at 134.
            int ifd0Size = 2 + 3 * 12 + 4;
            int exifIfd = 8 + ifd0Size;
            int exifSize = 2 + 12 + 4;
            int gpsIfd = exifIfd + exifSize;
            int gpsSize = 2 + 5 * 12 + 4;
            int values = gpsIfd + gpsSize;
            byte[] copyright = Ascii("ME1 test\0");
            byte[] date = Ascii(dateText + "\0");
            // minutes with a fraction, as GPS receivers often write them
            byte[] lat = Concat(Le32(35), Le32(1), Le32(3949), Le32(100), Le32(0), Le32(1));
            byte[] lon = Concat(Le32(139), Le32(1), Le32(4448), Le32(100), Le32(0), Le32(1));
            byte[] datum = Ascii("WGS-84\0");
            int copyrightAt = values, dateAt = copyrightAt + copyright.Length, latAt = dateAt + date.Length,
                lonAt = latAt + lat.Length, datumAt = lonAt + lon.Length, ifd1 = datumAt + datum.Length;
            // IFD1 has two entries, 2 + 24 + 4 = 30 bytes, so the thumbnail starts at 296.
            int thumbAt = ifd1 + 2 + 2 * 12 + 4;

            // The character 'N' or 'E' with a count of 2 fits in the entry's 4-byte value field,
            // so it is stored inline rather than at an offset. When gps is false the third IFD0
            // entry carries a different tag, and the readers then report no GPS data.
            byte[] tiff = Concat(
                Ascii("II"), Le16(42), Le32(8),
                Le16(3), Entry(0x8298, 2, copyright.Length, copyrightAt), Entry(0x8769, 4, 1, exifIfd),
                Entry(gps ? 0x8825 : 0x8827, 4, 1, gpsIfd), Le32(ifd1),
                Le16(1), Entry(0x9003, 2, date.Length, dateAt), Le32(0),
                Le16(5), Entry(1, 2, 2, 'N'), Entry(2, 5, 3, latAt), Entry(3, 2, 2, 'E'), Entry(4, 5, 3, lonAt),
                Entry(18, 2, datum.Length, datumAt), Le32(0),
                copyright, date, lat, lon, datum,
                Le16(2), Entry(0x0201, 4, 1, thumbAt), Entry(0x0202, 4, 1, thumb.Length), Le32(0),
                thumb);
            return Segment(0xFFE1, Concat(Ascii("Exif\0\0"), tiff));
        }

        private static byte[] MemoSegment(bool voice)
        {
            // Each item and each memo is written as a nul-terminated ASCII string, joined one
            // after another. For example, "Place\0Who\0" is 10 bytes.
            byte[] items = Concat(Entries.Select(v => Ascii(v[0] + "\0")).ToArray());
            byte[] memos = Concat(Entries.Select(v => Ascii(v[1] + "\0")).ToArray());
            // Each string block's length word is its byte count + 2, so it counts its own two
            // bytes.
            return Segment(0xFFE5, Concat(Header(0, voice ? 1 : 0), Be16(Entries.Length), Ascii("ASCII\0\0\0"),
                Be16(1), Be16(items.Length + 2), items, Be16(2), Be16(memos.Length + 2), memos,
                Be16(3), Be16(6), Be16(1), Be16(2),
                Be16(0x10), Be16(2 + 2 * Entries.Length), Be16(0), Be16(voice ? 1 : 0),
                Be16(0)));
        }

        private static byte[] VoiceSegment(int number, byte[] audio)
        {
            // Segment 1 points on to segment 2 and later segments point to 0; the audio follows a
            // zero word and its 16-bit length.
            return Segment(0xFFE5, Concat(Header(number, number == 1 ? 2 : 0), Be16(0), Be16(audio.Length), audio));
        }

        private static byte[] Header(int number, int next)
        {
            // "MM" marks the big-endian byte order used for the header fields that follow.
            return Concat(Ascii("ME1\0\0\0"), Ascii("MM"), Be16(0x0100), Be16(number), Be16(next), Be16(16));
        }

        private static byte[] Segment(int marker, byte[] body)
        {
            // As in JPEG, the length counts its own two bytes plus the body, but not the marker.
            return Concat(Be16(marker), Be16(body.Length + 2), body);
        }

        private static byte[] Box(string type, byte[] body)
        {
            // A box size counts the 8-byte size and type header plus the body.
            return Concat(Be32(body.Length + 8), Ascii(type), body);
        }

        private static byte[] Entry(int tag, int type, int count, int value)
        {
            return Concat(Le16(tag), Le16(type), Le32(count), Le32(value));
        }

        private static byte[] Ascii(string s) => Encoding.ASCII.GetBytes(s);
        private static byte[] Le16(int v) => new[] { (byte)v, (byte)(v >> 8) };
        /// <summary>
        /// BitConverter follows the machine's byte order, which makes this little-endian on the
        /// usual x86 and ARM hosts.
        /// </summary>
        private static byte[] Le32(int v) => BitConverter.GetBytes(v);
        private static byte[] Be16(int v) => new[] { (byte)(v >> 8), (byte)v };
        private static byte[] Be32(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        public static byte[] Concat(params byte[][] parts) => parts.SelectMany(v => v).ToArray();

        /// <summary>A private field of a form, as the form's own handlers see it.</summary>
        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        /// <summary>Calls a private handler or method the way the form's events do.</summary>
        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
    }
}
