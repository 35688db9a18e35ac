/*
 * Declares two nested enums on the partial GraphVX55RT class, one for the graph kind and one for
 * the band-graph selection.
 */
using System.Windows.Forms;
using System.Timers;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphVX55RT : GraphBase
    {
        public enum GraphType
        {
            LvLva, Band
        }
        public enum SelBandGraph
        {
            Cursor, Calc
        }
    }
}
