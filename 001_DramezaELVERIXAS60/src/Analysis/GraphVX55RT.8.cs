using System.Windows.Forms;
using System.Timers;

using Drameza.ELVERIX.AS60.Common;
using Drameza.ELVERIX.AS60.DataProcess;
using Utils = Drameza.ELVERIX.AS60.Common.Utils;
using ErrorHandle = Drameza.ELVERIX.AS60.Common.ErrorHandle;
using BandWork = Drameza.ELVERIX.AS60.Analysis.GraphVX60RT.BandWork;
using BandThird = Drameza.ELVERIX.AS60.Analysis.GraphVX60RT.BandThird;
using OctType = Drameza.ELVERIX.AS60.Common.FormMain.OctKind;
using Drameza.ELVERIX.StandardCommon;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphVX55RT : GraphBase
    {
        /// <summary>
        /// Display modes for this view's graph.
        /// </summary>
        public enum GraphType
        {
            LvLva, Band
        }
        /// <summary>
        /// Source used to pick the band shown in the band graph.
        /// </summary>
        public enum SelBandGraph
        {
            Cursor, Calc
        }
    }
}
