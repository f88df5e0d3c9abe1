/*
 * Reads and writes built photos and movies through JpegMng, MovMng and ExifMng and compares the
 * results byte for byte. The assembly-wide attribute turns off parallel test runs, because these
 * tests and JobTests share Settings.Default, the item list, the thread culture and PATH. Each test
 * writes fresh files into its own folder from TestFiles.Photo and TestFiles.Movie, then checks
 * either the parsed memo data or the exact bytes left around a rewritten segment or box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using RALVIRIX.ME1.exif;
using RALVIRIX.ME1.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ME1.Tests
{
    /// <summary>
    /// The memo, voice, GPS and thumbnail data of photos and movies, as JpegMng, MovMng and
    /// ExifMng read and write them.
    /// </summary>
    public class MemoFileTests
    {
        private readonly string _dir = TestFiles.NewFolder();

        [Fact]
        public void PhotoMemoDataHasEntriesVoiceFlagsAndGps()
        {
            string photo = TestFiles.Write(_dir, "a.jpg", TestFiles.Photo(wave: TestFiles.Wave(500)));
            var data = JpegMng.GetMemoData(photo);

            // The built memo segment has two entries; only the second carries the voice flag, and
            // the text is decoded as ASCII.
            Assert.Equal(2, data.EntryNum);
            Assert.Equal(TestFiles.Entries, data.Memo);
            Assert.Equal(new[] { false, true }, data.SoundInfo);
            Assert.True(data.HasGpsInfo);
            Assert.True(data.HasMemoInfo);
            Assert.Same(Encoding.ASCII, data.Encode);
        }

        [Fact]
        public void PhotoWithoutMemoHasNoEntriesAndCannotBeSaved()
        {
            string plain = TestFiles.Write(_dir, "plain.jpg", TestFiles.Photo(memo: false, gps: false));
            byte[] before = File.ReadAllBytes(plain);
            var data = JpegMng.GetMemoData(plain);

            // With no memo segment, the entry count is 0 and Memo and GetMemo are both null.
            Assert.Equal(0, data.EntryNum);
            Assert.Null(data.Memo);
            Assert.False(data.HasGpsInfo);
            Assert.Null(JpegMng.GetMemo(plain));
            Assert.False(JpegMng.SaveMemo(data, new List<string[]>()));
            // The failed save must leave the file untouched, down to every byte.
            Assert.Equal(before, File.ReadAllBytes(plain));
        }

        [Fact]
        public void PhotoSaveRewritesOnlyTheMemoSegment()
        {
            string photo = TestFiles.Write(_dir, "a.jpg", TestFiles.Photo(wave: TestFiles.Wave(500)));
            byte[] before = File.ReadAllBytes(photo);
            // The first FF E5 pair starts the memo segment. Its 16-bit big-endian length counts
            // its own two bytes but not the marker, so the segment ends at marker + 2 + length.
            int memoAt = TestFiles.IndexOf(before, new byte[] { 0xFF, 0xE5 });
            int memoEnd = memoAt + 2 + (before[memoAt + 2] << 8 | before[memoAt + 3]);

            var memo = new List<string[]> { new[] { "Place", "Tokyo tower, main deck" }, new[] { "W", "" } };
            Assert.True(JpegMng.SaveMemo(JpegMng.GetMemoData(photo), memo));

            byte[] after = File.ReadAllBytes(photo);
            int newEnd = memoAt + 2 + (after[memoAt + 2] << 8 | after[memoAt + 3]);
            // The bytes before the marker and after the segment must be the same, so only the memo
            // segment itself changed size.
            Assert.Equal(before.Take(memoAt), after.Take(memoAt));
            Assert.Equal(before.Skip(memoEnd), after.Skip(newEnd));
            // "Tokyo tower, main deck" +11, "W" -2, "" -4
            Assert.Equal(before.Length + 5, after.Length);

            var data = JpegMng.GetMemoData(photo);
            Assert.Equal(memo, data.Memo);
            Assert.Equal(new[] { false, true }, data.SoundInfo);
            // The GPS data in the Exif segment is still readable after the memo rewrite.
            Assert.Equal("N", ExifMng.GetGPSLatitudeRef(photo));
        }

        [Fact]
        public void SaveFailsWhileTheFileIsInUse()
        {
            string photo = TestFiles.Write(_dir, "a.jpg", TestFiles.Photo());
            var data = JpegMng.GetMemoData(photo);

            // Another handle allows only read sharing, so the save cannot open the file for
            // writing and must report false.
            using (new FileStream(photo, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.False(JpegMng.SaveMemo(data, new List<string[]> { new[] { "x", "y" }, new[] { "", "" } }));
            }
            // The failed save leaves the original entries in the file.
            Assert.Equal(TestFiles.Entries, JpegMng.GetMemo(photo));
        }

        [Fact]
        public void MovieSaveKeepsTheMediaAndResizesItsBoxes()
        {
            // A patterned payload makes any shift or loss of media bytes show up in the
            // comparison.
            byte[] media = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            string movie = TestFiles.Write(_dir, "m.mov", TestFiles.Movie(media, TestFiles.Wave(300)));
            var memo = new List<string[]> { new[] { "Place", "Kyoto" }, new[] { "Who", "Hanako and Taro" } };

            Assert.True(MovMng.SaveMemo(MovMng.GetMemoData(movie), memo));

            byte[] after = File.ReadAllBytes(movie);
            // The media must follow the "mdat" type name unchanged after the resize.
            Assert.Equal(media, after.Skip(TestFiles.IndexOf(after, Encoding.ASCII.GetBytes("mdat")) + 4).Take(media.Length));
            // A box's 32-bit size sits four bytes before its type name.
            int moov = TestFiles.IndexOf(after, Encoding.ASCII.GetBytes("moov")) - 4;
            int udta = TestFiles.IndexOf(after, Encoding.ASCII.GetBytes("udta")) - 4;
            // moov is the last box in the file and udta the last box in moov, so each size must
            // reach the end of the file.
            Assert.Equal(after.Length - moov, BoxSize(after, moov));
            Assert.Equal(after.Length - udta, BoxSize(after, udta));
            // The box nested at udta + 8 is last inside udta, so its size is udta's size minus
            // udta's 8-byte header.
            Assert.Equal(after.Length - udta - 8, BoxSize(after, udta + 8));

            Assert.Equal(memo, MovMng.GetMemo(movie));
            Assert.Equal(new[] { false, true }, MovMng.GetMemoData(movie).SoundInfo);
        }

        [Fact]
        public void MovieGivesGpsDateAndThumbnailOrNothingWithoutMemoBox()
        {
            string movie = TestFiles.Write(_dir, "m.mov", TestFiles.Movie(new byte[100]));

            GpsInfo info = MovMng.GetGpsInfo(movie);
            Assert.Equal("N:35°39.49' 0\" E:139°44.48' 0\" ", info.placeInfo);
            Assert.Equal("WGS-84", info.gpsMapDatum);
            Assert.Equal("ME1 test", info.copyright);
            Assert.Equal("2026:12:14 09:30:15", MovMng.GetDateTimeOriginal(movie));
            // The embedded thumbnail is 32 by 24. Fitting it into 150 by 150 scales it by 150 / 32
            // = 4.6875, so the height becomes 24 × 4.6875 = 112.5, giving 112.
            Assert.Equal(new Size(32, 24), MovMng.GetMovImage(movie).Size);
            Assert.Equal(new Size(150, 112), MovMng.GetThumbnail(movie, new Size(150, 150)).Size);

            byte[] bare = File.ReadAllBytes(movie);
            // Cutting the file four bytes before "udta" removes the whole memo box and leaves the
            // earlier boxes.
            string noMemo = TestFiles.Write(_dir, "bare.mov", bare.Take(TestFiles.IndexOf(bare, Encoding.ASCII.GetBytes("udta")) - 4).ToArray());
            Assert.Null(MovMng.GetThumbnail(noMemo, new Size(150, 150)));
            Assert.Null(MovMng.GetDateTimeOriginal(noMemo));
            Assert.Equal(0, MovMng.GetMemoData(noMemo).EntryNum);
        }

        [Fact]
        public void VoiceMemoIsJoinedIntoAWaveFileThatPlays()
        {
            byte[] wave = TestFiles.Wave(700);
            string photo = TestFiles.Write(_dir, "a.jpg", TestFiles.Photo(wave: wave));
            Settings.Default.TmpDirPath = Path.Combine(_dir, "tmp");
            string file = Path.Combine(Settings.Default.TmpDirPath, Settings.Default.WaveFileName + "0.wav");

            JpegMng.CreateWaveFile(photo);

            // The two voice segments join back into exactly the original wave bytes.
            Assert.Equal(wave, File.ReadAllBytes(file));
            Assert.True(JpegMng.PlaySound(file, IntPtr.Zero));
            JpegMng.StopSound();
            // A missing file and a file that is not a wave both make PlaySound return false.
            Assert.False(JpegMng.PlaySound(file + ".missing", IntPtr.Zero));
            Assert.False(JpegMng.PlaySound(photo, IntPtr.Zero));
        }

        /// <summary>
        /// Reads a big-endian 32-bit box size.
        /// </summary>
        private static int BoxSize(byte[] data, int at) => data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
    }
}
