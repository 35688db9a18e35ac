/*
 * Shows the two cursor slots of a shared CursorPointInfo array, index 0 in the first group box and
 * index 1 in the second, and looks up each cursor's graph in the project by its GraphIndex.
 * AS60Project and SetCursorPointInfo must both be set before the window is activated, because
 * Activated calls SetFormCursorInfo, which indexes the array and the project. The delete buttons
 * clear one slot in that same array and redraw. The diff button is enabled only when both cursors
 * can be compared, and it calls the ShowDiffForm delegate. Losing focus closes the window.
 */
using System;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    /// 選択されたカーソル情報を表示するウィンドウのクラス
    /// </summary>
    public partial class FormCursorPoint : Form
    {
        #region ---メンバ変数

        /// <summary>プロジェクト</summary>
        private AS60ConversionProject _AS60Project;

        /// <summary>カーソル表示ウィンドウ情報</summary>
        private CursorPointInfo[] _CursorPointInfo;

        /// <summary>差分画面表示用イベント</summary>
        private ShowDiffForm _OnShowDiffForm;

        #endregion ---　メンバ変数　end ---

        #region ---　メソッド　---

        #region　---　FormCursorPoint　---

        /// <summary>
        /// Only builds the controls; the project and the cursor array stay null until the caller
        /// assigns them, so the form must not be activated before then.
        /// </summary>
        public FormCursorPoint()
        {
            InitializeComponent();

        }	// <<FormCursorPoint>>

        #endregion　---　FormCursorPoint　end  ---

        #region　---　SetFormCursorInfo　---

        /// <summary>
        /// ウィンドウに選択されたカーソル情報をセット
        /// </summary>
        public void SetFormCursorInfo()
        {
            // カーソル0
            if (_CursorPointInfo[0].Enabled == true)
            {
                // GraphIndex is zero-based, but the label shows a one-based number, so a cursor on
                // graph index 0 is shown as "1".
                this.labelGraphNo1.Text = (_CursorPointInfo[0].GraphIndex + 1).ToString();
                
                // カーソルポイントが1点
                if (_CursorPointInfo[0].EndDate == DateTime.MinValue)
                {
                    // An EndDate equal to DateTime.MinValue marks a single-point cursor: only the
                    // start time is shown and the end label is hidden.
                    this.labelCalcType1.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Cursor;
                    this.labelDateTimeTitle1.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_CursorDate;
                    this.labelStartDateTime1.Text = StringAdapter.DateTimeToString(_CursorPointInfo[0].StartDate, true);
                    this.labelEndDateTime1.Visible = false;
                    // Only cursor 0 writes the shared Common.CalcType; the cursor 1 block below
                    // never touches it.
                    Common.CalcType = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Cursor;
                }
                // カーソルポイントが複数
                else
                {
                    // A real EndDate means the cursor covers a range, so both the calculation
                    // titles and the start and end times are filled in.
                    this.labelCalcType1.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Calc;
                    this.labelDateTimeTitle1.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_CalcDate;
                    this.labelStartDateTime1.Text = StringAdapter.DateTimeToString(_CursorPointInfo[0].StartDate, true);
                    // The "- " prefix makes the start and end labels read as a single range, for
                    // example a start time followed by "- " and the end time.
                    this.labelEndDateTime1.Text = @"- " + StringAdapter.DateTimeToString(_CursorPointInfo[0].EndDate, true);
                    Common.CalcType = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Calc;
                }

                // MeasurementMode and AnalysisMode are shown through the enum ToString, so the
                // label text is the enum member name.
                this.labelMeasMode1.Text = _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode.ToString();
                this.labelAnalysisMode1.Text = _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode.ToString();
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.VX55RT ||
                    _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // For VX55RT and VX57RT data, the Lp measurement mode is shown as "Lv" instead
                    // of its enum name; other machines keep the name set just above.
                    if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        this.labelMeasMode1.Text = @"Lv";
                    }
                }
                // The machine name is converted to display text by StringAdapter rather than by
                // the enum name.
                this.labelMachineName1.Text = StringAdapter.MachineTypeToStr(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName);
            }
            else
            {
                // A disabled slot blanks every value label and hides the end label; the title
                // labels keep their last text.
                this.labelGraphNo1.Text = "";
                this.labelCalcType1.Text = "";
                this.labelMachineName1.Text = "";
                this.labelMeasMode1.Text = "";
                this.labelAnalysisMode1.Text = "";
                this.labelStartDateTime1.Text = "";
                this.labelEndDateTime1.Visible = false;
                // Clearing cursor 0 also empties the shared calculation type, so other readers of
                // Common.CalcType see no active calculation.
                Common.CalcType = string.Empty;
            }

            // カーソル1
            if (_CursorPointInfo[1].Enabled == true)
            {
                // Same display steps as cursor 0, but for the second group box and without writing
                // Common.CalcType.
                this.labelGraphNo2.Text = (_CursorPointInfo[1].GraphIndex + 1).ToString();
                
                // カーソルポイントが1点
                if (_CursorPointInfo[1].EndDate == DateTime.MinValue)
                {
                    // Single-point case for cursor 1, chosen in the same way: EndDate equal to
                    // DateTime.MinValue.
                    this.labelCalcType2.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Cursor;
                    this.labelDateTimeTitle2.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_CursorDate;
                    this.labelStartDateTime2.Text = StringAdapter.DateTimeToString(_CursorPointInfo[1].StartDate, true);
                    this.labelEndDateTime2.Visible = false;
                }
                // カーソルポイントが複数
                else
                {
                    this.labelCalcType2.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_Calc;
                    this.labelDateTimeTitle2.Text = Drameza.ELVERIX.AS60.Analysis.Properties.Resources.FormCursorPoint_CalcDate;
                    this.labelStartDateTime2.Text = StringAdapter.DateTimeToString(_CursorPointInfo[1].StartDate, true);
                    this.labelEndDateTime2.Text = @"- " +  StringAdapter.DateTimeToString(_CursorPointInfo[1].EndDate, true);
                }

                // Enum names for cursor 1's graph, with the same "Lv" override below for VX55RT
                // and VX57RT Lp data.
                this.labelMeasMode2.Text = _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MeasurementMode.ToString();
                this.labelAnalysisMode2.Text = _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.AnalysisMode.ToString();
                if (_AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MachineName == MachineType.VX55RT ||
                    _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    if (_AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                    {
                        this.labelMeasMode2.Text = @"Lv";
                    }
                }
                this.labelMachineName2.Text = StringAdapter.MachineTypeToStr(_AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MachineName);
            }
            else
            {
                // Blanks the second slot's values when cursor 1 is disabled, as for cursor 0.
                this.labelGraphNo2.Text = "";
                this.labelCalcType2.Text = "";
                this.labelMachineName2.Text = "";
                this.labelMeasMode2.Text = "";
                this.labelAnalysisMode2.Text = "";
                this.labelStartDateTime2.Text = "";
                this.labelEndDateTime2.Visible = false;
            }

            // 差分表示メニューが表示できるのかどうか
            this.buttonDiff.Enabled = true;

            // カーソルが片方しか設定されていない場合
            if ((_CursorPointInfo[0].Enabled == false) ||
                (_CursorPointInfo[1].Enabled == false))
            {
                // The diff button starts enabled. Each check below turns it off and returns at the
                // first mismatch. Both cursors must be enabled, because every later check indexes
                // the project by both GraphIndex values.
                this.buttonDiff.Enabled = false;
                return;
            }

            // 測定データの種類が違う場合
            if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode !=
                 _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.AnalysisMode)
            {
                // Graphs with different analysis modes are never compared.
                this.buttonDiff.Enabled = false;
                return;
            }

            // 測定データがレベルで1点のカーソルに対し、もう片方がレベルの1点でない場合
            if ((_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp) &&
                (_CursorPointInfo[0].EndDate == DateTime.MinValue))
            {
                // A single-point Lp cursor can only be compared with another single-point Lp
                // cursor; for example, cursor 0 as a single Lp point and cursor 1 as an Lp range
                // disables the button.
                if ((_AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MeasurementMode != StoreMeasurementMode.Lp) ||
                    (_CursorPointInfo[1].EndDate != DateTime.MinValue))
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }
            }

            // 測定データがレベルで1点のカーソルに対し、もう片方がレベルの1点でない場合
            if ((_AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp) &&
                (_CursorPointInfo[1].EndDate == DateTime.MinValue))
            {
                // Mirror of the previous check, so the result is the same whichever slot holds the
                // single Lp point.
                if ((_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode != StoreMeasurementMode.Lp) ||
                    (_CursorPointInfo[0].EndDate != DateTime.MinValue))
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }
            }

            //Sub1、Sub2、Sub3の有無が違う場合
            if (Common.IsNX43RT63RT(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName) == true ||
                Common.IsNX43RT63RT(_AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MachineName) == true)
            {
                // This branch is taken if either machine passes Common.IsNX43RT63RT. Each of Sub1,
                // Sub2 and Sub3 must be valid on both cursors or on neither; data present on only
                // one side disables the diff.
                if (_CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub1) != _CursorPointInfo[1].PointData.IsValid(DataAdditionKind.Sub1))
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }

                if (_CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub2) != _CursorPointInfo[1].PointData.IsValid(DataAdditionKind.Sub2))
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }

                if (_CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub3) != _CursorPointInfo[1].PointData.IsValid(DataAdditionKind.Sub3))
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // Partial/Over All表示が違う場合
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Dis_Partial_Over_All !=
                    _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.Dis_Partial_Over_All)
                {
                    // The Partial or Over All display setting of the two graphs must match.
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // 測定データの種類が違う場合
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisMode !=
                    _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.AnalysisMode)
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // 帯域周波数が違う場合
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Additional_Band !=
                    _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.Additional_Band)
                {
                    // The Additional_Band values of the two graphs must match.
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // カーソルポイント数が違う場合
                if (_CursorPointInfo[0].PointData.Count != _CursorPointInfo[1].PointData.Count)
                {
                    // Both cursors must hold the same number of points; for example, 3 points
                    // against 4 disables the diff.
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // 機種が違う
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName !=
                    _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MachineName)
                {
                    // The branch may be entered when only one machine passes IsNX43RT63RT, so this
                    // equality check rejects mixed machine pairs.
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // バンド周波数が違う場合
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency !=
                    _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.Band_Frequency)
                {
                    // Last check of this branch; when it passes, the button stays enabled.
                    this.buttonDiff.Enabled = false;
                    return;
                }
            }

            //Sub、POAの有無が違う場合
            else
            {
                // For machines outside the IsNX43RT63RT group, Sub and POA validity must match on
                // both cursors instead of Sub1 to Sub3.
                if (_CursorPointInfo[0].PointData.IsValid(DataAdditionKind.Sub) != _CursorPointInfo[1].PointData.IsValid(DataAdditionKind.Sub))
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }

                if (_CursorPointInfo[0].PointData.IsValid(DataAdditionKind.POA) != _CursorPointInfo[1].PointData.IsValid(DataAdditionKind.POA))
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // 通常とHigh-pass切り出しとの差分表示を非表示
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.HighPassMode != _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.HighPassMode)
                {
                    // Normal data and High-pass extracted data are not compared, so the
                    // HighPassMode values must match.
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // カーソルポイント数が違う場合
                if (_CursorPointInfo[0].PointData.Count != _CursorPointInfo[1].PointData.Count)
                {
                    // Point counts must match here as in the other branch.
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // 機種が違う
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName !=
                    _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.MachineName)
                {
                    this.buttonDiff.Enabled = false;
                    return;
                }

                // Only cursor 0's machine is tested, but the check above has already required both
                // machines to be equal, so this covers both cursors.
                if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.VX55RT || 
                    _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.VX57RT)
                {
                    // VM測定用チャンネルが違う
                    if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.VMChannel !=
                        _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.VMChannel)
                    {
                        // VX55RT and VX57RT graphs must also share the same VMChannel.
                        this.buttonDiff.Enabled = false;
                        return;
                    }

                    // バンド周波数が違う場合
                    if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency !=
                        _AS60Project[_CursorPointInfo[1].GraphIndex].Data.InformationData.Band_Frequency)
                    {
                        // No return is needed because this is the final check; machines other than
                        // VX55RT and VX57RT skip the channel and band checks in this branch.
                        this.buttonDiff.Enabled = false;
                    }
                }
            }

        }   // <<SetFormCursorInfo>>

        #endregion　---　SetFormCursorInfo　end  ---

        #region　---　SetCursorPointInfo　---

        /// <summary>
        /// 表示するカーソル情報をセットする 
        /// </summary>
        /// <param name="CursorPointInfo">表示するカーソル情報</param>
        public void SetCursorPointInfo(CursorPointInfo[] CursorPointInfo)
        {
            // Stores the caller's array itself, so Clear() from the delete buttons acts on the
            // caller's cursor entries. The array is indexed at 0 and 1 without bounds checks.
            _CursorPointInfo = CursorPointInfo;

        }   // <<SetCursorPointInfo>>

        #endregion　---　SetCursorPointInfo　end  ---

        #endregion	---　メソッド　end ---

        #region ---　イベント　---

        #region　---　プロパティ　---

        #region　---　AS60Project　---

        /// <summary>
        /// プロジェクト
        /// </summary>
        public AS60ConversionProject AS60Project
        {
            // Must be assigned before activation; SetFormCursorInfo reads each graph's
            // InformationData through this project's indexer.
            get 
             { 
                return _AS60Project; 
            }
            set
             { 
                _AS60Project = value; 
            }
        }

        #endregion　---　AS60Project　end  ---

        #region　---　差分表示イベント　---

        /// <summary>
        /// 差分画面の表示イベント
        /// </summary>
        public ShowDiffForm OnShowDiffForm
        {
            // Called by the diff button with no arguments. It may be left null, and then the
            // button does nothing.
            get 
            { 
                return _OnShowDiffForm; 
            }
            set 
            { 
                _OnShowDiffForm = value; 
            }
        }

        #endregion　---　差分表示イベント　---

        #endregion　---　プロパティ　---

        #region　---　FormCalcCursorPoint_FormClosing　---

        /// <summary>
        /// フォームが閉じられるときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCursorPoint_FormClosing(object sender, FormClosingEventArgs e)
        {

        }	// <<FormCalcCursorPoint_FormClosing>>

        #endregion　---　FormCalcCursorPoint_FormClosing　end  ---

        #region　---　FormCursorPoint_Activated　---

        /// <summary>
        /// ウィンドウがアクティブになった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCursorPoint_Activated(object sender, EventArgs e)
        {
            // Refreshes the labels and the diff state each time the window gains focus, so changes
            // made to the shared cursor array while it was inactive are shown.
            SetFormCursorInfo();
            
        }	// <<FormCursorPoint_Activated>>

        #endregion　---　FormCursorPoint_Activated　end  ---

        #region　---　FormCursorPoint_Deactivate　---

        /// <summary>
        /// ウィンドウがデアクティブになった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCursorPoint_Deactivate(object sender, EventArgs e)
        {
            // Losing focus closes the window, so it acts as a transient popup: clicking elsewhere
            // dismisses it.
            Close();

        }	// <<FormCursorPoint_Deactivate>>

        #endregion　---　FormCursorPoint_Deactivate　end ---

        #region　---　buttonDiff_Click　---

        /// <summary>
        /// 差分画面表示ボタン押した時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDiff_Click(object sender, EventArgs e)
        {
            // With no handler assigned, a click is ignored rather than throwing.
            if(_OnShowDiffForm != null)
            {
                _OnShowDiffForm();
            }
        }   // <<buttonDiff_Click>>

        #endregion　---　buttonDiff_Click　end ---

        #region　---　buttonClose_Click　---

        /// <summary>
        /// ウィンドウを閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose is also the form's CancelButton with DialogResult.Cancel, so pressing
            // Escape reaches the same close.
            Close();
        }   // <<buttonClose_Click>>

        #endregion　---　buttonClose_Click　end ---

        #region　---　buttonDelete1_Click　---

        /// <summary>
        /// カーソル0を削除するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDelete1_Click(object sender, EventArgs e)
        {
            // Clears the shared cursor 0 entry first, then redraws. The redraw blanks the first
            // slot, empties Common.CalcType and disables the diff button because one cursor is now
            // off.
            _CursorPointInfo[0].Clear();
            SetFormCursorInfo();
        }   // <<buttonDelete1_Click>>

        #endregion　---　buttonDelete1_Click　end ---

        #region　---　buttonDelete2_Click　---

        /// <summary>
        /// カーソル1を削除するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDelete2_Click(object sender, EventArgs e)
        {
            // Same as deleting cursor 0, but for the second slot; Common.CalcType is left
            // unchanged because only cursor 0 sets it.
            _CursorPointInfo[1].Clear();
            SetFormCursorInfo();
        }   // <<buttonDelete2_Click>>

        #endregion　---　buttonDelete2_Click　end ---


        #endregion	---　イベント　end ---
    }
}
