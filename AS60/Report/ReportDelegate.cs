/*
 * Declares callback signatures for report tabs: tab switches, daily and period conversion runs,
 * memo updates, and graph Y-scale configuration.
 */
using Drameza.ELVERIX.AS60.DataProcess;
using System.Windows.Forms;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// The handler receives only a boolean flag, not the tab's new index.
    /// </summary>
    public delegate void TabSelectedIndexChanged(bool Value);

    // コンバートタブ本日取込
    public delegate void GraphRunDaily(bool command);
    // デリゲート メモ表示
    public delegate void UpdateMemoDaily(TextBox memo, AS60ConversionProjectItem aS60ConversionProjectItem);

    // コンバートタブ期間取込
    public delegate void GraphRunPeriod(bool command);
    // デリゲート メモ表示
    public delegate void UpdateMemoPeriod(TextBox memo, AS60ConversionProjectItem aS60ConversionProjectItem);

    public delegate void ContextGraphConfigBasic(YScaleItem yScaleItem);
}
