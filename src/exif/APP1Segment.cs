/*
 * Splits a JPEG APP1 segment into an ordered list of SegmentData pieces, each tagged with a Key
 * value, so that single pieces such as the embedded thumbnail can be read by name or replaced.
 * SetData(byte[], ref int) walks the bytes from seekHead. It reads the header (marker, size and
 * identifier) and, only if the identifier matches, the TIFF header, the 0th IFD, data up to the
 * 1st IFD, the 1st IFD, data up to the thumbnail and the thumbnail bytes. Any bytes left before
 * the declared segment end become Dummy. Pieces are appended in file order as seekHead advances;
 * the list and lookup helpers belong to the Segment base class.
 */
using System;

namespace RALVIRIX.ME1.exif
{
    internal class APP1Segment : Segment
    {
        private const int ENTRY_SIZE = 2;
        private const int VALUE_SIZE = 4;
        private const int VALUE_POS = 8;

        /// <summary>
        /// Absolute position of the TIFF header; IFD pointers and thumbnail offsets are relative to
        /// it.
        /// </summary>
        private int segmentBodyPos;
        /// <summary>
        /// Byte order of the IFD fields, taken from the TIFF header; the header pieces themselves
        /// are read with false.
        /// </summary>
        private bool _isLittleEndian = false;

        /// <summary>
        /// Members serve as piece keys and lookup ids, and GetData(string) accepts their names.
        /// </summary>
        private enum Key
        {
            Marker,
			Size,
			ExifIdentifier,
			TiffHeader,
			ZeroIfd,
			ZeroIfdValue,
			FirstIfd,
			FirstIfdValue,
			FirstIfdImage,
			Dummy,
		}

        #region APP1 segment
        #region public I/F
        /***** see:Segment.cs *****/
        public override bool SetData(byte[] fileData, ref int seekHead)
        {
            // Start of the segment, kept so CreateSegmentDummy can locate the end from the
            // declared size.
            int dataHead = seekHead;
            bool ret = true;
            #region segment header
            if (CreateSegmentHeader(fileData, ref seekHead) == true)
            {
                #region segment body
                CreateSegmentBody(fileData, ref seekHead);
                #endregion	// segment body
            }
            #endregion	// segment header
            #region dummy data
            // Runs even when the identifier check fails, so the rest of the segment is still
            // captured as one Dummy piece.
            CreateSegmentDummy(fileData, ref seekHead, dataHead);
            #endregion	// dummy data
            return ret;
        }

        public override bool SetData(System.Collections.Generic.List<string[]> data)
        {
            return true;
        }

        public override bool SetData(int key, byte[] data)
        {
            bool ret = false;
            int seekHead = 0;
            // The whole array becomes one piece under key; seekHead is local, so its advance is
            // discarded.
            SegmentData segData = new SegmentData(data, ref seekHead, key, data.Length);
            if (segData != null)
            {
                ReplaceSegmentData(key, segData);
                ret = true;
            }

            return ret;
        }

        public override bool SetDataMov(byte[] fileData, ref int seekHead)
        {
            return false;
        }

        public override bool SetDataMov(int key, byte[] data)
        {
            return false;
        }

        public override bool GetData(string key, ref byte[] data)
        {
            bool ret = false;
            try
            {
                // key must name a Key member such as "FirstIfdImage"; an unknown name throws
                // ArgumentException, which the method turns into a false result.
                Key keyId = (Key)Enum.Parse(typeof(Key), key);
                SegmentData segData = GetSegmentData((int)keyId);
                if (segData != null)
                {
                    data = segData.GetData(false);
                    ret = true;
                }
            }
            catch (ArgumentException e) { }
            return ret;
        }

        public override System.Collections.Generic.List<string[]> GetMemoData()
        {
            return null;
        }
        #endregion

