/*
 * Groups AS60ConversionItems into separate lists with two holder classes: SortItemList keeps four
 * lists and SortItemList43RT keeps seven. Callers fill the lists through the read-only properties,
 * which hand out the lists themselves rather than copies. Sort reorders only two lists in each
 * class, either by ascending Octave or by descending Value, depending on the SortType passed in.
 * Clear empties every list but keeps the same instances.
 */
using System;
using System.Collections.Generic;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 読み込んだ７２のイベントをすべて保有するクラス
    /// 2009/01/02
    /// </summary>
    public class SortItemList
    {
        /// <summary>
        /// These are created once in the constructor and never replaced, so a list reference a
        /// caller got earlier stays valid after Clear or Sort.
        /// </summary>
        private List<AS60ConversionItems> _FirstList;
        private List<AS60ConversionItems> _Oct1List;
        private List<AS60ConversionItems> _Oct3List;
        private List<AS60ConversionItems> _LastList;

        public SortItemList()
        {
            _FirstList = new List<AS60ConversionItems>();
            _Oct1List = new List<AS60ConversionItems>();
            _Oct3List = new List<AS60ConversionItems>();
            _LastList = new List<AS60ConversionItems>();
        }
        /// <summary>
        ///１バンドLのリストを返す
        /// </summary>
        public List<AS60ConversionItems> FirstList
        {
            get { return _FirstList; }
        }

        /// <summary>
        /// １オクターブのリストを返す
        /// </summary>
        public List<AS60ConversionItems> Oct1List
        {
            get { return _Oct1List; }
        }
        /// <summary>
        /// Ｌ１／３オクターブのリストを返す
        /// </summary>
        public List<AS60ConversionItems> Oct3List
        {
            get { return _Oct3List; }
        }
        /// <summary>
        /// Ｓのリストを返す
        /// </summary>
        public List<AS60ConversionItems> LastList
        {
            get { return _LastList; }
        }
        /// <summary>
        /// SortListの値の降順かオクターブの昇順で並び替えるメソッド
        /// </summary>
        /// <param name="type"></param>
        public void Sort(SortType type)
        {
            //1オクターブ
            _Oct1List.Sort(delegate(AS60ConversionItems item1, AS60ConversionItems item2)
            {
                // For SortType.Type this returns the plain int difference of the octaves, which
                // sorts ascending: octaves 3 and 1 give 2, so item2 comes first.
                int signFlg;
                if (type == SortType.Type)
                {
                    signFlg = item1.Octave - item2.Octave;
                }
                else
                {
                    // The float difference is reduced to -1, 0 or 1 rather than cast to int, so a
                    // small gap such as 0.4 still counts as unequal instead of truncating to 0.
                    float num = item1.Value - item2.Value;
                    signFlg = 0;
                    // A NaN difference fails both tests and stays 0, so such items compare as
                    // equal to anything.
                    if (num > 0) signFlg = 1;
                    else if (num < 0) signFlg = -1;
                    // Flipping the sign gives descending order: values 3.5 and 1.0 give 2.5, then
                    // 1, then -1, so the larger item1 sorts first.
                    signFlg = signFlg * -1;
                }
                // List.Sort is not stable, so items with equal keys may end up in any relative
                // order.
                return signFlg;
            });

            //1/3オクターブ
            _Oct3List.Sort(delegate(AS60ConversionItems item1, AS60ConversionItems item2)
            {
                int signFlg;
                if (type == SortType.Type)
                {
                    signFlg = item1.Octave - item2.Octave;
                }
                else
                {
                    float num = item1.Value - item2.Value;
                    signFlg = 0;
                    if (num > 0) signFlg = 1;
                    else if (num < 0) signFlg = -1;
                    signFlg = signFlg * -1;
                }
                return signFlg;
            });
        }
        /// <summary>
        /// The lists are emptied in place, so holders of the property references see the empty
        /// contents as well.
        /// </summary>
        public void Clear()
        {
            _FirstList.Clear();
            _Oct1List.Clear();
            _Oct3List.Clear();
            _LastList.Clear();
        }
    }

    /// <summary>
    /// 読み込んだ７２のイベントをすべて保有するクラス
    /// 2009/01/02
    /// </summary>
    public class SortItemList43RT
    {
        /// <summary>
        /// Like SortItemList, each list is created once in the constructor and handed out directly
        /// by its getter, so callers add to these instances.
        /// </summary>
        private List<AS60ConversionItems> _MainList;
        private List<AS60ConversionItems> _Sub1List;
        private List<AS60ConversionItems> _Sub2List;
        private List<AS60ConversionItems> _Sub3List;
        private List<AS60ConversionItems> _PoaList;
        private List<AS60ConversionItems> _Rt1List;
        private List<AS60ConversionItems> _Rt2List;

        public List<AS60ConversionItems> MainList
        {
            get { return _MainList; }
        }

        public List<AS60ConversionItems> Sub1List
        {
            get { return _Sub1List; }
        }
        public List<AS60ConversionItems> Sub2List
        {
            get { return _Sub2List; }
        }
        public List<AS60ConversionItems> Sub3List
        {
            get { return _Sub3List; }
        }

        public List<AS60ConversionItems> PoaList
        {
            get { return _PoaList; }
        }

        public List<AS60ConversionItems> Rt1List
        {
            get { return _Rt1List; }
        }

        public List<AS60ConversionItems> Rt2List
        {
            get { return _Rt2List; }
        }

        public SortItemList43RT()
        {
            _MainList = new List<AS60ConversionItems>();
            _Sub1List = new List<AS60ConversionItems>();
            _Sub2List = new List<AS60ConversionItems>();
            _Sub3List = new List<AS60ConversionItems>();
            _PoaList = new List<AS60ConversionItems>();
            _Rt1List = new List<AS60ConversionItems>();
            _Rt2List = new List<AS60ConversionItems>();
        }
        /// <summary>
        /// Empties all seven lists in place and keeps the same instances.
        /// </summary>
        public void Clear()
        {
            _MainList.Clear();
            _Sub1List.Clear();
            _Sub2List.Clear();
            _Sub3List.Clear();
            _PoaList.Clear();
            _Rt1List.Clear();
            _Rt2List.Clear();
        }
        /// <summary>
        /// SortListの値の降順かオクターブの昇順で並び替えるメソッド
        /// </summary>
        /// <param name="type"></param>
        public void Sort(SortType type)
        {
            // Only Rt1List and Rt2List are reordered here. Main, Sub1 to Sub3 and Poa keep the
            // order in which callers added their items.
            _Rt1List.Sort(delegate(AS60ConversionItems item1, AS60ConversionItems item2)
            {
                int signFlg;
                // The comparison matches SortItemList.Sort: ascending Octave for SortType.Type,
                // otherwise descending Value with NaN treated as equal.
                if (type == SortType.Type)
                {
                    signFlg = item1.Octave - item2.Octave;
                }
                else
                {
                    float num = item1.Value - item2.Value;
                    signFlg = 0;
                    if (num > 0) signFlg = 1;
                    else if (num < 0) signFlg = -1;
                    signFlg = signFlg * -1;
                }
                return signFlg;
            });

            //1/3オクターブ
            _Rt2List.Sort(delegate(AS60ConversionItems item1, AS60ConversionItems item2)
            {
                int signFlg;
                if (type == SortType.Type)
                {
                    signFlg = item1.Octave - item2.Octave;
                }
                else
                {
                    float num = item1.Value - item2.Value;
                    signFlg = 0;
                    if (num > 0) signFlg = 1;
                    else if (num < 0) signFlg = -1;
                    signFlg = signFlg * -1;
                }
                return signFlg;
            });
        }
    }
}
