/*
 * Computes a band-by-band difference between two octave data sets, subtracting the dataB value
 * from the dataA value for each entry of dataA. The result is kept in one AS60ConversionItem that
 * Execute refills and Items exposes.
 */
using System;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class OctaveDataDelta
    {
        /// <summary>
        /// Created once in the constructor and reused, so each Execute call overwrites its contents
        /// instead of allocating a new result.
        /// </summary>
        AS60ConversionItem _Items;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OctaveDataDelta()
        {
            _Items = new AS60ConversionItem();
        }

        public void Execute(AS60ConversionItem dataA, AS60ConversionItem dataB)
        {
            // Clearing first means the result holds only the latest call's output; a caller still
            // holding the object from Items sees it replaced.
            _Items.CalcItems.Clear();

            // The output has one entry per dataA entry, in dataA's order; bands present only in
            // dataB are ignored.
            for (int i = 0; i < dataA.CalcItems.Count(); i++)
            {
                AS60ConversionItems item = new AS60ConversionItems();
                item.Index = dataA.CalcItems[i].Index;
                item.Octave = dataA.CalcItems[i].Octave;
                // Paired by band: dataB is looked up with the Index and Octave of the dataA item.
                if (dataA.GetCalcItems(dataA.CalcItems[i].Index, dataA.CalcItems[i].Octave) != float.MinValue
                    && dataB.GetCalcItems(dataA.CalcItems[i].Index, dataA.CalcItems[i].Octave) != float.MinValue)
                {
                    item.Value = dataA.GetCalcItems(dataA.CalcItems[i].Index, dataA.CalcItems[i].Octave) - dataB.GetCalcItems(dataA.CalcItems[i].Index, dataA.CalcItems[i].Octave);
                }
                else
                {
                    // float.MinValue marks a missing value, so a band missing from either side
                    // stays missing instead of being subtracted as a number.
                    item.Value = float.MinValue;
                }

                _Items.CalcItems.Add(item);
            }
        }
        public AS60ConversionItem Items
        {
            get
            {
                return _Items;
            }
        }
    }
}
