/*
 * A partial WinForms user control that holds the controls and state for two tab pages, each
 * pairing a TeeChart graph with a DataGridView across a splitter, plus a third grid, a label panel
 * and two labels. This part declares those fields, the statistics, time-zone and
 * conversion-project references, a clipboard context menu, a GDI BitBlt import and the disposal of
 * the designer component container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;
using SpreadsheetGear;

namespace Drameza.ELVERIX.AS60.Report
{
    /// <summary>
    /// グラフの表示コントロールクラス        
	/// </summary>
    public partial class UserControlDispData : UserControl
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TabPage tabPageCalcValue;
        private System.Windows.Forms.Splitter splitterCalcValue;
        private Steema.TeeChart.TChart tChartCalcValue;
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can reach this grid
        /// directly.
        /// </summary>
        internal System.Windows.Forms.DataGridView dataGridViewCalcValue;

        private System.Windows.Forms.TabPage tabPageAveragePerHour;
        private System.Windows.Forms.Splitter splitterAverage;
        private Steema.TeeChart.TChart tChartAverageValue;
        internal System.Windows.Forms.DataGridView dataGridViewAveragePerHour;

        internal System.Windows.Forms.DataGridView dataGridViewBaseTimeZone;
        private System.Windows.Forms.Splitter splitter1;

        private System.Windows.Forms.Panel panelRangeOver;
        private System.Windows.Forms.Label labelDispOver;

        /// <summary>
        /// Defaults to ReportType.Period until another value is assigned.
        /// </summary>
        private ReportType _ReportType = ReportType.Period;

        private StatisticsDataList _StatisticsValueList = null;
        private StatisticsDataList _StatisticsAverageList = null;   // 1時間平均値

        private TimeZoneList _TimeZoneData = null;

        private AS60ConversionProject _AS60ConversionProject = null;
        private AS60ConversionProjectItem _AS60ConversionProjectItem = null;

        private DataGridView _DataGridView = null;

        /// <summary>
        /// Both limits start at 0f.
        /// </summary>
        private float _MaxValue = 0f;
        private float _MinValue = 0f;

        private VibrationChannel _VibrationChannel;
        private VM55LvLva _VM55LvLva;
        private SoundChannel _SoundChannel;

        private System.Windows.Forms.ContextMenuStrip contextMenuStripCopyClipBoard;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopyClipBoard;

        private Steema.TeeChart.Tools.LegendScrollBar legendScrollCalcBar;
        private Steema.TeeChart.Tools.LegendScrollBar legendScrollAverageBar;

        private System.Windows.Forms.Label labelCalcNoData;
        private System.Windows.Forms.Label labelAverageNoData;


        /// <summary>
        /// Delegate fields that start as null.
        /// </summary>
        ContextGraphConfigBasic _OnContextGraphConfigBasic = null;

        #region 「TabControl」コントロールのTabページを切り替えるときに発生するイベント

        private TabSelectedIndexChanged _OnTabSelectedIndexChanged = null;

        private System.Windows.Forms.TabControl tabControlData;
        #endregion

        /// <summary>
        /// Imports GDI BitBlt, which copies a width-by-height block of pixels from a source device
        /// context to a destination one using the raster operation in dwRop. It returns false on
        /// failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        protected static extern bool BitBlt(
          IntPtr hdcDest, // コピー先DC
          int nXDest,	  // コピー先X座標
          int nYDest,	  // コピー先Y座標
          int nWidth,	  // コピー幅
          int nHeight,	  // コピー高さ
          IntPtr hdcSrc,   // コピー元
          int nXSrc,	  // コピー元X座標
          int nYSrc,	  // コピー元Y座標
          int dwRop	      // ラスタオペレーションコード
          );

        /// <summary>
        /// 使用しているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call. A finalizer call
            // passes false and must not touch other managed objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Always called, so the base UserControl disposes its child controls and window
            // handle.
            base.Dispose(disposing);
        }
    }
}