        private bool CreateSegmentHeader(byte[] fileData, ref int seekHead)
        {
            SegmentData segData;
            bool result = true;
            byte[] data = new byte[4];

            // Starts a fresh list, so a repeated SetData call discards earlier pieces.
            _dataList = new System.Collections.Generic.List<SegmentData>();

            segData = new SegmentData(fileData, ref seekHead, (int)Key.Marker, 2);
            _dataList.Add(segData);
            _marker = segData.GetDataToInt(false);

            segData = new SegmentData(fileData, ref seekHead, (int)Key.Size, 2);
            _dataList.Add(segData);

            int check_exif = 0;
            // Peeks without advancing seekHead; with too few bytes check_exif stays 0 and the
            // match fails.
            if (HasBytes(fileData, seekHead, 4))
            {
                Array.Copy(fileData, seekHead, data, 0, 4);
                check_exif = BitConverterEx.ToInt32(data, 0, false);
            }
            // Only a match consumes the six-byte identifier and lets the body be parsed; otherwise
            // seekHead stays just past the size field.
            if (check_exif == 0x45786966)
            {
                segData = new SegmentData(fileData, ref seekHead, (int)Key.ExifIdentifier, 6);
                _dataList.Add(segData);
            }
            else
            {
                result = false;
            }

            return result;
        }
        #region segment info
        private void CreateSegmentBody(byte[] fileData, ref int seekHead)
        {
            SegmentData segData;
            int entry = 0;
            int firstIfdPointer = 0;
            segmentBodyPos = seekHead;

            #region TIFF header
            segData = new SegmentData(fileData, ref seekHead, (int)Key.TiffHeader, 8);
            _dataList.Add(segData);

            byte[] tmpTiff = segData.GetData(false);
            if (tmpTiff.Length < 2)
            {
                return;
            }
            // 0x4d4d selects big-endian and any other value little-endian; both bytes of that mark
            // are equal, so host byte order does not affect the test.
            _isLittleEndian = (BitConverter.ToInt16(tmpTiff, 0) == 0x4d4d)
                ? false : true;
            #endregion

            #region 0th IFD
            byte[] tmp = new byte[ENTRY_SIZE];
            if (!HasBytes(fileData, seekHead, ENTRY_SIZE))
            {
                return;
            }
            Array.Copy(fileData, seekHead, tmp, 0, ENTRY_SIZE);
            entry = BitConverterEx.ToUInt16(tmp, 0, _isLittleEndian);
            // IFD size is the 2-byte count, plus 12 bytes per entry, plus the 4-byte next-IFD
            // pointer: 10 entries give 126 bytes.
            segData = new SegmentData(fileData, ref seekHead, (int)Key.ZeroIfd, entry * 12 + ENTRY_SIZE + VALUE_SIZE);
            _dataList.Add(segData);
            #endregion

            byte[] pointer = new byte[VALUE_SIZE];
            if (!HasBytes(fileData, seekHead - VALUE_SIZE, VALUE_SIZE))
            {
                return;
            }
            // The next-IFD pointer is the last four bytes of the piece just read, hence seekHead -
            // VALUE_SIZE.
            Array.Copy(fileData, seekHead - VALUE_SIZE, pointer, 0, VALUE_SIZE);
            firstIfdPointer = BitConverterEx.ToInt32(pointer, 0, _isLittleEndian);
            if (firstIfdPointer != 0)
            {
                // The pointer is relative to the TIFF header, so adding segmentBodyPos and
                // subtracting seekHead gives the bytes to take before the 1st IFD. Example:
                // segmentBodyPos 12, pointer 256 and seekHead 12 + 8 + 126 = 146 give a
                // ZeroIfdValue of 268 - 146 = 122 bytes. A zero pointer means there is no 1st IFD.
                firstIfdPointer = firstIfdPointer - seekHead;
                #region 0th IFD Value
                segData = new SegmentData(fileData, ref seekHead, (int)Key.ZeroIfdValue, firstIfdPointer + segmentBodyPos);
                _dataList.Add(segData);
                #endregion
                #region 1st IFD
                if (!HasBytes(fileData, seekHead, ENTRY_SIZE))
                {
                    return;
                }
                Array.Copy(fileData, seekHead, tmp, 0, ENTRY_SIZE);
                entry = BitConverterEx.ToUInt16(tmp, 0, _isLittleEndian);
                segData = new SegmentData(fileData, ref seekHead, (int)Key.FirstIfd, (entry * 12) + ENTRY_SIZE + VALUE_SIZE);
                _dataList.Add(segData);
                #endregion

                #region 1st IFD Value
                int image_offset = 0;
                int image_byte = 0;
                // Thumbnail offset and length from the 1st IFD; each stays 0 if its tag is absent.
                getIfdImageInfo(segData, entry, ref image_offset, ref image_byte);
                image_offset += segmentBodyPos;
                // A gap piece is added only when the thumbnail starts beyond the current position;
                // otherwise the thumbnail piece starts right at seekHead.
                if (image_offset > seekHead)
                {
                    int firstIfdValue = image_offset - seekHead;
                    segData = new SegmentData(fileData, ref seekHead, (int)Key.FirstIfdValue, firstIfdValue);
                    _dataList.Add(segData);
                }
                #endregion 1st IFD Value
                #region 1st IFD TIFF thumbnail
                // A zero or out-of-range image_byte yields an empty piece (see SegmentData).
                segData = new SegmentData(fileData, ref seekHead, (int)Key.FirstIfdImage, image_byte);
                _dataList.Add(segData);
                #endregion
            }

        }
        #endregion
        #region dummy data
        private void CreateSegmentDummy(byte[] fileData, ref int seekHead, int head)
        {
            SegmentData segData;

            int size = 0;
            // Segment end is head + Size + 2, because the Size value does not count the 2-byte
            // marker. Example: head 2 and Size 4096 give an end of 4100; with seekHead 3000 the
            // Dummy piece is 1100 bytes. Nothing is added if parsing already reached or passed the
            // end.
            size = head + GetSegmentData((int)Key.Size).GetDataToInt(false);
            size = size + 2;
            if (size > seekHead)
            {
                int dummySize = size - seekHead;
                segData = new SegmentData(fileData, ref seekHead, (int)Key.Dummy, dummySize);
                _dataList.Add(segData);
            }
        }
        #endregion

