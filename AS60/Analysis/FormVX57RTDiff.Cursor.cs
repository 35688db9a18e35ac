/*
 * Draws the band-level plot of a difference result held in _OctaveDataDelta, and keeps two chart
 * cursors, a list view and the clipboard text matched to one selected data item. A cursor move on
 * either chart maps the cursor position to a DataAdditionKind in _SelectCursorOctave.
 * SelectCursorList then scrolls the list to that item, and SetGraphCursor moves the cursor that
 * belongs to it. _CursorControl stops these steps from running again while the cursors are being
 * moved. Values are read per item from _OctaveDataDelta.Items, with float.MinValue marking an item
 * that has no value or whose channel is hidden by _DispChDiff. DiffAutoScaleCheck stores the range
 * used by the band chart's auto Y scale, and DiffCopy turns the same items into tab-separated
 * lines for the clipboard.
 */
namespace Drameza.ELVERIX.AS60.Analysis {
	using Drameza.ELVERIX.AS60.DataProcess;
	using Steema.TeeChart;
	using Steema.TeeChart.Styles;
	using Steema.TeeChart.Tools;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using Drameza.ELVERIX.AS60.Analysis.Properties;

	/// <summary>
	/// 差分プロットグラフ フォーム
	/// </summary>
	/// <remarks>
	/// VX57
	/// </remarks>
	public partial class FormVX57RTDiff : System.Windows.Forms.Form {

		/// <summary>
		/// オクターブバンド分析 グラフプロットの描画
		/// </summary>
		public void DrawDiffBandGraph() {
			// Clearing first means the band chart holds only what this call adds: the transparent
			// FastLine becomes series index 0, and the channel lines follow it.
			tChartDiffBand.Chart.Series.Clear();
			// With automatic scaling off, the axis limits set below are the only ones the chart
			// uses.
			tChartDiffBand.Chart.Axes.Left.Automatic = false;
			tChartDiffBand.Chart.Axes.Bottom.Automatic = false;
			tChartDiffBand.Chart.Axes.Right.Automatic = false;
			tChartDiffBand.Chart.Axes.Top.Automatic = false;

			//グラフY軸最小値/最大値の設定
			SetOctaveGraphScaleDiff(tChartDiffBand, _DiffScale, _CursorPointInfo[0].GraphIndex);

			//グラフX軸最小値/最大値の設定
			tChartDiffBand.Chart.Axes.Bottom.Minimum = 0;
			//分析帯域 80Hzの場合：要素数 34
			int PointNums = CommonConst.Oct3_VX55RTList80Hz_X.Length;
			//分析帯域 160Hzの場合：要素数 34 + 3
			if (AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz) {
				// PointNums is the point count of the chosen band list; it fixes the X range and
				// is also passed on to AddLineSeries.
				PointNums = CommonConst.Oct3_VX55RTList_X.Length;
			}
			// Points sit at X = 0 … PointNums-1, so the 34-element list gives an axis from 0 to
			// 33.
			tChartDiffBand.Chart.Axes.Bottom.Maximum = PointNums-1;

			// Only the first cursor point decides which project entry supplies the band mode,
			// colors and channel validity for this plot.
			int graphIndex = _CursorPointInfo[0].GraphIndex;
			//オクターブバンド表示時のX軸目盛設定
			tChartDiffBand.Axes.Bottom.Labels.Items.Clear();
			// Each label is pinned at its integer band index, which is the same grid the cursor
			// handlers round their X values to.
			foreach (KeyValuePair<int, string> pair in AnalysisConstVX55RT.GetOctaveLabel()) {
				AxisLabelItem Label = tChartDiffBand.Axes.Bottom.Labels.Items.Add((double)pair.Key, pair.Value);
				Label.Font.Name = "Courier New";
				Label.Font.Size = 8;
				Label.Font.SizeFloat = 8f;
			}

			// This series is fully transparent (alpha 0) and untitled, so it takes series index 0
			// without being seen; SetGraphCursor therefore binds the band cursor to series index
			// 1, the first channel line.
			FastLine series = new FastLine(tChartDiffBand.Chart);
			////Ver.1.02.0007 差分では、減算前の一致カーソル表示用系列は表示しない
			series.Color = Color.FromArgb(0, Color.Red);
			// float.MinValue matches the marker that GetDakCursorValue and DiffAutoScaleCheck use
			// for items without a value.
			series.DefaultNullValue = float.MinValue;
			series.Active = true;
			series.Title = String.Empty;	//Ver.1.01.0001から、凡例非表示に

			// Lv is the default; in Leq mode, or when the first cursor point has an end date, the
			// kind selected in comboBoxTLCalc is mapped to a display kind and then to the DataKind
			// used for plotting.
			var dataKind = DataKind.Lv;
			if ((_AS60Project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) ||
				(_CursorPointInfo[0].EndDate != DateTime.MinValue)) {
				dataKind = CommonConst.dictDataDispKind[CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex)];
			}

