/*
 * Reads the chunk headers of a RIFF WAVE file to learn how long its audio lasts and when recording
 * began. ReadFile walks the chunks once and keeps three things: the byte rate from fmt, the data
 * chunk's size, and the date and time text from a bext chunk. It then sets the start time from
 * them. Length and StartDate only read what ReadFile stored, so they give 0 and DateTime's default
 * until ReadFile has run.
 */
using System;
using System.IO;
using System.Text;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Waveファイル（RIFF）のヘッダを読み、長さと録音開始日時を取得します。
    /// </summary>
    public class WaveReader : IDisposable
    {
        private long _DataSize;
        private int _BytesPerSecond;
        private DateTime _StartDate;

        /// <summary>
        /// ファイルを読み込みます。開始日時はbextチャンクの日時、無ければファイルの更新日時から長さを引いた時刻です。
        /// </summary>
        public void ReadFile(string fileName)
        {
            string date = null;
            using (BinaryReader br = new BinaryReader(File.OpenRead(fileName)))
            {
                if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "RIFF")
                {
                    throw new InvalidDataException(fileName);
                }
                br.ReadInt32();
                if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "WAVE")
                {
                    throw new InvalidDataException(fileName);
                }
                while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
                {
                    string id = Encoding.ASCII.GetString(br.ReadBytes(4));
                    long size = br.ReadUInt32();
                    // Chunks are padded to an even length, so an odd size skips one byte more: a
                    // 5-byte chunk whose body starts at 100 is followed by the next chunk at 106.
                    long next = br.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        br.ReadBytes(8);
                        _BytesPerSecond = br.ReadInt32();
                    }
                    else if (id == "data")
                    {
                        // Capped at the bytes left in the file, so a truncated recording, or a
                        // size field larger than the file, doesn't overstate the length.
                        _DataSize = Math.Min(size, br.BaseStream.Length - br.BaseStream.Position);
                    }
                    else if (id == "bext" && size >= 348)
                    {
                        // Description(256) Originator(32) OriginatorReference(32) の後に日付(10)と時刻(8)
                        br.ReadBytes(320);
                        date = Encoding.ASCII.GetString(br.ReadBytes(18));
                    }
                    br.BaseStream.Seek(next, SeekOrigin.Begin);
                }
            }
            DateTime d;
            if (date != null && DateTime.TryParseExact(date, "yyyy-MM-ddHH:mm:ss", null, System.Globalization.DateTimeStyles.None, out d))
            {
                _StartDate = d;
            }
            else
            {
                // With no readable bext date, the file's last write time is taken as the end of
                // recording. For example, a 60 s recording last written at 10:01:00 gives a start
                // of 10:00:00. This relies on the loop above having already set _DataSize and
                // _BytesPerSecond.
                _StartDate = File.GetLastWriteTime(fileName).AddMilliseconds(-Length());
            }
        }

        /// <summary>
        /// 録音時間（ミリ秒）
        /// </summary>
        public double Length()
        {
            return _BytesPerSecond == 0 ? 0 : _DataSize * 1000.0 / _BytesPerSecond;
        }

        /// <summary>
        /// 録音開始日時
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
        }

        public void Dispose()
        {
        }
    }
}
