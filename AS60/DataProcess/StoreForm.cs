/*
 * Declares the event handler signature that carries conversion event arguments.
 */
using Drameza.ELVERIX.AS60.DataProcess;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.DataProcess
{
    public delegate void StoreHandler(object sender, ConversionEventArgs e);
}
