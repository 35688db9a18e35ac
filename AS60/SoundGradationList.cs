/*
 * Holds an ordered list of sound colour sets and answers colour lookups by set number. Each set is
 * a SoundGradationData. The constructor leaves the list empty. It is filled either by
 * InitSoundGradation, which appends one built-in set of 56 entries, or by repeated LoadFromXML
 * calls, each appending one set read from XML. GetColor turns the gradation value into a list
 * position and hands the data kind and addition kind to that set, falling back to white when no
 * set sits at that position. Clear empties the list so either filling path can run afresh.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Drameza.ELVERIX.AS60
{
    #region 格区分
    /// <summary>
    /// 格区分クラス
    /// </summary>
    public class SoundGradationList
    {
        #region 定数
        /// <summary>
        /// ファイルバージョンノード名
        /// </summary>
        private const string NodeVersion = "Version";
        /// <summary>
        /// 言語ノード名
        /// </summary>
        private const string NodeLanguage = "Language";
        /// <summary>
        /// 騒音格区分ノード名
        /// </summary>
        private const string NodeSoundGradationList = "SoundGradationList";
        /// <summary>
        /// 行数2ノード名(互換用)
        /// </summary>
        private const string NodeCutDown2 = "CutDown2";
        /// <summary>
        /// 行数3ノード名(互換用)
        /// </summary>
        private const string NodeCutDown3 = "CutDown3";
        #endregion

        /// <summary>
        /// Sets in the order they were added. The list position is the number that GetColor and the
        /// indexer use, so the first set added answers gradation value 0.
        /// </summary>
        private List<SoundGradationData> _Items = new List<SoundGradationData>();

        /// <summary>
        /// コンストラクター
        /// </summary>
        public SoundGradationList()
        {
            // Init only clears, so the list starts empty. Until InitSoundGradation or LoadFromXML
            // adds a set, every GetColor call returns white.
            Init();
        }

        #region method
        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            //格区分クリア
            Clear();
        }

        /// <summary>
        /// 格区分初期化設定
        /// </summary>
        public void InitSoundGradation()
        {
            #region 格区分初期化
            //############################ 格区分 0番目 ##################################
            SoundGradationData data1 = new SoundGradationData();
            //SoundChannel.Main
            data1.Add(new SoundGradationItem(DataKind.LAeq, SoundChannel.Main, Color.FromArgb(255, 000, 024, 255)));
            // Each entry pairs a data kind with a channel and an opaque colour (alpha 255). The
            // Main block and the Sub1, Sub2 and Sub3 blocks each list the same 14 kinds in the
            // same order, 56 entries in all, so every kind gets one colour per channel.
            data1.Add(new SoundGradationItem(DataKind.LAF, SoundChannel.Main, Color.FromArgb(255, 207, 000, 159)));
            data1.Add(new SoundGradationItem(DataKind.LAE, SoundChannel.Main, Color.FromArgb(255, 170, 000, 170)));
            data1.Add(new SoundGradationItem(DataKind.LAFmax, SoundChannel.Main, Color.FromArgb(255, 000, 168, 000)));
            data1.Add(new SoundGradationItem(DataKind.LAFmin, SoundChannel.Main, Color.FromArgb(255, 155, 124, 182)));
            data1.Add(new SoundGradationItem(DataKind.LN1, SoundChannel.Main, Color.FromArgb(255, 000, 167, 219)));
            data1.Add(new SoundGradationItem(DataKind.LN2, SoundChannel.Main, Color.FromArgb(255, 198, 000, 148)));
            data1.Add(new SoundGradationItem(DataKind.LN3, SoundChannel.Main, Color.FromArgb(255, 255, 069, 000)));
            data1.Add(new SoundGradationItem(DataKind.LN4, SoundChannel.Main, Color.FromArgb(255, 033, 41, 107)));
            data1.Add(new SoundGradationItem(DataKind.LN5, SoundChannel.Main, Color.FromArgb(255, 102, 000, 000)));
            data1.Add(new SoundGradationItem(DataKind.LApeak, SoundChannel.Main, Color.FromArgb(255, 255, 000, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAIeq, SoundChannel.Main, Color.FromArgb(255, 129, 226, 056)));
            data1.Add(new SoundGradationItem(DataKind.LAeq_mov, SoundChannel.Main, Color.FromArgb(255, 043, 085, 043)));
            data1.Add(new SoundGradationItem(DataKind.LAtm5, SoundChannel.Main, Color.FromArgb(255, 64, 106, 021)));

            //SoundChannel.Sub1
            data1.Add(new SoundGradationItem(DataKind.LAeq, SoundChannel.Sub1, Color.FromArgb(255, 076, 094, 255)));
            // Same 14 kinds again for Sub1 with their own colours. A kind therefore appears four
            // times in the set, once per channel.
            data1.Add(new SoundGradationItem(DataKind.LAF, SoundChannel.Sub1, Color.FromArgb(255, 200, 025, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAE, SoundChannel.Sub1, Color.FromArgb(255, 255, 000, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAFmax, SoundChannel.Sub1, Color.FromArgb(255, 000, 238, 000)));
            data1.Add(new SoundGradationItem(DataKind.LAFmin, SoundChannel.Sub1, Color.FromArgb(255, 195, 147, 172)));
            data1.Add(new SoundGradationItem(DataKind.LN1, SoundChannel.Sub1, Color.FromArgb(255, 255, 201, 029)));
            data1.Add(new SoundGradationItem(DataKind.LN2, SoundChannel.Sub1, Color.FromArgb(255, 191, 009, 255)));
            data1.Add(new SoundGradationItem(DataKind.LN3, SoundChannel.Sub1, Color.FromArgb(255, 063, 113, 255)));
            data1.Add(new SoundGradationItem(DataKind.LN4, SoundChannel.Sub1, Color.FromArgb(255, 176, 069, 054)));
            data1.Add(new SoundGradationItem(DataKind.LN5, SoundChannel.Sub1, Color.FromArgb(255, 000, 000, 188)));
            data1.Add(new SoundGradationItem(DataKind.LApeak, SoundChannel.Sub1, Color.FromArgb(255, 255, 067, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAIeq, SoundChannel.Sub1, Color.FromArgb(255, 168, 226, 056)));
            data1.Add(new SoundGradationItem(DataKind.LAeq_mov, SoundChannel.Sub1, Color.FromArgb(255, 071, 141, 071)));
            data1.Add(new SoundGradationItem(DataKind.LAtm5, SoundChannel.Sub1, Color.FromArgb(255, 106, 177, 035)));

            //SoundChannel.Sub2
            data1.Add(new SoundGradationItem(DataKind.LAeq, SoundChannel.Sub2, Color.FromArgb(255, 127, 140, 255)));
            // Sub2 block, same kinds and order as Main and Sub1.
            data1.Add(new SoundGradationItem(DataKind.LAF, SoundChannel.Sub2, Color.FromArgb(255, 219, 105, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAE, SoundChannel.Sub2, Color.FromArgb(255, 255, 128, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAFmax, SoundChannel.Sub2, Color.FromArgb(255, 001, 255, 001)));
            data1.Add(new SoundGradationItem(DataKind.LAFmin, SoundChannel.Sub2, Color.FromArgb(255, 211, 177, 195)));
            data1.Add(new SoundGradationItem(DataKind.LN1, SoundChannel.Sub2, Color.FromArgb(255, 255, 217, 097)));
            data1.Add(new SoundGradationItem(DataKind.LN2, SoundChannel.Sub2, Color.FromArgb(255, 213, 093, 255)));
            data1.Add(new SoundGradationItem(DataKind.LN3, SoundChannel.Sub2, Color.FromArgb(255, 113, 150, 255)));
            data1.Add(new SoundGradationItem(DataKind.LN4, SoundChannel.Sub2, Color.FromArgb(255, 212, 126, 114)));
            data1.Add(new SoundGradationItem(DataKind.LN5, SoundChannel.Sub2, Color.FromArgb(255, 033, 033, 255)));
            data1.Add(new SoundGradationItem(DataKind.LApeak, SoundChannel.Sub2, Color.FromArgb(255, 255, 121, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAIeq, SoundChannel.Sub2, Color.FromArgb(255, 192, 226, 056)));
            data1.Add(new SoundGradationItem(DataKind.LAeq_mov, SoundChannel.Sub2, Color.FromArgb(255, 114, 184, 114)));
            data1.Add(new SoundGradationItem(DataKind.LAtm5, SoundChannel.Sub2, Color.FromArgb(255, 149, 220, 078)));

            //SoundChannel.Sub3
            data1.Add(new SoundGradationItem(DataKind.LAeq, SoundChannel.Sub3, Color.FromArgb(255, 178, 186, 255)));
            // Sub3 block, the last of the four channel groups.
            data1.Add(new SoundGradationItem(DataKind.LAF, SoundChannel.Sub3, Color.FromArgb(255, 238, 183, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAE, SoundChannel.Sub3, Color.FromArgb(255, 255, 170, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAFmax, SoundChannel.Sub3, Color.FromArgb(255, 125, 255, 125)));
            data1.Add(new SoundGradationItem(DataKind.LAFmin, SoundChannel.Sub3, Color.FromArgb(255, 228, 206, 218)));
            data1.Add(new SoundGradationItem(DataKind.LN1, SoundChannel.Sub3, Color.FromArgb(255, 255, 228, 143)));
            data1.Add(new SoundGradationItem(DataKind.LN2, SoundChannel.Sub3, Color.FromArgb(255, 232, 167, 255)));
            data1.Add(new SoundGradationItem(DataKind.LN3, SoundChannel.Sub3, Color.FromArgb(255, 163, 187, 255)));
            data1.Add(new SoundGradationItem(DataKind.LN4, SoundChannel.Sub3, Color.FromArgb(255, 227, 169, 161)));
            data1.Add(new SoundGradationItem(DataKind.LN5, SoundChannel.Sub3, Color.FromArgb(255, 129, 129, 255)));
            data1.Add(new SoundGradationItem(DataKind.LApeak, SoundChannel.Sub3, Color.FromArgb(255, 255, 185, 255)));
            data1.Add(new SoundGradationItem(DataKind.LAIeq, SoundChannel.Sub3, Color.FromArgb(255, 224, 226, 056)));
            data1.Add(new SoundGradationItem(DataKind.LAeq_mov, SoundChannel.Sub3, Color.FromArgb(255, 170, 213, 170)));
            data1.Add(new SoundGradationItem(DataKind.LAtm5, SoundChannel.Sub3, Color.FromArgb(255, 011, 254, 149)));

            // The set is appended rather than stored at a fixed slot. After Clear it becomes set
            // 0, but calling this method again without Clear adds a second copy at position 1 and
            // leaves position 0 untouched.
            _Items.Add(data1);
            //############################         ##################################
            #endregion
        }

        /// <summary>
        /// 格区分クリア
        /// </summary>
        public void Clear()
        {
            // Removes every set. Later GetColor calls return white until InitSoundGradation or
            // LoadFromXML fills the list again.
            _Items.Clear();
        }

        /// <summary>
        /// 色取得
        /// </summary>
        /// <param name="gradation">グラデーション</param>
        /// <param name="kind">データ区分</param>
        /// <param name="addKind">データ追加区分</param>
        /// <returns></returns>
        public Color GetColor(SoundGradation gradation, DataKind kind, DataAdditionKind addKind)
        {
            // The gradation enum value is used directly as the list position; for example, a value
            // of 0 picks the first set added.
            int index = (int)gradation;
            // Only the upper bound is tested. A value equal to or past Count, such as 1 when one
            // set is loaded, yields white. A negative value is passed on to the list indexer,
            // which throws ArgumentOutOfRangeException.
            if (index >= _Items.Count)
                return Color.White;
            // The chosen set matches the data kind and addition kind itself; this method only
            // picks which set to ask.
            return _Items[index].GetColor(kind, addKind);
        }


        /// <summary>
        /// 格区分数取得
        /// </summary>
        public int Count { get { return _Items.Count; } }

        /// <summary>
        /// 格区分取得
        /// </summary>
        /// <param name="index">格区分番号</param>
        /// <returns>格区分</returns>
        public SoundGradationData this[int index]
        {
            // Index must lie in 0..Count-1. The setter replaces an existing set and cannot append,
            // so new sets come only from InitSoundGradation or LoadFromXML.
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// XMLからロード
        /// </summary>
        /// <param name="nav">ナビゲータ</param>
        /// <param name="count">格ノード番号</param>
        public void LoadFromXML(System.Xml.XPath.XPathNavigator nav, int count)
        {
            // Any exception from building or reading the set is caught and discarded. Because the
            // Add comes after the load, a load that throws leaves the list unchanged and gives the
            // caller no sign of the failure.
            try
            {
                // count only tells the new set which numbered node to read. The set always goes to
                // the end of the list, so its position equals count only when calls are made with
                // count 0, 1, 2 and so on in order and none of them fails.
                SoundGradationData data = new SoundGradationData();
                data.LoadFromXML(nav, count);
                _Items.Add(data);
            }
            catch
            {
            }
        }
        #endregion
    }
    #endregion  
}
