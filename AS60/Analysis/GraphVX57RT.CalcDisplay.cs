/*
 * Builds the calculation-result side of the VX57RT analysis screen: a bar chart of the six overall
 * Lv/Lva values, a 1/3-octave line chart per X/Y/Z channel, and a list view of values and
 * statistics flags. It also keeps chart cursors and list selections in step. DrawCalcInfo is the
 * entry point: it rebuilds the band chart through DrawCalcBandInfo, fills the list through
 * SetCalcList and DrawCalcList, then builds the bars and moves the calc cursor. Values come from
 * _AnalysisiStatisticsData[0] and from the project item at _CursorPos, and a channel is drawn only
 * when IsValidCh accepts it. The cursor handlers turn a rounded cursor X into a DataAdditionKind,
 * store it in _SelectCursorOctave or _SelectCursorOctaveCalc, then sync list and graph, guarded by
 * the _CursorControl and _CursorControlCalc flags.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
	/// <summary>
	/// VX57RT の分析画面です。
	/// </summary>
	public partial class GraphVX57RT : GraphBase
	{

		#region 実装

		#region グラフ描画

		/// <summary>
		///  演算結果を画面に表示します。
		///  (コントロールの初期化)
		/// </summary>
		private void DrawCalcInfo()
		{

			// The band chart is rebuilt before this chart even when _CalcAlready is false, so both
			// charts are cleared on every call.
			DrawCalcBandInfo();

			tChartCalc.Chart.Series.Clear();				// 既存の表示をクリアする
			// Automatic is switched off on all four axes so the Minimum and Maximum set here and
			// by SetOctaveGraphScale are kept instead of being recalculated from the data.
			tChartCalc.Chart.Axes.Left.Automatic = false;			// Y軸の自動スケーリングを無効
			tChartCalc.Chart.Axes.Bottom.Automatic = false;			// X軸の自動スケーリングを無効
			tChartCalc.Chart.Axes.Right.Automatic = false;
			tChartCalc.Chart.Axes.Top.Automatic = false;

			// グラフのオクターブスケールを設定する
			SetOctaveGraphScale(tChartCalc, _CalcScale);

			// X軸スケール
			tChartCalc.Chart.Axes.Bottom.Minimum = -1;
			// The cursor handlers map slots 0 to 2 to Lvax to Lvaz and 4 to 6 to Lvx to Lvz; the
			// -1 and 7 limits keep all those slots inside the axis with a margin.
			tChartCalc.Chart.Axes.Bottom.Maximum = 7;

			// X項目の設定
			tChartCalc.Axes.Bottom.Labels.Items.Clear();
			// Only two labels are placed, each at the middle of its group: 1 under the Lva slots
			// and 5 under the Lv slots.
			AxisLabelItem item = tChartCalc.Axes.Bottom.Labels.Items.Add(1, "Lva");			
			item.Font.Name = "Courier New";
			item.Font.Size = 8;
			item.Font.SizeFloat = (float)8;
			item = tChartCalc.Axes.Bottom.Labels.Items.Add(5, "Lv");
			item.Font.Name = "Courier New";
			item.Font.Size = 8;
			item.Font.SizeFloat = (float)8;

			// 分析未完の場合は棒グラフのみ表示
			if ( !(_CalcAlready) )
			{
				// Without a finished analysis the chart still gets one bar series, holding a
				// single point at x=0 whose value equals its Origin of double.MinValue; no result
				// values are read.
				BarSize calcBar = new BarSize(tChartCalc.Chart);
				calcBar.DefaultNullValue = float.MinValue;
				calcBar.BarWidthPercent = 80;
				calcBar.Marks.Visible = false;
				calcBar.Origin = double.MinValue;
				calcBar.MultiBar = MultiBars.None;

				calcBar.Add(0, double.MinValue);
				return;
			}

			//値ゼロの時はグラフが 0 を描写できないので おもい の場合は棒グラフを使用する
			SetCalcList();

			// Any exception in this block is caught and dropped, leaving the chart with whatever
			// series were already added.
			try
			{
				//カーソル開始位置のデータを取得
				AS60ConversionItem item1 =  _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);

				// When the project has no converted item at _CursorPos the method returns before
				// any bar series is created; item1 is used only for this check.
				if ( item1 == null )
					return;

				BarSize calcBar = new BarSize(tChartCalc.Chart);
				calcBar.DefaultNullValue = float.MinValue;
				calcBar.BarWidthPercent = 80;
				calcBar.Marks.Visible = false;
				calcBar.Origin = double.MinValue;
				calcBar.MultiBar = MultiBars.None;

				// 折れ線の色
				Color lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
				VibrationChannel ch1 = VibrationChannel.Non;

				// 振動加速度 Lv XYZ
				foreach ( KeyValuePair<DataAdditionKind, int> kv in AnalysisConstVX55RT.LvLvaListIndex )
				{
					// Each entry of LvLvaListIndex gives a kind and its X slot; the switch picks
					// the configured color and the channel that must be valid for that bar. A kind
					// not listed falls to default and keeps the previous iteration's color and
					// channel.
					switch ( kv.Key )
					{
						case DataAdditionKind.Lvx:
							lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
							ch1 = VibrationChannel.X;
							break;
						case DataAdditionKind.Lvy:
							lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
							ch1 = VibrationChannel.Y;
							break;
						case DataAdditionKind.Lvz:
							lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
							ch1 = VibrationChannel.Z;
							break;
						case DataAdditionKind.Lvax:
							lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
							ch1 = VibrationChannel.X;
							break;
						case DataAdditionKind.Lvay:
							lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
							ch1 = VibrationChannel.Y;
							break;
						case DataAdditionKind.Lvaz:
							lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
							ch1 = VibrationChannel.Z;
							break;
						#region Default
						default:
							break;
						#endregion
					}

					// dispDk maps the project's OctaveCalculationKind to the data kind used for
					// lookup; a kind missing from dictDataDispKind throws and ends drawing through
					// the catch below.
					DataKind dispDk = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind];

					if ( IsValidCh(_GraphIndex, ch1, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh) )
                    {
						// Each bar goes at its own fixed X = kv.Value, so a channel rejected by
						// IsValidCh leaves an empty slot instead of shifting the other bars.
						calcBar.Add(kv.Value, (double)_AnalysisiStatisticsData[0].GetCalcItems(dispDk, kv.Key), lineColor);
					}
				}

				// X軸位置の調整
				for ( int i = 0; i < calcBar.Count; i++ )
				{
					// SizeValues is set only after all points are in, giving every bar the same
					// size value of 1.
					calcBar.SizeValues[i] = 1;
				}

				// Series were cleared at the start and only the bar series was created since, so
				// Series[0] is that bar series.
				if ( tChartCalc.Tools.Count > 0 )
				{
					CursorTool csTool = (CursorTool)tChartCalc.Tools[0];		// カーソルツール
					csTool.Series = tChartCalc.Series[0];						// 棒グラフをカーソルの処理のシリーズにする

					// _CursorControl is held true while SetGraphCursorCalc moves the cursor, so
					// DoCursorChangeEventHandler returns at once if it runs during that move.
					_CursorControl = true;
					// リスト内のグラフの表示
					SetGraphCursorCalc();
					_CursorControl = false;
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		///  演算結果を画面に表示します。
		///  (コントロールの初期化)
		/// </summary>
		private void DrawCalcBandInfo()
		{
			tChartCalcOct.Chart.Series.Clear();					// 既存の表示をクリアする
			tChartCalcOct.Chart.Axes.Left.Automatic = false;			// Y軸の自動スケーリングを無効
			tChartCalcOct.Chart.Axes.Bottom.Automatic = false;			// X軸の自動スケーリングを無効
			tChartCalcOct.Chart.Axes.Right.Automatic = false;
			tChartCalcOct.Chart.Axes.Top.Automatic = false;

			// グラフのオクターブスケールを設定する
			SetOctaveGraphScale(tChartCalcOct, _CalcScale);
			
			// X軸スケール
			tChartCalcOct.Chart.Axes.Right.Minimum = 0;
			// The right axis is pinned to 0 to 100, apart from the left-axis scale set above.
			tChartCalcOct.Chart.Axes.Right.Maximum = 100;
			tChartCalcOct.Chart.Axes.Bottom.Minimum = 0;

			// 帯域分析のビット数の変更
			int max = CommonConst.Oct3_VX55RTList80Hz_X.Length;
			// max is the band count: the 80 Hz list length by default, or the full list length
			// when the configured range is 160 Hz. With a list of 20 bands the bottom axis would
			// run 0 to 19, one slot per band.
			if ( AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range160Hz )
				max = CommonConst.Oct3_VX55RTList_X.Length;

			tChartCalcOct.Chart.Axes.Bottom.Maximum = max - 1;

			// X項目の設定
			tChartCalcOct.Axes.Bottom.Labels.Items.Clear();
			
			// Each pair from GetOctaveLabel places one label at its X position.
			Dictionary<int, string> bandDict = AnalysisConstVX55RT.GetOctaveLabel();

			AxisLabelItem item = null;
			foreach ( KeyValuePair<int, string> kv in bandDict )
			{
				item = tChartCalcOct.Axes.Bottom.Labels.Items.Add(kv.Key, kv.Value);
				item.Font.Name = "Courier New";
				item.Font.Size = 8;
				item.Font.SizeFloat = (float)8;
			}

			// 分析未完の場合はグラフ無し
			if ( !(_CalcAlready) )
			{
				// An unfinished analysis leaves one empty FastLine, so the chart still has a
				// series.
				FastLine calcLine = new FastLine(tChartCalcOct.Chart);
				calcLine.DefaultNullValue = float.MinValue;
				calcLine.LinePen.Width = 1;
				return;
			}

			// (参照)オクターブ分析のスペクトルのリストをグラフに描写する。
			FastLine autoLine = new FastLine(tChartCalcOct.Chart);
			// Alpha 0 makes this reference line transparent; it becomes Series[0] and is the
			// series the band cursor tool is bound to near the end of this method.
			autoLine.Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.Red);
			autoLine.DefaultNullValue = float.MinValue;
			autoLine.Active = true;
			autoLine.Title = "";

			// The outer finally restores AutoRepaint even though the inner catch swallows every
			// exception, so a failure leaves a partly built chart that still repaints.
			try
			{
				try
				{
					// 表示範囲の単位で分析したかを選択する
					DataKind dispDk = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind];
					// count is 3 for X, Y and Z: i=0 and i=1 select X and Y, and any other i falls
					// to default for Z.
					int count = 3;
					Color lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
					String lineTitle = "";
					VibrationChannel ch = VibrationChannel.Non;
					DataAdditionKind[] list = null;
					tChartCalcOct.Chart.AutoRepaint = false;

					for ( int i = 0; i < count; i++ )
					{
						switch ( i )
						{
							#region OCT_X
							case 0:	// Lvx（LvaもLvと同じ）XYZ
								// A Band_Frequency of "Lva" switches color and legend title to the
								// Lva set, any other value uses the Lv set; the channel and band
								// list do not change with it.
								if ( _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva" )
								{
									lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaX;
									lineTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lva); ;
								}
								else
								{
									lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvX;
									lineTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeX_Lv.X_Lv); ;
								}
				
								ch = VibrationChannel.X;
								list = CommonConst.Oct3_VX55RTList_X;
								break;
							#endregion

							#region OCT_Y
							case 1:
								if ( _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva" )
								{
									lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaY;
									lineTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lva);
								}
								else
								{
									lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvY;
									lineTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeY_Lv.Y_Lv);
								}
				
								ch = VibrationChannel.Y;
								list = CommonConst.Oct3_VX55RTList_Y;
								break;
							#endregion

							#region OCT_Z
							default:
								if ( _AS60Project[_GraphIndex].Data.InformationData.Band_Frequency == "Lva" )
								{
									lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvaZ;
									lineTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lva); ;
								}
								else
								{
									lineColor = AS60Config.Instance().AnalysisConfig.VX55RTOctGraphColorLvZ;
									lineTitle = LabeledEnumAttribute.GetLabel(OutPutVM55_57TextTypeZ_Lv.Z_Lv); ;
								}
				
								ch = VibrationChannel.Z;
								list = CommonConst.Oct3_VX55RTList_Z;
								break;
							#endregion
						}


						if ( IsValidCh(GraphIndex, ch, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh) )
						{
							// 折線グラフの各定義
							Line calcLine = new Line(tChartCalcOct.Chart);
							calcLine.DefaultNullValue = float.MinValue;
							calcLine.LinePen.Width = 1;
							calcLine.Color = lineColor;
							calcLine.Title = lineTitle;

							// The Line just created is the last series, so calcCount is its index;
							// with the reference line at 0, the X, Y and Z lines take indexes 1 to
							// 3 when all channels are valid.
							int calcCount = tChartCalcOct.Series.Count-1;
							Line fastLine = (Line)tChartCalcOct.Series[calcCount];
							fastLine.Clear();

							//描写順の同期が取れなくなるので無効にする
							fastLine.XValues.Order = ValueListOrder.None;

							//ポインタの表示
							fastLine.Pointer.Visible = true;
							//描写の順位を指定
							int chIndex = AS60ConversionInformation.VibrationChannelToIndex(ch);
							// The marker style is picked from octGraphStypes by channel index, so
							// X, Y and Z points differ by marker as well as by color.
							fastLine.Pointer.Style = CommonConst.octGraphStypes[ chIndex ];

							AddLineSeries(tChartCalcOct, ch, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh, 
									list, calcCount, fastLine, _AnalysisiStatisticsData[0], dispDk, max);
						}
					}

					//描写順の復帰
					for(int i = 0; i < tChartCalcOct.Series.Count; i++)
					{
						// Ordering was switched off while the lines were filled, so every series
						// gets ascending X order back and is sorted once all points are in.
						Series series1 = tChartCalcOct.Series[i];
						series1.XValues.Order = ValueListOrder.Ascending;
						series1.XValues.Sort();
					}

					if ( tChartCalcOct.Tools.Count > 0 )
					{
						// Series[0] here is the transparent reference line, so the band chart
						// cursor follows it rather than a channel line.
						CursorTool csTool = (CursorTool)tChartCalcOct.Tools[0];		// カーソルツール
						csTool.Series = tChartCalcOct.Series[0];					// 折れ線グラフをカーソルの処理のシリーズにする
					}

				}
				catch
				{
				}
			}
			finally
			{
				tChartCalcOct.Chart.AutoRepaint = true;
			}
		}

		#endregion
		
		#region カーソル描画

		/// <summary>
		/// 演算結果をリストに追加する
		/// </summary>
		private void SetCalcList()
		{
			// FirstList gets the six overall items read with DataKind.Lv, and Oct3List gets one
			// item per band from GetBandCh read with the project's display kind; DrawCalcList then
			// rebuilds the list view. Exceptions are swallowed, so a failure leaves the lists
			// partly filled and the view not redrawn.
			try
			{
				// とりあえず全項目表示
				// 分析項目リストを作成
				_SortItemListCalc.Clear();

				// 集計結果を分析項目を作成する。
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvx);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvy);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvz);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.X, DataKind.Lv, DataAdditionKind.Lvax);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Y, DataKind.Lv, DataAdditionKind.Lvay);
				AddOctCalcList(_SortItemListCalc.FirstList, VibrationChannel.Z, DataKind.Lv, DataAdditionKind.Lvaz);

				// 表示範囲の単位で分析したかを選択する
				DataKind dispDk = CommonConst.dictDataDispKind[_AS60Project[_GraphIndex].Analysis.OctaveCalculationKind];

				//分析画面の表示状態を再現する
				//(1/3オクターブの部分ぽっかりなしビージョン)

				Dictionary<DataAdditionKind, VibrationChannel> dict = AnalysisConstVX55RT.GetBandCh();
				
				foreach ( KeyValuePair<DataAdditionKind, VibrationChannel> kv in dict )
				{
					// Each band kind is added with the channel GetBandCh assigns to it.
					AddOctCalcList(_SortItemListCalc.Oct3List, kv.Value, dispDk, kv.Key);
				}

				DrawCalcList();
			}
			catch
			{
			}
		}		

		/// <summary>
		/// Returns float.MinValue as the no-value marker when the channel is not valid for dispCh,
		/// when the project has no item at _CursorPos, or when no calc item has Addition equal to
		/// dak; otherwise returns the first matching item's value.
		/// </summary>
		protected float GetDakCursorValue(VibrationChannel ch, VibrationChannel dispCh, DataKind dk, DataAdditionKind dak)
		{
			float ret = float.MinValue;

			if ( IsValidCh(_GraphIndex, ch, dispCh) )
			{
				AS60ConversionItem item =  _AS60Project.CursorLocation(_GraphIndex, _VisibleCutDownType, _CursorPos, false);

				if ( item != null )
				{
					foreach ( AS60ConversionItems dd in item.CalcItems )
					{
						if ( dd.Addition == dak )
						{
							ret = dd.Value;
							break;
						}
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Same search and float.MinValue marker as GetDakCursorValue, but over the VX55RT octave
		/// data of the statistics result for the project's information data and calculation kind,
		/// not over the item at the cursor.
		/// </summary>
		protected float GetDakCalcValue(VibrationChannel ch, VibrationChannel dispCh, DataKind dk, DataAdditionKind dak)
		{
			float ret = float.MinValue;
			
			if ( IsValidCh(_GraphIndex, ch, dispCh) )
			{
				foreach ( AS60ConversionItems dd in _AnalysisiStatisticsData[0].VX55RTOctaveData(_AS60Project[_GraphIndex].Data.InformationData, _AS60Project[_GraphIndex].Analysis.OctaveCalculationKind) )
				{
					if ( dd.Addition == dak )
					{
						ret = dd.Value;
						break;
					}
				}
				return ret;
			}
			else
			{
				return ret;
			}			
		}

		/// <summary>
		///  集計結果を表示する
		/// </summary>
		private void DrawCalcList()
		{
			// Rows follow a fixed order: overall items, a "1/3 oct." heading, the frequency band,
			// band items, a blank row, start and end date and time, the invalid flag, then
			// over/under flags per valid channel. Only data rows carry their DataAdditionKind in
			// Tag; all others carry NoData.
			listViewCalc.Items.Clear();

			// ソート
			_SortItemListCalc.Sort(_SortTypeCalc);

			string str; 

			ListViewItem item = null;

			// Row names use Lv for band rows as well, whatever display kind the values were read
			// with.
			DataKind DispDk = DataKind.Lv;

			// リストに表示
			for ( int i=0; i<_SortItemListCalc.FirstList.Count; i++ )
			{
				item = listViewCalc.Items.Add(StringAdapter.VibrationToStr(DispDk, _SortItemListCalc.FirstList[i].Octave));
				// The value text comes from the graph processor SelectGraphProc returns, which is
				// fetched again for each row.
				item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.FirstList[i].Value));
				item.Tag = _SortItemListCalc.FirstList[i].Octave;
			}

			// 帯域分析の見出し

			item = listViewCalc.Items.Add("1/3 oct.");
			item.SubItems.Add("");
			item.Tag = DataAdditionKind.NoData;

			// 周波数帯域
			item = listViewCalc.Items.Add(Properties.Resources.FreqBandTitle);
			item.SubItems.Add(_AS60Project[_GraphIndex].Data.InformationData.Band_Frequency);
			item.Tag = DataAdditionKind.NoData;
			
			// 帯域分析
			for ( int i=0; i<_SortItemListCalc.Oct3List.Count; i++ )
			{
				item = listViewCalc.Items.Add(StringAdapter.VibrationToStr(DispDk, _SortItemListCalc.Oct3List[i].Octave));
				item.SubItems.Add(SelectGraphProc().CalcValueToString(_SortItemListCalc.Oct3List[i].Value));
				item.Tag = _SortItemListCalc.Oct3List[i].Octave;
			}

			item = listViewCalc.Items.Add("");
			item.Tag = DataAdditionKind.NoData;


			item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcStartDate);
			// Date and time of the selected range go in separate rows, the time formatted by
			// LongTimeToStringHHMMSSFFF.
			item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectStartDate));
			item.Tag = DataAdditionKind.NoData;

			item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcStartTime);
			item.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectStartDate));	// 2007.02.21 F/Wに合わせる
			item.Tag = DataAdditionKind.NoData;

			item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcEndDate);
			item.SubItems.Add(StringAdapter.DateToString(_AnalysisiStatisticsData.SelectEndDate));
			item.Tag = DataAdditionKind.NoData;

			item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_CalcEndTime);
			item.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_AnalysisiStatisticsData.SelectEndDate));
			item.Tag = DataAdditionKind.NoData;

			item = listViewCalc.Items.Add(Properties.Resources.GraphOwner_Invalid);
			str = Properties.Resources.GraphOwner_OFF;
			// Shows ON when the statistics result is flagged as holding invalid data, otherwise
			// OFF.
			if ( _AnalysisiStatisticsData[0].InvalidData )
				str = Properties.Resources.GraphOwner_ON;

			item.SubItems.Add(str);
			item.Tag = DataAdditionKind.NoData;

			// Over/under rows are added for X, Y and Z in that order, skipping any channel
			// IsValidCh rejects.
			AddOverUnder("X ", VibrationChannel.X);
			AddOverUnder("Y ", VibrationChannel.Y);
			AddOverUnder("Z ", VibrationChannel.Z);

			// Clearing the items dropped the selection, so it is re-synced to the calc selection
			// last.
			SelectCursorListCalc();
			return;
		}

		private void AddOverUnder(string prefix, VibrationChannel ch)
		{
			// Adds two rows named with the prefix, over then under, each ON when the statistics
			// result reports it for ch; nothing is added for a channel that is not valid.
			if ( IsValidCh(_GraphIndex, ch, _AS60Project[_GraphIndex].Analysis.OctaveCalculationCh) )
			{
				ListViewItem item = null;
				string str; 

				item = listViewCalc.Items.Add(prefix + Properties.Resources.GraphOwner_CalcOver);
				str = Properties.Resources.GraphOwner_OFF;
				if ( _AnalysisiStatisticsData[0].OverVibrationCalcData(ch) )
					str = Properties.Resources.GraphOwner_ON;

				item.SubItems.Add(str);
				item.Tag = DataAdditionKind.NoData;

				item = listViewCalc.Items.Add(prefix + Properties.Resources.GraphOwner_CalcUnder);
				str = Properties.Resources.GraphOwner_OFF;
				if ( _AnalysisiStatisticsData[0].UnderVibrationCalcData(ch) )
					str = Properties.Resources.GraphOwner_ON;

				item.SubItems.Add(str);
				item.Tag = DataAdditionKind.NoData;
			}
		}


		/// <summary>
		/// オクターブグラフの軸のスケールを決める
		/// </summary>
		/// <param name="chart">設定対象のグラフ</param>
		/// <param name="item">設定データ</param>
		private void SetOctaveGraphScale(TChart chart, YScaleItem item) 
		{
			// Auto mode derives the left-axis range from the project's stored min and max data
			// through GraphScale; any other mode uses the item's lower and upper limits as given.
			if( item.YScaleMode == YScaleModeCode.Auto )
			{
				chart.Chart.Axes.Left.Minimum = GraphScale.DBAutoScaleMin(_AS60Project[_GraphIndex].Data.MinData);
				chart.Chart.Axes.Left.Maximum = GraphScale.DBAutoScaleMax(_AS60Project[_GraphIndex].Data.MaxData);
			}
			else
			{
				chart.Chart.Axes.Left.Minimum = item.YScaleLower;
				chart.Chart.Axes.Left.Maximum = item.YScaleUpper;
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// 周波数分析のカーソル変更の処理
		/// </summary>
		/// <param name="sender">イベント発生主オブジェクト</param>
		/// <param name="e">データ</param>
		private void DoCursorChangeEventHandler(object sender, CursorChangeEventArgs e)
		{
			CursorTool csTool = (CursorTool)tChartCursor.Tools[0];
			DataAdditionKind item = DataAdditionKind.Lvx; // 分析項目
			// The cursor X is rounded by adding 0.5 and truncating: 4.6 gives 5 and selects Lvy,
			// while 3.4 gives 3, which has no case, so the handler returns with nothing changed.
			int x = (int)(e.XValue + 0.5);

			// ハンドラ実行中は再度呼ばれないように制御
			if ( _CursorControl ) 
				return;

			// この中で値を変更すると、また致命的エラーが発生するので、結果が変わらないことを確認し、スレッド中で制御する。
			_CursorControl = true;
			try
			{
				switch ( x )
				{
					case 4:
						item = DataAdditionKind.Lvx;
						break;
					case 5:
						item = DataAdditionKind.Lvy;
						break;
					case 6:
						item = DataAdditionKind.Lvz;
						break;
					case 0:
						item = DataAdditionKind.Lvax;
						break;
					case 1:
						item = DataAdditionKind.Lvay;
						break;
					case 2:
						item = DataAdditionKind.Lvaz;
						break;
					default:
						return;
				}

				// Nothing is redone when the same item is already selected and the cursor graph is
				// the active selection; the finally still clears the flag.
				if ( (_SelectCursorOctave == item) && ( _SelGraph == SelBandGraph.Cursor) )
					return;

				_SelectCursorOctave = item;

				// List selection, graph cursors and the highlighted series are updated in that
				// order from _SelectCursorOctave.
				SelectCursorList();

				SetGraphCursor();

				UpdateSelSeriesInCursor();
			}
			finally
			{
				_CursorControl = false;
			}
		}
		
		/// <summary>
		/// 帯域分析のカーソル変更の処理
		/// </summary>
		/// <param name="sender">イベント発生主オブジェクト</param>
		/// <param name="e">データ</param>
		private void DoCursorOctChangeEventHandler(object sender, CursorChangeEventArgs e)
		{
			CursorTool csTool = (CursorTool)tChartCursorOct.Tools[0];
			List<DataAdditionKind> items = new List<DataAdditionKind>();
			DataAdditionKind item = DataAdditionKind.NoData; // 分析項目
			int x = (int)(e.XValue + 0.5);
			// Both coordinates are rounded the same way: X picks the band slot and Y is compared
			// against the band values.
			int y = (int)(e.YValue + 0.5);

			// ハンドラ実行中は再度呼ばれないように制御
			if ( _CursorControl ) 
				return;

			// グラフの初期化中はカーソルの移動を制御
			if( _FirstCursorOct == true )
			{
				// The first event after setup is consumed: the flag is cleared and timerCursor is
				// started instead of moving the selection.
				_FirstCursorOct = false;
				timerCursor.Enabled = true;
				return ;
			}

			// この中で値を変更すると、また致命的エラーが発生するので、結果が変わらないことを確認し、スレッド中で制御する。
			_CursorControl = true;

			try
			{
				// Slot indexes come from the 80 Hz table when that range is configured, otherwise
				// from the full table.
				Dictionary<DataAdditionKind, int> lineIndexList = AnalysisConstVX55RT.Octave3_AllListIndex;;
				if ( AS60Config.Instance().AnalysisConfig.VX55RTBandRange == VX55RTBandRange.Range80Hz )
					lineIndexList = AnalysisConstVX55RT.Octave3_80HzListIndex;

				foreach ( KeyValuePair<DataAdditionKind, int> kv in lineIndexList )
				{
					// Several kinds can share one slot; all of them are collected as candidates.
					if ( x == kv.Value )
						items.Add(kv.Key);
				}

				if ( items.Count > 0 )
				{
					Dictionary<DataAdditionKind, VibrationChannel> band2ch = AnalysisConstVX55RT.GetBandCh();

					//選択されたリストの分析項目のデータが複数ある場合にはもっとも近い値をさがす
					//データの抽出と比較
					float minValue = float.MaxValue;
					// The candidate whose cursor value is nearest the rounded Y wins: with Y=60
					// and values 58 and 63, distances 2 and 3 select the first. Strict < keeps the
					// earlier kind on a tie, and candidates without a value are skipped.
					for ( int i = 0 ; i < items.Count ; i++ )
					{
						float c1 = GetDakCursorValue(band2ch[items[i]], _AS60Project[_GraphIndex].Analysis.OctaveCursorCh, DataKind.Lv, items[i]);

						if ( c1 != float.MinValue )
						{
							float c3 = (float)Math.Abs((y - (c1)));

							//今までより近い
							if ( c3 < minValue )
							{
								item = items[i];
								minValue = c3;
							}
						}
					}

					// If no candidate has a value, the last kind at that slot is selected, without
					// the same-item check.
					if ( item == DataAdditionKind.NoData )
						_SelectCursorOctave = items[items.Count-1];
					else
					{
						if ( (_SelectCursorOctave == item) && ( _SelGraph == SelBandGraph.Cursor) )
							return;

						_SelectCursorOctave = item;
					}

					SelectCursorList();

					SetGraphCursor();

					UpdateSelSeriesInCursor();
				}
			}
			finally
			{
				_CursorControl = false;
			}
		}
		
		/// <summary>
		/// リストの選択状態と同じにする
		/// </summary>
		private void SelectCursorList()
		{
			for ( int i = 0; i < listViewCursor.Items.Count; i++ )
			{
				// Tag is unboxed as DataAdditionKind, so every row of listViewCursor must hold
				// one; the first match is selected and scrolled into view, and with no match the
				// selection and _SelectCursorOctaveIndex stay as they were.
				if ( (DataAdditionKind)listViewCursor.Items[i].Tag == _SelectCursorOctave )
				{
					_SelectCursorOctaveIndex = i;
					listViewCursor.Items[i].Selected = true;
					listViewCursor.EnsureVisible(i);
					return;
				}
			}
		}

		/// <summary>
		/// リストの選択状態と同じにする
		/// </summary>
		private void SetGraphCursor()
		{
			// Both tools are rebound before moving: the overall cursor to Series[0] of
			// tChartCursor and the band cursor to Series[1] of tChartCursorOct, each only when
			// that series exists.
			CursorTool	csTool1 = (CursorTool)tChartCursor.Tools[0];
			CursorTool	csTool2 = (CursorTool)tChartCursorOct.Tools[0];

			if ( tChartCursor.Series.Count > 0 )
				csTool1.Series = tChartCursor.Series[0];

			if ( tChartCursorOct.Series.Count > 1 )
				csTool2.Series = tChartCursorOct.Series[1];

			// After a change only one cursor is active: overall kinds move csTool1 to the same
			// slots the handlers map from and disable csTool2, while NoData changes nothing.
			switch ( _SelectCursorOctave )
			{
				#region 移動平均にカーソルを合わせる
				case DataAdditionKind.NoData:
					return;

				case DataAdditionKind.Lvx:		// (移動平均に合わせる)
					csTool1.XValue = 4;
					csTool1.Active = true;
					csTool2.Active = false;
					break;

				case DataAdditionKind.Lvy:
					csTool1.XValue = 5;
					csTool1.Active = true;
					csTool2.Active = false;
					break;

				case DataAdditionKind.Lvz:
					csTool1.XValue = 6;
					csTool1.Active = true;
					csTool2.Active = false;
					break;
				case DataAdditionKind.Lvax:
					csTool1.XValue = 0;
					csTool1.Active = true;
					csTool2.Active = false;
					break;
				case DataAdditionKind.Lvay:
					csTool1.XValue = 1;
					csTool1.Active = true;
					csTool2.Active = false;
					break;

				case DataAdditionKind.Lvaz:
					csTool1.XValue = 2;
					csTool1.Active = true;
					csTool2.Active = false;
					break;

				#endregion
				#region オクターブバンドにカーソルを合わせる
				default:
					// Band kinds are looked up in Octave3_AllListIndex whatever the configured
					// range; if none matches, csTool2 keeps its previous X but is still activated.
					foreach ( KeyValuePair<DataAdditionKind, int> kv in AnalysisConstVX55RT.Octave3_AllListIndex )
					{
						if ( _SelectCursorOctave == kv.Key )
						{
							csTool2.XValue = kv.Value;
							break;
						}
					}

					csTool1.Active = false;
					csTool2.Active = true;
				
					// グラフの初期化中はカーソルの移動を制御
					if( _FirstCursorOct == true )
					{
						_FirstCursorOct = false;
						timerCursor.Enabled = true;
					}


					break;
				#endregion
			}
		}

		/// <summary>
		/// 周波数分析のカーソル変更の処理
		/// </summary>
		/// <param name="sender">イベント発生主オブジェクト</param>
		/// <param name="e">データ</param>
		private void DoCursorCalcChangeEventHandler(object sender, CursorChangeEventArgs e)
		{
			CursorTool csTool = (CursorTool)tChartCalc.Tools[0];
			DataAdditionKind item = DataAdditionKind.Lvx; // 分析項目
			// Same slot mapping and rounding as DoCursorChangeEventHandler, but with its own
			// _CursorControlCalc, _FirstCursorCalc and timerCalc, so a move on the cursor chart
			// does not block this handler.
			int x = (int)(e.XValue + 0.5);

			// ハンドラ実行中は再度呼ばれないように制御
			if ( _CursorControlCalc ) 
				return;

			// グラフの初期化中はカーソルの移動を制御
			if( _FirstCursorCalc == true )
			{
				_FirstCursorCalc = false;
				timerCalc.Enabled = true;
				return ;
			}

			// この中で値を変更すると、また致命的エラーが発生するので、結果が変わらないことを確認し、スレッド中で制御する。
			_CursorControlCalc = true;
			try
			{
				switch ( x )
				{
					case 4:
						item = DataAdditionKind.Lvx;
						break;
					case 5:
						item = DataAdditionKind.Lvy;
						break;
					case 6:
						item = DataAdditionKind.Lvz;
						break;
					case 0:
						item = DataAdditionKind.Lvax;
						break;
					case 1:
						item = DataAdditionKind.Lvay;
						break;
					case 2:
						item = DataAdditionKind.Lvaz;
						break;
					default:
						return;
				}

				// Skipped when the item is unchanged and the calc graph is already the active
				// selection.
				if ( (_SelectCursorOctaveCalc == item) && (_SelGraph == SelBandGraph.Calc) )
					return;

				_SelectCursorOctaveCalc = item;

				// Sync follows the same order as the cursor handler, on the calc list, the calc
				// cursor and the displayed calc series.
				SelectCursorListCalc();

				SetGraphCursorCalc();

				UpdateSelDispSeriesInCalc();
			}
			finally
			{
				_CursorControlCalc = false;
			}
		}

		#endregion

		#endregion
	}
}
