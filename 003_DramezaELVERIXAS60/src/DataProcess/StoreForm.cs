using Drameza.CalcManager;
using Drameza.CalcManager.DataProcessor;
using Drameza.CalcManager.FileAccess;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60.Properties;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    /// <summary>
    /// Store callback; declared in the DataProcess namespace, with ConversionEventArgs.
    /// </summary>
    public delegate void StoreHandler(object sender, ConversionEventArgs e);
}
