/*
 * Performs the same band-by-band dataA minus dataB subtraction as OctaveDataDelta. Each band value
 * is read once into locals before it is compared and subtracted, and one reused result object is
 * refilled on each Execute call.
 */
using System;
using System.Linq;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public class OctaveDataDeltaVX55RT
    {
        AS60ConversionItem _Items;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OctaveDataDeltaVX55RT()
        {
            _Items = new AS60ConversionItem();
        }

        public void Execute(AS60ConversionItem dataA, AS60ConversionItem dataB)
        {
            // The shared result is emptied first, so the output reflects only this call and
            // earlier results are lost.
            _Items.CalcItems.Clear();

            for (int i = 0; i < dataA.CalcItems.Count(); i++)
            {
                AS60ConversionItems item = new AS60ConversionItems();
                item.Index = dataA.CalcItems[i].Index;
                item.Octave = dataA.CalcItems[i].Octave;
                float ValueA = dataA.GetCalcItems(item.Index, item.Octave);
                // dataB is looked up by the band of the dataA entry, so the two sets need not be
                // in the same order.
                float ValueB = dataB.GetCalcItems(item.Index, item.Octave);
                if (ValueA != float.MinValue
                    && ValueB != float.MinValue)
                {
                    // For example, ValueA 62.5 and ValueB 60.0 give 2.5.
                    item.Value = ValueA - ValueB;
                }
                else
                {
                    // The missing-value marker carries through if either input lacks the band.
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
