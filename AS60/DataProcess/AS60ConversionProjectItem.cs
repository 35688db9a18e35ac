/*
 * Holds one project item's settings for converting stored measurement data: the loaded measurement
 * data, the analysis conditions (ProjectAnalysis), the report conditions (ProjectReport), file
 * names and folder flags. After the measurement data has been loaded into Data, ProjectItemSetting
 * picks a setup routine from the instrument's MachineName. Each routine copies the measurement
 * start and end into the review and report date ranges, marks in Analysis.CalcItem which data
 * items are analysed, and appends entries to Report.ReportDisplay that give the values a report
 * lists and their order. Helper methods turn attribute strings, the first ST-mode item or
 * vibration channels into report kinds and CalcItem positions. SaveToFile writes the data records
 * to a .dat file and keeps its base name.
 */
#region インポート
using System;
using System.Collections.Generic;
using System.Linq;
#endregion
namespace Drameza.ELVERIX.AS60.DataProcess
{
#region クラス定義

	/// <summary>
	/// <para>クラス名     : AS60ConversionProjectItem</para>
	/// <para>概  要       : 解析条件クラス</para>
	/// <para>作  成  日   : 2016.08.22</para>
	/// </summary>
	public class AS60ConversionProjectItem
	{
		#region 変数(private)
		/// <summary>
		/// コピーしてきたデータのインデックス
		/// </summary>
		private int _CopyIndex;

		/// <summary>
		/// テンポラリフォルダの使用フラグ
		/// </summary>
		private bool _TemporaryFolder;

		/// <summary>
		/// テンポラリフォルダの使用フラグ
		/// </summary>
		private bool _WaveTemporaryFolder;

		/// <summary>
		/// Base name of the stored data file, without the ".dat" extension that SaveToFile appends.
		/// CurrentStoreDataFileName puts the current data folder prefix in front of it.
		/// </summary>
		private string _StoreDataFileName;
		/// <summary>
		/// Name of the data information file. In this class it is changed only through its property
		/// and Assign.
		/// </summary>
		private string _StoreDataInfoFileName;

		/// <summary>
		/// 解析条件クラスクラス
		/// </summary>
		private ProjectAnalysis _Analysis;

		/// <summary>
		/// レポート条件クラス
		/// </summary>
		private ProjectReport _Report;

		/// <summary>
		/// AS60コンバージョンデータ
		/// </summary>
		private AS60ConversionData _AS60Data = new AS60ConversionData();

		/// <summary>
		/// アプリケーションの種類
		/// </summary>
		private ApplicationType _ApplicationType;

		/// <summary>
		/// 計測時間が10秒未満の計測器対応(v1.4.5 Add recalc_flag)
		/// </summary>
		/// <remarks>スライダーの最小幅を決める変数</remarks>
		private double _MinimumRange;

		#endregion

		#region コンストラクタ/デストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AS60ConversionProjectItem()
		{
			// Field initialisers run before this body, so _AS60Data already exists here. Init sets
			// every other field except _ApplicationType, which keeps its enum default until the
			// property is set.
			Init();
		}
		#endregion

		#region 公開メソッド

		/// <summary>
		/// クラスの初期化
		/// </summary>
		private void Init()
		{
			// -1 marks an item that was not copied from other data. Assign overwrites it with the
			// source's index.
			_CopyIndex = -1;
			// False makes CurrentDataFolderName return the DATA prefix rather than TEMP.
			_TemporaryFolder = false;
			// Only stored, copied by Assign and exposed. Nothing in this class reads it.
			_WaveTemporaryFolder = true;
			_StoreDataFileName = "";
			_StoreDataInfoFileName = "";
			// New, empty condition objects. The setup routines fill them later, and Assign copies
			// into these same instances.
			_Analysis = new ProjectAnalysis();
			_Report = new ProjectReport();
            // 10000 / 1000 is integer division, giving 10, which is stored as 10.0 seconds. The
            // MinimumRange getter returns this value when the sampling cycle is 10000 or more, or
            // when reading the cycle throws.
            _MinimumRange = 10000 / 1000;     // msをsに変換
		}

		/// <summary>
		/// クラスのコピー
		/// </summary>
		/// <param name="source"></param>
		public void Assign(AS60ConversionProjectItem source)
		{
			// The source must not be null, since its properties are read directly.
			// _ApplicationType and _MinimumRange are not copied, so the target keeps its own
			// values for both.
			_CopyIndex = source.CopyIndex;
			_TemporaryFolder = source.TemporaryFolder;
			_WaveTemporaryFolder = source.WaveTemporaryFolder;
			_StoreDataFileName = source.StoreDataFileName;
			_StoreDataInfoFileName = source.StoreDataInfoFileName;
			// Copies into this item's existing Analysis, Report and Data objects through their own
			// Assign methods, so this item keeps its references and does not share the source's
			// objects.
			_Analysis.Assign(source.Analysis);
			_Report.Assign(source.Report);
			_AS60Data.Assign(source.Data);
		}


		/// <summary>
		/// 計測体制を確認し、プロジェクトアイテムの設定を呼び出す。
		/// </summary>
		/// <param name="apptype">使用アプリケーション</param>
		public void ProjectItemSetting(ApplicationType apptype)
		{
			// Machine type decides the setup routine. The tests run in order, and any machine not
			// matched by them falls through to the sound-level routine. InformationData must
			// already be loaded, because every routine reads its dates, items and mode.
			if (_AS60Data.InformationData.MachineName == MachineType.VM53A
				|| _AS60Data.InformationData.MachineName == MachineType.VM53PA1)
			{
				// The VM-53 family uses the plain vibration setup, which takes no application type
				// and always indexes CalcItem by item position.
				ProjectItemVibrationSetting();
			}
			else if (_AS60Data.InformationData.MachineName == MachineType.VM55)
			{
				// Only the VM-55 path uses the application type, to choose how CalcItem positions
				// are computed. VM-57 delegates to the same routine.
				ProjectItemVM55Setting(apptype);
			}
			else if (_AS60Data.InformationData.MachineName == MachineType.VM57)
			{
				ProjectItemVM57Setting(apptype);
			}
			else if(_AS60Data.InformationData.MachineName == MachineType.VX55RT)
			{
				// VX-55RT and VX-57RT share one routine. That routine always computes the CalcItem
				// position from the channel list, whatever the application type.
				ProjectItemVX55RTSetting(apptype);
			}
            else if (_AS60Data.InformationData.MachineName == MachineType.VX57RT)
            {
                ProjectItemVX57RTSetting(apptype);
            }
            else if (Common.IsNL43Series(_AS60Data.InformationData.MachineName))
            {
                // NL-43 series is tested before the NX-43/RT-63 check, so a machine that satisfied
                // both would take the NL-43 routine.
                ProjectItemNL43Setting(apptype);
            }
            else if (Common.IsNX43RT63RT(_AS60Data.InformationData.MachineName))
            {
                ProjectItemNX4363RTSetting(apptype);
            }
            else
			{
				// Sound level meters and every other machine type end here, including the DA-40
				// viewer and NX-42/62 types, which the sound routine handles in its own branches.
				ProjectItemSoundSetting();
			}
		}