			//Ver.1.02.0007から、表示対象周波数帯域分ラインを作成して書き込むように変更
			int max = 3;
			// Repainting stays off while the series are built and sorted, so partial states are
			// not drawn; it is switched back on at the end.
			tChartDiffBand.Chart.AutoRepaint = false;
			// ch 0, 1 and 2 stand for the X, Y and Z axes. A channel gets a line only when
			// IsValidCh accepts it for _DispChDiff, so hidden channels add no series. An exception
			// while building one channel's line is caught, and the other channels are still drawn.
			for (int ch = 0; ch < max; ch++) {
				Color color;
				String chName;
				VibrationChannel vch = VibrationChannel.Non;
				DataAdditionKind[] octList;
				int index = ch;
				//予め設定した色でオクターブバンド プロットの線描画を行なうことを明確に表現したいため、switch文で出力
				switch (index) {
					case 0:			//0番目なら「計測軸X」
						//表示対象となっている計算メモリの選択状態をもとに、
						//表示色と向きの大きさのデフォルト値をOctaveGraphColor(X,Y,Z)と
						//OctaveGraphSizeScale(X,Y,Z)から取得
						if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency == "Lva") {
							// The color depends on whether the project's Band_Frequency is "Lva";
							// any other value takes the Lv palette.
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
						} else {
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
						}
						chName = "X";
						vch = VibrationChannel.X;
						// octList is this channel's own band item list, which AddLineSeries plots
						// on the shared X grid.
						octList = CommonConst.Oct3_VX55RTList_X;
						break;
					case 1:			//1番目なら「計測軸Y」
						//表示対象となっている計算メモリの選択状態をもとに、
						//表示色と向きの大きさのデフォルト値をOctaveGraphColor(X,Y,Z)と
						//OctaveGraphSizeScale(X,Y,Z)から取得
						if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency == "Lva") {
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
						} else {
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
						}
						chName = "Y";
						vch = VibrationChannel.Y;
						octList = CommonConst.Oct3_VX55RTList_Y;
						break;
					case 2:		//2ならば「計測軸Z」
					default:	//何かの間違いで計測軸Z以外の数値が入ってきた場合でも、「計測軸Z」を示す
						//表示対象となっている計算メモリの選択状態をもとに、
						//表示色と向きの大きさのデフォルト値をOctaveGraphColor(X,Y,Z)と
						//OctaveGraphSizeScale(X,Y,Z)から取得
						if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency == "Lva") {
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
						} else {
							color = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
						}
						chName = "Z";
						vch = VibrationChannel.Z;
						octList = CommonConst.Oct3_VX55RTList_Z;
						break;
				}
				//不正な計算結果を検出して描画例外にならないように対策
				try {
					//有効な計算結果が含まれているか確認
					if(IsValidCh(graphIndex, vch, _DispChDiff)) {
						//系列グラフ変数のインスタンス作成
						Line series1 = new Line(tChartDiffBand.Chart);
						series1.DefaultNullValue = float.MinValue;
						series1.LinePen.Width = 1;
						//カラーテーブルに基づく線色の設定
						series1.Color = color;
						//凡例で表示する文字列の設定
						series1.Title = chName;
						//series計算式ツールに設定するグラフ系列（LVAX,LVAY,LVAZ）
						int num = tChartDiffBand.Series.Count - 1;
						// Constructing the Line with the chart adds it as the last series, so
						// index Count-1 reads it back here as line.
						Line line = (Line)tChartDiffBand.Series[num];
						line.Clear();
						// Order None lets AddLineSeries append points in any order; the loop after
						// the channel loop sorts every series by X once all points are in.
						line.XValues.Order = ValueListOrder.None;
						//マーカー有効化
						line.Pointer.Visible = true;
						//計測軸方向におけるマーカー形状をオブジェクト配列から取得
						int chNum = AS60ConversionInformation.VibrationChannelToIndex(vch);
						// The marker style is looked up by the channel's index, so each channel
						// gets the point shape stored for it in octGraphStypes.
						line.Pointer.Style = CommonConst.octGraphStypes[chNum];
						//パフォーマンス向上のためプロットを一括追加するメソッドへの修正を行っている
						//[graphIndex]番目の計算メモリを、[band]に対応した[bandName]
						//系列に　線プロットとして適用する。色は、予めの設定による。
						//縦軸は計算メモリの値になる
						AddLineSeries(tChartDiffBand, vch, _DispChDiff, octList, line, dataKind, graphIndex, _OctaveDataDelta.Items, PointNums);
					}
				} catch {
					//何もしない
				}
			}
			//全ての系列検討結果を表示
			for (int seriesIndex = 0; seriesIndex < tChartDiffBand.Series.Count; seriesIndex++) {
				// The sort covers the transparent series at index 0 as well as every channel line.
				Series series1 = tChartDiffBand.Series[seriesIndex];
				//表示内容は時系列に沿った値となるため、Unsortedでも分かるはず
				series1.XValues.Order = ValueListOrder.Ascending;
				series1.XValues.Sort();
			}
			tChartDiffBand.Chart.AutoRepaint = true;
		}

		/// <summary>
		/// グラフ計算メモリの大きさをプロパティからセットする
		/// </summary>
		/// <param name="chart">グラフへのポインタ</param>
		/// <param name="item">設定項目格納変数</param>
		/// <param name="graphIndex">グラフの計算メモリインデックス</param>
		/// <remarks>
		/// Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
		/// </remarks>
		private void SetOctaveGraphScale(TChart chart, YScaleItem item, int graphIndex) {
			//グラフ最小値/最大値の設定
			if(item.YScaleMode == YScaleModeCode.Auto) {
				// This variant takes the project's stored MinData/MaxData, while
				// SetOctaveGraphScaleDiff below uses the range from DiffAutoScaleCheck. Manual
				// mode in both uses YScaleLower and YScaleUpper unchanged.
				chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AS60Project[graphIndex].Data.MinData);
				chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AS60Project[graphIndex].Data.MaxData);
			} else {
				chart.Chart.Axes.Left.Minimum = item.YScaleLower;
				chart.Chart.Axes.Left.Maximum = item.YScaleUpper;
			}
		}
		/// <summary>
		/// グラフ計算メモリの大きさをプロパティからセットする
		/// </summary>
		/// <param name="chart">グラフへのポインタ</param>
		/// <param name="item">設定項目格納変数</param>
		/// <param name="graphIndex">グラフの計算メモリインデックス</param>
		/// <remarks>
		/// Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
		/// </remarks>
		private void SetOctaveGraphScaleDiff(TChart chart, YScaleItem item, int graphIndex) {
			//グラフ最小値/最大値の設定
			//差分結果に「減算」の表示はない。系列は各項目の演算結果（計算メモリ）のため
			if(item.YScaleMode == YScaleModeCode.Auto) {
				// _AutoYMin and _AutoYMax are set by DiffAutoScaleCheck, so that method has to run
				// on the current _OctaveDataDelta before the band chart is drawn if the auto range
				// is to fit the data.
				chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AutoYMin);
				chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AutoYMax);
			} else {
				chart.Chart.Axes.Left.Minimum = item.YScaleLower;
				chart.Chart.Axes.Left.Maximum = item.YScaleUpper;
			}
		}

		/// <summary>
		/// グラフのバンドカーソル移動時のイベント処理
		/// </summary>
		/// <param name="sender">イベント発生体ポインタ</param>
		/// <param name="e">イベントに付随する情報が格納された引数</param>
		//Ver.1.01.0001より
		//・計算値取得→IsValidCh⇒不要
		//・時刻も表示
		//(Ver.1.03.0008での説明）独自に算出した差分に対しては、カーソルが配置出来ないため対処
		private void DoLvLvaCursorChangeEventHandler(object sender, CursorChangeEventArgs e) {
			CursorTool CursLvLva = (CursorTool)tChartDiffLvLva.Tools[0];

			//最も近い値のオクターブを見つけて、カーソルを移動させる
			DataAdditionKind targetDak = DataAdditionKind.Lvx;
			// Adding 0.5 and truncating rounds the cursor X to the nearest slot. For example, 4.6
			// becomes 5 and selects Lvy. The slots match the X values that SetGraphCursor writes:
			// 0–2 for Lva X/Y/Z and 4–6 for Lv X/Y/Z.
			int intVal = (int)(e.XValue + 0.5);

			//二重イベント回避
			if(_CursorControl) return;
			// The flag is set before anything moves, so a cursor change raised while
			// SelectCursorList and SetGraphCursor run returns at once. The finally block clears
			// the flag again, even on the early return below.
			_CursorControl = true;
			try {

				// A slot outside those six, such as 3, leaves targetDak at its initial Lvx.
				switch(intVal) {
					case 4:
						targetDak = DataAdditionKind.Lvx;
						break;
					case 5:
						targetDak = DataAdditionKind.Lvy;
						break;
					case 6:
						targetDak = DataAdditionKind.Lvz;
						break;
					case 0:
						targetDak = DataAdditionKind.Lvax;
						break;
					case 1:
						targetDak = DataAdditionKind.Lvay;
						break;
					case 2:
						targetDak = DataAdditionKind.Lvaz;
						break;
				}

				//同一データ種類なら処理しない
				if(_SelectCursorOctave == targetDak) {
					// Re-selecting an unchanged item is skipped, which leaves the list and cursors
					// as they are.
					return;
				}

				_SelectCursorOctave = targetDak;

				SelectCursorList();
				SetGraphCursor();
			//Ver.1.01.0001 終了後は、カーソルの重複実行を防ぐためFALSEを実施
			} finally {
				_CursorControl = false;
			}
		}

		/// <summary>
		/// グラフのバンドカーソル移動時のイベント処理
		/// </summary>
		/// <param name="sender">イベント発生体ポインタ</param>
		/// <param name="e">イベントに付随する情報が格納された引数</param>
		//Ver.1.01.0001より、計算値取得→IsValidChは不要
		//(Ver.1.03.0008での説明）独自に算出した差分に対しては、カーソルが配置出来ないため対処
		private void DoBandCursorChangeEventHandler(object sender, CursorChangeEventArgs e) {
			CursorTool cursOct = (CursorTool)tChartDiffBand.Tools[0];

			//最も近い値のオクターブを見つけて、カーソルを移動させる
			DataAdditionKind targetDak = DataAdditionKind.OctThird_1_X;

			//X座標は、オクターブバンド周波数の案位置を指し示すのでオクターブ要素番号(0～11ないし0～33)が入る
			int intXVal = (int)(e.XValue + 0.5);

			//Ver.1.0.0048 Lv,1/1 or 1/3Oct
			//Y座標は、オクターブバンド周波数のdB値となる
			int intYVal = (int)Math.Round(e.YValue, MidpointRounding.AwayFromZero);

			//Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
			int GraphIndex = _CursorPointInfo[0].GraphIndex;

			//二重イベント回避
			if(_CursorControl) return;

			//Ver.1.0.0030 グラフ初回表示時は、カーソルが左下へ飛ぶ
			if(_FirstCursorOct) {
				// The first change after the chart is shown only hands over to timerCursor and
				// selects nothing, so the startup position is set by the timer and not by this
				// event's coordinates.
				_FirstCursorOct = false;
				timerCursor.Enabled = true;
				//Ver.1.01.0001 timerイベント開始したら終了：FormStartUpCursorPos=2の場合は、描画範囲右端点にタイマー起動でカーソルセット
				return;
			}

			// The reentry flag is taken only after the first-show check, so the timer hand-off
			// above never holds it.
			_CursorControl = true;
			try {
				List<DataAdditionKind> list = new List<DataAdditionKind>();
				// With the 80Hz range, candidates come from Octave3_80HzListIndex instead of the
				// full index map.
				Dictionary<DataAdditionKind, Int32> intDictionary = AnalysisConstVX55RT.Octave3_AllListIndex;
				if(AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range80Hz) {
					intDictionary = AnalysisConstVX55RT.Octave3_80HzListIndex;
				}
				//Ver.1.02.0007　表示周波数帯域分、リスト追加
				foreach(KeyValuePair<DataAdditionKind, int> pair in intDictionary) {
					VibrationChannel ch = Common.dak2VCh(pair.Key);
					// A candidate must sit at the rounded X index, and all of its channel bits
					// must be set in _DispChDiff. More than one item may match, so the Y distance
					// below picks among them.
					if(intXVal == pair.Value
						&& (_DispChDiff & ch) == ch
						) {
							list.Add(pair.Key);
					}
				}

				Dictionary<DataAdditionKind, VibrationChannel> BandCh = AnalysisConstVX55RT.GetBandCh();
				//intDictionaryのキーは、"ceil_X","ceil_Y","oct","1/1oct_X","1/1oct_Y"のどれかで、
				//BandChは"oct"キーが、_OctaveDataBaseから削除されている
				//例)BandCh[DataAdditionKind.Oct_X2] = VibrationChannel.X;ーー＞BandCh["1/1Oct_X2"] = VibrationChannel.X;
				//値の内容からどの計測軸か選択する
				float AbsYNear = float.MaxValue;
				// Picks the candidate whose value is nearest the rounded cursor Y and skips
				// float.MinValue values. On a tie the earlier candidate stays because the test is
				// strict.
				for(int i = 0; i < list.Count; i++) {
					// Values come from _OctaveDataDelta, with float.MinValue marking a hidden
					// channel or a missing item; those are skipped. The cursor Y was rounded away
					// from zero, so 62.5 becomes 63. Example: candidates X = 61.0 and Y = 64.0
					// with a cursor Y of 62.4 (rounded to 62) give distances 1 and 2, so the X
					// item is chosen.
					float flValue = GetDakCursorValue(BandCh[list[i]], _AS60Project[GraphIndex].Analysis.OctaveCursorCh, DataKind.Lv, list[i]);
					if(flValue != float.MinValue) {
						float abs = Math.Abs(intYVal - flValue);
						if(abs < AbsYNear) {
							targetDak = list[i];
							AbsYNear = abs;
						}
					}
				}

				// When no candidate has a value, targetDak keeps its starting value OctThird_1_X
				// and is treated like any other selection.
				if(targetDak != DataAdditionKind.NoData) {
					//同一データ種類なら処理しない
					if(_SelectCursorOctave == targetDak) {
						return;
					}
					_SelectCursorOctave = targetDak;
				} else {
					_SelectCursorOctave = list[list.Count - 1];
				}
				// Both calls read _SelectCursorOctave, so it must be assigned before they run.
				SelectCursorList();
				SetGraphCursor();

			//Ver.1.01.0001 終了後は、カーソルの重複実行を防ぐためFALSEを実施
			} finally {
				_CursorControl = false;
			}
		}

		/// <summary>
		/// 計算メモリから一致カーソル移動のための値を取り出す
		/// </summary>
		/// <param name="ch">影響する計測軸</param>
		/// <param name="dispCh">計測軸のグラフ上での表示状態</param>
		/// <param name="dk">ELv,Aの内容</param>
		/// <param name="dak">計算メモリの内容</param>
		/// <returns>(float)dBの値</returns>
		//Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
		//指定された計測軸データが無効（表示しない⇒dispChで指定）の場合はBand値表示対象から外すためdBの値にFloatの最小値を返す
		protected float GetDakCursorValue(VibrationChannel ch,	//=AV.VibrationChannel.All
									VibrationChannel dispCh,
									DataKind dk,	//DataKind.Lv
									DataAdditionKind dak) {
			// The graph index always comes from the first cursor point, whatever the caller
			// passes, so validity is checked against that project entry.
			int GraphIndex = _CursorPointInfo[0].GraphIndex;
			float ret = float.MinValue;
			if(IsValidCh(GraphIndex, ch, dispCh)) {
				AS60ConversionItem convItem = _OctaveDataDelta.Items;
				// The first CalcItems entry whose Addition equals dak supplies the value. With no
				// match, or when the channel is not valid for dispCh, the result stays
				// float.MinValue.
				foreach(AS60ConversionItems item in convItem.CalcItems) {
					if(item.Addition == dak) {
						ret = item.Value;
						break;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// グラフ一致カーソルから、リストビューをスクロールするときの処理
		/// </summary>
		private void SelectCursorList() {
			// Items are matched by Tag, which must hold a DataAdditionKind for the cast to
			// succeed. Only the first match is selected; when none matches, the selection and
			// _SelectCursorOctaveIndex keep their old values.
			for(int i = 0; i < listViewDiff.Items.Count; i++) {
				if((DataAdditionKind)listViewDiff.Items[i].Tag == _SelectCursorOctave) {
					_SelectCursorOctaveIndex = i;
					listViewDiff.Items[i].Selected = true;
					listViewDiff.EnsureVisible(i);	//マーカー項目が表示領域に来るようスクロール
					break;
				}
			}
		}

		/// <summary>
		/// グラフ一致カーソル
		/// </summary>
		private void SetGraphCursor() {
			// Both charts must already have a cursor tool at Tools[0]; if either lacks one,
			// nothing is moved.
			if(tChartDiffLvLva.Tools.Count <= 0 || tChartDiffBand.Tools.Count <= 0) {
				return;
			}
			CursorTool cursLvLva = (CursorTool)tChartDiffLvLva.Tools[0];
			CursorTool cursOct = (CursorTool)tChartDiffBand.Tools[0];

			if(tChartDiffLvLva.Series.Count > 0) {
				cursLvLva.Series = tChartDiffLvLva.Series[0];
			}
			// Index 1 skips the transparent series that DrawDiffBandGraph puts at index 0, tying
			// the band cursor to the first channel line. With fewer than two series, the earlier
			// binding stays.
			if(tChartDiffBand.Series.Count > 1) {
				cursOct.Series = tChartDiffBand.Series[1];
			}

			// Any exception while moving a cursor is swallowed, and the cursors stay wherever they
			// had got to.
			try {
				// After a move, at most one cursor is active. Lv and Lva items show the LvLva
				// cursor at the same slots its change handler rounds to, and band items show the
				// band cursor. NoData changes neither cursor.
				switch(_SelectCursorOctave) {
					case DataAdditionKind.NoData:
						break;
					case DataAdditionKind.Lvx:
						cursLvLva.XValue = 4;
						cursLvLva.Active = true;
						cursOct.Active = false;
						break;
					case DataAdditionKind.Lvy:
						cursLvLva.XValue = 5;
						cursLvLva.Active = true;
						cursOct.Active = false;
						break;
					case DataAdditionKind.Lvz:
						cursLvLva.XValue = 6;
						cursLvLva.Active = true;
						cursOct.Active = false;
						break;
					case DataAdditionKind.Lvax:
						cursLvLva.XValue = 0;
						cursLvLva.Active = true;
						cursOct.Active = false;
						break;
					case DataAdditionKind.Lvay:
						cursLvLva.XValue = 1;
						cursLvLva.Active = true;
						cursOct.Active = false;
						break;
					case DataAdditionKind.Lvaz:
						cursLvLva.XValue = 2;
						cursLvLva.Active = true;
						cursOct.Active = false;
						break;
					default:
						// The band X index comes from Octave3_AllListIndex; an item absent from
						// that map leaves XValue unchanged.
						foreach(KeyValuePair<DataAdditionKind, int> pair in AnalysisConstVX55RT.Octave3_AllListIndex) {
							if(_SelectCursorOctave == pair.Key) {
								cursOct.XValue = pair.Value;
								break;
							}
						}
						cursLvLva.Active = false;
						cursOct.Active = true;
						//Ver.1.01.0001 起動時のカーソル位置にタイマー起動
						if(_FirstCursorOct) {
							// As in DoBandCursorChangeEventHandler, on first display the timer
							// takes over the startup position; clearing the flag means this
							// happens only once.
							_FirstCursorOct = false;
							timerCursor.Enabled = true;
							//タイマー起動したら終了
							return;
						}
						break;
				}
			} catch {
				//グラフ描画範囲外の値を指定した場合どうなるか不明なので対策しておく
			}
		}

		/// <summary>
		/// 表、グラフに表示するデータ対象項目名称の設定
		/// </summary>
		/// <param name="label">表示対象のポインタ</param>
		private void SetCursorPointAttribute(System.Windows.Forms.Label label, int pointIndex) {
			String str;

			//Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
			//GraphIndex: 0=前半計算メモリ、disp2Index: 1=後半計算メモリ
			int GraphIndex = _CursorPointInfo[pointIndex].GraphIndex;
			// Only a Leq entry with no end date shows the raw Band_Frequency. Every other case
			// builds the label from the display kind in _SelectKind and either the Lvx or the Lvax
			// item.
			if(_AS60Project[GraphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq && _CursorPointInfo[pointIndex].EndDate == DateTime.MinValue) {
				//LeqならばアベレージキーはAで固定
				str = "  Band:" + _AS60Project[GraphIndex].Data.InformationData.Band_Frequency;
			} else {
				//LpならばLvあるいはLva」で表示幅を波絵言
				var lvorlva = DataAdditionKind.Lvx;
				// A Band_Frequency of "Lva" picks the Lvax item for the label; any other value
				// picks Lvx.
				if(_AS60Project[GraphIndex].Data.InformationData.Band_Frequency =="Lva"){
					lvorlva = DataAdditionKind.Lvax;
				}
				DataKind EL = CommonConst.dictDataDispKind[_SelectKind];	//ELv,Aに対応した振動値種類
				str = "  Band:" + StringAdapter.VibrationToStr2(EL, lvorlva);
			}
			label.Text = str;
		}
		/// <summary>
		/// 差分オートスケール用只値メモリ算出
		/// </summary>
		//差分計算項目の降下に伴い、変更
		private void DiffAutoScaleCheck() {
			//フォーマット：RaMPS_Functional_Specifications_VX57_Diff.xls
			//セル0-4
			//変数
			float maxValue = float.MinValue;
			// Starting from the extremes lets the first valid value set both bounds. If every item
			// is float.MinValue or there are none, max stays float.MinValue and min stays
			// float.MaxValue.
			float minValue = float.MaxValue;

			//差分計算結果のうち、最小最大を探す
			foreach(AS60ConversionItems item in _OctaveDataDelta.Items.CalcItems) {
				// Items holding float.MinValue carry no value and are skipped. Example: values -3,
				// float.MinValue and 5 give _AutoYMin = -3 and _AutoYMax = 5.
				if(item.Value != float.MinValue) {
					if(maxValue < item.Value) maxValue = item.Value;
					if(minValue > item.Value) minValue = item.Value;
				}
			}
			// These two fields are what SetOctaveGraphScaleDiff reads in auto mode.
			_AutoYMax = maxValue;
			_AutoYMin = minValue;

		}

		/// <summary>
		/// 表計算値コピーメソッド
		/// </summary>
		private void DiffCopy() {
			string str;
			List<String> lst = new List<String>();
			int graphIndex = _CursorPointInfo[0].GraphIndex;

			// An exception while collecting lines is swallowed, and the lines gathered before it
			// are still copied.
			try {
				//Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
				if(_CursorPointInfo[0].EndDate != DateTime.MinValue) {
					//XYZ+XYZ Lva
					str = GetCalcListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
					// With an end date, each line comes from GetCalcListStr, which reads the
					// VX55RTOctaveData view for _SelectKind; hidden channels return an empty
					// string and are left out. The order is Lv X, Y, Z, then Lva X, Y, Z, then two
					// header lines, then one line per band item in GetBandCh order.
					if (str != String.Empty) lst.Add(str);
					str = GetCalcListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
					if (str != String.Empty) lst.Add(str);
					str = GetCalcListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
					if (str != String.Empty) lst.Add(str);
					str = GetCalcListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
					if (str != String.Empty) lst.Add(str);
					str = GetCalcListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
					if (str != String.Empty) lst.Add(str);
					str = GetCalcListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
					if (str != String.Empty) lst.Add(str);
					//Octave～Band
					str = "oct.";
					// The header reads "1/3 oct." only for Oct3 analysis and "oct." otherwise,
					// followed by a tab and the display kind name.
					if(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3) {
						str = "1/3 oct.";
					}
					str = str + '\t' + StringAdapter.DataDisplayKindString(_SelectKind);
					lst.Add(str);
					lst.Add(Resources.FreqBandTitle + '\t' + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);
					Dictionary<DataAdditionKind, VibrationChannel> BandCh = AnalysisConstVX55RT.GetBandCh();
					foreach(KeyValuePair<DataAdditionKind, VibrationChannel> pair in BandCh) {
						str = GetCalcListStr(_OctaveDataDelta.Items, graphIndex, pair.Value, pair.Key, _DispChDiff);
						if(str != String.Empty) lst.Add(str);
					}
				} else {
					//カーソルデータ
					DataDisplayKind ELcmb = CommonConst.VX55RTCmbIdx2DispKind(comboBoxTLCalc.SelectedIndex);//0: Lv, 1:Lva ... cmb設定情報を元に変更とする
					var EL = CommonConst.dictDataDispKind[ELcmb];	//ELv,Aに対応した振動値種類

					// Without an end date, the source depends on the measurement mode: Lp reads
					// raw Lv items through GetCursorListStr, and Leq uses GetCursorListLeqStr. Any
					// other mode adds no lines.
					switch(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MeasurementMode) {
						case StoreMeasurementMode.Lp:
							//XYZ+XYZ Lva
							str = GetCursorListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							
							//Octave～Band
							str = "oct.";
							if(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3) {
								str = "1/3 oct.";
							}
							// In the Lp branch, the second column of this header is
							// Band_Frequency, not the display kind name used by the other two
							// branches.
							str = str + '\t' + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency;
							lst.Add(str);
							lst.Add(Resources.FreqBandTitle + '\t' + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);

							//ceil_X,Y,Z,1/3Oct_X,Y,Zのどれかを抽出する
							Dictionary<DataAdditionKind, VibrationChannel> BandCh = AnalysisConstVX55RT.GetBandCh();
							foreach(KeyValuePair<DataAdditionKind, VibrationChannel> pair in BandCh) {
								str = GetCursorListStr(_OctaveDataDelta.Items, graphIndex, pair.Value, pair.Key, _DispChDiff);
								if(str != String.Empty) lst.Add(str);
							}
							break;
						case StoreMeasurementMode.Leq:
							//XYZ+XYZ Lva
							str = GetCursorListLeqStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.X, DataAdditionKind.Lvx, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListLeqStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvy, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListLeqStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvz, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListLeqStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.X, DataAdditionKind.Lvax, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListLeqStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Y, DataAdditionKind.Lvay, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							str = GetCursorListLeqStr(_OctaveDataDelta.Items, graphIndex, VibrationChannel.Z, DataAdditionKind.Lvaz, _DispChDiff);
							if (str != String.Empty) lst.Add(str);
							
							//Octave～Band
							str = "oct.";
							if(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AnalysisOctaveMode == AnalysisModeOctave.Oct3) {
								str = "1/3 oct.";
							}
							str = str + '\t' + StringAdapter.DataDisplayKindString(_SelectKind);
							lst.Add(str);
							lst.Add(Resources.FreqBandTitle + '\t' + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.Band_Frequency);

							//ceil_X,Y,Z,1/3Oct_X,Y,Zのどれかを抽出する
							Dictionary<DataAdditionKind, VibrationChannel> BandCh2 = AnalysisConstVX55RT.GetBandCh();
							foreach(KeyValuePair<DataAdditionKind, VibrationChannel> pair in BandCh2) {
								str = GetCursorListLeqStr(_OctaveDataDelta.Items, graphIndex, pair.Value, pair.Key, _DispChDiff);
								if(str != String.Empty) lst.Add(str);
							}
							break;
					}
				}
			} catch {
			}
			str = "";
			StringBuilder sb = new StringBuilder();
			// Lines are joined with CRLF between them and nothing after the last one; for example,
			// ["a", "b"] becomes "a\r\nb".
			for(int i = 0; i < lst.Count; i++) {
				if(i != 0) sb.Append("\r\n");
				sb.Append(lst[i]);
			}
			str = sb.ToString();
			Clipboard.SetText(str);
		}

		/// <summary>
		/// グラフデータ計算メモリ種類を切換えるコンボボックス
		/// </summary>
		/// <param name="sender">イベント発生体ポインタ</param>
		/// <param name="e">イベント発生時に伝達される情報</param>
		private void comboBoxOctRangeDiff_SelectedIndexChanged(object sender, EventArgs e) {
			DrawDiffGraph();
		}

		/// <summary>
		/// 表示チャンネル選択ボタン
		/// </summary>
		/// <param name="sender">イベント発生体ポインタ</param>
		/// <param name="e">イベント発生時に伝達される情報</param>
		private void buttonChDisp_Click(object sender, EventArgs e) {
			FormDispCh formDispCh = new FormDispCh();
			formDispCh.MeasCh = _DispCh;
			// The dialog is modal. Only OK copies its channel set back, updates the text box and
			// redraws; the dialog is disposed in either case.
			DialogResult Res = formDispCh.ShowDialog(this);
			if(Res == DialogResult.OK) {
				_DispCh = formDispCh.MeasCh;
				textBoxCh.Text = CommonConst.DispChStr(_DispCh);
				UpdateGraph();
			}
			formDispCh.Dispose();
		}

		/// <summary>
		/// 表示チャンネル選択ボタン
		/// </summary>
		/// <param name="sender">イベント発生体ポインタ</param>
		/// <param name="e">イベント発生時に伝達される情報</param>
		//Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
		private void buttonDispChDiff_Click(object sender, EventArgs e) {
			int GraphIndex = _CursorPointInfo[0].GraphIndex;
			FormDispCh formDispCh = new FormDispCh();
			formDispCh.MeasCh = _DispChDiff;
			DialogResult Res = formDispCh.ShowDialog(this);
			if(Res == DialogResult.OK) {
				_DispChDiff = formDispCh.MeasCh;
				textBoxChDiff.Text = CommonConst.DispChStr(_DispChDiff);
				// If the selected item's channel is no longer valid for the new _DispChDiff,
				// GetValidOctave picks another channel for the same band, and the list and band
				// cursor are moved to that item.
				UpdateGraph();

				//Ver.1.02.0007
				//振動レベルBand指標カーソルの制御
				VibrationChannel CursCh = Common.dak2VCh(_SelectCursorOctave);
				if(!IsValidCh(GraphIndex, CursCh, _DispChDiff)) {
					//Band指標も合わせて無効値ならば、おすすめチャンネルを取得
					_SelectCursorOctave = GetValidOctave(GraphIndex, CursCh, Common.dak2band(_SelectCursorOctave), _DispChDiff);
					SelectCursorList();
					SetGraphCursor();
				}
			}
			formDispCh.Dispose();
		}

		/// <summary>
		/// Channels are tried in the cycle Z→Y→X→Z, starting after ch, so ch itself is tried last;
		/// any other starting value goes to X first. The first channel IsValidCh accepts is
		/// combined with band. Example: ch Z, with Y hidden and X shown, tries Y, then X, and
		/// returns the X item of band. The loop ends only when some channel in the cycle is
		/// accepted.
		/// </summary>
		private DataAdditionKind GetValidOctave(int GraphIndex, VibrationChannel ch, DataAdditionKind band, VibrationChannel dispCh) {
			do {
				switch(ch) {
					case VibrationChannel.Z:
						ch = VibrationChannel.Y;
						break;
					case VibrationChannel.Y:
						ch = VibrationChannel.X;
						break;
					case VibrationChannel.X:
						ch = VibrationChannel.Z;
						break;
					default:
						ch = VibrationChannel.X;
						break;
				}
			} while(!IsValidCh(GraphIndex, ch, dispCh));

			return CommonConst.VX55RTGetChDataKind(ch, band);
		}

		/// <summary>
		/// 表示データからコピークリップボードへ入れる文字列を返す
		/// </summary>
		/// <param name="ConvItem">計算メモリ</param>
		/// <param name="GraphIndex">グラフ選択インデックス</param>
		/// <param name="ch">計測軸</param>
		/// <param name="dak">計算項目</param>
		/// <returns>計算メモリが示す表（但し単独の）を示す文字列</returns>
		//Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
		private string GetCalcListStr(AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh) {
			//_SelectKind⇒VX55RT「2014-04-18_ユーザー傾聴ワークショップでの意見（タブの計算メモリ種類表示内容）」参照
			string str = "";
			// IsValidCh does not depend on the item, so a hidden channel yields an empty string
			// for every item. Otherwise, the first item whose Addition equals dak is formatted as
			// name, tab, value.
			foreach(AS60ConversionItems item in ConvItem.VX55RTOctaveData(_AS60Project[GraphIndex].Data.InformationData,_SelectKind)) {
				if(IsValidCh(GraphIndex, ch, dispCh)
					&& item.Addition == dak) {
						str = StringAdapter.VibrationToStr(item.Index, item.Octave) + '\t' + StringAdapter.MeasDataToString(item.Value);
						break;
				}
			}
			return str;
		}

		/// <summary>
		/// 表示データからコピークリップボードへ入れる文字列を返す（カーソル値用）
		/// </summary>
		/// <param name="ConvItem">計算メモリ</param>
		/// <param name="GraphIndex">グラフ選択インデックス</param>
		/// <param name="ch">計測軸</param>
		/// <param name="dak">計算項目</param>
		/// <returns>計算メモリが示す表（但し単独の）を示す文字列</returns>
		//Ver.1.03.0008から、差分＝減算から、差分＝計算項目表示（※結果が“差分”であること以外は、単独グラフの計算と一緒）へ変更
		protected string GetCursorListStr(AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh) {
			//Lvのみ (Lv Lvaの扱いをどうやって決めるのかが分からない。。）
            string str = "";
            if (IsValidCh(GraphIndex, ch, dispCh)) 
            {
				// Only items of kind Lv are considered, and because there is no break, the last
				// matching item is the one formatted. An empty string means either a hidden
				// channel or no match.
				foreach(AS60ConversionItems item in ConvItem.CalcItems) {
					if(item.Addition == dak
						&& item.Index == DataKind.Lv) {
						str = StringAdapter.VibrationToStr(item.Index, item.Octave) + '\t' + StringAdapter.MeasDataToString(item.Value);
					}
				}
			}
			return str;
		}

		/// <summary>
		/// 表示データからコピークリップボードへ入れる文字列を返す（LEq用）
		/// </summary>
		/// <param name="ConvItem">計算メモリ</param>
		/// <param name="GraphIndex">グラフ選択インデックス</param>
		/// <param name="ch">計測軸</param>
		/// <param name="dak">計算項目</param>
		/// <returns>計算メモリが示す表（但し単独の）を示す文字列</returns>
		protected string GetCursorListLeqStr(AS60ConversionItem ConvItem, int GraphIndex, VibrationChannel ch, DataAdditionKind dak, VibrationChannel dispCh) {
			//_SelectKind⇒**VX55RT「2014-04-18_ユーザー傾聴ワークショップでの意見（タブの計算メモリ種類表示内容）」参照**
            string str = "";
            if (IsValidCh(GraphIndex, ch, dispCh)) {
				// Like GetCalcListStr, this reads the VX55RTOctaveData view for _SelectKind, but
				// it checks the channel once before the loop and returns the first match.
				foreach(AS60ConversionItems item in ConvItem.VX55RTOctaveData(_AS60Project[GraphIndex].Data.InformationData,_SelectKind)) {
					if(item.Addition == dak) {
						str = StringAdapter.VibrationToStr(item.Index, item.Octave) + '\t' + StringAdapter.MeasDataToString(item.Value);
						break;
					}
				}
			}
			return str;
		}

		//オーバーライト中のレスポンス向上のため
		private delegate void DrawOverWriteDetail(ListView listView,int Index );
	}
}
