/*
 * Fills two cursor-point list views with the level values under each graph cursor.
 * DrawOverWriteList builds a local Redraw delegate and calls it once per view: view 1 uses
 * _CursorPointInfo[0] and view 2 uses _CursorPointInfo[1]. Each call clears the view and adds a
 * graph-number row, then either statistic start/end rows or the point's date and time, then one
 * row per level item. Machines accepted by Common.IsNX43RT63RT get RT1/RT2 section headings. Other
 * machines get "oct." and "1/3 oct." headings, filtered by the mode chosen in comboBoxMode. Which
 * items appear also depends on the project's measurement mode, analysis mode, partial-overall
 * setting, machine type and _SelectKind.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using Drameza.ELVERIX.AS60.Analysis.Properties;
using Drameza.ELVERIX.AS60.DataProcess;
using Drameza.ELVERIX.AS60;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace Drameza.ELVERIX.AS60.Analysis
{
    public partial class FormOctaveDiff : Form
    {
        /// <summary>
        /// Rebuilds the contents of listViewCursorPoint1 and listViewCursorPoint2 from the current
        /// cursor positions and the project settings. It reads form state only and changes nothing
        /// outside the two list views. _CursorPointInfo must hold at least two entries, because the
        /// second call indexes entry 1. comboBoxMode.SelectedIndex must be a valid index into
        /// _AnalysisModeOctave. An out-of-range index throws inside Redraw, and the empty catch
        /// there absorbs it, so the view is left with only the rows added before the failure.
        /// </summary>
        private void DrawOverWriteList()
        {
            // While the form is still initializing, the cursor data, combo box and project may not
            // be set up yet. Returning here leaves both list views exactly as they were instead of
            // clearing them.
            if (_Initalizing)
            {
                return;
            }

            // Redraw is a delegate of type DrawOverWriteDetail that takes the target list view and
            // the cursor index. Every local it uses, including the heading flags below, is
            // declared inside the lambda. Each call therefore starts fresh, and the first view's
            // headings do not suppress the second view's headings. All work is wrapped in
            // try/catch/finally, so a failure in one view does not stop the second call.
            DrawOverWriteDetail Redraw = (listView, pointIndex) =>
                                              {
                                                  // These flags make the "oct." and "1/3 oct." heading
                                                  // rows appear at most once per list view. Each flag
                                                  // is cleared the first time an item of that octave
                                                  // list is written. Only the non-43RT branch reads
                                                  // them.
                                                  bool isFirstOctave1 = true;
                                                  bool isFirstOctave3 = true;
                                                  // SuspendLayout on the next line is paired with
                                                  // ResumeLayout in the finally block. The finally
                                                  // block runs after each early return below and after
                                                  // any exception, so the view does not stay
                                                  // suspended.
                                                  try
                                                  {
                                                      //再描画処理
                                                      listView.SuspendLayout();
                                                      // Clearing first means each redraw replaces the
                                                      // whole list rather than appending to it. Every row
                                                      // that follows is added in display order, so the
                                                      // order of the Add calls is the visible order of the
                                                      // rows.
                                                      listView.Items.Clear();
                                                      // selectKind holds the Index of the item being
                                                      // written. It is passed to the label formatter
                                                      // together with the item's Octave, and it is
                                                      // reassigned before every row.
                                                      DataKind selectKind = DataKind.NoData;
                                                      // graphIndex selects the project entry for this
                                                      // cursor. Measurement mode, analysis mode and the
                                                      // partial-overall setting are read through it.
                                                      // Machine-type checks, however, read the project of
                                                      // _CursorPointInfo[0].GraphIndex, so both views use
                                                      // the machine type of the first cursor's graph.
                                                      int graphIndex = _CursorPointInfo[pointIndex].GraphIndex;
                                                      NumberFormatInfo info = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
                                                      info.NumberDecimalSeparator = (".");
                                                      // These four arrays hold the octave and 1/3-octave
                                                      // DataAdditionKind sets used to classify items. In
                                                      // the non-43RT branch each item reassigns
                                                      // octave1List and octave3List before calling
                                                      // Contains, so the values chosen just below are not
                                                      // the ones that branch tests.
                                                      DataAdditionKind[] octave1List = null;
                                                      DataAdditionKind[] octave3List = null;
                                                      DataAdditionKind[] swapOctave1List = null;
                                                      DataAdditionKind[] swapOctave3List = null;
                                                      // SXA1RT machines get their own octave lists
                                                      // whatever the display range. For every other
                                                      // machine, _OctRange picks the Low, Mid or All
                                                      // lists.
                                                      if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                                      {
                                                          octave1List = AnalysisConstRT.Octave1_SXA1List;
                                                          octave3List = AnalysisConstRT.Octave3_SXA1List;
                                                      }
                                                      else
                                                      {
                                                          // If _OctRange matches none of the three cases, the
                                                          // default branch leaves both lists null.
                                                          switch (_OctRange)
                                                          {
                                                              case DisplayOctaveRange.Low:
                                                                  octave1List = AnalysisConstRT.Octave1_LowList;
                                                                  octave3List = AnalysisConstRT.Octave3_LowList;
                                                                  break;
                                                              case DisplayOctaveRange.Mid:
                                                                  octave1List = AnalysisConstRT.Octave1_MidList;
                                                                  octave3List = AnalysisConstRT.Octave3_MidList;
                                                                  break;
                                                              case DisplayOctaveRange.All:
                                                                  octave1List = AnalysisConstRT.Octave1_AllList;
                                                                  octave3List = AnalysisConstRT.Octave3_AllList;
                                                                  break;
                                                              default:
                                                                  break;
                                                          }
                                                      }
                                                      // The first large branch covers machines accepted by
                                                      // Common.IsNX43RT63RT. Rows there are labelled by
                                                      // DataKindToListStr43RT, and items are grouped under
                                                      // blank separator rows and RT1/RT2 heading rows. The
                                                      // final else branch handles all other machines with
                                                      // oct./1/3 oct. headings instead.
                                                      if (Common.IsNX43RT63RT(_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName))
                                                      {
                                                          // oldKind records the Octave of the group currently
                                                          // being listed. It starts as NoData, so the first
                                                          // written item opens its group without a separator
                                                          // row. The rt1Text and rt2Text strings become the
                                                          // heading rows added when the list passes from the
                                                          // main group into RT1, or from RT1 into RT2.
                                                          DataAdditionKind oldKind = DataAdditionKind.NoData;
                                                          string rt1Text = string.Empty;
                                                          string rt2Text = string.Empty;
                                                          // The heading texts depend on the stored
                                                          // AnalysisMode string, compared ordinally and
                                                          // case-sensitively. For example, "Octave + 1/3
                                                          // Octave" gives "RT1 oct." and "RT2 1/3 oct.". If
                                                          // the mode matches none of the three strings, both
                                                          // texts stay empty, so the heading rows are added
                                                          // with blank text.
                                                          if ("Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                          {
                                                              rt1Text = "RT1 oct.";
                                                              rt2Text = "RT2 oct.";
                                                          }
                                                          else if ("1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                          {
                                                              rt1Text = "RT1 1/3 oct.";
                                                              rt2Text = "RT2 1/3 oct.";
                                                          }
                                                          else if ("Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                          {
                                                              rt1Text = "RT1 oct.";
                                                              rt2Text = "RT2 1/3 oct.";
                                                          }
                                                          // The graph number is shown one-based: a GraphIndex
                                                          // of 0 displays as "1". This row is added before the
                                                          // statistic-or-point decision, so it is the first
                                                          // row in every outcome.
                                                          ListViewItem listItem = listView.Items.Add(Resources.FormProjectInfo_GraphNo);
                                                          listItem.SubItems.Add((_CursorPointInfo[pointIndex].GraphIndex + 1).ToString()); //グラフ番号
                                                          // An EndDate other than DateTime.MinValue marks a
                                                          // statistic (time-range) cursor. This check reads
                                                          // the first cursor's EndDate and applies the result
                                                          // to both views. When it holds, the view lists the
                                                          // calculation start and end dates and times and then
                                                          // returns at the end of this block.
                                                          if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
                                                          {
                                                              // 統計
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcStartDate);
                                                              // Dates use StringAdapter.DateToString and times use
                                                              // LongTimeToStringHHMMSSFFF, which is the
                                                              // millisecond-bearing format used throughout the
                                                              // 43RT branch. The non-43RT branch uses
                                                              // LongTimeToString2 with the 10 ms flag instead.
                                                              listItem.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].StartDate));
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcStartTime);
                                                              listItem.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_CursorPointInfo[pointIndex].StartDate));
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcEndDate);
                                                              listItem.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].EndDate));
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcEndTime);
                                                              listItem.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_CursorPointInfo[pointIndex].EndDate));
                                                              // In Lp measurement mode every item that survives
                                                              // the filters gets a row. In any other mode the
                                                              // Leq-style loop below writes only the first item of
                                                              // each Octave group.
                                                              if (_AS60Project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                                              {
                                                                  // Items come from PointData.OctaveData, called with
                                                                  // the project's InformationData, the form's
                                                                  // _SelectKind and false. The statistic case and the
                                                                  // point case both use this call. The point case in
                                                                  // Lp mode reads CalcItems instead.
                                                                  foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                                  {
                                                                      // Partial-overall items are dropped when the project
                                                                      // stores Dis_Partial_Over_All as exactly "Off". Any
                                                                      // other value, including a different letter case,
                                                                      // keeps them.
                                                                      if (DataAdditionKind.POA == item.Octave
                                                                          && "Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                                                      {
                                                                          continue;
                                                                      }
                                                                      // オクターブモードがオクターブ＋1/3オクターブの場合は、リストをオクターブか1/3オクターブで表示する
                                                                      if ("Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                      {
                                                                          // In "Octave + 1/3 Octave" projects the combo box
                                                                          // picks which half is shown. With Oct1 selected,
                                                                          // 1/3-octave items for RT1 and for RT2 are skipped,
                                                                          // using two separate tests.
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                              && Common.IsRT1_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          else if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                                   && Common.IsRT2_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          // With Oct3 selected, the octave-band items of RT1
                                                                          // and RT2 are skipped instead. Main, Sub and POA
                                                                          // items pass these filters in either mode, because
                                                                          // these tests only examine RT1/RT2 kinds.
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3
                                                                              && (Common.IsRT1_Oct(item.Octave) || Common.IsRT2_Oct(item.Octave)))
                                                                          {
                                                                              continue;
                                                                          }
                                                                      }
                                                                      // Separator and heading rows are added only when the
                                                                      // Octave changes. Example: items Main, Main, RT1,
                                                                      // RT1, RT2. The first Main sets oldKind without a
                                                                      // separator. The second Main adds nothing. The first
                                                                      // RT1 adds a blank row and rt1Text. The second RT1
                                                                      // adds nothing. RT2 adds a blank row and rt2Text.
                                                                      if (item.Octave != oldKind)
                                                                      {
                                                                          // The very first item only records its group. No
                                                                          // leading blank row is added above the first data
                                                                          // row.
                                                                          if (DataAdditionKind.NoData == oldKind)
                                                                          {
                                                                              oldKind = item.Octave;
                                                                          }
                                                                          else
                                                                          {
                                                                              // An RT1 item opens the RT1 section only when the
                                                                              // previous group was Main, Sub1, Sub2, Sub3 or POA.
                                                                              // Otherwise oldKind is left unchanged and no
                                                                              // separator is added, so the next item of that
                                                                              // Octave repeats this test.
                                                                              if (Common.IsRT1(item.Octave))
                                                                              {
                                                                                  if (DataAdditionKind.Main == oldKind
                                                                                      || DataAdditionKind.Sub1 == oldKind
                                                                                      || DataAdditionKind.Sub2 == oldKind
                                                                                      || DataAdditionKind.Sub3 == oldKind
                                                                                      || DataAdditionKind.POA == oldKind)
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt1Text);
                                                                                  }
                                                                              }
                                                                              else if (Common.IsRT2(item.Octave))
                                                                              {
                                                                                  // RT2 normally follows RT1, and in that case a blank
                                                                                  // row and the RT2 heading are inserted.
                                                                                  if (Common.IsRT1(oldKind))
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                  }
                                                                                  // OCT+1/3OCTの場合は、1/3OCTであることを追加
                                                                                  else if ((DataAdditionKind.Main == oldKind
                                                                                            || DataAdditionKind.Sub1 == oldKind
                                                                                            || DataAdditionKind.Sub2 == oldKind
                                                                                            || DataAdditionKind.Sub3 == oldKind
                                                                                            || DataAdditionKind.POA == oldKind)
                                                                                           && "Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                                  {
                                                                                      // In "Octave + 1/3 Octave" projects the RT1 items
                                                                                      // may have been filtered out by the Oct1/Oct3
                                                                                      // selection. An RT2 item can then follow the main
                                                                                      // group directly. It still gets its blank row and
                                                                                      // rt2Text heading, so the RT2 section remains
                                                                                      // labelled.
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                  }
                                                                              }
                                                                              else
                                                                              {
                                                                                  // Any Octave change that is not into RT1 or RT2, for
                                                                                  // example Main to Sub1, adds only a blank separator
                                                                                  // row and no heading text.
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                              }
                                                                          }
                                                                      }

                                                                      // Every item that passes the filters gets a row
                                                                      // labelled from its Index and Octave. The formatter
                                                                      // receives StoreMeasurementMode.Lp, and the value
                                                                      // column is formatted by MeasDataToString.
                                                                      selectKind = item.Index;
                                                                      listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(selectKind, item.Octave, StoreMeasurementMode.Lp));
                                                                      listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                      // The row's Tag holds the source
                                                                      // AS60ConversionItems, so the row can be mapped back
                                                                      // to its item. The non-43RT branch does not set Tag.
                                                                      listItem.Tag = item;
                                                                  }
                                                              }
                                                              else
                                                              {
                                                                  // In this non-Lp loop, PartialOverAllFlg gates the
                                                                  // write. A row is added only while the flag is
                                                                  // false, and writing sets it true. The flag is
                                                                  // cleared on an Octave change, for RT1/RT2 items,
                                                                  // and while oldKind is POA.
                                                                  bool PartialOverAllFlg = false;
                                                                  // octaveDisplayList records each Octave value met as
                                                                  // a new group. Once a value is recorded, later items
                                                                  // with that Octave are skipped entirely. As a
                                                                  // result, each group contributes only the row of its
                                                                  // first item.
                                                                  List<DataAdditionKind> octaveDisplayList = new List<DataAdditionKind>();
                                                                  // The items come from the same OctaveData call and
                                                                  // pass the same partial-overall and Oct1/Oct3
                                                                  // filters as the Lp loop. The group and write logic
                                                                  // below is what differs.
                                                                  foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                                  {
                                                                      if (DataAdditionKind.POA == item.Octave
                                                                          && "Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                                                      {
                                                                          continue;
                                                                      }
                                                                      // オクターブモードがオクターブ＋1/3オクターブの場合は、リストをオクターブか1/3オクターブで表示する
                                                                      if ("Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                      {
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                              && Common.IsRT1_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          else if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                                   && Common.IsRT2_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3
                                                                              && (Common.IsRT1_Oct(item.Octave) || Common.IsRT2_Oct(item.Octave)))
                                                                          {
                                                                              continue;
                                                                          }
                                                                      }
                                                                      // This is a linear search of the recorded Octave
                                                                      // values. Example: items Main(a), Main(b), Sub1(c).
                                                                      // Item a is written and Main is recorded. Item b
                                                                      // finds Main in the list and is skipped. Item c is
                                                                      // new, so it is recorded, a blank row is added and c
                                                                      // is written.
                                                                      if (0 < octaveDisplayList.Count)
                                                                      {
                                                                          bool flag = false;
                                                                          for (int CntID = 0; CntID < octaveDisplayList.Count; CntID++)
                                                                          {
                                                                              if (octaveDisplayList[CntID] == item.Octave)
                                                                              {
                                                                                  flag = true;
                                                                                  break;
                                                                              }
                                                                          }
                                                                          if (flag)
                                                                          {
                                                                              continue;
                                                                          }
                                                                      }
                                                                      // An Octave enters octaveDisplayList when it first
                                                                      // differs from oldKind. The list is updated even
                                                                      // when the RT1/RT2 conditions below do not move
                                                                      // oldKind, so that value is skipped from then on.
                                                                      if (item.Octave != oldKind)
                                                                      {
                                                                          octaveDisplayList.Add(item.Octave);
                                                                          if (DataAdditionKind.NoData == oldKind)
                                                                          {
                                                                              oldKind = item.Octave;
                                                                              // Starting a group clears the flag, so the group's
                                                                              // first item is written.
                                                                              PartialOverAllFlg = false;
                                                                          }
                                                                          else
                                                                          {
                                                                              if (Common.IsRT1(item.Octave))
                                                                              {
                                                                                  if (DataAdditionKind.Main == oldKind
                                                                                      || DataAdditionKind.Sub1 == oldKind
                                                                                      || DataAdditionKind.Sub2 == oldKind
                                                                                      || DataAdditionKind.Sub3 == oldKind
                                                                                      || DataAdditionKind.POA == oldKind)
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt1Text);
                                                                                      PartialOverAllFlg = false;
                                                                                  }
                                                                              }
                                                                              else if (Common.IsRT2(item.Octave))
                                                                              {
                                                                                  if (Common.IsRT1(oldKind))
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                      PartialOverAllFlg = false;
                                                                                  }
                                                                                  // OCT+1/3OCTの場合は、1/3OCTであることを追加
                                                                                  else if ((DataAdditionKind.Main == oldKind
                                                                                            || DataAdditionKind.Sub1 == oldKind
                                                                                            || DataAdditionKind.Sub2 == oldKind
                                                                                            || DataAdditionKind.Sub3 == oldKind
                                                                                            || DataAdditionKind.POA == oldKind)
                                                                                           && "Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                      PartialOverAllFlg = false;
                                                                                  }
                                                                              }
                                                                              else
                                                                              {
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  PartialOverAllFlg = false;
                                                                              }
                                                                          }
                                                                      }
                                                                      // RT1 and RT2 items clear the flag regardless of how
                                                                      // oldKind moved. An RT item that reaches this point
                                                                      // is therefore written even when no heading was
                                                                      // added for it.
                                                                      if (Common.IsRT1(item.Octave)
                                                                          || Common.IsRT2(item.Octave))
                                                                      {
                                                                          PartialOverAllFlg = false;
                                                                      }

                                                                      // While the current group is POA the flag is
                                                                      // cleared. A POA item that passes the duplicate
                                                                      // check is therefore written.
                                                                      if (DataAdditionKind.POA == oldKind)
                                                                      {
                                                                          PartialOverAllFlg = false;
                                                                      }
                                                                      // Rows here are labelled with
                                                                      // StoreMeasurementMode.Leq and carry the item in
                                                                      // Tag. Setting the flag afterwards blocks further
                                                                      // rows until one of the clearing conditions above
                                                                      // occurs.
                                                                      if (!PartialOverAllFlg)
                                                                      {
                                                                          selectKind = item.Index;
                                                                          listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(selectKind, item.Octave, StoreMeasurementMode.Leq));

                                                                          listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                          listItem.Tag = item;
                                                                          PartialOverAllFlg = true;
                                                                      }
                                                                  }
                                                              }
                                                              // The statistic case ends here. The point date/time
                                                              // rows below are not added, and the finally block
                                                              // still resumes layout.
                                                              return;
                                                          }

                                                          // ポイント情報の表示
                                                          listItem = listView.Items.Add(Resources.GraphOwner_Date);
                                                          // For a point cursor, the event date and time of the
                                                          // point's data replace the start/end rows.
                                                          listItem.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].PointData.EventDateTime));
                                                          listItem = listView.Items.Add(Resources.GraphOwner_Time);
                                                          listItem.SubItems.Add(StringAdapter.LongTimeToStringHHMMSSFFF(_CursorPointInfo[pointIndex].PointData.EventDateTime));

                                                          // This test reads the cursor's own EndDate, whereas
                                                          // the earlier statistic test read the first
                                                          // cursor's. If it holds, the point rows above are
                                                          // followed by the OctaveData items and the branch
                                                          // returns.
                                                          if (_CursorPointInfo[pointIndex].EndDate != DateTime.MinValue)
                                                          {
                                                              if (_AS60Project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                                              {
                                                                  // This Lp loop repeats the statistic-case Lp loop.
                                                                  // Filters: POA dropped when the setting is "Off",
                                                                  // and the Oct1/Oct3 selection in "Octave + 1/3
                                                                  // Octave" projects. Grouping uses separators and RT
                                                                  // headings, and every surviving item gets a row.
                                                                  foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                                  {
                                                                      if (DataAdditionKind.POA == item.Octave
                                                                          && "Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                                                      {
                                                                          continue;
                                                                      }
                                                                      // オクターブモードがオクターブ＋1/3オクターブの場合は、リストをオクターブか1/3オクターブで表示する
                                                                      if ("Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                      {
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                              && Common.IsRT1_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          else if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                                   && Common.IsRT2_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3
                                                                              && (Common.IsRT1_Oct(item.Octave) || Common.IsRT2_Oct(item.Octave)))
                                                                          {
                                                                              continue;
                                                                          }
                                                                      }
                                                                      // oldKind carries over only within one loop. It
                                                                      // starts at NoData for each Redraw call and only one
                                                                      // of these loops runs per call, so each view's first
                                                                      // group has no leading separator.
                                                                      if (item.Octave != oldKind)
                                                                      {
                                                                          if (DataAdditionKind.NoData == oldKind)
                                                                          {
                                                                              oldKind = item.Octave;
                                                                          }
                                                                          else
                                                                          {
                                                                              // Same rule as before: the RT1 heading is added only
                                                                              // after Main, Sub1, Sub2, Sub3 or POA. Any other
                                                                              // previous group leaves oldKind unchanged and adds
                                                                              // no row.
                                                                              if (Common.IsRT1(item.Octave))
                                                                              {
                                                                                  if (DataAdditionKind.Main == oldKind
                                                                                      || DataAdditionKind.Sub1 == oldKind
                                                                                      || DataAdditionKind.Sub2 == oldKind
                                                                                      || DataAdditionKind.Sub3 == oldKind
                                                                                      || DataAdditionKind.POA == oldKind)
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt1Text);
                                                                                  }
                                                                              }
                                                                              else if (Common.IsRT2(item.Octave))
                                                                              {
                                                                                  // RT2 after RT1 gets a blank row and the RT2 heading
                                                                                  // text. For a plain "Octave" project that text is
                                                                                  // "RT2 oct.".
                                                                                  if (Common.IsRT1(oldKind))
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                  }
                                                                                  // OCT+1/3OCTの場合は、1/3OCTであることを追加
                                                                                  else if ((DataAdditionKind.Main == oldKind
                                                                                            || DataAdditionKind.Sub1 == oldKind
                                                                                            || DataAdditionKind.Sub2 == oldKind
                                                                                            || DataAdditionKind.Sub3 == oldKind
                                                                                            || DataAdditionKind.POA == oldKind)
                                                                                           && "Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                                  {
                                                                                      // When the previous group was a main-side kind, RT2
                                                                                      // gets its heading only in "Octave + 1/3 Octave"
                                                                                      // projects. In other analysis modes an RT2 item
                                                                                      // after Main adds no separator.
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                  }
                                                                              }
                                                                              else
                                                                              {
                                                                                  // Any other group change inserts only a blank row.
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                              }
                                                                          }
                                                                      }

                                                                      selectKind = item.Index;
                                                                      // The label formatter is told Lp. The Tag keeps the
                                                                      // item behind the row.
                                                                      listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(selectKind, item.Octave, StoreMeasurementMode.Lp));
                                                                      listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                      listItem.Tag = item;
                                                                  }
                                                              }
                                                              else
                                                              {
                                                                  // The non-Lp loop for this case repeats the one used
                                                                  // for statistic cursors: one row per distinct Octave
                                                                  // value, with separators and RT headings.
                                                                  bool PartialOverAllFlg = false;
                                                                  List<DataAdditionKind> octaveDisplayList = new List<DataAdditionKind>();
                                                                  // Items again come from OctaveData with _SelectKind,
                                                                  // so both this path and the statistic path list the
                                                                  // same item set for a given cursor.
                                                                  foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                                  {
                                                                      if (DataAdditionKind.POA == item.Octave
                                                                          && "Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                                                      {
                                                                          continue;
                                                                      }
                                                                      // オクターブモードがオクターブ＋1/3オクターブの場合は、リストをオクターブか1/3オクターブで表示する
                                                                      if ("Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                      {
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                              && Common.IsRT1_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          else if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1
                                                                                   && Common.IsRT2_1_3(item.Octave))
                                                                          {
                                                                              continue;
                                                                          }
                                                                          if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3
                                                                              && (Common.IsRT1_Oct(item.Octave) || Common.IsRT2_Oct(item.Octave)))
                                                                          {
                                                                              continue;
                                                                          }
                                                                      }
                                                                      // Any Octave already recorded in octaveDisplayList
                                                                      // is skipped before the group logic runs.
                                                                      if (0 < octaveDisplayList.Count)
                                                                      {
                                                                          bool flag = false;
                                                                          for (int CntID = 0; CntID < octaveDisplayList.Count; CntID++)
                                                                          {
                                                                              if (octaveDisplayList[CntID] == item.Octave)
                                                                              {
                                                                                  flag = true;
                                                                                  break;
                                                                              }
                                                                          }
                                                                          if (flag)
                                                                          {
                                                                              continue;
                                                                          }
                                                                      }
                                                                      if (item.Octave != oldKind)
                                                                      {
                                                                          // The new Octave is recorded before deciding whether
                                                                          // a heading or separator is added.
                                                                          octaveDisplayList.Add(item.Octave);
                                                                          if (DataAdditionKind.NoData == oldKind)
                                                                          {
                                                                              oldKind = item.Octave;
                                                                              PartialOverAllFlg = false;
                                                                          }
                                                                          else
                                                                          {
                                                                              if (Common.IsRT1(item.Octave))
                                                                              {
                                                                                  if (DataAdditionKind.Main == oldKind
                                                                                      || DataAdditionKind.Sub1 == oldKind
                                                                                      || DataAdditionKind.Sub2 == oldKind
                                                                                      || DataAdditionKind.Sub3 == oldKind
                                                                                      || DataAdditionKind.POA == oldKind)
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt1Text);
                                                                                      PartialOverAllFlg = false;
                                                                                  }
                                                                              }
                                                                              else if (Common.IsRT2(item.Octave))
                                                                              {
                                                                                  if (Common.IsRT1(oldKind))
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                      PartialOverAllFlg = false;
                                                                                  }
                                                                                  // OCT+1/3OCTの場合は、1/3OCTであることを追加
                                                                                  else if ((DataAdditionKind.Main == oldKind
                                                                                            || DataAdditionKind.Sub1 == oldKind
                                                                                            || DataAdditionKind.Sub2 == oldKind
                                                                                            || DataAdditionKind.Sub3 == oldKind
                                                                                            || DataAdditionKind.POA == oldKind)
                                                                                           && "Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                                  {
                                                                                      oldKind = item.Octave;
                                                                                      listView.Items.Add(String.Empty);
                                                                                      listView.Items.Add(rt2Text);
                                                                                      PartialOverAllFlg = false;
                                                                                  }
                                                                              }
                                                                              else
                                                                              {
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  PartialOverAllFlg = false;
                                                                              }
                                                                          }
                                                                      }
                                                                      // RT items clear the flag so they are written even
                                                                      // when oldKind did not advance to their group.
                                                                      if (Common.IsRT1(item.Octave)
                                                                          || Common.IsRT2(item.Octave))
                                                                      {
                                                                          PartialOverAllFlg = false;
                                                                      }

                                                                      // A POA current group also clears the flag.
                                                                      if (DataAdditionKind.POA == oldKind)
                                                                      {
                                                                          PartialOverAllFlg = false;
                                                                      }
                                                                      // The write happens only while the flag is false.
                                                                      // After writing, the flag is set true and rows are
                                                                      // labelled with StoreMeasurementMode.Leq.
                                                                      if (!PartialOverAllFlg)
                                                                      {
                                                                          selectKind = item.Index;
                                                                          listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(selectKind, item.Octave, StoreMeasurementMode.Leq));

                                                                          listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                          listItem.Tag = item;
                                                                          PartialOverAllFlg = true;
                                                                      }
                                                                  }
                                                              }
                                                              // Returning here skips the time-point listing that
                                                              // follows. The finally block resumes layout.
                                                              return;
                                                          }

                                                          // Reached for a point cursor without an end date. In
                                                          // Lp mode the items come from PointData.CalcItems
                                                          // rather than OctaveData, so _SelectKind does not
                                                          // filter them here.
                                                          if (_AS60Project[graphIndex].Data.InformationData.MeasurementMode == StoreMeasurementMode.Lp)
                                                          {
                                                              // time
                                                              foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.CalcItems)
                                                              {
                                                                  // The POA drop applies to CalcItems too, keyed on
                                                                  // the same Dis_Partial_Over_All value of "Off".
                                                                  if (DataAdditionKind.POA == item.Octave
                                                                      && "Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                                                  {
                                                                      continue;
                                                                  }
                                                                  // オクターブモードがオクターブ＋1/3オクターブの場合は、リストをオクターブか1/3オクターブで表示する
                                                                  if ("Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                  {
                                                                      // The combo box filter for "Octave + 1/3 Octave"
                                                                      // projects is applied unchanged: Oct1 hides RT1 and
                                                                      // RT2 1/3-octave items, and Oct3 hides their
                                                                      // octave-band items.
                                                                      if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1 && Common.IsRT1_1_3(item.Octave))
                                                                      {
                                                                          continue;
                                                                      }
                                                                      else if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1 && Common.IsRT2_1_3(item.Octave))
                                                                      {
                                                                          continue;
                                                                      }
                                                                      if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3 && (Common.IsRT1_Oct(item.Octave) || Common.IsRT2_Oct(item.Octave)))
                                                                      {
                                                                          continue;
                                                                      }
                                                                 }
                                                                  // Group changes follow the same sequence as the
                                                                  // other Lp loops. The first item sets oldKind, and
                                                                  // later changes add a blank row plus an RT heading
                                                                  // where the RT1/RT2 conditions hold.
                                                                  if (item.Octave != oldKind)
                                                                  {
                                                                      if (DataAdditionKind.NoData == oldKind)
                                                                      {
                                                                          oldKind = item.Octave;
                                                                      }
                                                                      else
                                                                      {
                                                                          // An RT1 item after a main-side group (Main, Sub1 to
                                                                          // Sub3 or POA) starts the RT1 section.
                                                                          if (Common.IsRT1(item.Octave))
                                                                          {
                                                                              if (DataAdditionKind.Main == oldKind
                                                                                  || DataAdditionKind.Sub1 == oldKind
                                                                                  || DataAdditionKind.Sub2 == oldKind
                                                                                  || DataAdditionKind.Sub3 == oldKind
                                                                                  || DataAdditionKind.POA == oldKind)
                                                                              {
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  listView.Items.Add(rt1Text);
                                                                              }
                                                                          }
                                                                          else if (Common.IsRT2(item.Octave))
                                                                          {
                                                                              // An RT2 item after RT1 starts the RT2 section with
                                                                              // a blank row and rt2Text.
                                                                              if (Common.IsRT1(oldKind))
                                                                              {
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  listView.Items.Add(rt2Text);
                                                                              }
                                                                              // OCT+1/3OCTの場合は、1/3OCTであることを追加
                                                                              else if ((DataAdditionKind.Main == oldKind
                                                                                        || DataAdditionKind.Sub1 == oldKind
                                                                                        || DataAdditionKind.Sub2 == oldKind
                                                                                        || DataAdditionKind.Sub3 == oldKind
                                                                                        || DataAdditionKind.POA == oldKind)
                                                                                       && "Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                              {
                                                                                  // An RT2 item directly after a main-side group is
                                                                                  // headed only when the project is "Octave + 1/3
                                                                                  // Octave".
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  listView.Items.Add(rt2Text);
                                                                              }
                                                                          }
                                                                          else
                                                                          {
                                                                              // A non-RT group change gets a blank separator only.
                                                                              oldKind = item.Octave;
                                                                              listView.Items.Add(String.Empty);
                                                                          }
                                                                      }
                                                                  }
                                                                  // Every surviving CalcItems entry becomes a row
                                                                  // labelled with StoreMeasurementMode.Lp, with its
                                                                  // item stored in Tag.
                                                                  selectKind = item.Index;
                                                                  listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(selectKind, item.Octave, StoreMeasurementMode.Lp));
                                                                  listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                  listItem.Tag = item;
                                                              }
                                                          }
                                                          else
                                                          {
                                                              // For non-Lp modes the time-point case uses
                                                              // OctaveData and writes only the first item of each
                                                              // Octave group, like the other Leq-style loops.
                                                              bool PartialOverAllFlg = false;
                                                              List<DataAdditionKind> octaveDisplayList = new List<DataAdditionKind>();
                                                              // The source is the OctaveData call with
                                                              // _SelectKind, the same call used for statistic
                                                              // cursors.
                                                              foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                              {
                                                                  if (DataAdditionKind.POA == item.Octave
                                                                      && "Off" == _AS60Project[graphIndex].Data.InformationData.Dis_Partial_Over_All)
                                                                  {
                                                                      continue;
                                                                  }
                                                                  // オクターブモードがオクターブ＋1/3オクターブの場合は、リストをオクターブか1/3オクターブで表示する
                                                                  if ("Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                  {
                                                                      if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1 && Common.IsRT1_1_3(item.Octave))
                                                                      {
                                                                          continue;
                                                                      }
                                                                      else if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct1 && Common.IsRT2_1_3(item.Octave))
                                                                      {
                                                                          continue;
                                                                      }
                                                                      if (_AnalysisModeOctave[comboBoxMode.SelectedIndex] == AnalysisModeOctave.Oct3 && (Common.IsRT1_Oct(item.Octave) || Common.IsRT2_Oct(item.Octave)))
                                                                      {
                                                                          continue;
                                                                      }
                                                                  }
                                                                  // Items whose Octave is already recorded are
                                                                  // dropped. Example: with items Sub1(a), Sub1(b),
                                                                  // only a is listed.
                                                                  if (0 < octaveDisplayList.Count)
                                                                  {
                                                                      bool flag = false;
                                                                      for (int CntID = 0; CntID < octaveDisplayList.Count; CntID++)
                                                                      {
                                                                          if (octaveDisplayList[CntID] == item.Octave)
                                                                          {
                                                                              flag = true;
                                                                              break;
                                                                          }
                                                                      }
                                                                      if (flag)
                                                                      {
                                                                          continue;
                                                                      }
                                                                  }
                                                                  // The first sighting of an Octave records it and may
                                                                  // add separator or heading rows before its row.
                                                                  if (item.Octave != oldKind)
                                                                  {
                                                                      octaveDisplayList.Add(item.Octave);
                                                                      if (DataAdditionKind.NoData == oldKind)
                                                                      {
                                                                          oldKind = item.Octave;
                                                                          PartialOverAllFlg = false;
                                                                      }
                                                                      else
                                                                      {
                                                                          if (Common.IsRT1(item.Octave))
                                                                          {
                                                                              if (DataAdditionKind.Main == oldKind
                                                                                  || DataAdditionKind.Sub1 == oldKind
                                                                                  || DataAdditionKind.Sub2 == oldKind
                                                                                  || DataAdditionKind.Sub3 == oldKind
                                                                                  || DataAdditionKind.POA == oldKind)
                                                                              {
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  listView.Items.Add(rt1Text);
                                                                                  PartialOverAllFlg = false;
                                                                              }
                                                                          }
                                                                          else if (Common.IsRT2(item.Octave))
                                                                          {
                                                                              if (Common.IsRT1(oldKind))
                                                                              {
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  listView.Items.Add(rt2Text);
                                                                                  PartialOverAllFlg = false;
                                                                              }
                                                                              // OCT+1/3OCTの場合は、1/3OCTであることを追加
                                                                              else if ((DataAdditionKind.Main == oldKind
                                                                                        || DataAdditionKind.Sub1 == oldKind
                                                                                        || DataAdditionKind.Sub2 == oldKind
                                                                                        || DataAdditionKind.Sub3 == oldKind
                                                                                        || DataAdditionKind.POA == oldKind)
                                                                                       && "Octave + 1/3 Octave" == _AS60Project[graphIndex].Data.InformationData.AnalysisMode)
                                                                              {
                                                                                  oldKind = item.Octave;
                                                                                  listView.Items.Add(String.Empty);
                                                                                  listView.Items.Add(rt2Text);
                                                                                  PartialOverAllFlg = false;
                                                                              }
                                                                          }
                                                                          else
                                                                          {
                                                                              oldKind = item.Octave;
                                                                              listView.Items.Add(String.Empty);
                                                                              PartialOverAllFlg = false;
                                                                          }
                                                                      }
                                                                  }
                                                                  // RT1/RT2 items and a POA current group clear the
                                                                  // flag, so they are written as long as they passed
                                                                  // the duplicate check.
                                                                  if (Common.IsRT1(item.Octave)
                                                                      || Common.IsRT2(item.Octave))
                                                                  {
                                                                      PartialOverAllFlg = false;
                                                                  }

                                                                  if (DataAdditionKind.POA == oldKind)
                                                                  {
                                                                      PartialOverAllFlg = false;
                                                                  }
                                                                  // The row is labelled with StoreMeasurementMode.Leq
                                                                  // and tagged with its item. The flag then blocks
                                                                  // further rows until it is cleared.
                                                                  if (!PartialOverAllFlg)
                                                                  {
                                                                      selectKind = item.Index;
                                                                      listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr43RT(selectKind, item.Octave, StoreMeasurementMode.Leq));

                                                                      listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                      listItem.Tag = item;
                                                                      PartialOverAllFlg = true;
                                                                  }
                                                              }
                                                          }
                                                      }
                                                      else
                                                      {
                                                          // For all other machines the view shows only one
                                                          // half: mode is the AnalysisModeOctave chosen in
                                                          // comboBoxMode. Items in the octave list are shown
                                                          // only for Oct1, and items in the 1/3-octave list
                                                          // only for Oct3. Items in neither list are shown in
                                                          // both modes.
                                                          var mode = _AnalysisModeOctave[comboBoxMode.SelectedIndex];
                                                          ListViewItem listItem = listView.Items.Add(Resources.FormProjectInfo_GraphNo);
                                                          listItem.SubItems.Add((_CursorPointInfo[pointIndex].GraphIndex + 1).ToString()); //グラフ番号
                                                          // is10ms is passed to LongTimeToString2 for every
                                                          // time cell in this branch, so time text follows the
                                                          // project's Lp cycle setting.
                                                          var is10ms = _AS60Project[graphIndex].Data.InformationData.IsLp10msCycle();
                                                          // As in the 43RT branch, the first cursor's EndDate
                                                          // decides whether both views show statistic
                                                          // start/end rows.
                                                          if (_CursorPointInfo[0].EndDate != DateTime.MinValue)
                                                          {
                                                              //時間統計（統計開始日時＆時刻、統計終了日時＆時刻）
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcStartDate);
                                                              listItem.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].StartDate));
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcStartTime);
                                                              listItem.SubItems.Add(StringAdapter.LongTimeToString2(_CursorPointInfo[pointIndex].StartDate, is10ms));
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcEndDate);
                                                              listItem.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].EndDate));
                                                              listItem = listView.Items.Add(Resources.GraphOwner_CalcEndTime);
                                                              listItem.SubItems.Add(StringAdapter.LongTimeToString2(_CursorPointInfo[pointIndex].EndDate, is10ms));

                                                              // Statistic items come from OctaveData with
                                                              // _SelectKind. Rows here are labelled with
                                                              // StoreMeasurementMode.Leq whatever the stored
                                                              // measurement mode.
                                                              foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                              {
                                                                  // Ly and Ly2 items are not listed. The break leaves
                                                                  // only the switch, which is the whole loop body, so
                                                                  // the loop moves on to the next item.
                                                                  switch (item.Octave)
                                                                  {
                                                                      case DataAdditionKind.Ly:
                                                                      case DataAdditionKind.Ly2:
                                                                          // 表示しない
                                                                          break;
                                                                      default:
                                                                          // On SXA1RT machines the item list is restricted by
                                                                          // the sampled level kind. Other machines always use
                                                                          // the All lists, whatever _OctRange holds.
                                                                          if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                                                          {
                                                                              // SXA1RTの1秒周特特価の場合、その周波数特性とレベル種類のみに表示
                                                                              var FirstKind = _CursorPointInfo[pointIndex].PointData.FirstOctaveData();
                                                                              // The sampled kind is looked up from a text made of
                                                                              // "L" followed by AttributeFreq and then
                                                                              // AttributeTime. For attribute values X and Y the
                                                                              // lookup text is "LXY".
                                                                              var SampledKind = Common.StringToDataKind("L" + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeTime);
                                                                              // When the point's first octave kind equals the
                                                                              // sampled kind, the first item whose Index differs
                                                                              // ends the whole redraw for this view. The return
                                                                              // leaves the lambda, so later items are not listed
                                                                              // even if they match.
                                                                              if (FirstKind == SampledKind
                                                                                  && SampledKind != item.Index)
                                                                              {
                                                                                  return;
                                                                              }
                                                                              else
                                                                              {
                                                                                  // Otherwise the SXA1RT lists classify the item.
                                                                                  octave1List = AnalysisConstRT.Octave1_SXA1List;
                                                                                  octave3List = AnalysisConstRT.Octave3_SXA1List;
                                                                              }
                                                                          }
                                                                          else
                                                                          {
                                                                              octave1List = AnalysisConstRT.Octave1_AllList;
                                                                              octave3List = AnalysisConstRT.Octave3_AllList;
                                                                          }
                                                                          // octave1List is tested first, so a kind present in
                                                                          // both lists is treated as an octave item. In Oct3
                                                                          // mode such an item is skipped rather than listed as
                                                                          // 1/3 octave.
                                                                          if (octave1List.Contains(item.Octave))
                                                                          {
                                                                              if (AnalysisModeOctave.Oct1 != mode)
                                                                              {
                                                                                  continue;
                                                                              }
                                                                              // The "oct." heading row, with an empty value cell,
                                                                              // is added once before the first listed octave item.
                                                                              if (isFirstOctave1)
                                                                              {
                                                                                  isFirstOctave1 = false;
                                                                                  listItem = listView.Items.Add("oct.");
                                                                                  listItem.SubItems.Add("");
                                                                              }
                                                                          }
                                                                          else if (octave3List.Contains(item.Octave))
                                                                          {
                                                                              // Items in the 1/3-octave list are skipped unless
                                                                              // Oct3 is selected.
                                                                              if (AnalysisModeOctave.Oct3 != mode)
                                                                              {
                                                                                  continue;
                                                                              }
                                                                              // The "1/3 oct." heading is added once, before the
                                                                              // first listed 1/3-octave item.
                                                                              if (isFirstOctave3)
                                                                              {
                                                                                  isFirstOctave3 = false;
                                                                                  listItem = listView.Items.Add("1/3 oct.");
                                                                                  listItem.SubItems.Add("");
                                                                              }
                                                                          }
                                                                          selectKind = item.Index;
                                                                          // Rows in this branch use DataKindToListStr, not the
                                                                          // 43RT formatter, and no Tag is set on them.
                                                                          listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr(selectKind, item.Octave, StoreMeasurementMode.Leq));
                                                                          listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                          break;
                                                                  }
                                                              }
                                                              // The statistic view ends here without date or time
                                                              // rows for the point.
                                                              return;
                                                          }

                                                          //時刻
                                                          listItem = listView.Items.Add(Resources.GraphOwner_Date);
                                                          // For point cursors, the event date and time are
                                                          // shown, with the time formatted through the 10 ms
                                                          // flag.
                                                          listItem.SubItems.Add(StringAdapter.DateToString(_CursorPointInfo[pointIndex].PointData.EventDateTime));
                                                          listItem = listView.Items.Add(Resources.GraphOwner_Time);
                                                          listItem.SubItems.Add(StringAdapter.LongTimeToString2(_CursorPointInfo[pointIndex].PointData.EventDateTime, is10ms));

                                                          // This check reads the cursor's own EndDate. If it
                                                          // holds, OctaveData items are listed with the same
                                                          // rules as the statistic case and the branch
                                                          // returns.
                                                          if (_CursorPointInfo[pointIndex].EndDate != DateTime.MinValue)
                                                          {
                                                              foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                              {
                                                                  switch (item.Octave)
                                                                  {
                                                                      // Ly and Ly2 items are passed over without a row.
                                                                      case DataAdditionKind.Ly:
                                                                      case DataAdditionKind.Ly2:
                                                                          // 表示しない
                                                                          break;
                                                                      default:
                                                                          if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                                                          {
                                                                              // SXA1RTの1秒周特特価の場合、その周波数特性とレベル種類のみに表示
                                                                              var FirstKind = _CursorPointInfo[pointIndex].PointData.FirstOctaveData();
                                                                              var SampledKind = Common.StringToDataKind("L" + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeTime);
                                                                              if (FirstKind == SampledKind
                                                                                  && SampledKind != item.Index)
                                                                              {
                                                                                  // This return ends the lambda. The finally block
                                                                                  // resumes layout, and the other view is still drawn
                                                                                  // by its own call.
                                                                                  return;
                                                                              }
                                                                              else
                                                                              {
                                                                                  octave1List = AnalysisConstRT.Octave1_SXA1List;
                                                                                  octave3List = AnalysisConstRT.Octave3_SXA1List;
                                                                              }
                                                                          }
                                                                          else
                                                                          {
                                                                              octave1List = AnalysisConstRT.Octave1_AllList;
                                                                              octave3List = AnalysisConstRT.Octave3_AllList;
                                                                          }
                                                                          // Octave-list items need Oct1, 1/3-octave-list items
                                                                          // need Oct3, and other items are listed in either
                                                                          // mode.
                                                                          if (octave1List.Contains(item.Octave))
                                                                          {
                                                                              if (AnalysisModeOctave.Oct1 != mode)
                                                                              {
                                                                                  continue;
                                                                              }
                                                                              if (isFirstOctave1)
                                                                              {
                                                                                  // The heading flag is shared with the statistic
                                                                                  // loop, but only one of the two loops runs per call,
                                                                                  // so the heading appears once.
                                                                                  isFirstOctave1 = false;
                                                                                  listItem = listView.Items.Add("oct.");
                                                                                  listItem.SubItems.Add("");
                                                                              }
                                                                          }
                                                                          else if (octave3List.Contains(item.Octave))
                                                                          {
                                                                              if (AnalysisModeOctave.Oct3 != mode)
                                                                              {
                                                                                  continue;
                                                                              }
                                                                              if (isFirstOctave3)
                                                                              {
                                                                                  isFirstOctave3 = false;
                                                                                  listItem = listView.Items.Add("1/3 oct.");
                                                                                  listItem.SubItems.Add("");
                                                                              }
                                                                          }
                                                                          // The row label comes from Index and Octave with Leq
                                                                          // formatting.
                                                                          selectKind = item.Index;
                                                                          listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr(selectKind, item.Octave, StoreMeasurementMode.Leq));
                                                                          listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                          break;
                                                                  }
                                                              }
                                                              return;
                                                          }

                                                          // Reached for a point cursor with no end date. In Lp
                                                          // mode CalcItems are listed, and in Leq mode
                                                          // OctaveData items are listed. For any other
                                                          // measurement mode no value rows follow the date and
                                                          // time.
                                                          switch (_AS60Project[graphIndex].Data.InformationData.MeasurementMode)
                                                          {
                                                              case StoreMeasurementMode.Lp:
                                                                  // Lp rows come from CalcItems, so _SelectKind does
                                                                  // not narrow them here.
                                                                  foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.CalcItems)
                                                                  {
                                                                      switch (item.Octave)
                                                                      {
                                                                          // Main items whose Index is in
                                                                          // StringAdapterDataKind.NX42MainKind are skipped.
                                                                          // Other Main items continue to the checks below.
                                                                          case DataAdditionKind.Main:
                                                                              if (StringAdapterDataKind.NX42MainKind.Contains(item.Index))
                                                                              {
                                                                                  continue;
                                                                              }
                                                                              break;
                                                                          // Ly and Ly2 are skipped with continue. Inside a
                                                                          // switch that lies within a foreach, continue moves
                                                                          // straight to the next item.
                                                                          case DataAdditionKind.Ly:
                                                                          case DataAdditionKind.Ly2:
                                                                              // 表示しない
                                                                              continue;
                                                                      }
                                                                      // SXA1RT applies the sampled-kind restriction here
                                                                      // too.
                                                                      if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                                                      {
                                                                          // SXA1RTの1秒周特特価の場合、その周波数特性とレベル種類のみに表示
                                                                          var FirstKind = _CursorPointInfo[pointIndex].PointData.FirstOctaveData();
                                                                          var SampledKind = Common.StringToDataKind("L" + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeFreq + _AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.AttributeTime);
                                                                          if (FirstKind == SampledKind
                                                                              && SampledKind != item.Index)
                                                                          {
                                                                              // This break sits after the switch, so it exits the
                                                                              // foreach itself. The first mismatching item stops
                                                                              // the listing, and the outer break then ends the
                                                                              // switch.
                                                                              break;
                                                                          }
                                                                          else
                                                                          {
                                                                              // Matching or unrestricted items are classified with
                                                                              // the SXA1RT lists. Other machines use the All
                                                                              // lists.
                                                                              octave1List = AnalysisConstRT.Octave1_SXA1List;
                                                                              octave3List = AnalysisConstRT.Octave3_SXA1List;
                                                                          }
                                                                      }
                                                                      else
                                                                      {
                                                                          octave1List = AnalysisConstRT.Octave1_AllList;
                                                                          octave3List = AnalysisConstRT.Octave3_AllList;
                                                                      }
                                                                      // The Oct1/Oct3 selection hides the half not chosen,
                                                                      // with a one-time heading for the half that is
                                                                      // shown.
                                                                      if (octave1List.Contains(item.Octave))
                                                                      {
                                                                          if (AnalysisModeOctave.Oct1 != mode)
                                                                          {
                                                                              continue;
                                                                          }
                                                                          if (isFirstOctave1)
                                                                          {
                                                                              isFirstOctave1 = false;
                                                                              listItem = listView.Items.Add("oct.");
                                                                              listItem.SubItems.Add("");
                                                                          }
                                                                      }
                                                                      else if (octave3List.Contains(item.Octave))
                                                                      {
                                                                          if (AnalysisModeOctave.Oct3 != mode)
                                                                          {
                                                                              continue;
                                                                          }
                                                                          if (isFirstOctave3)
                                                                          {
                                                                              isFirstOctave3 = false;
                                                                              listItem = listView.Items.Add("1/3 oct.");
                                                                              listItem.SubItems.Add("");
                                                                          }
                                                                      }
                                                                      selectKind = item.Index;
                                                                      // Rows here are labelled with
                                                                      // StoreMeasurementMode.Lp, the only Lp-labelled rows
                                                                      // in the non-43RT branch.
                                                                      listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr(selectKind, item.Octave, StoreMeasurementMode.Lp));
                                                                      listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                  }
                                                                  break;
                                                              case StoreMeasurementMode.Leq:
                                                                  // Leq point rows come from OctaveData with
                                                                  // _SelectKind. No NX42MainKind or sampled-kind
                                                                  // filtering is done in this case.
                                                                  foreach (AS60ConversionItems item in _CursorPointInfo[pointIndex].PointData.OctaveData(_AS60Project[graphIndex].Data.InformationData, _SelectKind, false))
                                                                  {
                                                                      switch (item.Octave)
                                                                      {
                                                                          case DataAdditionKind.Ly:
                                                                          case DataAdditionKind.Ly2:
                                                                              // 表示しない
                                                                              continue;
                                                                      }
                                                                      // SXA1RT still switches to its own lists, but
                                                                      // without the first-kind test used in the Lp case.
                                                                      if (_AS60Project[_CursorPointInfo[0].GraphIndex].Data.InformationData.MachineName == MachineType.SXA1RT)
                                                                      {
                                                                          octave1List = AnalysisConstRT.Octave1_SXA1List;
                                                                          octave3List = AnalysisConstRT.Octave3_SXA1List;
                                                                      }
                                                                      else
                                                                      {
                                                                          octave1List = AnalysisConstRT.Octave1_AllList;
                                                                          octave3List = AnalysisConstRT.Octave3_AllList;
                                                                      }
                                                                      // Items in the octave list appear only in Oct1 mode
                                                                      // and items in the 1/3-octave list only in Oct3
                                                                      // mode. The first shown item of each half is
                                                                      // preceded by its heading.
                                                                      if (octave1List.Contains(item.Octave))
                                                                      {
                                                                          if (AnalysisModeOctave.Oct1 != mode)
                                                                          {
                                                                              continue;
                                                                          }
                                                                          if (isFirstOctave1)
                                                                          {
                                                                              isFirstOctave1 = false;
                                                                              listItem = listView.Items.Add("oct.");
                                                                              listItem.SubItems.Add("");
                                                                          }
                                                                      }
                                                                      else if (octave3List.Contains(item.Octave))
                                                                      {
                                                                          if (AnalysisModeOctave.Oct3 != mode)
                                                                          {
                                                                              continue;
                                                                          }
                                                                          if (isFirstOctave3)
                                                                          {
                                                                              isFirstOctave3 = false;
                                                                              listItem = listView.Items.Add("1/3 oct.");
                                                                              listItem.SubItems.Add("");
                                                                          }
                                                                      }
                                                                      selectKind = item.Index;
                                                                      // Leq rows are labelled with
                                                                      // StoreMeasurementMode.Leq and formatted by
                                                                      // MeasDataToString.
                                                                      listItem = listView.Items.Add(StringAdapterDataKind.DataKindToListStr(selectKind, item.Octave, StoreMeasurementMode.Leq));
                                                                      listItem.SubItems.Add(StringAdapter.MeasDataToString(item.Value));
                                                                  }
                                                                  break;
                                                          }
                                                      }
                                                  }
                                                  catch
                                                  {
                                                  }
                                                  finally
                                                  {
                                                      // ResumeLayout runs after normal completion, after
                                                      // every early return and after any exception
                                                      // absorbed by the empty catch. A view that failed
                                                      // partway keeps the rows added before the failure.
                                                      listView.ResumeLayout();
                                                  }
                                              };

            // The first list view shows the first cursor and the second shows the second. The
            // calls run in this order, and each clears and refills only its own view.
            Redraw(listViewCursorPoint1, 0);
            Redraw(listViewCursorPoint2, 1);
        }
    }
}