		/// <summary>
		/// VM用のプロジェクトアイテム設定
		/// </summary>
		public void ProjectItemVibrationSetting()
		{
			// The review range and the selected review range both start as the full measured span.
			_Analysis.ReviewStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewEndDate = _AS60Data.InformationData.EndDate;
			_Analysis.ReviewSelectStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewSelectEndDate = _AS60Data.InformationData.EndDate;
			// Daily start and end are both the midnight of the first measurement day, so the daily
			// report initially covers one day. The period report covers the whole measurement.
			_Report.DailyStartDate = _AS60Data.InformationData.StartDate.Date;
			_Report.DailyEndDate = _AS60Data.InformationData.StartDate.Date;
			_Report.PeriodStartDate = _AS60Data.InformationData.StartDate;
			_Report.PeriodEndDate = _AS60Data.InformationData.EndDate;

			//解析条件の設定
			_Analysis.CalcItem.Init(_AS60Data.InformationData.DataItem.Count);

			DataAdditionKind blFirstAddition = _AS60Data.CalcFirstAddtion;
			// CalcItem positions match DataItem positions one to one here. The loop ends at the
			// first NoData item, so later items keep whatever Init left.
			for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
			{
				if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
				{
					break;
				}
				else
				{
					// In Leq storage only Leq, Lmax, LN2 and the vibration data type set in the
					// analysis configuration are analysed. In any other mode every item before the
					// first NoData is analysed.
					if (_AS60Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
					{
						if (_AS60Data.InformationData.DataItem[i].Index == DataKind.Leq
							|| _AS60Data.InformationData.DataItem[i].Index == DataKind.Lmax
							|| _AS60Data.InformationData.DataItem[i].Index == DataKind.LN2
							|| _AS60Data.InformationData.DataItem[i].Index == AS60Config.Instance().AnalysisConfig.VibrationDataType)
						{
							_Analysis.CalcItem[i] = true;
						}
					}
					else
					{
						_Analysis.CalcItem[i] = true;
					}
				}
			}

			// Fixed report layout for vibration: eight statistics, each with no octave or channel,
			// with DataOrder 0 to 7 in this array's order.
			DataKind[] dataIndex =
			{
									DataKind.Leq,
									DataKind.Lmax,
									DataKind.Lmin,
									DataKind.LN1,
									DataKind.LN2,
									DataKind.LN3,
									DataKind.LN4,
									DataKind.LN5
								};
			// Entries are appended and the list is not cleared first, so calling a setup routine
			// twice on the same item adds the layout twice.
			for (int i = 0; i < dataIndex.Length; i++)
			{
				ReportDisplayItem list = new ReportDisplayItem();
				list.DataIndex = dataIndex[i];
				list.OctaveIndex = DataAdditionKind.NoData;
				list.DataOrder = i;
				list.DataValid = true;
				_Report.ReportDisplay.Add(list);
			}
		}

		/// <summary>
		/// VM-55の設定
		/// </summary>
		/// <param name="_ApplicationType">使用アプリケーション</param>
		public void ProjectItemVM55Setting(ApplicationType _ApplicationType)
		{
			// Same date setup as the other routines: full span for review, first day only for the
			// daily report.
			_Analysis.ReviewStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewEndDate = _AS60Data.InformationData.EndDate;
			_Analysis.ReviewSelectStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewSelectEndDate = _AS60Data.InformationData.EndDate;
			_Report.DailyStartDate = _AS60Data.InformationData.StartDate.Date;
			_Report.DailyEndDate = _AS60Data.InformationData.StartDate.Date;
			_Report.PeriodStartDate = _AS60Data.InformationData.StartDate;
			_Report.PeriodEndDate = _AS60Data.InformationData.EndDate;

			//解析条件の設定
			_Analysis.CalcItem.Init(_AS60Data.InformationData.DataItem.Count);

			DataAdditionKind blFirstAddition = _AS60Data.CalcFirstAddtion;
			//数値データ以外FALSE
			for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
			{
				// NoData items are skipped here, unlike the VM-53 routine, which stops at the
				// first one. Later items are still examined.
				if (_AS60Data.InformationData.DataItem[i].Index != DataKind.NoData)
				{
					bool blLvLvaData = false; //VM-55ではLvかLvaのどちらか一方の設定になる
					// The analysis configuration picks one family of axes. "Lv" keeps the
					// Lvx/Lvy/Lvz channels; any other value keeps the Lvax/Lvay/Lvaz channels.
					// Items on channels outside the chosen family stay unflagged.
					if (AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
					{
						switch (_AS60Data.InformationData.DataItem[i].Octave)
						{
							case DataAdditionKind.Lvx:
							case DataAdditionKind.Lvy:
							case DataAdditionKind.Lvz:
								blLvLvaData = true;
								break;
						}
					}
					else
					{
						switch (_AS60Data.InformationData.DataItem[i].Octave)
						{
							case DataAdditionKind.Lvax:
							case DataAdditionKind.Lvay:
							case DataAdditionKind.Lvaz:
								blLvLvaData = true;
								break;
						}
					}
					// Only items on the chosen axis family get a CalcItem flag.
					if (blLvLvaData)
					{
						// For the Report application, CalcItem is indexed by the item's position
						// in the channel by statistic combination list built by
						// GetAnalysisDataIdx, not by its position in DataItem. Other applications
						// use the DataItem position i.
						int iIdx = 0;
						//アプリケーションによってインデックスの方法が異なる
						if (_ApplicationType == Drameza.ELVERIX.AS60.ApplicationType.Report)
						{
							//リプレポートの場合
							iIdx = GetAnalysisDataIdx(_AS60Data.InformationData.DataItem[i].Index, _AS60Data.InformationData.DataItem[i].Octave, _AS60Data.InformationData);
						}
						else
						{
							//リプレポート以外の場合
							iIdx = i;
						}

						// In Leq storage the flagged statistics are Leq, Lmax, LN2 and the
						// configured vibration data type. In other modes only items whose kind is
						// Lv are flagged.
						if (_AS60Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
						{
							//保存されているレベルが何かによって確認する。
							if (_AS60Data.InformationData.DataItem[i].Index == DataKind.Leq
							    || _AS60Data.InformationData.DataItem[i].Index == DataKind.Lmax
							    || _AS60Data.InformationData.DataItem[i].Index == DataKind.LN2
							    || _AS60Data.InformationData.DataItem[i].Index == AS60Config.Instance().AnalysisConfig.VibrationDataType)
							{
								_Analysis.CalcItem[iIdx] = true;
							}
						}
						else if (_AS60Data.InformationData.DataItem[i].Index == DataKind.Lv)
						{
							// In Lp-type storage the single Lv level per axis is the analysed
							// value.
							_Analysis.CalcItem[iIdx] = true;
						}
					}
				}
			}

			// The report layout is the same fixed eight statistics as the VM-53 routine, each with
			// no channel.
			DataKind[] dataIndex =
								{
									DataKind.Leq,
									DataKind.Lmax,
									DataKind.Lmin,
									DataKind.LN1,
									DataKind.LN2,
									DataKind.LN3,
									DataKind.LN4,
									DataKind.LN5
								};
			for (int i = 0; i < dataIndex.Length; i++)
			{
				ReportDisplayItem list = new ReportDisplayItem();
				list.DataIndex = dataIndex[i];
				list.OctaveIndex = DataAdditionKind.NoData;
				list.DataOrder = i;
				list.DataValid = true;
				_Report.ReportDisplay.Add(list);
			}
		}

		/// <summary>
		/// VM-57の設定
		/// </summary>
		/// <param name="_ApplicationType">使用アプリケーション</param>
		public void ProjectItemVM57Setting(ApplicationType _ApplicationType)
		{
			// VM-57 items are set up exactly like VM-55 items, including the application-type
			// dependent indexing.
			ProjectItemVM55Setting(_ApplicationType);
		}

		/// <summary>
		/// VX-55RTの設定
		/// </summary>
		/// <param name="_ApplicationType">使用アプリケーション</param>
		public void ProjectItemVX55RTSetting(ApplicationType _ApplicationType)
		{
			// Body mirrors ProjectItemVM55Setting. The difference is the CalcItem position, which
			// here always comes from GetAnalysisDataIdxVX55RT.
			_Analysis.ReviewStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewEndDate = _AS60Data.InformationData.EndDate;
			_Analysis.ReviewSelectStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewSelectEndDate = _AS60Data.InformationData.EndDate;
			_Report.DailyStartDate = _AS60Data.InformationData.StartDate.Date;
			_Report.DailyEndDate = _AS60Data.InformationData.StartDate.Date;
			_Report.PeriodStartDate = _AS60Data.InformationData.StartDate;
			_Report.PeriodEndDate = _AS60Data.InformationData.EndDate;
			
			// 解析条件の設定
			_Analysis.CalcItem.Init(_AS60Data.InformationData.DataItem.Count);
			
			DataAdditionKind blFirstAddition = _AS60Data.CalcFirstAddtion;
			// 数値データ以外FALSE
			for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
			{
				// NoData items are skipped rather than ending the loop.
				if (_AS60Data.InformationData.DataItem[i].Index != DataKind.NoData)
				{
					bool blLvLvaData = false; //VX-55RT ではLvかLvaのどちらか一方の設定になる
					// Same axis family choice as VM-55: "Lv" in the analysis configuration keeps
					// the Lv axes, any other value keeps the Lva axes.
					if (AS60Config.Instance().AnalysisConfig.VibrationLvLva == "Lv")
					{
						switch (_AS60Data.InformationData.DataItem[i].Octave)
						{
							case DataAdditionKind.Lvx:
							case DataAdditionKind.Lvy:
							case DataAdditionKind.Lvz:
								blLvLvaData = true;
								break;
						}
					}
					else
					{
						switch (_AS60Data.InformationData.DataItem[i].Octave)
						{
							case DataAdditionKind.Lvax:
							case DataAdditionKind.Lvay:
							case DataAdditionKind.Lvaz:
								blLvLvaData = true;
								break;
						}
					}
					// Only the chosen axes are flagged. Third-octave band channels are not in the
					// switch above, so they never set a flag here even though the position lookup
					// knows them.
					if (blLvLvaData)
					{
						// Position is found from the item's channel (Octave) alone, in the list of
						// channels for the configured VM channel. Two items on the same channel
						// therefore map to the same CalcItem entry.
						int iIdx = GetAnalysisDataIdxVX55RT(_AS60Data.InformationData.DataItem[i].Index, _AS60Data.InformationData.DataItem[i].Octave, _AS60Data.InformationData);

						// Leq storage flags Leq, Lmax, LN2 and the configured vibration type.
						// Other modes flag only Lv.
						if (_AS60Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
						{
							//保存されているレベルが何かによって確認する。
							if (_AS60Data.InformationData.DataItem[i].Index == DataKind.Leq
								|| _AS60Data.InformationData.DataItem[i].Index == DataKind.Lmax
								|| _AS60Data.InformationData.DataItem[i].Index == DataKind.LN2
								|| _AS60Data.InformationData.DataItem[i].Index == AS60Config.Instance().AnalysisConfig.VibrationDataType)
							{
								_Analysis.CalcItem[iIdx] = true;
							}
						}
						else if (_AS60Data.InformationData.DataItem[i].Index == DataKind.Lv)
						{
							_Analysis.CalcItem[iIdx] = true;
						}
					}
				}
			}

			// Fixed eight-statistic report layout with no channel, as for the other vibration
			// meters.
			DataKind[] dataIndex =
								{
									DataKind.Leq,
									DataKind.Lmax,
									DataKind.Lmin,
									DataKind.LN1,
									DataKind.LN2,
									DataKind.LN3,
									DataKind.LN4,
									DataKind.LN5
								};
			for (int i = 0; i < dataIndex.Length; i++)
			{
				ReportDisplayItem list = new ReportDisplayItem();
				list.DataIndex = dataIndex[i];
				list.OctaveIndex = DataAdditionKind.NoData;
				list.DataOrder = i;
				list.DataValid = true;
				_Report.ReportDisplay.Add(list);
			}
		}

		/// <summary>
		/// VX-57RTの設定
		/// </summary>
		/// <param name="_ApplicationType">使用アプリケーション</param>
		public void ProjectItemVX57RTSetting(ApplicationType _ApplicationType)
		{
			// VX-57RT reuses the VX-55RT setup unchanged.
			ProjectItemVX55RTSetting(_ApplicationType);
		}

        /// <summary>
        /// NL43シリーズの設定
        /// </summary>
        /// <param name="_ApplicationType">使用アプリケーション</param>
        public void ProjectItemNL43Setting(ApplicationType _ApplicationType)
        {
            // Date setup shared with the other routines: whole span for review and period, first
            // day for the daily report.
            _Analysis.ReviewStartDate = _AS60Data.InformationData.StartDate;
            _Analysis.ReviewEndDate = _AS60Data.InformationData.EndDate;
            _Analysis.ReviewSelectStartDate = _AS60Data.InformationData.StartDate;
            _Analysis.ReviewSelectEndDate = _AS60Data.InformationData.EndDate;
            _Report.DailyStartDate = _AS60Data.InformationData.StartDate.Date;
            _Report.DailyEndDate = _AS60Data.InformationData.StartDate.Date;
            _Report.PeriodStartDate = _AS60Data.InformationData.StartDate;
            _Report.PeriodEndDate = _AS60Data.InformationData.EndDate;

            // 解析条件の設定
            _Analysis.CalcItem.Init(_AS60Data.InformationData.DataItem.Count);
            // In Leq storage the report list is built from the stored items themselves. The method
            // then returns, so the attribute-based report section at the end runs only for non-Leq
            // storage.
            if (_AS60Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq) // (MODE=LEQ)
            {
                // Report表示の情報を取り込む処理
                int rptItemCnt = 0; // レポート表示項目数

                // CalcItem is indexed by DataItem position throughout this routine.
                for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
                {
                    // The first NoData item ends the whole method, not just the loop.
                    if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
                    {
                        return;
                    }
                    else
                    {
                        // Items on channels that IsSoundChannelValid rejects, and moving-Leq
                        // kinds, are neither listed nor given a CalcItem value, so they keep what
                        // Init left.
                        if (_AS60Data.InformationData.IsSoundChannelValid(_AS60Data.InformationData.DataItem[i].Octave)
                            && (_AS60Data.InformationData.DataItem[i].Index != DataKind.LAeq_mov) && (_AS60Data.InformationData.DataItem[i].Index != DataKind.LCeq_mov)
                            && (_AS60Data.InformationData.DataItem[i].Index != DataKind.LZeq_mov) && (_AS60Data.InformationData.DataItem[i].Index != DataKind.LGeq_mov))
                        {
                            // Report表示のインスタンスを作成
                            ReportDisplayItem reportitem = new ReportDisplayItem();

                            //インデックスの取得
                            reportitem.DataIndex = _AS60Data.InformationData.DataItem[i].Index;
                            // The report entry keeps both the value kind and the channel, so the
                            // same kind on Main and on a sub channel gives two entries.
                            reportitem.OctaveIndex = _AS60Data.InformationData.DataItem[i].Octave;
                            // rptItemCnt counts only listed items, so DataOrder stays consecutive
                            // from 0 even when items are skipped. For example, with a moving-Leq
                            // item at position 1, items 0 and 2 get orders 0 and 1.
                            reportitem.DataOrder = rptItemCnt++;
                            reportitem.DataValid = true;

                            // Report表示のリストに追加
                            _Report.ReportDisplay.Add(reportitem);

                            // 解析を実施するか
                            if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LAeq) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LCeq) ||
                                (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZeq) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LGeq))
                            {
                                // Equivalent levels for every frequency weighting are analysed.
                                // The chain below tests ranges and single kinds in turn; a listed
                                // item that matches none of them is explicitly set to false.
                                _Analysis.CalcItem[i] = true;
                            }
                            else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LAeq_1s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LCeq_1s) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZeq_1s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LGeq_1s))
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                                    // Lavg計算追加
                            else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.Lavg_A) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.Lavg_G))
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                                    //2012.08.21 Ver2.5.0 Lmax→Maxに変更 START
                                    // Max計算追加
                            else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.LAFmax) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LGImax))
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                                    //2012.08.21 END
                            else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.LApeak) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LGpeak))
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                            else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.LAeqmax) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LGeqmax))
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                            else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.Lmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LFmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LSmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LA1msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LA630msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC1msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC630msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG630msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ630msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.L1msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.L10msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.L630msmax))
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                            else if (_AS60Data.InformationData.DataItem[i].Index == DataKind.LN1) //N用
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                            else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LA35msmax) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC35msmax) ||
                                     (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ35msmax) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG35msmax))
                            {
                                _Analysis.CalcItem[i] = true;
                            }
                            else
                            {
                                // Listed but not analysed, for example percentile kinds other than
                                // LN1 and time-averaged tm5 kinds.
                                _Analysis.CalcItem[i] = false;
                            }
                        }
                    }
                }
                // Ends the Leq case here, so the attribute-based report section below is never
                // reached in Leq storage.
                return;
            }
            else // (_AS60Data.InformationData.MeasurementMode != "Leq")
            {
                // 実効値レベルの処理
                for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
                {
                    // This relies on the declaration order of DataKind: every kind declared up to
                    // and including LAE counts as a power value and is analysed. The range tests
                    // below (Lavg_A..Lavg_G, LAFmax..LGImax) rely on the same order, so reordering
                    // the enum changes which kinds are analysed.
                    if (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LAE) //パワー値は解析
                    {
                        _Analysis.CalcItem[i] = true;
                    }
                    else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LAeq_1s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LCeq_1s) ||
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZeq_1s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LGeq_1s))
                    {
                        _Analysis.CalcItem[i] = true;
                    }
                            // Lavg計算追加
                    else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.Lavg_A) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.Lavg_G))
                    {
                        _Analysis.CalcItem[i] = true;
                    }
                            //2012.08.21 Ver2.5.0 Lmax→Maxに変更 START
                            // Max計算追加
                    else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.LAFmax) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LGImax))
                    {
                        _Analysis.CalcItem[i] = true;
                    }
                            //2012.08.21 END
                    else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LF) ||
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LS))
                    {
                        _Analysis.CalcItem[i] = true;
                    }
                    else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LA10s) || // 10秒
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC10s) ||
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ10s) ||
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG10s))
                    {
                        _Analysis.CalcItem[i] = true;
                    }
                            //Add 2013.01.29 DaiDrameza35ms カテゴリーが35ms毎の場合
                    else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LA35ms) ||
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC35ms) ||
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ35ms) ||
                             (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG35ms))
                    {
                        _Analysis.CalcItem[i] = true;
                    }
                    else
                    {
                        // Only an item that reaches this last branch ends the loop at NoData;
                        // items after it keep what Init left.
                        if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
                        {
                            break;
                        }
                        // Kinds not matched by any rule above are explicitly marked as not
                        // analysed.
                        _Analysis.CalcItem[i] = false;
                    }
                }
            }

            // レポートデータの取得
            if ((_AS60Data.InformationData.AttributeFreq != "") || (_AS60Data.InformationData.AttributeTime != ""))
            {
                // Runs only for non-Leq storage with at least one attribute string set. With both
                // AttributeFreq and AttributeTime empty the report list stays as the earlier
                // routines left it.
                int iReportIdx = 0;
                // Channels are scanned in this order, and every valid one adds its report kinds in
                // turn.
                DataAdditionKind[] dataIndex =
                                    {
                                        DataAdditionKind.Main,      // 聴感補正付
                                        DataAdditionKind.Sub1,      // 聴感補正なし
                                        DataAdditionKind.Sub2,
                                        DataAdditionKind.Sub3
                                    };
                for (int i = 0; i < dataIndex.Length; i++)
                {
                    // Channels that IsSoundChannelValid rejects add nothing to the report.
                    if (_AS60Data.InformationData.IsSoundChannelValid(dataIndex[i]))
                    {
                        // Twelve slots are handed to GetReportDataKind, which fills them from the
                        // channel's attributes. A NoData slot ends the channel's list.
                        DataKind[] values = new DataKind[12];
                        // a 周波数補正特性  t 時間重み付け特性
                        string a = "";
                        string t = "";
                        // 周波数補正特性
                        GetAdditionalKindToFreqTime(dataIndex[i], out a, out t);
                        // The channel's own frequency weighting and time weighting, picked by
                        // GetAdditionalKindToFreqTime, decide which kinds are offered.
                        DataKindConversion.GetReportDataKind(_AS60Data.InformationData.MachineName, _AS60Data.InformationData.MeasurementMode, a, t, values);
                        for (int j = 0; j < values.Length; j++)
                        {
                            // tm5 kinds are skipped without ending the scan, so kinds after them
                            // in the array are still listed.
                            if ((values[j] != DataKind.LAtm5) &&
                                (values[j] != DataKind.LCtm5) &&
                                (values[j] != DataKind.LGtm5) &&
                                (values[j] != DataKind.LZtm5))
                            {
                                // The first NoData slot ends this channel's list. It does not end
                                // the outer channel loop.
                                if (values[j] == DataKind.NoData)
                                    break;

                                ReportDisplayItem list = new ReportDisplayItem();
                                list.DataIndex = values[j];
                                list.OctaveIndex = dataIndex[i];
                                // iReportIdx runs across channels. If Main gives three kinds and
                                // Sub1 gives two, Main gets orders 0 to 2 and Sub1 gets 3 and 4.
                                list.DataOrder = iReportIdx++;
                                list.DataValid = true;
                                _Report.ReportDisplay.Add(list);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the frequency and time weighting strings recorded for a channel. Main's strings
        /// are the default, so any kind other than Sub1, Sub2 or Sub3 gets Main's values.
        /// </summary>
        private void GetAdditionalKindToFreqTime(DataAdditionKind kind, out string AttributeFreq, out string AttributeTime)
        {
            AttributeFreq = _AS60Data.InformationData.AttributeFreqMain;
            AttributeTime = _AS60Data.InformationData.AttributeTimeMain;

            // Only the three sub channels override the default. Each gets its own pair of
            // attribute strings.
            if (kind == DataAdditionKind.Sub1)
            {
                AttributeFreq = _AS60Data.InformationData.AttributeFreqSub1;
                AttributeTime = _AS60Data.InformationData.AttributeTimeSub1;
            }
            else if (kind == DataAdditionKind.Sub2)
            {
                AttributeFreq = _AS60Data.InformationData.AttributeFreqSub2;
                AttributeTime = _AS60Data.InformationData.AttributeTimeSub2;
            }
            else if (kind == DataAdditionKind.Sub3)
            {
                AttributeFreq = _AS60Data.InformationData.AttributeFreqSub3;
                AttributeTime = _AS60Data.InformationData.AttributeTimeSub3;
            }
        }

        /// <summary>
        /// NX-43/NX-43RT/NX-63RTの設定
        /// </summary>
        /// <param name="_ApplicationType">使用アプリケーション</param>
        public void ProjectItemNX4363RTSetting(ApplicationType _ApplicationType)
        {
            // Routine for NX-43 and the RT analysers. It shares the date setup with the other
            // routines.
            _Analysis.ReviewStartDate = _AS60Data.InformationData.StartDate;
            _Analysis.ReviewEndDate = _AS60Data.InformationData.EndDate;
            _Analysis.ReviewSelectStartDate = _AS60Data.InformationData.StartDate;
            _Analysis.ReviewSelectEndDate = _AS60Data.InformationData.EndDate;
            _Report.DailyStartDate = _AS60Data.InformationData.StartDate.Date;
            _Report.DailyEndDate = _AS60Data.InformationData.StartDate.Date;
            _Report.PeriodStartDate = _AS60Data.InformationData.StartDate;
            _Report.PeriodEndDate = _AS60Data.InformationData.EndDate;
            // 解析条件の設定
            _Analysis.CalcItem.Init(_AS60Data.InformationData.DataItem.Count);
            // In Leq storage the report list comes from the stored items, and the method returns
            // before the attribute-based report section at the end.
            if (_AS60Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
            {
                // グラフ表示の情報を取り込む処理
                int rptItemCnt = 0; // グラフ表示項目数

                // CalcItem is indexed by DataItem position here as well.
                for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
                {
                    // The first NoData item ends the whole method.
                    if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
                    {
                        // Returning here also skips the report section at the end of the method.
                        return;
                    }
                    else
                    {
                        // Channel validity uses the 43RT variant of the check. Every valid item is
                        // analysed, including ones that are left out of the report list below.
                        if (_AS60Data.InformationData.IsSoundChannelValid43RT(_AS60Data.InformationData.DataItem[i].Octave))
                        {
                            // 解析を実施するか
                            _Analysis.CalcItem[i] = true;
                            // Moving Leq kinds, POA and the reverberation bands from RT1_Oct1_1 to RT2_Oct3_20k are
                            // analysed but not listed. The RT range relies on the declaration
                            // order of DataAdditionKind.
                            if ((_AS60Data.InformationData.DataItem[i].Index != DataKind.LAeq_mov)
                                && (_AS60Data.InformationData.DataItem[i].Index != DataKind.LCeq_mov)
                                && (_AS60Data.InformationData.DataItem[i].Index != DataKind.LZeq_mov)
                                && (_AS60Data.InformationData.DataItem[i].Index != DataKind.LGeq_mov)
                                && (_AS60Data.InformationData.DataItem[i].Octave != DataAdditionKind.POA)
                                && ((_AS60Data.InformationData.DataItem[i].Octave < DataAdditionKind.RT1_Oct1_1) || (_AS60Data.InformationData.DataItem[i].Octave > DataAdditionKind.RT2_Oct3_20k))
                                )
                            {
                                // グラフ表示のインスタンスを作成
                                ReportDisplayItem listView = new ReportDisplayItem();


                                //インデックスの取得
                                listView.DataIndex = _AS60Data.InformationData.DataItem[i].Index;
                                listView.OctaveIndex = _AS60Data.InformationData.DataItem[i].Octave;
                                // Counts only listed items, so DataOrder stays consecutive even
                                // when moving-Leq, POA or RT-band items are left out.
                                listView.DataOrder = rptItemCnt++;
                                listView.DataValid = true;

                                // グラフ表示のリストに追加
                                _Report.ReportDisplay.Add(listView);
                            }
                        }
                    }
                }
                // Leq storage is complete here; the attribute-based report section below is only
                // for the non-Leq branch.
                return;
            }
            else // (_AS60Data.InformationData.MeasurementMode != "Leq")
            {
                // 実効値レベルの処理
                for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
                {
                    // In non-Leq storage the first NoData item ends the loop, and the report
                    // section below still runs.
                    if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
                    {
                        break;
                    }
                    else
                    {
                        if (_AS60Data.InformationData.IsSoundChannelValid43RT(_AS60Data.InformationData.DataItem[i].Octave))
                        {
                            // Power kinds (declared up to LAE) are analysed only on the Main or
                            // Sub1 to Sub3 channels. On any other channel they fall through to the
                            // POA and RT tests below.
                            if (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LAE)
                            {
                                // continue skips the POA and RT tests, so a flag set here is not
                                // cleared later.
                                if ((_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Main) || (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Sub1) || (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Sub2) || (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Sub3))
                                {
                                    // The flag is set and the loop moves straight on to the next
                                    // item.
                                    _Analysis.CalcItem[i] = true;
                                    continue;
                                }
                            }
                                //Add 2013.01.29 DaiDrameza35ms カテゴリーが10ms,10s,35ms毎の場合
                            if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LA10ms) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC10ms) ||
                                    (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ10ms) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG10ms) ||
                                    (_AS60Data.InformationData.DataItem[i].Index == DataKind.LA10s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC10s) ||
                                    (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ10s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG10s) ||
                                    (_AS60Data.InformationData.DataItem[i].Index == DataKind.LA35ms) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC35ms) ||
                                    (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ35ms) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG35ms))
                            {
                                // Short and long interval kinds (10 ms, 10 s, 35 ms) are analysed
                                // under the same four-channel rule as power kinds.
                                if ((_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Main) || (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Sub1) || (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Sub2) || (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Sub3))
                                {
                                    _Analysis.CalcItem[i] = true;
                                    continue;
                                }
                            }
                            // POA and both reverberation channel groups are explicitly not
                            // analysed. Valid items matching none of these tests keep what Init
                            // left.
                            if (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.POA)
                            {
                                _Analysis.CalcItem[i] = false;
                            }
                            else if (Common.IsRT1(_AS60Data.InformationData.DataItem[i].Octave))
                            {
                                // Reverberation channel membership is tested through Common.IsRT1
                                // and Common.IsRT2.
                                _Analysis.CalcItem[i] = false;
                            }
                            else if (Common.IsRT2(_AS60Data.InformationData.DataItem[i].Octave))
                            {
                                _Analysis.CalcItem[i] = false;
                            }
                        }
                    }
                }
            }

            // レポートデータの取得
            int iReportIdx = 0;
            // Report list for non-Leq storage, built per valid channel. Unlike the NL-43 routine,
            // this runs without checking whether the attribute strings are set.
            DataAdditionKind[] dataIndex =
                                {
                                    DataAdditionKind.Main,      // 聴感補正付
                                    DataAdditionKind.Sub1,      // 聴感補正なし
                                    DataAdditionKind.Sub2,
                                    DataAdditionKind.Sub3
                                };
            // Main, then Sub1 to Sub3. Each valid channel contributes the kinds its own weighting
            // strings give.
            for (int i = 0; i < dataIndex.Length; i++)
            {
                // This uses IsSoundChannelValid, not the 43RT variant used for the analysis flags
                // above.
                if (_AS60Data.InformationData.IsSoundChannelValid(dataIndex[i]))
                {
                    DataKind[] values = new DataKind[12];
                    // a 周波数補正特性  t 時間重み付け特性
                    string a = "";
                    string t = "";
                    // 周波数補正特性
                    GetAdditionalKindToFreqTime(dataIndex[i], out a, out t);
                    // Fills the twelve slots from the machine, storage mode and this channel's
                    // weighting strings.
                    DataKindConversion.GetReportDataKind(_AS60Data.InformationData.MachineName, _AS60Data.InformationData.MeasurementMode, a, t, values);
                    for (int j = 0; j < values.Length; j++)
                    {
                        // tm5 kinds are dropped from the report, and the scan goes on to the next
                        // slot.
                        if ((values[j] != DataKind.LAtm5) &&
                            (values[j] != DataKind.LCtm5) &&
                            (values[j] != DataKind.LGtm5) &&
                            (values[j] != DataKind.LZtm5))
                        {
                            // The first NoData slot ends this channel's list.
                            if (values[j] == DataKind.NoData)
                                break;

                            ReportDisplayItem list = new ReportDisplayItem();
                            list.DataIndex = values[j];
                            list.OctaveIndex = dataIndex[i];
                            // The order counter is shared by all channels, so the report orders
                            // run on from one channel to the next.
                            list.DataOrder = iReportIdx++;
                            list.DataValid = true;
                            _Report.ReportDisplay.Add(list);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// 音響データの設定
		/// </summary>
		public void ProjectItemSoundSetting()
		{
			//２つ以上はあり得るか
			DataKind[] reportItem = new DataKind[] { DataKind.LAeq, DataKind.LAE, DataKind.LAFmax, DataKind.LAFmin, DataKind.LN1, DataKind.LN2, DataKind.LN3, DataKind.LN4, DataKind.LN5 };

			// Default sound report kinds are in reportItem above. Some branches below overwrite
			// them through GetReportDataKind before the report list is built.
			_Analysis.ReviewStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewEndDate = _AS60Data.InformationData.EndDate;
			_Analysis.ReviewSelectStartDate = _AS60Data.InformationData.StartDate;
			_Analysis.ReviewSelectEndDate = _AS60Data.InformationData.EndDate;
			_Report.DailyStartDate = _AS60Data.InformationData.StartDate.Date;
			_Report.DailyEndDate = _AS60Data.InformationData.StartDate.Date;
			_Report.PeriodStartDate = _AS60Data.InformationData.StartDate;
			_Report.PeriodEndDate = _AS60Data.InformationData.EndDate;
			//解析条件の設定
			_Analysis.CalcItem.Init(_AS60Data.InformationData.DataItem.Count);
			
			// EU data from the DA-40 viewer gets its own setup: every item before the first NoData
			// is analysed, and the report lists Average, Max and Min in that order.
			if ((_AS60Data.InformationData.MachineName == MachineType.DA40Viewer)
				&& (_AS60Data.InformationData.DataType == StoreDataType.EU))
			{
				// Stops at the first NoData item. Later items keep what Init left.
				for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
				{
					if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
					{
						break;
					}
					_Analysis.CalcItem[i] = true;
				}
				// Three fixed entries with orders 0, 1 and 2 and no channel. This branch is the
				// whole setup for EU viewer data.
				ReportDisplayItem item = new ReportDisplayItem();
				item.DataIndex = DataKind.Average;
				item.OctaveIndex = DataAdditionKind.NoData;
				item.DataOrder = 0;
				item.DataValid = true;
				_Report.ReportDisplay.Add(item);

				item = new ReportDisplayItem();
				item.DataIndex = DataKind.Max;
				item.OctaveIndex = DataAdditionKind.NoData;
				item.DataOrder = 1;
				item.DataValid = true;
				_Report.ReportDisplay.Add(item);

				item = new ReportDisplayItem();
				item.DataIndex = DataKind.Min;
				item.OctaveIndex = DataAdditionKind.NoData;
				item.DataOrder = 2;
				item.DataValid = true;
				_Report.ReportDisplay.Add(item);
			}
			else
			{
				//解析条件はLpとAprであれば取得。
				//計測速度の設定に影響されるかは現時点で不明。
				if (_AS60Data.InformationData.MeasurementMode == StoreMeasurementMode.Leq)
				{
					//NX-42,NX-62,NA-28はOctaveのMainが必要か
					if ((_AS60Data.InformationData.MachineName == MachineType.NX42RT) ||
						(_AS60Data.InformationData.MachineName == MachineType.NX62RT) ||
						(_AS60Data.InformationData.MachineName == MachineType.NA28))
					{
						//変換結果
						DataKind lpAttribute = Common.GetDataKindIndex(_AS60Data.InformationData.MachineName, 
																		_AS60Data.InformationData.Band_Frequency,
																		_AS60Data.InformationData.Band_Time, DataDisplayKind.Leq);
						// Kind recorded for the sub band, from the Sub frequency and time strings.
						DataKind lpAdd1 = Common.GetDataKindIndex(_AS60Data.InformationData.MachineName,
																		_AS60Data.InformationData.Sub_Frequency,
																		_AS60Data.InformationData.Sub_Time, DataDisplayKind.Leq);
						// Kind recorded for the attribute setting. An item matching any of the
						// three kinds computed here is analysed.
						DataKind lpAdd2 = Common.GetDataKindIndex(_AS60Data.InformationData.MachineName,
																		_AS60Data.InformationData.AttributeFreq,
																		_AS60Data.InformationData.AttributeTime, DataDisplayKind.Leq);
						// Only the leading run of matching items is flagged. For kinds [band, sub,
						// X, band], items 0 and 1 are flagged and the loop stops at X, leaving
						// item 3 unflagged.
						for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
						{
							if ((_AS60Data.InformationData.DataItem[i].Index != lpAttribute) &&
								(_AS60Data.InformationData.DataItem[i].Index != lpAdd1) &&
								 (_AS60Data.InformationData.DataItem[i].Index != lpAdd2))
							{
								// First non-matching item ends the loop; this also ends it at a
								// NoData item unless NoData equals one of the three kinds.
								break;
							}
							_Analysis.CalcItem[i] = true;
						}
						// The report list for these machines comes from the attribute strings, not
						// from the stored items.
						GetReportNX42DataKind(_AS60Data.InformationData, _Report.ReportDisplay);
					}
					else if (_AS60Data.InformationData.MachineName == MachineType.SXA1RT)
					{	
						// SXA1RT has no sub band, so only the band and attribute kinds are
						// matched.
						DataKind lpAttribute = Common.GetDataKindIndex(_AS60Data.InformationData.MachineName,
																		_AS60Data.InformationData.Band_Frequency,
																		_AS60Data.InformationData.Band_Time, DataDisplayKind.Leq);

						DataKind lpAdd2 = Common.GetDataKindIndex(_AS60Data.InformationData.MachineName,
																		_AS60Data.InformationData.AttributeFreq,
																		_AS60Data.InformationData.AttributeTime, DataDisplayKind.Leq);
						// Same leading-run rule as the NX-42 branch: the first item matching
						// neither kind ends flagging.
						for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
						{
							if ((_AS60Data.InformationData.DataItem[i].Index != lpAttribute) &&
								 (_AS60Data.InformationData.DataItem[i].Index != lpAdd2))
							{
								break;
							}
							_Analysis.CalcItem[i] = true;
						}
						// Report layout built from the attribute strings, as for the NX-42 branch.
						GetReportNX42DataKind(_AS60Data.InformationData, _Report.ReportDisplay);
					}
					else if(_AS60Data.InformationData.MachineName == MachineType.NA28SLM)
					{
						// Every item is analysed. There is no NoData stop in this branch.
						for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
						{
							_Analysis.CalcItem[i] = true;
							// Only items on the Main channel or the Ly channel are listed in the
							// report.
							if (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Main)
							{
								ReportDisplayItem reportitem = new ReportDisplayItem();
								reportitem.DataIndex = _AS60Data.InformationData.DataItem[i].Index;
								reportitem.OctaveIndex = _AS60Data.InformationData.DataItem[i].Octave;
								// DataOrder is the list size before adding, so orders run on from
								// whatever the list already held.
								reportitem.DataOrder = _Report.ReportDisplay.Count;
								reportitem.DataValid = true;
								_Report.ReportDisplay.Add(reportitem);
							}
							else if (_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Ly)
							{
								ReportDisplayItem reportitem = new ReportDisplayItem();
								reportitem.DataIndex = _AS60Data.InformationData.DataItem[i].Index;
								reportitem.OctaveIndex = _AS60Data.InformationData.DataItem[i].Octave;
								reportitem.DataOrder = _Report.ReportDisplay.Count;
								reportitem.DataValid = true;
								_Report.ReportDisplay.Add(reportitem);
							}
						}
					}
					else
					{
						// Generic Leq case: every item before the first NoData is both listed and
						// analysed, with DataOrder equal to its position.
						for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
						{
							if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
							{
								break;
							}
							ReportDisplayItem reportitem = new ReportDisplayItem();
							reportitem.DataIndex = _AS60Data.InformationData.DataItem[i].Index;
							reportitem.OctaveIndex = _AS60Data.InformationData.DataItem[i].Octave;
							// Orders follow DataItem positions because no item before NoData is
							// skipped.
							reportitem.DataOrder = i;
							reportitem.DataValid = true;
							_Report.ReportDisplay.Add(reportitem);
							_Analysis.CalcItem[i] = true;
						}
					}
					// Leq storage returns here, so the report section below is only for non-Leq
					// storage.
					return;
				}
				else
				{
					// Non-Leq flagging relies on the DataKind declaration order: every kind up to
					// LAE counts as a power value and is analysed, and the Lavg and max tests
					// compare ranges.
					for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
					{
						if (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LAE) //パワー値は解析
						{
							_Analysis.CalcItem[i] = true;
						}
						else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LAeq_1s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LCeq_1s) ||
								 (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZeq_1s) || (_AS60Data.InformationData.DataItem[i].Index == DataKind.LGeq_1s))
						{
							_Analysis.CalcItem[i] = true;
						}
						// Lavg計算追加
						else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.Lavg_A) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.Lavg_G))
						{
							_Analysis.CalcItem[i] = true;
						}
						//2012.08.21 Ver2.5.0 Lmax→Maxに変更 START
						// Max計算追加
						else if ((_AS60Data.InformationData.DataItem[i].Index >= DataKind.LAFmax) && (_AS60Data.InformationData.DataItem[i].Index <= DataKind.LGImax))
						{
							_Analysis.CalcItem[i] = true;
						}
						//2012.08.21 END
						else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LF) ||
								 (_AS60Data.InformationData.DataItem[i].Index == DataKind.LS))
						{
							_Analysis.CalcItem[i] = true;
						}
						else if ((_AS60Data.InformationData.DataItem[i].Index == DataKind.LA10s) || // 10秒
								 (_AS60Data.InformationData.DataItem[i].Index == DataKind.LC10s) ||
								 (_AS60Data.InformationData.DataItem[i].Index == DataKind.LZ10s) ||
								 (_AS60Data.InformationData.DataItem[i].Index == DataKind.LG10s))
						{
							_Analysis.CalcItem[i] = true;
						}
						else
						{
							// Only an item that reaches this last branch ends the loop at NoData.
							if (_AS60Data.InformationData.DataItem[i].Index == DataKind.NoData)
							{
								break;
							}

							// Kinds matched by no rule above are marked as not analysed.
							_Analysis.CalcItem[i] = false;
						}
					}
				}
				//レポートデータの取得
				if ((_AS60Data.InformationData.MachineName == MachineType.NX42RT) ||
					(_AS60Data.InformationData.MachineName == MachineType.NX62RT) ||
					(_AS60Data.InformationData.MachineName == MachineType.NA28) ||
					(_AS60Data.InformationData.MachineName == MachineType.SXA1RT))
				{
					//PAの値を置いておく。
					DataKind dataKindMainData = Common.GetDataKindIndex(_AS60Data.InformationData.AttributeFreq,
																		_AS60Data.InformationData.AttributeTime);
					// For these machines the flags set by the loop above are replaced. Only the
					// item whose kind is the attribute kind and whose channel is Main stays
					// analysed; every other item, NoData included, is set to false.
					for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
					{
						// Both kind and channel must match, so the same kind on a sub channel is
						// not analysed.
						if ((_AS60Data.InformationData.DataItem[i].Index == dataKindMainData)
							&&(_AS60Data.InformationData.DataItem[i].Octave == DataAdditionKind.Main))
						{
							_Analysis.CalcItem[i] = true;
						}
						else
						{
							_Analysis.CalcItem[i] = false;
						}
					}

					DisplayData displaydata = new DisplayData();
					DataKind[] values = new DataKind[10];
					
					// The report layout comes from the attribute strings, as in the Leq case for
					// these machines.
					GetReportNX42DataKind(_AS60Data.InformationData, _Report.ReportDisplay); //DisplayDataの代え
					for (int i = 0; i < values.Count<DataKind>(); i++)
					{
						if (values[i] == DataKind.NoData)
						{
							break;
						}
						ReportDisplayItem item = new ReportDisplayItem();
						item.DataIndex = values[i];
						item.OctaveIndex = DataAdditionKind.Main;
						item.DataOrder = i;
						item.DataValid = true;
						_Report.ReportDisplay.Add(item);
					}
				}
				else
				{
					//NL-32,NL-42,NL-43,NL-52と　NL-22が対象かな。レポートで出力のメンバとか。
					if (Common.IsNL42Series(_AS60Data.InformationData.MachineName)
                        || Common.IsNL43Series(_AS60Data.InformationData.MachineName))
					{
						// Ten slots are filled either from the first item in ST mode or from the
						// attribute strings, and are then listed up to the first NoData slot.
						DataKind[] values = new DataKind[10];
						// Both attribute strings empty is treated as ST mode, where the report
						// kinds follow the first stored item's kind.
						if ((_AS60Data.InformationData.AttributeFreq == "") && (_AS60Data.InformationData.AttributeTime == ""))
						{
							// Needs at least one DataItem, since the helper reads item 0.
							GetSTModeDataKind(_AS60Data.InformationData, values);
						}
						else
						{
							// Ly string as recorded. For NL-62 and NL-62A it is first converted to
							// a DataKind name.
							string strLy = _AS60Data.InformationData.Ly;
							// For these two machines GetLyDataKind turns the recorded Ly string
							// into a DataKind, whose name is then passed on as text.
							if ((_AS60Data.InformationData.MachineName == MachineType.NL62)
								|| (_AS60Data.InformationData.MachineName == MachineType.NL62A))
							{
								strLy = DataKindConversion.GetLyDataKind(strLy, _AS60Data.InformationData).ToString();
							}
							// Fills the ten slots from the machine, storage mode, weighting
							// strings and Ly.
							DataKindConversion.GetReportDataKind(_AS60Data.InformationData.MachineName, 
								_AS60Data.InformationData.MeasurementMode,
								_AS60Data.InformationData.AttributeFreq, 
								_AS60Data.InformationData.AttributeTime, 
								strLy,
								values);
						}
						// Report orders follow slot positions and the entries carry no channel.
						// The first NoData slot ends the list.
						for (int i = 0; i < values.Length; i++)
						{
							if (values[i] == DataKind.NoData)
							{
								break;
							}
							ReportDisplayItem item = new ReportDisplayItem();
							item.DataIndex = values[i];
							item.OctaveIndex = DataAdditionKind.NoData;
							item.DataOrder = i;
							item.DataValid = true;
							_Report.ReportDisplay.Add(item);
						}
						// NL-42 and NL-43 series leave CalcItem as the non-Leq loop above set it.
						return;
					}
					else if ((_AS60Data.InformationData.MachineName == MachineType.NL2X) ||
							 (_AS60Data.InformationData.MachineName == MachineType.NL21PA1) ||
							 (_AS60Data.InformationData.MachineName == MachineType.NL22PA1) ||
							 (_AS60Data.InformationData.MachineName == MachineType.DA40Viewer))
					{
						// The report kinds are computed as for Lp storage whatever the stored mode
						// is. They overwrite the nine-slot reportItem array.
						DataKindConversion.GetReportDataKind(_AS60Data.InformationData.MachineName,
							StoreMeasurementMode.Lp, 
							_AS60Data.InformationData.AttributeFreq, 
							_AS60Data.InformationData.AttributeTime, 
							_AS60Data.InformationData.Ly,
							reportItem);
						// Every non-NoData item is analysed. Unlike the earlier loop, this one
						// does not stop at NoData, so items after a NoData are flagged too.
						for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
						{ 
							if ( _AS60Data.InformationData.DataItem[i].Index != DataKind.NoData)
							{
								_Analysis.CalcItem[i] = true;
							}
						}
						// All nine slots are listed with orders 0 to 8 and no channel, with no
						// NoData check.
						for (int i = 0; i < reportItem.Length; i++)
						{
							ReportDisplayItem item = new ReportDisplayItem();
							item.DataIndex = reportItem[i];
							item.OctaveIndex = DataAdditionKind.NoData;
							item.DataOrder = i;
							item.DataValid = true;
							_Report.ReportDisplay.Add(item);
						}
						// Returns so that the generic listing below, which uses the Main channel,
						// is not run a second time.
						return;
					}
					else if (_AS60Data.InformationData.MachineName == MachineType.NA28SLM)
					{
						// NA-28 SLM also gets Lp report kinds in reportItem. Its CalcItem flags
						// stay as the non-Leq loop above set them, and the listing below adds the
						// kinds on the Main channel.
						DataKindConversion.GetReportDataKind(_AS60Data.InformationData.MachineName,
							StoreMeasurementMode.Lp,
							_AS60Data.InformationData.AttributeFreq,
							_AS60Data.InformationData.AttributeTime,
							_AS60Data.InformationData.Ly,
							reportItem);
					}
					else
					{
						// Remaining machines: every non-NoData item is analysed and the default
						// reportItem kinds are listed.
						for (int i = 0; i < _AS60Data.InformationData.DataItem.Count; i++)
						{
							if (_AS60Data.InformationData.DataItem[i].Index != DataKind.NoData)
							{
								_Analysis.CalcItem[i] = true;
							}
						}
					}
					// Lists all nine reportItem slots, in slot order, on the Main channel.
					for (int i = 0; i < reportItem.Length; i++)
					{
						ReportDisplayItem item = new ReportDisplayItem();
						item.DataIndex = reportItem[i];
						item.OctaveIndex = DataAdditionKind.Main;
						item.DataOrder = i;
						item.DataValid = true;
						_Report.ReportDisplay.Add(item);
					}
				}
			}
		}
		/// <summary>
		/// モードがSTの場合のレポートの選択肢を取得する
		/// </summary>
		/// <param name="Info">概要情報</param>
		/// <returns>レポート出力用配列</returns>
		private void GetSTModeDataKind(AS60ConversionInformation Info, DataKind[] value)
		{
			// Report kinds follow the first stored item's weighting and time constant. A first
			// kind not listed in the cases leaves slots 0 to 3 as the caller set them. value needs
			// at least nine slots, and slot 9 is never written.
			switch (Info.DataItem[0].Index)
			{
				case DataKind.LAF:
					value[0] = DataKind.LAeq;
					value[1] = DataKind.LAE;
					value[2] = DataKind.LAFmax;
					value[3] = DataKind.LAFmin;
					break;
				case DataKind.LAS:
					value[0] = DataKind.LAeq;
					value[1] = DataKind.LAE;
					value[2] = DataKind.LASmax;
					value[3] = DataKind.LASmin;
					break;
				case DataKind.LAI:
					value[0] = DataKind.LAIeq;
					value[1] = DataKind.LAE;
					value[2] = DataKind.LAImax;
					value[3] = DataKind.LAImin;
					break;
				case DataKind.LCF:
					value[0] = DataKind.LCeq;
					value[1] = DataKind.LCE;
					value[2] = DataKind.LCFmax;
					value[3] = DataKind.LCFmin;
					break;
				case DataKind.LCS:
					value[0] = DataKind.LCeq;
					value[1] = DataKind.LCE;
					value[2] = DataKind.LCSmax;
					value[3] = DataKind.LCSmin;
					break;
				case DataKind.LCI:
					value[0] = DataKind.LCeq;
					value[1] = DataKind.LCE;
					value[2] = DataKind.LCImax;
					value[3] = DataKind.LCImin;
					break;
				case DataKind.LZF:
					value[0] = DataKind.LZeq;
					value[1] = DataKind.LZE;
					value[2] = DataKind.LZFmax;
					value[3] = DataKind.LZFmin;
					break;
				case DataKind.LZS:
					value[0] = DataKind.LZeq;
					value[1] = DataKind.LZE;
					value[2] = DataKind.LZSmax;
					value[3] = DataKind.LZSmin;
					break;
                case DataKind.LZI:
					value[0] = DataKind.LZeq;
					value[1] = DataKind.LZE;
					value[2] = DataKind.LZImax;
					value[3] = DataKind.LZImin;
					break;
				case DataKind.LGF:
					value[0] = DataKind.LGeq;
					value[1] = DataKind.LGE;
					value[2] = DataKind.LGFmax;
					value[3] = DataKind.LGFmin;
					break;
				case DataKind.LGS:
					value[0] = DataKind.LGeq;
					value[1] = DataKind.LGE;
					value[2] = DataKind.LGSmax;
					value[3] = DataKind.LGSmin;
					break;
				case DataKind.LGI:
					value[0] = DataKind.LGeq;
					value[1] = DataKind.LGE;
					value[2] = DataKind.LGImax;
					value[3] = DataKind.LGImin;
					break;
			}
			// Percentile kinds LN1 to LN5 always fill slots 4 to 8, whatever the first item's kind
			// was.
			value[4] = DataKind.LN1;
			value[5] = DataKind.LN2;
			value[6] = DataKind.LN3;
			value[7] = DataKind.LN4;
			value[8] = DataKind.LN5;
		}

		/// <summary>
		/// デフォルトの容量ではおさまらないと判断したため増やす。
		/// レポート出力用配列
		/// </summary>
		/// <param name="Info"></param>
		/// <param name="value">レポート出力用配列</param>
		/// <returns></returns>
		public static void GetReportNX42DataKind(AS60ConversionInformation Info, ReportDisplay value)
		{
			//アティビュート優先順位
			//		NX62RT　レポート対象
			//① x=b (10ms)
			//② x=3 (10s)
			//③ x=a (10ms)
			//④ x=2 (10s)
			//	レポート対象外
			// ① x=5 (35ms)
			// ② x=4 (35ms)
			if (Info.AttributeFreq == "A")
			{
				// Equivalent and exposure levels take orders 0 and 1. The max and min for the time
				// weighting take 2 and 3; a time string matching none of the cases adds no max or
				// min.
				value.AddItems(DataKind.LAeq, DataAdditionKind.Main, 0, true);
				value.AddItems(DataKind.LAE, DataAdditionKind.Main, 1, true);
				if (Info.AttributeTime == "F"
					|| Info.AttributeTime == "Fast")
				{
					value.AddItems(DataKind.LAFmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LAFmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "S"
						 || Info.AttributeTime == "Slow")
				{
					value.AddItems(DataKind.LASmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LASmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "I")
				{
					value.AddItems(DataKind.LAImax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LAImin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10ms")
				{
					value.AddItems(DataKind.LA10msmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LA10msmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10 s")
				{
					value.AddItems(DataKind.LA10smax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LA10smin, DataAdditionKind.Main, 3, true);
				}
			}
            else if (Info.AttributeFreq.StartsWith("C"))
			{
				// Any frequency string that starts with "C" selects C weighting, while A, Z/FLAT/F
				// and G need an exact match.
				value.AddItems(DataKind.LCeq, DataAdditionKind.Main, 0, true);
				value.AddItems(DataKind.LCE, DataAdditionKind.Main, 1, true);
				if (Info.AttributeTime == "F"
					|| Info.AttributeTime == "Fast")
				{
					value.AddItems(DataKind.LCFmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LCFmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "S"
						 || Info.AttributeTime == "Slow")
				{
					value.AddItems(DataKind.LCSmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LCSmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "I")
				{
					value.AddItems(DataKind.LCImax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LCImin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10ms")
				{
					value.AddItems(DataKind.LC10msmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LC10msmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10 s")
				{
					value.AddItems(DataKind.LC10smax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LC10smin, DataAdditionKind.Main, 3, true);
				}
			}
			else if (Info.AttributeFreq == "Z" ||
                     Info.AttributeFreq == "FLAT" ||
                     Info.AttributeFreq == "F")
			{
				// "F" as a frequency string means flat weighting here, while "F" as a time string
				// means Fast.
				value.AddItems(DataKind.LZeq, DataAdditionKind.Main, 0, true);
				value.AddItems(DataKind.LZE, DataAdditionKind.Main, 1, true);
				if (Info.AttributeTime == "F"
					|| Info.AttributeTime == "Fast")
				{
					value.AddItems(DataKind.LZFmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LZFmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "S"
						 || Info.AttributeTime == "Slow")
				{
					value.AddItems(DataKind.LZSmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LZSmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "I")
				{
					value.AddItems(DataKind.LZImax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LZImin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10ms")
				{
					value.AddItems(DataKind.LZ10msmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LZ10msmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10 s")
				{
					value.AddItems(DataKind.LZ10smax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LZ10smin, DataAdditionKind.Main, 3, true);
				}
			}
			else if (Info.AttributeFreq == "G")
			{
				// A frequency string matching none of the four branches adds no level entries;
				// only the percentile entries below are added.
				value.AddItems(DataKind.LGeq, DataAdditionKind.Main, 0, true);
				value.AddItems(DataKind.LGE, DataAdditionKind.Main, 1, true);
				if (Info.AttributeTime == "F"
					|| Info.AttributeTime == "Fast")
				{
					value.AddItems(DataKind.LGFmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LGFmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "S"
						 || Info.AttributeTime == "Slow")
				{
					value.AddItems(DataKind.LGSmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LGSmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "I")
				{
					value.AddItems(DataKind.LGImax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LGImin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10ms")
				{
					value.AddItems(DataKind.LG10msmax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LG10msmin, DataAdditionKind.Main, 3, true);
				}
				else if (Info.AttributeTime == "10 s")
				{
					value.AddItems(DataKind.LG10smax, DataAdditionKind.Main, 2, true);
					value.AddItems(DataKind.LG10smin, DataAdditionKind.Main, 3, true);
				}
			}
			// Highest order used by the level entries above. Later orders are counted from here.
			int number = 3;

            // A valid Ly channel inserts its level at order 4 and pushes the percentile entries
            // one place later.
            if (Info.DataItem.IsValid(DataAdditionKind.Ly))
            {
                number++;
                // The kind listed for the Ly channel is the one IsDataKind reports for that
                // channel.
                value.AddItems(Info.DataItem.IsDataKind(DataAdditionKind.Ly), DataAdditionKind.Ly, number, true);
            }
			// Percentiles take orders number+1 to number+5: 4 to 8 without Ly, 5 to 9 with Ly.
			value.AddItems(DataKind.LN1, DataAdditionKind.Main, number + 1, true);
			value.AddItems(DataKind.LN2, DataAdditionKind.Main, number + 2, true);
			value.AddItems(DataKind.LN3, DataAdditionKind.Main, number + 3, true);
			value.AddItems(DataKind.LN4, DataAdditionKind.Main, number + 4, true);
		    value.AddItems(DataKind.LN5, DataAdditionKind.Main, number + 5, true);

            // Ly2 takes order number+6, so 9 without Ly and 10 with Ly. When Ly is also present,
            // its entry is added with the valid flag false.
            if (Info.DataItem.IsValid(DataAdditionKind.Ly2))
            {
                if (Info.DataItem.IsValid(DataAdditionKind.Ly))
                {
                    // Captureレベルがあれば順番を譲る
                    value.AddItems(Info.DataItem.IsDataKind(DataAdditionKind.Ly2), DataAdditionKind.Ly2, number + 6, false);
                }
                else
                {
                    // Without Ly, the Ly2 entry is added as valid.
                    value.AddItems(Info.DataItem.IsDataKind(DataAdditionKind.Ly2), DataAdditionKind.Ly2, number + 6, true);
                }
            }
		}
		#region レポートに出力する項目のインデックスを取得する
		/// <summary>
		/// 解析項目中のSrcIdxを取り出すためのインデックスを取得する
		/// </summary>
		/// <param name="SrcIdx">求めたいインデックス</param>
		/// <param name="Info">計測屏Ｓ賊準</param>
		/// <returns>SrcIdxのインデックス</returns>
		private int GetAnalysisDataIdx(DataKind SrcIdx, DataAdditionKind SrcOctave, AS60ConversionInformation Info)
		{
			//リプレポートからデバイスへ宛先を変えても同じ値を返す。
			int rtdata = 0;

			// Channel list for the configured VM channel. Axes come first, then the acceleration
			// axes.
			List<DataAdditionKind> waDAKindLst = new List<DataAdditionKind>();

			//リプレポートインデックスと計測時規格からＬｖ，Ｌｖａの選択を記録しておく
			//Lvを使うかLvaを使うかの選択が、計測器の設定に依存しているため。
			if (Info.VMChannel == VMChannel.XYZ)
			{
				waDAKindLst.Add(DataAdditionKind.Lvx);
				waDAKindLst.Add(DataAdditionKind.Lvy);
				waDAKindLst.Add(DataAdditionKind.Lvz);
				waDAKindLst.Add(DataAdditionKind.Lvax);
				waDAKindLst.Add(DataAdditionKind.Lvay);
				waDAKindLst.Add(DataAdditionKind.Lvaz);
			}
			// A single-axis setting adds only that axis and its acceleration axis, in that order.
			if (Info.VMChannel == VMChannel.X)
			{
				waDAKindLst.Add(DataAdditionKind.Lvx);
				waDAKindLst.Add(DataAdditionKind.Lvax);
			}
			else if (Info.VMChannel == VMChannel.Y)
			{
				waDAKindLst.Add(DataAdditionKind.Lvy);
				waDAKindLst.Add(DataAdditionKind.Lvay);
			}
			else if (Info.VMChannel == VMChannel.Z)
			{
				waDAKindLst.Add(DataAdditionKind.Lvz);
				waDAKindLst.Add(DataAdditionKind.Lvaz);
			}

			//リプレポートインデックスと計測設定からＬｖ，Ｌｖｍａｘ，Ｌｖｍｉｎ，Ｌｖ５，Ｌｖ１０，Ｌｖ５０，Ｌｖ９０，Ｌｖ９５の選択を記録しておく
			//LvかLeqのどちらが保存されているかを決めるのが計測器の設定だから
			List<DataKind> waDKindLst = new List<DataKind>();
			// Kinds depend on storage mode: four for Lp storage and eight for Leq storage. Any
			// other mode gives no kinds, so no combinations are built and the result is 0.
			if (Info.MeasurementMode == StoreMeasurementMode.Lp)
			{
				//法規制のパターン。レべルはＬｖを使う。内部データはLｖ，Location
				waDKindLst.Add(DataKind.Lv);
				waDKindLst.Add(DataKind.Leq);
				waDKindLst.Add(DataKind.Lmax);
				waDKindLst.Add(DataKind.Lmin);
			}
			else if (Info.MeasurementMode == StoreMeasurementMode.Leq)
			{
				//Lｅｑ規格の場合。レべルはＬｅｑを使う。内部データはLeq、Location
				waDKindLst.Add(DataKind.Leq);
				waDKindLst.Add(DataKind.Lmax);
				waDKindLst.Add(DataKind.Lmin);
				waDKindLst.Add(DataKind.LN1);
				waDKindLst.Add(DataKind.LN2);
				waDKindLst.Add(DataKind.LN3);
				waDKindLst.Add(DataKind.LN4);
				waDKindLst.Add(DataKind.LN5);
			}

			//Vibrationだけでいい処理。
			int rptCount = 0; //レポート出力の総数ね
			// 48 slots hold every channel by kind pair: at most six channels times eight kinds.
			// Slots past rptCount keep their default values.
			DataKind[] rptItem = new DataKind[6 * 8];
			DataAdditionKind[] rptAdda = new DataAdditionKind[6 * 8];
			// Channel-major order: all kinds of the first channel, then all kinds of the next.
			// With XYZ channels and Leq storage, the pair (Lmax, Lvy) is written at slot 1*8+1 =
			// 9.
			for (int ch = 0; ch < waDAKindLst.Count; ch++)
			{ //チャネル
				for (int l = 0; l < waDKindLst.Count; l++)
				{ //Ｌｖ、Leqの項目
					rptItem[rptCount] = waDKindLst[l];
					rptAdda[rptCount] = waDAKindLst[ch];
					rptCount++;
				}
			}

			//解析データを近いやすいデータに変換をする
			DisplayData dispDat = new DisplayData(rptItem, rptAdda);

			// Looks up the requested kind and channel in dispDat and returns the first matching
			// position.
			for (int i = 0; i < dispDat.Count; i++)
			{
				// Both the kind and the channel must match.
				if ((dispDat[i].Index == SrcIdx) && (dispDat[i].Octave == SrcOctave))
				{
					rtdata = i;
					break;
				}
			}
			// A pair that is not found also gives 0, the same value as a match at position 0.
			return rtdata;
		}

		/// <summary>
		/// 解析項目中のSrcIdxを取り出すためのインデックスを取得する
		/// </summary>
		/// <param name="SrcIdx">求めたいインデックス</param>
		/// <param name="Info">計測屏Ｓ賊準</param>
		/// <returns>SrcIdxのインデックス</returns>
		private int GetAnalysisDataIdxVX55RT(DataKind SrcIdx, DataAdditionKind SrcOctave, AS60ConversionInformation Info)
		{
			//リプレポートからデバイスへ宛先を変えても同じ値を返す。
			int rtdata = 0;

			// Channel list used as the CalcItem index space for VX-55RT and VX-57RT. Unlike
			// GetAnalysisDataIdx, it holds no kinds and includes the third-octave band channels.
			List<DataAdditionKind> waDAKindLst = new List<DataAdditionKind>();

			//リプレポートインデックスと計測時規格からＬｖ，Ｌｖａの選択を記録しておく
			//Lvを使うかLvaを使うかの選択が、計測器の設定に依存しているため。
			if (Info.VMChannel == VMChannel.XYZ)
			{
				waDAKindLst.Add(DataAdditionKind.Lvx);
				waDAKindLst.Add(DataAdditionKind.Lvy);
				waDAKindLst.Add(DataAdditionKind.Lvz);
				waDAKindLst.Add(DataAdditionKind.Lvax);
				waDAKindLst.Add(DataAdditionKind.Lvay);
				waDAKindLst.Add(DataAdditionKind.Lvaz);
				// For XYZ the order is six axis channels, then the X, Y and Z band lists, each in
				// CommonConst's own order.
				foreach (DataAdditionKind iDataKind in CommonConst.Oct3_VX55RTList_X)
					waDAKindLst.Add(iDataKind);
				foreach (DataAdditionKind iDataKind in CommonConst.Oct3_VX55RTList_Y)
					waDAKindLst.Add(iDataKind);
				foreach (DataAdditionKind iDataKind in CommonConst.Oct3_VX55RTList_Z)
					waDAKindLst.Add(iDataKind);
			}
			// For a single axis the list is that axis, its acceleration axis, then its band list.
			// With channel X, Lvx is at 0, Lvax at 1, and the first X band at 2.
			if (Info.VMChannel == VMChannel.X)
			{
				waDAKindLst.Add(DataAdditionKind.Lvx);
				waDAKindLst.Add(DataAdditionKind.Lvax);
				foreach (DataAdditionKind iDataKind in CommonConst.Oct3_VX55RTList_X)
					waDAKindLst.Add(iDataKind);
			}
			else if (Info.VMChannel == VMChannel.Y)
			{
				waDAKindLst.Add(DataAdditionKind.Lvy);
				waDAKindLst.Add(DataAdditionKind.Lvay);
				foreach (DataAdditionKind iDataKind in CommonConst.Oct3_VX55RTList_Y)
					waDAKindLst.Add(iDataKind);
			}
			else if (Info.VMChannel == VMChannel.Z)
			{
				waDAKindLst.Add(DataAdditionKind.Lvz);
				waDAKindLst.Add(DataAdditionKind.Lvaz);
				foreach (DataAdditionKind iDataKind in CommonConst.Oct3_VX55RTList_Z)
					waDAKindLst.Add(iDataKind);
			}

			//解析データを近いやすいデータに変換をする
			for (int i = 0; i < waDAKindLst.Count; i++)
			{
				// Matching uses the channel only. SrcIdx does not take part, so every kind on one
				// channel gets the same position.
				if (waDAKindLst[i] == SrcOctave)
				{
					rtdata = i;
					break;
				}
			}
			// An unknown channel returns 0, the same value as the first channel in the list.
			return rtdata;
		}
		#endregion
		#endregion

		#region 公開プロパティ
        /// <summary>
        /// スライダーの最小幅を決める変数
        /// 計測時間が10秒未満の計測器対応(v1.4.5 Add recalc_flag)
        /// </summary>
        /// <remarks>スライダーの最小幅を決める変数</remarks>
        public double MinimumRange
        {
            // Derived from the sampling cycle in milliseconds. A cycle of 2500 gives 2.5 s. A
            // cycle below 1000 stores and returns 1 s. A cycle of 10000 or more returns the stored
            // value, which is 10 s after Init unless it has been set.
            get
            {
                try
                {
                    // Cycles from 1 s up to but not including 10 s give a slider width equal to
                    // one cycle, and the stored field is left unchanged.
                    if (_AS60Data.InformationData.GetSamplingCycle >= 1000d && _AS60Data.InformationData.GetSamplingCycle < 10000d)
                    {
                        return _AS60Data.InformationData.GetSamplingCycle / 1000d;
                    }
                    // サンプリングサイクル1s以内の機器の場合はスライダーの最小幅を1sとする
                    else if (_AS60Data.InformationData.GetSamplingCycle < 1000d)
                    {
                        // Reading the property with a short cycle also overwrites the stored
                        // field, so the 1 s value remains after that read.
                        _MinimumRange = 1d;
                    }
                    // Reached for cycles below 1000 (now 1) and for cycles of 10000 or more (the
                    // stored value).
                    return _MinimumRange;
                }
                catch
                {
                    // Any exception while reading the sampling cycle falls back to the stored
                    // value.
                    return _MinimumRange;
                }
            }
            // Sets the value used when the cycle is 10 s or more or cannot be read. A cycle below
            // 1 s replaces it with 1 on the next read.
            set { _MinimumRange = value; }
        }

		/// <summary>
		/// コピーしてきたデータのインデックス
		/// </summary>
		public int CopyIndex
		{
			get { return _CopyIndex; }
			set { _CopyIndex = value; }
		}

		/// <summary>
		/// テンポラリフォルダの使用フラグ
		/// </summary>
		public bool TemporaryFolder
		{
			get { return _TemporaryFolder; }
			set { _TemporaryFolder = value; }
		}

		/// <summary>
		/// テンポラリフォルダの使用フラグ
		/// </summary>
		public bool WaveTemporaryFolder
		{
			get { return _WaveTemporaryFolder; }
			set { _WaveTemporaryFolder = value; }
		}

		/// <summary>
		/// 計測雑恁じに読み込んだ物理データ
		/// </summary>
		public string StoreDataFileName
		{
			get { return _StoreDataFileName; }
			set { _StoreDataFileName = value; }
		}
		/// <summary>
		/// 読み込む時のStoreData
		/// </summary>
		public string CurrentStoreDataFileName
		{
			get
			{
				// Plain string join of the folder prefix and the base name, with no extension
				// added. For a base name "abc" outside the temporary folder this gives
				// "\DATA\abc".
				return CurrentDataFolderName + _StoreDataFileName;
			}
		}

		/// <summary>
		/// 計測情報に読み込んだ物理データ情報
		/// </summary>
		public string StoreDataInfoFileName
		{
			get { return _StoreDataInfoFileName; }
			set { _StoreDataInfoFileName = value; }
		}

		/// <summary>
		/// 解析条件の設定
		/// </summary>
		public ProjectAnalysis Analysis
		{
			get
			{
				return _Analysis;
			}
			set
			{
				_Analysis = value;
			}
		}

		/// <summary>
		/// レポート条件の設定
		/// </summary>
		public ProjectReport Report
		{
			get { return _Report; }
			set { _Report = value; }
		}

		/// <summary>
		/// AS60計測データ
		/// </summary>
		public AS60ConversionData Data
		{
			get { return _AS60Data; }
			set { _AS60Data = value; }
		}

		/// <summary>
		/// 使用アプリケーション
		/// </summary>
		public ApplicationType ApplicationType
		{
			get { return _ApplicationType; }
			set { _ApplicationType = value; }
		}

		/// <summary>
		/// 出力時に制限をかけるかの設定
		/// </summary>
		public bool ReportVisble
		{
			get
			{
				// Output is allowed unless the data is EU data and the application is Report; only
				// that combination returns false.
				if ((_AS60Data.InformationData.DataType != StoreDataType.EU) 
					|| (_ApplicationType != Drameza.ELVERIX.AS60.ApplicationType.Report))
				{
					return true; //出力可能
				}
				else
				{
					return false;
				}
			}
		}
		/// <summary>
		/// データフォルダにあるか、テンポラリフォルダにあるかにより切り替える analyzeStarupとdataconfignで使用
		/// </summary>
		private string CurrentDataFolderName
		{
			get
			{
				// Depends only on TemporaryFolder. The DATA prefix starts with a backslash and the
				// TEMP prefix does not.
				if (!_TemporaryFolder)
				{
					return "\\DATA\\";
				}
				else
				{
					return "TEMP\\";
				}
			}
		}

		/// <summary>
		/// データがすべて読み込みフォルダにあるか
		/// </summary>
		public bool AllUnderData()
		{
			//フォルダ単位なので、計測単位の存在を確認するのは、重すぎる。
			return true;
		}

		/// <summary>
		/// 物理データ保存
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		public void SaveToFile(string fileName)
		{
			//保存用として情報を書き出す
			AS60ConversionWriteFile Data = new AS60ConversionWriteFile();
			// Opens fileName plus ".dat" with the data type, item count and record count as header
			// values. The item count is narrowed to short for that call.
			if (Data.SaveToFile(fileName + ".dat", _AS60Data.InformationData.DataType,
				(short)_AS60Data.InformationData.DataItem.Count, _AS60Data.Count) == false)
			{
				// Failure to open is reported as StoreError.NonFile, and no records are written.
				throw new StoreDataException(StoreError.NonFile);
			}

			// Records are written in index order, from 0 to Count - 1.
			for (int i = 0; i < _AS60Data.Count; i++)
			{
				Data.WriteItem(_AS60Data[i]);
			}

			//ファイルを閉じる
			if (!Data.Close())
			{
				// A failed close also throws NonFile, so the stored file name is left unchanged.
				throw new StoreDataException(StoreError.NonFile);
			}
			// The name is stored without ".dat", and only after every record has been written and
			// the file closed. An exception while writing or closing leaves the previous name in
			// place.
			_StoreDataFileName = fileName;
		}
		#endregion
	}
	#endregion
}
