/*
 * Drives an octave-band analysis screen built on TeeChart. The screen has a time graph with a
 * vertical cursor and selection shape, a cursor list and cursor chart that show band values at the
 * cursor time, and a range-calculation pane. InitGraph creates the chart tools and then calls the
 * draw and init helpers in a fixed order. The other overrides change the project's review range,
 * the selection fields _SelectRangeStart/_SelectRangeEnd or marker flags, and then redraw the
 * affected parts. All methods read and write the shared project _AS60Project through the current
 * _GraphIndex. DrawCursorInfo and DrawCursorGraphList both rebuild the cursor-time views from the
 * item that CursorLocation returns for a given time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;


using Steema.TeeChart;
using Steema.TeeChart.Export;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Shape = Steema.TeeChart.Styles.Shape;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class GraphOctave : GraphBase
    {
        //グラフ番号のセット
        protected override void SetGraphIndex()
        {
            // Does nothing while there is no project or while _NoUpdate is set, so callers can
            // suppress this refresh during bulk changes.
            if (_AS60Project == null || _NoUpdate == true) return;

            //現在のデータの選択範囲取得
            DateTime startSel = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate;
            // The stored review range is read, passed by ref to DateTimeRangeCheck (which may
            // adjust either end), and written back, so the project always holds the checked
            // values.
            DateTime endSel = _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate;

            //変更された点の確認
            // 開始日時と終了日時の範囲の妥当性を確認
            DateTimeRangeCheck(ref startSel, ref endSel);

            //選択範囲を設定
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = startSel;
            // The label is updated only after the range has been stored.
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = endSel;

            //グラフページ表示
            labelGraphNo.Text = StringAdapterAnalysis.GraphIndexToGraphName(_GraphIndex);
        }

        /// <summary>
        /// グラフの初期化
        /// </summary>
        public override void InitGraph()
        {
            //再描画を開始する前にグラフの描画を止める
            SendMessage(tChartGraph.Handle, WM_SETREDRAW, Win32False, 0);

            #region 初期化/フィールドのセット

            //カーソルスケールの新規作成
            _CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);

            //リスト側に間違ったグラフのスケールが表示されないように算術演算のスケールを作る
            _CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);

            #endregion

            #region グラフの初期化

            //グラフ毎の初期化処理
            SelectGraphProc().InitGraph(tChartGraph, _AS60Project, _GraphIndex);

            #endregion

            #region グラフのカーソルの初期化
            //データ可視化グラフのカーソル処理
            CursorTool cursor1 = new CursorTool(tChartGraph.Chart);
            // The vertical cursor is bound to the Octave series of the time graph, and its XValue
            // is an OLE Automation date (days as a double) because the date axis works in that
            // unit.
            cursor1.Series = tChartGraph.Series[(int)GraphSeriesIndex.Octave];
            cursor1.Style = CursorToolStyles.Vertical;
            cursor1.Pen.Color = ColorInfo.Instance().CursorColor;
            cursor1.Pen.Width = 1;
            // The cursor starts at the beginning of the stored review range, not at the current
            // selection fields.
            cursor1.XValue = _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate.ToOADate();

            //データ可視化グラフの破線シェイプの設定
            Shape shape = new Shape(tChartGraph.Chart);
            // A rectangle shape on the right axis is used as a selection marker.
            shape.Style = ShapeStyles.Rectangle;
            shape.Color = ColorInfo.Instance().GraphSelectColor;
            shape.VertAxis = VerticalAxis.Right;
            // Both points share the cursor's X, so the rectangle has zero width and is drawn as a
            // vertical band from -1000 to 1000 on the right axis, which spans the plot for values
            // inside that range.
            shape.Add(cursor1.XValue, -1000);
            shape.Add(cursor1.XValue, 1000);
            #endregion

            #region 強制的に再描画する 
            //データ可視化グラフのデータ再描画
            SelectGraphProc().DrawGraph(tChartGraph, _AS60Project, _GraphIndex, _AS60Project[_GraphIndex].Analysis.TimeLevelKind);

            //データ可視化グラフの最大最小マーカー
            SelectGraphProc().DrawOverUnderMarker(tChartGraph, _AS60Project, _GraphIndex);

            //データ可視化グラフのユーザーマーカー
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);

            //データ可視化マーカーの描画
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            //データ可視化グラフの音声データ
            SelectGraphProc().DrawSoundMarker(tChartGraph, _AS60Project, _GraphIndex);

            #endregion

            //下部のコントロール・ラベルの初期化
            InitDisplaySettings();

            //下部のヘッダ表示を初期化
            InitHeader();

            //範囲指定の初期化
            SetCtrlRange();

            //カーソルの初期化
            ClearCursor();

            //選択範囲指定の初期化
            SetCtrlSelectRange();

            //スケールの変更
            ResetGraphYRange();

            //Listviewサイズ設定
            SetListViewSize();

            //サウンドレベル確認カーソルリストの初期化
            DrawCursorInfo(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);

            //サウンドレベル確認カーソルグラフの初期化
            DrawCursorGraphList(_AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate);

            //サウンドレベル確認カーソルリストのグラフの描画
            DrawOctaveGraphCursor();

            //サウンドレベル確認カーソルリストのマーク矢印を描画
            DrawlistViewSortMarkCursor();

            #region サウンドレベル確認リスト側のカーソル

            //サウンドレベル確認カーソルリストのカーソル位置の処理
            CursorTool cursor2 = new CursorTool(tChartCursor.Chart);
            // The cursor on the cursor chart follows its first series, and Snap makes it jump to
            // the nearest point of that series.
            cursor2.Series = tChartCursor.Series[0];
            cursor2.Style = CursorToolStyles.Vertical;
            cursor2.Pen.Color = ColorInfo.Instance().OctCursorColor;
            cursor2.Pen.Width = 1;
            cursor2.Snap = true;
            // Moving this cursor raises DoCursorChangeEventHandler, which keeps the list selection
            // tied to the cursor position.
            cursor2.Change += new CursorChangeEventHandler( DoCursorChangeEventHandler );

            //カーソルリストの画面とグラフのカーソルを非同期状態に設定する
            _CursorControl = false;

            //サウンドレベル確認カーソルリストにフォーカスを設定する
            listViewCursor.Focus();

            //サウンドレベル確認カーソルリストからグラフのカーソル位置に選択しているリストの値を表示する
            SelectCursorList();

            #endregion

            #region 算術演算リスト側のカーソル

            //算術演算カーソルリストのカーソル位置の処理
            CursorTool cursor3 = new CursorTool(tChartCalc.Chart);
            // The calculation chart's cursor has no series assigned here and starts inactive, so
            // it is hidden and does not react until something enables it.
            cursor3.Style = CursorToolStyles.Vertical;
            cursor3.Pen.Color = ColorInfo.Instance().OctCursorColor;
            cursor3.Pen.Width = 1;
            cursor3.Snap = true;
            cursor3.Change += new CursorChangeEventHandler(DoCursorCalcChangeEventHandler);
            cursor3.Active = false;  //カーソルを見えないようにしておく

            //算術演算カーソルリストの画面とグラフのカーソルを非同期状態に設定する
            _CursorControlCalc = false;

            #endregion

            //算術演算コンボボックスの初期化
            ComboboxSetting();

            //再描画を切り替え
            SendMessage(tChartGraph.Handle, WM_SETREDRAW, Win32True, 0);
            // Setting WM_SETREDRAW back to true does not repaint by itself, so Refresh is needed
            // to show everything drawn while redraw was off.
            tChartGraph.Refresh();
            
            //ハイパスモードの場合
            if ((_AS60Project[_GraphIndex].Data.InformationData.HighPassModeBoolean == true))
            {
                // In high-pass mode the octave range is forced to the third entry and locked.
                // Setting SelectedIndex here may raise the combo's change handler.
                comboBoxOctRange.SelectedIndex = 2;
                comboBoxOctRange.Enabled = false;
            }
            else
            {
                comboBoxOctRange.Enabled = true;
            }
            // The label mirrors the combo's enabled state in both branches.
            labelOctaveRange.Enabled = comboBoxOctRange.Enabled;
        }

        /// <summary>
        /// 表示範囲の日時を設定する
        /// </summary>
        /// <param name="Start">開始日時</param>
        /// <param name="End">終了日時</param>
        public override void SetRangeDateTime(DateTime Start, DateTime End)
        {
            // The short overload always clears the length combo selection.
            SetRangeDateTime(Start, End, true);
        }

        /// <summary>
        /// 表示範囲の日時を設定する
        /// </summary>
        /// <param name="Start">開始日時</param>
        /// <param name="End">終了日時</param>
        /// <param name="ClearLengthComboBox">範囲コンボボックスを未選択にするか</param>
        public override void SetRangeDateTime(DateTime Start, DateTime End, bool ClearLengthComboBox)
        {
            //データ可視化の日時を設定。
            _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate = Start;
            // The project's review range is written first, so the range controls redrawn below
            // read the new dates.
            _AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate = End;
            #region 下部コントロールの描画
            //下部選択範囲コントロールを再描画
            SetCtrlRange();

            //下部算術演算コンボボックスの更新
            UpdateComboboxItems();

            //カーソルを画面端に再描画
            ClearCursor();

            //下部選択範囲(カーソル移動範囲)を再描画
            SetCtrlSelectRange();

            // When false, the length combo keeps its current choice.
            if (ClearLengthComboBox == true)
            {
                //下部選択範囲ETCコンボボックスを未選択
                comboBoxLength.SelectedIndex = -1;
            }
            #endregion
        }

        /// <summary>
        /// 日時範囲指定(レンジ)を再描画する
        /// </summary>
        public override void UpdateRangeDateTime()
        {
            //下部選択範囲コントロールを再描画
            SetCtrlRange();

            //下部算術演算コンボボックスの更新
            UpdateComboboxItems();

            //カーソルを画面端に再描画
            ClearCursor();

            //下部選択範囲(カーソル移動範囲)を再描画
            SetCtrlSelectRange();

            //下部選択範囲ETCコンボボックスを未選択
            comboBoxLength.SelectedIndex = -1;
        }

        /// <summary>
        /// 選択範囲を設定し、カーソルを開始日時に移動する
        /// </summary>
        /// <param name="start">開始日時</param>
        /// <param name="end">終了日時</param>
        public override void SetSelectRange( DateTime start, DateTime end )
        {
            //下部選択範囲開始日時を設定
            dateTimePickerSelectStart.Value = start;

            //下部選択範囲終了日時を設定
            dateTimePickerSelectEnd.Value = end;

            // The selection fields are updated before the cursor moves and the redraw calls below
            // run, so they all see the new range.
            _SelectRangeStart = start;
            _SelectRangeEnd = end;


            // The cursor goes to the start of the selection, never to its end.
            SetCursorPos( _SelectRangeStart );
            
            //範囲選択の再描画
            DrawSelectRange();

            //算術演算用コンボボックスの更新
            UpdateComboboxItems();

            //サウンドレベル確認リストを再描画都区ににカーソルを移動
            DrawCursorInfo( _SelectRangeStart );

            //サウンドレベル確認カーソルグラフの初期化
            DrawCursorGraphList(_SelectRangeStart);

            //サウンドレベル確認カーソルリストのグラフの描画
            DrawOctaveGraphCursor();

            // Runs last so the list selection reflects the cursor info and graph just rebuilt for
            // _SelectRangeStart.
            SelectCursorList();
        }
        
        /// <summary>
        /// 指定した位置にカーソルを移動する
        /// </summary>
        /// <param name="cursorPos">カーソル位置</param>
        private void SetCursorPos( DateTime cursorPos )
        {
            // The cast assumes the tool at CursorToolIndex is a CursorTool; any other tool type
            // there throws InvalidCastException.
            CursorTool tool = (CursorTool)this.tChartGraph.Tools[CursorToolIndex];
            // OA date matches the unit of the graph's date axis.
            tool.XValue = cursorPos.ToOADate();
        }

        /// <summary>
        /// Resets the main graph's Y axis, then copies the project's AnalysisScale into both
        /// side-chart scales and applies them, so all three charts use the same scale after a
        /// change.
        /// </summary>
        public override void ResetGraphYRange()
        {
            // The per-graph handler sets the main Y axis before the side charts are rescaled.
            SelectGraphProc().SetAxisY(tChartGraph, _AS60Project, _GraphIndex);
            //カーソルスケールの新規作成
            _CursorScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);

            //リスト側に間違ったグラフのスケールが表示されないように算術演算のスケールを作る
            _CalcScale.Assign(_AS60Project[_GraphIndex].Analysis.AnalysisScale);

            // The cursor chart and calculation chart each get their own scale object, though both
            // were just filled from the same source.
            SetOctaveGraphScale(tChartCursor, _CursorScale);
            SetOctaveGraphScale(tChartCalc, _CalcScale);
        }

        /// <summary>
        /// グラフの日時表記設定
        /// </summary>
        public override void SetDateNotation()
        {
            //同一日なら、日時表記を省略する
            if ((_AS60Project[_GraphIndex].Analysis.ReviewSelectEndDate - _AS60Project[_GraphIndex].Analysis.ReviewSelectStartDate).Days == 0)
            {
                // TimeSpan.Days counts whole days, so the date is dropped whenever the range is
                // under 24 hours. For example, 23:00 to 01:00 the next day is 2 hours, Days is 0,
                // and only the time is shown.
                if (_AS60Project[_GraphIndex].Data.InformationData.IsLp10msCycle())
                {
                    // Data with a 10 ms cycle gets two fractional second digits (hundredths);
                    // other data gets one digit (tenths).
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.ff";
                }
                else
                {
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = "HH:mm:ss.f";
                }
            }
            else
            {
                if (_AS60Project[_GraphIndex].Data.InformationData.IsLp10msCycle())
                {
                    // Longer ranges prefix the time with the configured date pattern, keeping the
                    // same fractional precision rule.
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.ff";
                }
                else
                {
                    tChartGraph.Axes.Bottom.Labels.DateTimeFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss.f";
                }
            }
            // The four pickers always show whole seconds with the configured date pattern,
            // whatever the range length.
            dateTimePickerRangeStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerRangeEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectStart.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
            dateTimePickerSelectEnd.CustomFormat = AS60Config.Instance().CommonConfig.DateNotation + " HH:mm:ss";
        }

        #region 画面表示デザイン機能系
        /// <summary>
        /// クリップボードに画面のイメージを貼り付ける
        /// </summary>
        public override void ImageToClipboard()
        {
            //クリップボードにグラフィックを設定
            SetGraphicClipboard(this.CreateGraphics(), this.ClientRectangle.Width, this.ClientRectangle.Height);
        }

        /// <summary>
        /// 無効区間
        /// </summary>
        public override void InvalidAreaControl( Boolean value )
        {
            //選択範囲の修正
            if( _SelectRangeStart > _SelectRangeEnd )
            {
                // Swaps the ends so InvalidArea always receives start <= end. For example, a 10:05
                // to 10:00 selection becomes 10:00 to 10:05, and the fields stay swapped
                // afterwards.
                DateTime tmp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmp;
			}

            //フラグの更新
            _AS60Project.InvalidArea( _GraphIndex, _SelectRangeStart, _SelectRangeEnd, value );

            //無効区間を再描画
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            //データの更新
            if (OnProjectAction != null) OnProjectAction();

            // Both notifications are null-checked because either event may have no subscriber. The
            // general project-change notice is raised before the invalid-area notice.
            if (OnInvalidChanged != null)   OnInvalidChanged(_GraphIndex);
        }

        /// <summary>
        /// 無効区間を再描画
        /// </summary>
        public override void DrawInvalidArea()
        {
            //無効区間を再描画
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// ユーザーマーカー
        /// </summary>
        public override void UserMarkerControl( Boolean value )
        {
            //選択範囲の修正
            if( _SelectRangeStart>_SelectRangeEnd )
			{
				// Same ordering rule as the invalid-area path: the range is swapped so
				// UserMarkerArea gets start <= end.
				DateTime tmp = _SelectRangeStart;
				_SelectRangeStart = _SelectRangeEnd;
				_SelectRangeEnd = tmp;
			}

			//フラグの更新
			_AS60Project.UserMarkerArea( _GraphIndex, _SelectRangeStart, _SelectRangeEnd, value );

			//ユーザーマーカーを再描画
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);

            //データの更新
            if (OnProjectAction != null) OnProjectAction();
        }

        /// <summary>
        /// ユーザーマーカーを再描画
        /// </summary>
        public override void DrawMarker()
        {
            // Redraws user markers from the current project state without changing it.
            SelectGraphProc().DrawMarker(tChartGraph, _AS60Project, _GraphIndex);
        }

        /// <summary>
        /// マーカー全て
        /// </summary>
        public override void ChangeMarkerAll()
        {
            //すべてのマーカーを反転
            _AS60Project.MarkerConvert( _GraphIndex );

            //無効区間を再描画
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            //データの更新
            if (OnProjectAction != null)    OnProjectAction();

            // Reversing all markers changes invalid areas, so listeners of OnInvalidChanged are
            // told as well as OnProjectAction.
            if (OnInvalidChanged != null)   OnInvalidChanged(_GraphIndex);
        }
        
        /// <summary>
        /// マーカー反転
        /// </summary>
        public override void ChangeMarker( DataSup dSup )
        {
            //指定したマーカーを反転
            _AS60Project.MarkerConvert(_GraphIndex, dSup);

            //無効区間を再描画
            SelectGraphProc().DrawInvalidArea(tChartGraph, _AS60Project, _GraphIndex);

            //データの更新
            if (OnProjectAction != null) OnProjectAction();

            // Same notification sequence as ChangeMarkerAll, but only the given marker is
            // reversed.
            if (OnInvalidChanged != null) OnInvalidChanged(_GraphIndex);
        }

        #endregion

        #region 算術演算機能系(カーソルリストはこっちで計算してます)
        /// <summary>
        /// 算術演算演算実行
        /// </summary>
        public override void Calc()
        {
            //開始時間と終了時間を固定化
            DateTime tmpRangeStart;
            // Local copies of the range are passed to Execute, so later changes to the fields do
            // not affect this run.
            DateTime tmpRangeEnd;

            //選択範囲の修正
            if (_SelectRangeStart > _SelectRangeEnd)
            {
                DateTime tmp = _SelectRangeStart;
                _SelectRangeStart = _SelectRangeEnd;
                _SelectRangeEnd = tmp;
            }

            //機種をチェック用に取得
            MachineType eMachine = _AS60Project[_GraphIndex].Data.InformationData.MachineName;

            // The path is formed by plain string concatenation, so any separator must already be
            // part of one of the two parts.
            String fileName = this.AS60Project.CurrentFolderName + AS60Project[_GraphIndex].CurrentStoreDataFileName;

            //算術演算の引数を固定化
            tmpRangeStart = _SelectRangeStart;
            tmpRangeEnd = _SelectRangeEnd;

            // The current cursor is saved so the finally block can restore it however the
            // calculation ends.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //算術演算プログレスバーを表示
                RangeCalcProgressDialogShow();

                // The inner try catches only TallyDataException. Other exceptions propagate, but
                // the outer finally still closes the progress dialog and restores the cursor.
                try
                {
                    #region 算術演算
                    //イベントハンドラに_AnalysisiStatisticsDataクラスのTallyStatisticsEvent処理メソッドを設定
                    _AnalysisiStatisticsData.TallyEvent += new TallyStatisticsData.TallyEventHandler(DoRangeCalcEventHandler);
                    // Information and report display settings are copied into the statistics
                    // object before Execute, which runs over the range and the data file.
                    _AnalysisiStatisticsData.InformationData.Assign(AS60Project[_GraphIndex].Data.InformationData);
                    _AnalysisiStatisticsData.ReportDisplay.Assign(AS60Project[_GraphIndex].Report.ReportDisplay);
                    _AnalysisiStatisticsData.Execute(tmpRangeStart, tmpRangeEnd, fileName);
                    #endregion
                }
                catch (TallyDataException ex)
                {
                    // A calc error and a cancel each show their own message. Any other TallyError
                    // value returns without a message.
                    if (ex.TallyException == TallyError.CalcError)
                        System.Windows.Forms.MessageBox.Show(AS60.Analysis.Properties.Resources.LpCalcError,
                            CommonResource.ErrorTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    else if (ex.TallyException == TallyError.Cancel)
                        System.Windows.Forms.MessageBox.Show(CommonResource.StoreCancel,
                            CommonResource.ErrorTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // Returning here still runs the finally block, and the code after it is
                    // skipped, so _CalcAlready and the buttons stay unchanged on failure.
                    return;
                }
            }
            finally
            {
                //算術演算プログレスバーを閉じる
                RangeCalcProgressDialogClose();
                // Restores the cursor saved before the wait cursor was shown.
                Cursor.Current = cursor;
            }

            // This point is reached only after Execute finishes without a TallyDataException, so
            // the flag marks that valid results exist.
            _CalcAlready = true;
            //算術演算・グラフを同期して描画
            DrawCalcRange();

            DrawCalcInfo();

            //算術演算用コンボボックスの更新
            UpdateComboboxItemsCalc();
            // The result combo and the buttons below are enabled only after a successful
            // calculation.
            comboBoxCalcCalc.Enabled = true;

            //コピーボタンを使用可能に
            buttonCalcCopy.Enabled = true;

            //算術演算を計算前からマーカー内のデータに変更するためボタンを使用可能に
            buttonCursorPointCalc.Enabled = true;
        }
        #endregion

        /// <summary>
        /// カーソル画面を移動(CursorPosの位置にもってくる)
        /// </summary>
        /// <param name="CursorPos">カーソル位置に来る時刻</param>
        public override void SetCursor( DateTime CursorPos )
        {
            //開始位置と終了位置を同じにして、マーカーサイズと同じサイズにする
            _SelectRangeStart = CursorPos;
            // Start and end are set equal, so the selection collapses to a single instant at the
            // cursor.
            _SelectRangeEnd = CursorPos;

            //データ可視化におけるカーソル位置の再描画(1つめの線)
            CursorTool cursor = (CursorTool)this.tChartGraph.Tools[CursorToolIndex];
            // The cursor's X is set first because the shape below is placed at the cursor's
            // XValue.
            cursor.XValue = CursorPos.ToOADate();

            //データ可視化におけるカーソル位置の再描画(2つめの矩形(というか線))
            Shape shape = (Shape)tChartGraph.Chart.Series[(int)GraphSeriesIndex.Mark];
            // The cast assumes the Mark series is a Shape. Its points are cleared and re-added at
            // the new X, so the zero-width vertical band moves with the cursor.
            shape.Clear();
            shape.Add(cursor.XValue, -1000);
            // The -1000 to 1000 span matches the one used when the shape is first created.
            shape.Add(cursor.XValue, 1000);

            //選択範囲の再描画
            DrawSelectRange();

            //算術演算用コンボボックスの更新
            UpdateComboboxItems();

            //サウンドレベル確認リストを再描画都区ににカーソルを移動(日時位置を再描画)
            DrawCursorInfo(CursorPos);

            //サウンドレベル確認リストをグラフ再描画
            DrawCursorGraphList(CursorPos);

            //サウンドレベル確認リストのグラフ描画
            DrawOctaveGraphCursor();

            //サウンドレベル確認カーソルリストからグラフのカーソル位置の値を表示する
            SelectCursorList();
        }

        #region サウンドレベル確認カーソルリスト表示処理
        /// <summary>
        /// サウンドレベル確認リストを再描画都区ににカーソルを移動
        /// </summary>
        /// <param name="cursorPos">再描画するカーソル位置</param>
        public override void DrawCursorInfo( DateTime cursorPos )
        {
            // Counts enabled items (CalcItem true) at the cursor time, and decides whether one
            // value is plotted on the graph.
            Int32 length = 0;       //指定時刻における有効な測定データ数のカウント
            // The header flags make the "oct." and "1/3 oct." rows appear once each, before the
            // first item of each band group.
            Boolean isOct1 = true;  //1オクターブの見出し未表示フラグ
            Boolean isOct3 = true;  //1/3オクターブの見出し未表示フラグ

            // The position is stored even if no item is found below.
            _CursorPos = cursorPos;

            // LP-RT ver2.09 20170802 一時停止モードでの同期再生時のグラフのカーソルと合わない問題対応
            listViewCursorRight.BeginUpdate();
            // BeginUpdate is paired with EndUpdate in finally, so the list resumes painting even
            // on the early return for a missing item.
            try
            {
                // The list is cleared first, so a missing item or a swallowed exception leaves it
                // empty or partly filled.
                listViewCursorRight.Items.Clear();

                #region サウンドレベル確認カーソルリストの表示

                // Any exception in the block is caught and ignored, so the list keeps whatever
                // rows were added before it.
                try
                {
                    // CursorLocation yields the data item for the cursor time under the current
                    // cut-down type. For null, the method returns with the list left empty.
                    AS60ConversionItem item = _AS60Project.CursorLocation( _GraphIndex, _VisibleCutDownType, cursorPos,false );
                    if(item == null)
                        return;

                    // The 10 ms cycle flag selects the time string precision of the time row.
                    Boolean bT10 = AS60Project[GraphIndex].Data.InformationData.IsLp10msCycle();

                    //測定年月日
                    ListViewItem listViewItem = listViewCursorRight.Items.Add( AS60.Analysis.Properties.Resources.GraphOwner_Date );
			        listViewItem.SubItems.Add( StringAdapter.DateToString( item.EventDateTime ) );

                    //時刻
			        listViewItem = listViewCursorRight.Items.Add( AS60.Analysis.Properties.Resources.GraphOwner_Time );
                    listViewItem.SubItems.Add(StringAdapter.LongTimeToString2(item.EventDateTime, bT10));

			        // index walks CalcItem in parallel with the items, so CalcItem needs at least
			        // as many entries as items visited.
			        int index = 0;
                    // This line series is cleared on each call and gets at most one point, at the
                    // cursor time.
                    Steema.TeeChart.Styles.Line shape2 = (Steema.TeeChart.Styles.Line)this.tChartGraph[AnalysisConstRT.GraphSelectSymbol];
                    shape2.Clear();
					DataKind measKind;
					//NumberFormatのカルチャ情報を取得
			        System.Globalization.NumberFormatInfo nF = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name, false).NumberFormat;
			        nF.NumberDecimalSeparator = ".";
                    //測定モードによって表示を切り替え
                    switch ( _AS60Project[_GraphIndex].Data.InformationData.MeasurementMode )
                    {
                        case StoreMeasurementMode.Lp:
                            // The measured kind is built by prefixing "L" to the frequency and
                            // time attributes and converting that string.
                            measKind = Common.StringToDataKind("L" + _AS60Project[_GraphIndex].Data.InformationData.AttributeFreq + _AS60Project[_GraphIndex].Data.InformationData.AttributeTime);
                            // For SXA1RT both passes stop at the first item whose kind differs
                            // from measKind (break, not continue), so only the leading run of
                            // matching items is counted and listed.
                            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                foreach (AS60ConversionItems items in item.CalcItems)
                                {
                                    //同じデータのみ表示
                                    if (measKind != items.Index)
                                        break;
                                    // First pass: counts enabled items so the second pass knows
                                    // whether exactly one is enabled.
                                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[index])
                                        length++;
                                    index++;
                                }

                                // Reset so the second pass reads the same CalcItem flags as the
                                // first.
                                index = 0;
                                foreach (AS60ConversionItems items in item.CalcItems)
                                {
                                    //同じデータのみ表示
                                    if (measKind != items.Index)
                                        break;
                                    // Disabled items are still listed but their label is prefixed
                                    // with "#".
                                    string invalid = "";
                                    DataKind kind = items.Index;
                                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[index] == false)
                                        invalid = "#";
                                    else
                                    {
                                        // A value is plotted only when exactly one item is
                                        // enabled. For example, flags false, true, false give
                                        // length 1, and only the second item's value is added at
                                        // the cursor time.
                                        if (length == 1)
                                            shape2.Add(cursorPos, (double)items.Value);
                                    }

                                    // Within this branch the machine is SXA1RT, so the SXA1 band
                                    // lists decide where headers go.
                                    if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                    {
                                        // A header row with an empty value column is inserted
                                        // before the first 1-octave item. Later 1-octave items
                                        // skip it because isOct1 is then false.
                                        if (AnalysisConstRT.Octave1_SXA1List.Contains(items.Octave))
                                        {
                                            if (isOct1 == true)
                                            {
                                                isOct1 = false;
                                                listViewItem = listViewCursorRight.Items.Add("oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                        else if (AnalysisConstRT.Octave3_SXA1List.Contains(items.Octave))
                                        {
                                            // Same once-only header rule for the first 1/3-octave
                                            // item.
                                            if (isOct3 == true)
                                            {
                                                isOct3 = false;
                                                listViewItem = listViewCursorRight.Items.Add("1/3 oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (AnalysisConstRT.Octave1_AllList.Contains(items.Octave))
                                        {
                                            if (isOct1 == true)
                                            {
                                                isOct1 = false;
                                                listViewItem = listViewCursorRight.Items.Add("oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                        else if (AnalysisConstRT.Octave3_AllList.Contains(items.Octave))
                                        {
                                            if (isOct3 == true)
                                            {
                                                isOct3 = false;
                                                listViewItem = listViewCursorRight.Items.Add("1/3 oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                    }

                                    // Each item row shows its label from kind, band and Lp mode,
                                    // with the value formatted by the graph handler.
                                    listViewItem = listViewCursorRight.Items.Add(invalid + StringAdapterDataKind.DataKindToListStr(kind, items.Octave, StoreMeasurementMode.Lp));
                                    listViewItem.SubItems.Add(SelectGraphProc().CursorValueToString(items.Value));
                                    // index advances even for disabled items, keeping flags
                                    // aligned with item position.
                                    index++;
                                    if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                    {
                                        //オクターブバンドの場合
                                        if (_AS60Project[GraphIndex].Data.InformationData.AnalysisMode == "Octave")
                                        {
                                            // In "Octave" analysis mode, listing ends after the
                                            // last entry of the SXA1 1-octave list. Any other mode
                                            // ends after the last entry of the 1/3-octave list.
                                            if (items.Octave == AnalysisConstRT.Octave1_SXA1List[AnalysisConstRT.Octave1_SXA1List.Count() - 1])
                                                break;
                                        }
                                        else
                                        {
                                            if (items.Octave == AnalysisConstRT.Octave3_SXA1List[AnalysisConstRT.Octave3_SXA1List.Count() - 1])
                                                break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Other machines apply no measKind filter, so every item is
                                // counted and listed.
                                foreach (AS60ConversionItems items in item.CalcItems)
                                {
                                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[index])
                                        length++;
                                    index++;
                                }

                                index = 0;

                                foreach (AS60ConversionItems items in item.CalcItems)
                                {
                                    // Same "#" marking and single-enabled plotting rule as the
                                    // SXA1RT path.
                                    string invalid = "";
                                    DataKind kind = items.Index;
                                    if (_AS60Project[_GraphIndex].Analysis.CalcItem[index] == false)
                                        invalid = "#";
                                    else
                                    {
                                        if (length == 1)
                                            shape2.Add(cursorPos, (double)items.Value);
                                    }

                                    if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                    {
                                        if (AnalysisConstRT.Octave1_SXA1List.Contains(items.Octave))
                                        {
                                            if (isOct1 == true)
                                            {
                                                isOct1 = false;
                                                listViewItem = listViewCursorRight.Items.Add("oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                        else if (AnalysisConstRT.Octave3_SXA1List.Contains(items.Octave))
                                        {
                                            if (isOct3 == true)
                                            {
                                                isOct3 = false;
                                                listViewItem = listViewCursorRight.Items.Add("1/3 oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (AnalysisConstRT.Octave1_AllList.Contains(items.Octave))
                                        {
                                            if (isOct1 == true)
                                            {
                                                isOct1 = false;
                                                listViewItem = listViewCursorRight.Items.Add("oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                        else if (AnalysisConstRT.Octave3_AllList.Contains(items.Octave))
                                        {
                                            if (isOct3 == true)
                                            {
                                                isOct3 = false;
                                                listViewItem = listViewCursorRight.Items.Add("1/3 oct.");
                                                listViewItem.SubItems.Add("");
                                            }
                                        }
                                    }

                                    // Row text is built the same way as in the SXA1RT path.
                                    listViewItem = listViewCursorRight.Items.Add(invalid + StringAdapterDataKind.DataKindToListStr(kind, items.Octave, StoreMeasurementMode.Lp));
                                    listViewItem.SubItems.Add(SelectGraphProc().CursorValueToString(items.Value));
                                    index++;
                                    if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                    {
                                        //オクターブバンドの場合
                                        if (_AS60Project[GraphIndex].Data.InformationData.AnalysisMode == "Octave")
                                        {
                                            if (items.Octave == AnalysisConstRT.Octave1_SXA1List[AnalysisConstRT.Octave1_SXA1List.Count() - 1])
                                                break;
                                        }
                                        else
                                        {
                                            if (items.Octave == AnalysisConstRT.Octave3_SXA1List[AnalysisConstRT.Octave3_SXA1List.Count() - 1])
                                                break;
                                        }
                                    }
                                }
                            }

                            // Ends the Lp case. Other measurement modes than Lp and Leq add no
                            // band rows, leaving only the date and time rows.
                            break;
                        case StoreMeasurementMode.Leq:
                            // Leq data comes from OctaveData with the time-level kind. The count
                            // from this first pass matches the rows of the second pass only if
                            // both calls return the same items.
                            foreach ( AS60ConversionItems items in item.OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.TimeLevelKind, true) )
					        {
                                if (_AS60Project[_GraphIndex].Analysis.CalcItem[index])
                                    length++;
                                index++;
					        }
                            // Reset so the listing pass reuses the flags from the start.
                            index = 0;
					        foreach ( AS60ConversionItems items in item.OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.TimeLevelKind, true))
                            {
                                string invalid = "";
                                DataKind kind = items.Index;
                                // Disabled items are marked with "#". An enabled item is plotted
                                // only if it is the sole enabled one.
                                if (_AS60Project[_GraphIndex].Analysis.CalcItem[index] == false)
						        {
							        invalid = "#";
						        }
                                else
                                {
                                    if (length == 1)
                                        shape2.Add(cursorPos, (double)items.Value);
                                }

                                // Leq rows get the same once-only band headers, but without the
                                // measKind filter or the last-band stop used for Lp.
                                if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                {
                                    if (AnalysisConstRT.Octave1_SXA1List.Contains(items.Octave))
                                    {
                                        if (isOct1 == true)
                                        {
                                            isOct1 = false;
                                            listViewItem = listViewCursorRight.Items.Add("oct.");
                                            listViewItem.SubItems.Add("");
                                        }
                                    }
                                    else if (AnalysisConstRT.Octave3_SXA1List.Contains(items.Octave))
                                    {
                                        if (isOct3 == true)
                                        {
                                            isOct3 = false;
                                            listViewItem = listViewCursorRight.Items.Add("1/3 oct.");
                                            listViewItem.SubItems.Add("");
                                        }
                                    }
                                }
                                else
                                {
                                    if (AnalysisConstRT.Octave1_AllList.Contains(items.Octave))
                                    {
                                        if (isOct1 == true)
                                        {
                                            isOct1 = false;
                                            listViewItem = listViewCursorRight.Items.Add("oct.");
                                            listViewItem.SubItems.Add("");
                                        }
                                    }
                                    else if (AnalysisConstRT.Octave3_AllList.Contains(items.Octave))
                                    {
                                        if (isOct3 == true)
                                        {
                                            isOct3 = false;
                                            listViewItem = listViewCursorRight.Items.Add("1/3 oct.");
                                            listViewItem.SubItems.Add("");
                                        }
                                    }
                                }

                                // The label uses Leq mode for the kind-to-string conversion.
                                listViewItem = listViewCursorRight.Items.Add(invalid + StringAdapterDataKind.DataKindToListStr(kind, items.Octave, StoreMeasurementMode.Leq));
						        listViewItem.SubItems.Add( SelectGraphProc().CursorValueToString(items.Value) );
                                index++;
                        }
                        break;
                    }
                }
                catch
                {
                }

                #endregion
            }
            finally
            {
               // Always runs, so each BeginUpdate is matched even after an early return or a
               // swallowed exception.
               listViewCursorRight.EndUpdate();
            }
        }


        /// <summary>
        /// サウンドレベル確認カーソルにグラフの情報を再描画
        /// </summary>
        /// <param name="cursorPos">カーソル位置</param>
        public void DrawCursorGraphList( DateTime cursorPos)
        {
            //サウンドレベル確認カーソルリストのカーソル位置の年月日をセット
            _CursorPos = cursorPos;

            //サウンドレベル確認カーソル、グラフを表示する。
            Boolean bOct1stFlag = true;  //1オクターブのデータの開始

            // Any exception while sorting items is caught and ignored, leaving the cursor chart
            // without redraw from this call.
            try
            {
                //サウンドレベル確認グラフの時刻を確認
                AS60ConversionItem item = _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, cursorPos, false);
                // Returns before the sort list is cleared, so a missing item keeps the previous
                // contents of _SortItemListCursor.
                if(item == null)
                    return;
                // The sort list is emptied once an item exists, then refilled in the four groups
                // below.
                _SortItemListCursor.Clear();

                //行項目の追加
                DataKind measKind;
                //測定モードによって表示を切り替え
                switch (_AS60Project[_GraphIndex].Data.InformationData.MeasurementMode)
                {
                    case StoreMeasurementMode.Lp:
                        // Lp uses the item's CalcItems directly, while the Leq case asks
                        // OctaveData for the cursor kind.
                        foreach (AS60ConversionItems items in item.CalcItems)
                        {
                            DataKind kind = items.Index;
                            DataAdditionKind addKind = items.Octave;
                            DataAdditionKind[] oct1List;
                            DataAdditionKind[] oct3List;


                            //音圧レベルは表示しない
                            if (addKind == DataAdditionKind.Main &&
                                StringAdapterDataKind.NX42MainKind.Contains(items.Index))
                            {
                                // Main items whose kind is in NX42MainKind are skipped, and so are
                                // Ly and Ly2 items. These checks run before the SXA1RT kind test,
                                // so skipped items never end the loop.
                                continue;
                            }
                            else if (addKind == DataAdditionKind.Ly || addKind == DataAdditionKind.Ly2)
                            {
                                continue;
                            }

                            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                oct1List = AnalysisConstRT.Octave1_SXA1List;
                                oct3List = AnalysisConstRT.Octave3_SXA1List;

                                // For SXA1RT, measKind is rebuilt per item, and the loop stops at
                                // the first remaining item of another kind.
                                measKind = Common.StringToDataKind("L" + _AS60Project[_GraphIndex].Data.InformationData.AttributeFreq + _AS60Project[_GraphIndex].Data.InformationData.AttributeTime);

                                //同じデータのみ表示
                                if (measKind != items.Index)
                                    break;
                            }
                            else
                            {
                                // Other machines use the full band lists with no kind filter.
                                oct1List = AnalysisConstRT.Octave1_AllList;
                                oct3List = AnalysisConstRT.Octave3_AllList;
                            }

                            // Items are sorted into groups: 1-octave bands, 1/3-octave bands,
                            // items before any band (FirstList), and items after a band
                            // (LastList). For example, A, then a 1-octave band B, then C gives A
                            // in FirstList, B in Oct1List and C in LastList.
                            if (oct1List.Contains(items.Octave))
                            {
                                this._SortItemListCursor.Oct1List.Add(items);
                                bOct1stFlag = false;
                            }
                            else if (oct3List.Contains(items.Octave))
                            {
                                this._SortItemListCursor.Oct3List.Add(items);
                                bOct1stFlag = false;
                            }
                            else if (bOct1stFlag)
                            {
                                this._SortItemListCursor.FirstList.Add(items);
                            }
                            else
                            {
                                this._SortItemListCursor.LastList.Add(items);
                            }
                        }
                        break;
                    case StoreMeasurementMode.Leq:
                        // Leq asks OctaveData for the octave cursor kind with false, unlike the
                        // cursor list, which uses the time-level kind with true.
                        foreach (AS60ConversionItems items in item.OctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.OctaveCursorKind, false))
                        {
                            DataKind kind = items.Index;
                            DataAdditionKind octKind = items.Octave;

                            //レベルの未補正値は表示しない
                            if (octKind == DataAdditionKind.Ly || octKind == DataAdditionKind.Ly2)
                                continue;

                            // Same four-way grouping as Lp, picking the SXA1 or full band lists by
                            // machine, with only Ly and Ly2 skipped.
                            if (_AS60Project[_GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                            {
                                if (AnalysisConstRT.Octave1_SXA1List.Contains(items.Octave))
                                {
                                    this._SortItemListCursor.Oct1List.Add(items);
                                    bOct1stFlag = false;
                                }
                                else if (AnalysisConstRT.Octave3_SXA1List.Contains(items.Octave))
                                {
                                    this._SortItemListCursor.Oct3List.Add(items);
                                    bOct1stFlag = false;
                                }
                                else if (bOct1stFlag)
                                {
                                    this._SortItemListCursor.FirstList.Add(items);
                                }
                                else
                                {
                                    this._SortItemListCursor.LastList.Add(items);
                                }
                            }
                            else
                            {
                                // Same grouping rule with the full band lists.
                                if (AnalysisConstRT.Octave1_AllList.Contains(items.Octave))
                                {
                                    this._SortItemListCursor.Oct1List.Add(items);
                                    bOct1stFlag = false;
                                }
                                else if (AnalysisConstRT.Octave3_AllList.Contains(items.Octave))
                                {
                                    this._SortItemListCursor.Oct3List.Add(items);
                                    bOct1stFlag = false;
                                }
                                else if (bOct1stFlag)
                                {
                                    this._SortItemListCursor.FirstList.Add(items);
                                }
                                else
                                {
                                    this._SortItemListCursor.LastList.Add(items);
                                }
                            }
                        }
                        break;
                }

                //サウンドレベル確認カーソルリストをソート表示
                DrawCursorGraphListSort();
            }
            catch
            {
            }
        }
        #endregion
    }
}