        #region get thumbnail image info
        private void getIfdImageInfo(SegmentData sd, int entry, ref int offset, ref int size)
        {
            byte[] data = sd.GetData(false);

            // Entries are 12 bytes each after the 2-byte count, with the value field at entry
            // offset 8: entry 1 spans bytes 14..25 and its value starts at 22. The loop stops at
            // the first entry that runs past the piece, and a repeated tag overwrites the earlier
            // value.
            for (int i = 0; i < entry; i++)
            {
                byte[] tag = new byte[2];
                byte[] value = new byte[VALUE_SIZE];
                if (ENTRY_SIZE + (i * 12) + 12 > data.Length)
                {
                    break;
                }
                Array.Copy(data, ENTRY_SIZE + (i * 12), tag, 0, 2);
                int valuePos = ENTRY_SIZE + (i * 12) + VALUE_POS;
                if (valuePos + VALUE_SIZE > data.Length)
                {
                    break;
                }
                int intTag = BitConverterEx.ToUInt16(tag, 0, _isLittleEndian);
                // In Exif, tag 0x0201 holds the thumbnail's offset from the TIFF header and 0x0202
                // its length in bytes; only the four-byte value field is read.
                if (intTag == 0x0201) // 0x0201=513
                {
                    Array.Copy(data, valuePos, value, 0, VALUE_SIZE);
                    offset = BitConverterEx.ToInt32(value, 0, _isLittleEndian);
                }
                else if (intTag == 0x0202) // 0x0202=514
                {
                    Array.Copy(data, valuePos, value, 0, VALUE_SIZE);
                    size = BitConverterEx.ToInt32(value, 0, _isLittleEndian);
                }
                else
                {
                    continue;
                }
            }
        }
        #endregion
        private static bool HasBytes(byte[] fileData, int pos, int count)
        {
            // Written as pos <= Length - count so pos + count cannot overflow: with length 10 and
            // count 4, pos 6 passes and pos 7 fails.
            return pos >= 0 && count >= 0 && pos <= fileData.Length - count;
        }

        #region replace segment data of key
        private void ReplaceSegmentData(int key, SegmentData data)
        {
            // Removing and then inserting at the same index keeps every other piece in its place.
            int idx = GetSegmentDataIndex(key);
            _dataList.RemoveAt(idx);
            _dataList.Insert(idx, data);
        }
        #endregion

        #endregion
    }
}
