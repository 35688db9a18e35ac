/*
 * Holds the report window's position and state, print and period modes, the selected report type,
 * and the interval settings for the two automatic calculation groups. It also holds four time-zone
 * slots, weekday and time-range exclusions, three memo names and an output folder. Init sets
 * defaults, and LoadFromXML starts from them and reads child elements in order until the first
 * failure. Reading the seconds and 500-series items depends on UpdateInfo. SaveToXML writes all
 * items under a new Report element. The time-zone and memo lists must keep TimeZoneCount and
 * MemoCount entries, because both directions index them by position.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Xml;
using System.Xml.XPath;

#endregion

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// 帳票conifgの読み出し・保存
    /// iniファイルはxml形式
    /// </summary>
    public class ReportConfig
    {
        #region 定数

        /// <summary>
        /// タイムゾーン時間の設定数
        /// </summary>
        private const int TimeZoneCount = 4;

        /// <summary>
        /// メモ名の設定数
        /// </summary>
        private const int MemoCount = 3;

        #endregion

        #region XMLノード名(ReportConfigItem)

        /// <summary>
        /// ReportConfigのノード名
        /// </summary>
        private const string CurrentNode = "Report";

        /// <summary>
        /// 最大化状態のノード名
        /// </summary>
        private const string NodeMaximize = "Maximize";

        /// <summary>
        /// 上辺座標のノード名
        /// </summary>
        private const string NodeTop = "Top";

        /// <summary>
        /// 左辺座標のノード名
        /// </summary>
        private const string NodeLeft = "Left";

        /// <summary>
        /// 高さのノード名
        /// </summary>
        private const string NodeHeight = "Height";

        /// <summary>
        /// 幅のノード名
        /// </summary>
        private const string NodeWidth = "Width";

        /// <summary>
        /// 印刷モードのノード名
        /// </summary>
        private const string NodePrintMode = "PrintMode";

        /// <summary>
        /// 日報期間ノード名
        /// </summary>
        private const string NodePeriodMode = "PeriodMode";

        /// <summary>
        /// 帳票種類のノード名
        /// </summary>
        private const string NodeSelectReportType = "SelectReportType";

        /// <summary>
        /// 一定レベル区分間隔（Max32s変動）のノード名
        /// </summary>
        private const string NodeAuto1CalcTime = "Auto1CalcTime";

        /// <summary>
        /// 一定レベル区分間隔_指定時間を用いるの有効/無効のノード名
        /// </summary>
        private const string NodeAuto1SpecifiedCalc = "Auto1SpecifiedCalc";

        /// <summary>
        /// 一定レベル区分間隔_指定時間[min]のノード名
        /// </summary>
        private const string NodeAuto1SpecifiedCalcTime = "Auto1SpecifiedCalcTime";

        /// <summary>
        /// 一定レベル区分間隔_指定時間[sec]のノード名
        /// </summary>
        private const string NodeAuto1SpecifiedCalcSecond = "Auto1SpecifiedCalcSecond";

        /// <summary>
        /// 実稼働区分間隔_【500シリーズパラメータ使用】指定時間のノード名
        /// </summary>
        private const string NodeAuto1CalcTime500s = "Auto1CalcTime500s";

        /// <summary>
        /// 変動レベル区分間隔(Max32事象変動）の自動のノード名
        /// </summary>
        private const string NodeAuto2CalcTime = "Auto2CalcTime";

        /// <summary>
        /// 変動レベル区分間隔_指定時間を用いるのノード名
        /// </summary>
        private const string NodeAuto2SpecifiedCalc = "Auto2SpecifiedCalc";

        /// <summary>
        /// 変動レベル区分間隔_[時間（min）]のノード名
        /// </summary>
        private const string NodeAuto2SpecifiedCalcTime = "Auto2SpecifiedCalcTime";

        /// <summary>
        /// 変動レベル区分間隔_[時間（sec）]のノード名
        /// </summary>
        private const string NodeAuto2SpecifiedCalcSecond = "Auto2SpecifiedCalcSecond";

        /// <summary>
        /// 計量時間に基づくのノード名
        /// </summary>
        private const string NodeAuto2MeasTime = "Auto2MeasTime";

        /// <summary>
        /// 時間帯設定の有効/無効のノード名
        /// </summary>
        private const string NodeTimeZoneValid = "TimeZoneValid";

        /// <summary>
        /// 時間帯設定時間のノード名
        /// </summary>
        private const string NodeTimeZoneTime = "TimeZoneTime";

        /// <summary>
        /// 除外する曜日の有効/無効のノード名
        /// </summary>
        private const string NodeInValidWeek = "InValidWeek";

        /// <summary>
        /// 計算開始時刻のノード名
        /// </summary>
        private const string NodeCalcStartTime = "CalcStartTime";

        /// <summary>
        /// 除外する時間帯の有効/無効のノード名
        /// </summary>
        private const string NodeInValidTimeZone = "InValidTimeZone";

        /// <summary>
        /// 除外する時間帯の開始時刻のノード名
        /// </summary>
        private const string NodeInValidTZStartTime = "InValidTZStartTime";

        /// <summary>
        /// 除外する時間帯の終了時刻ノード名
        /// </summary>
        private const string NodeInValidTZEndTime = "InValidTZEndTime";

        /// <summary>
        /// メモ名のノード名
        /// </summary>
        private const string NodeMemoName = "MemoName";

        /// <summary>
        /// Output Fileのノード名
        /// </summary>
        private const string NodeOutputFile = "OutputFile";

        #endregion

        #region メンバ変数

        /// <summary>
        /// ウィンドウ状態の最大化・標準
        /// </summary>
        private Maximize _Maximize;

        /// <summary>
        /// 上辺座標
        /// </summary>
        private int _Top;

        /// <summary>
        /// 左辺座標
        /// </summary>
        private int _Left;

        /// <summary>
        /// 高さ
        /// </summary>
        private int _Height;

        /// <summary>
        /// 幅
        /// </summary>
        private int _Width;

        /// <summary>
        /// 印刷モード
        /// </summary>
        private PrintMode _PrintMode;

        /// <summary>
        /// 年月日週/計量期間
        /// </summary>
        private PeriodMode _PeriodMode;

        /// <summary>
        /// 帳票種類選択中のもの
        /// </summary>
        private ReportType _SelectReportType;

        /// <summary>
        /// 一定レベル区分間隔_指定時間LAeqT
        /// </summary>
        private CalcTime _Auto1CalcTime;

        /// <summary>
        /// 一定レベル区分間隔指定時間を用いる
        /// </summary>
        private Valid _Auto1SpecifiedCalc;

        /// <summary>
        /// 一定レベル区分間隔_指定時間[t]
        /// </summary>
        private int _Auto1SpecifiedCalcTime;

        /// <summary>
        /// 一定レベル区分間隔_指定時間[sec]
        /// </summary>
        private int _Auto1SpecifiedCalcSecond;

        /// <summary>
        /// 実稼働区分間隔_500シリーズパラメータ使用
        /// </summary>
        private Valid _Auto1CalcTime500s;

        /// <summary>
        /// 変動レベル区分間隔_Max32事象変動
        /// </summary>
        private CalcTime _Auto2CalcTime;

        /// <summary>
        /// 変動レベル区分間隔_指定時間を用いる
        /// </summary>
        private Valid _Auto2SpecifiedCalc;

        /// <summary>
        /// 変動レベル区分間隔_指定時間[t]
        /// </summary>
        private int _Auto2SpecifiedCalcTime;

        /// <summary>
        /// 変動レベル区分間隔_指定時間[sec]
        /// </summary>
        private int _Auto2SpecifiedCalcSecond;

        /// <summary>
        /// 変動レベル区分間隔_計量時間
        /// </summary>
        private Valid _Auto2MeasTime;

        /// <summary>
        /// 時間帯設定の有効/無効
        /// </summary>
        private List<Valid> _TimeZoneValid;

        /// <summary>
        /// 時間帯設定時刻 0～24時
        /// </summary>
        private List<int> _TimeZoneTime;

        /// <summary>
        /// 除外する曜日
        /// </summary>
        private InValidWeek _InValidWeek;

        /// <summary>
        /// 計算開始時刻
        /// </summary>
        private int _CalcStartTime;

        /// <summary>
        /// 除外する時間帯
        /// </summary>
        private Valid _InValidTimeZone;

        /// <summary>
        /// 除外する時間帯の開始時刻
        /// </summary>
        private int _InValidTZStartTime;

        /// <summary>
        /// 除外する時間帯の終了時刻
        /// </summary>
        private int _InValidTZEndTime;

        /// <summary>
        /// メモ名の配列
        /// </summary>
        private List<String> _MemoName;

        /// <summary>
        /// Output File
        /// </summary>
        private string _OutputFile;

        /// <summary>
        /// 読み取ったバージョン番号
        /// </summary>
        private LoadUpdate _UpdateInfo = LoadUpdate.Lastupdate;

        #endregion

        #region プロパティ値



        /// <summary>
        /// XMLの親ノード名
        /// </summary>
        public static string NodeName
        {
            get
            {
                // The element name SaveToXML creates. Callers use it to find this section before
                // LoadFromXML.
                return CurrentNode;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportConfig()
        {
            // Running Init here means every list has its fixed length before any load or save
            // indexes it.
            this.Init();
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Init()
        {
            // Init runs again at the start of LoadFromXML, so these are the values any unread item
            // keeps.
            this._Maximize = Maximize.Normal;
            this._Top = 0;
            this._Left = 0;
            // The default window is 1024 wide and 600 high, placed at (0, 0).
            this._Height = 600;
            this._Width = 1024;
            this._PrintMode = PrintMode.Print;
            this._PeriodMode = PeriodMode.Period;
            this._SelectReportType = ReportType.Daily;

            this._Auto1CalcTime = CalcTime.Min10;
            this._Auto1SpecifiedCalc = Valid.OFF;
            this._Auto1SpecifiedCalcTime = 10;
            this._Auto1SpecifiedCalcSecond = 0;
            this._Auto1CalcTime500s = Valid.OFF;

            this._Auto2CalcTime = CalcTime.Min10;
            this._Auto2SpecifiedCalc = Valid.OFF;
            this._Auto2SpecifiedCalcTime = 10;
            this._Auto2SpecifiedCalcSecond = 0;
            this._Auto2MeasTime = Valid.OFF;
            this._InValidWeek = InValidWeek.Non;
            // The default calculation start hour is 6.
            this._CalcStartTime = 6;
            this._InValidTimeZone = Valid.OFF;
            this._InValidTZStartTime = 0;
            this._InValidTZEndTime = 0;

            // The output path defaults to the user's Personal (documents) folder.
            this._OutputFile = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Four entries, matching TimeZoneCount: the first two are ON by default, the last two
            // OFF.
            this._TimeZoneValid = new List<Valid>();
            this._TimeZoneValid.Add(Valid.ON);
            this._TimeZoneValid.Add(Valid.ON);
            this._TimeZoneValid.Add(Valid.OFF);
            this._TimeZoneValid.Add(Valid.OFF);

            // New lists are created on each call, so lists handed out earlier through the
            // properties are no longer the ones held after Init.
            this._TimeZoneTime = new List<int>();
            //旧パラメータに合わせるためのデフォルト
            this._TimeZoneTime.Add(6);
            // Paired with the validity list by index: slot 0 is hour 6, slot 1 is hour 22, and
            // slots 2 and 3 are hour 0.
            this._TimeZoneTime.Add(22);
            this._TimeZoneTime.Add(0);
            this._TimeZoneTime.Add(0);

            // Three entries, matching MemoCount and the range check in CommonDef.GetMemoName.
            this._MemoName = new List<String>();
            this._MemoName.Add("Memo 1");
            this._MemoName.Add("Memo 2");
            this._MemoName.Add("Memo 3");
        }
               
        /// <summary>
        /// 親ノードのナビゲータから設定を読み込む
        /// 読み込みに失敗した項目以降は初期値のまま
        /// </summary>
        /// <param name="nav">親ノードのナビゲータ</param>
        public void LoadFromXML(XPathNavigator nav)
        {
            // まずは初期化
            this.Init();
            // Failures end the load silently. A missing node makes SelectSingleNode return null,
            // and a bad value makes Parse throw. Everything read before keeps its loaded value,
            // and everything after keeps its Init default. For example, if TimeZoneTime3 is
            // missing, zones 1 and 2 and TimeZoneValid3 are loaded, and TimeZoneValid4,
            // TimeZoneTime4, the exclusions, memos and output path stay at their defaults.
            try
            {
                // Node names are relative, so nav must be on the element that holds these children
                // (the one SaveToXML names Report). Enum values are cast from the stored integer
                // with no range check.
                this._Maximize = (Maximize)int.Parse(nav.SelectSingleNode(NodeMaximize).InnerXml);
                this._Top = int.Parse(nav.SelectSingleNode(NodeTop).InnerXml);
                // Negative positions are raised to 0, so a saved position of -8 opens at 0. Height
                // and Width get no such check.
                if (this._Top < 0) 
                    this._Top = 0; //スタート位置がモニタの外部にある対策

                this._Left = int.Parse(nav.SelectSingleNode(NodeLeft).InnerXml);
                if (this._Left < 0) 
                    this._Left = 0; //スタート位置がモニタの外部にある対策

                this._Height = int.Parse(nav.SelectSingleNode(NodeHeight).InnerXml);
                this._Width = int.Parse(nav.SelectSingleNode(NodeWidth).InnerXml);
                this._PrintMode = (PrintMode)int.Parse(nav.SelectSingleNode(NodePrintMode).InnerXml);
                this._PeriodMode = (PeriodMode)int.Parse(nav.SelectSingleNode(NodePeriodMode).InnerXml);
                this._SelectReportType = (ReportType)int.Parse(nav.SelectSingleNode(NodeSelectReportType).InnerXml);

                this._Auto1CalcTime = (CalcTime)int.Parse(nav.SelectSingleNode(NodeAuto1CalcTime).InnerXml);
                // StringToValid reads no fields, so calling it on the instance from AS60Config
                // gives the same result as calling it on this one. Only the exact text "ON" gives
                // ON.
                this._Auto1SpecifiedCalc = AS60Config.Instance().ReportConfig.StringToValid(nav.SelectSingleNode(NodeAuto1SpecifiedCalc).InnerXml);
                this._Auto1SpecifiedCalcTime = int.Parse(nav.SelectSingleNode(NodeAuto1SpecifiedCalcTime).InnerXml);

                // The seconds and 500-series items are read only when UpdateInfo is at least
                // ver300. UpdateInfo starts at Lastupdate, so a caller loading a file
                // without these nodes must lower it first. Otherwise the first missing node ends
                // the load here, and every later item stays at its default.
                if (this.UpdateInfo >= LoadUpdate.ver300)
                {
                    this._Auto1SpecifiedCalcSecond = int.Parse(nav.SelectSingleNode(NodeAuto1SpecifiedCalcSecond).InnerXml);
                    this._Auto2SpecifiedCalcSecond = int.Parse(nav.SelectSingleNode(NodeAuto2SpecifiedCalcSecond).InnerXml);
                    this._Auto1CalcTime500s = AS60Config.Instance().ReportConfig.StringToValid(nav.SelectSingleNode(NodeAuto1CalcTime500s).InnerXml);
                }

                // Read after the version-dependent block, so with an older UpdateInfo this item is
                // still reached without the seconds nodes.
                this._Auto2CalcTime = (CalcTime)int.Parse(nav.SelectSingleNode(NodeAuto2CalcTime).InnerXml);
                this._Auto2SpecifiedCalc = AS60Config.Instance().ReportConfig.StringToValid(nav.SelectSingleNode(NodeAuto2SpecifiedCalc).InnerXml);
                this._Auto2SpecifiedCalcTime = int.Parse(nav.SelectSingleNode(NodeAuto2SpecifiedCalcTime).InnerXml);
                this._Auto2MeasTime = AS60Config.Instance().ReportConfig.StringToValid(nav.SelectSingleNode(NodeAuto2MeasTime).InnerXml);

                int count;
                for (count = 0; count < TimeZoneCount; count++)
                {
                    // Elements are numbered from 1 (TimeZoneValid1 to TimeZoneValid4), while list
                    // slots run from 0 to 3.
                    this._TimeZoneValid[count] = AS60Config.Instance().ReportConfig.StringToValid(nav.SelectSingleNode(NodeTimeZoneValid + (count + 1).ToString()).InnerXml);
                    // Validity and time are read in turn for each zone, so a failure in zone n
                    // still keeps the zone n validity loaded just before it.
                    this._TimeZoneTime[count] = int.Parse(nav.SelectSingleNode(NodeTimeZoneTime + (count + 1).ToString()).InnerXml);
                }
                // The weekday exclusion is stored as text and converted back by StringAdapter, the
                // counterpart of the InValidWeekToString call in SaveToXML.
                this._InValidWeek = StringAdapter.StringToInValidWeek(nav.SelectSingleNode(NodeInValidWeek).InnerXml);
                // Hours are parsed with no range check; any integer is accepted.
                this._CalcStartTime = int.Parse(nav.SelectSingleNode(NodeCalcStartTime).InnerXml);
                this._InValidTimeZone = AS60Config.Instance().ReportConfig.StringToValid(nav.SelectSingleNode(NodeInValidTimeZone).InnerXml);
                this._InValidTZStartTime = int.Parse(nav.SelectSingleNode(NodeInValidTZStartTime).InnerXml);
                this._InValidTZEndTime = int.Parse(nav.SelectSingleNode(NodeInValidTZEndTime).InnerXml);
                
                for (count = 0; count < MemoCount; count++)
                {
                    // ToString on the navigator yields the element's text, so the three memo names
                    // come back as written, including an empty name.
                    this._MemoName[count] = (nav.SelectSingleNode(NodeMemoName + (count + 1).ToString()).ToString());
                }
                // Read with Value, which returns the text with entities resolved.
                this._OutputFile = nav.SelectSingleNode(NodeOutputFile).Value;
            }
            catch
            {
            }
        }

        #endregion

        #region ユーザーコードのファイル保存

        /// <summary>
        /// 現在の設定を親ノードの下に保存する
        /// </summary>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            // The whole Report element is built detached and appended to parentNode only at the
            // end, so a failure part-way through leaves the parent unchanged, and the exception
            // reaches the caller.
            try
            {
                // エレメント作成
                XmlElement child = xml.CreateElement(CurrentNode);
                
                // 最大化
                XmlElement el = xml.CreateElement(NodeMaximize);
                // Enums are written as integers, matching the int.Parse casts in LoadFromXML.
                XmlText txt = xml.CreateTextNode(((int)this._Maximize).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 上
                el = xml.CreateElement(NodeTop);
                txt = xml.CreateTextNode(this._Top.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 左
                el = xml.CreateElement(NodeLeft);
                txt = xml.CreateTextNode(this._Left.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 高さ
                el = xml.CreateElement(NodeHeight);
                txt = xml.CreateTextNode(this._Height.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 幅
                el = xml.CreateElement(NodeWidth);
                txt = xml.CreateTextNode(this._Width.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 印刷モード
                el = xml.CreateElement(NodePrintMode);
                txt = xml.CreateTextNode(((int)this._PrintMode).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 期間モード
                el = xml.CreateElement(NodePeriodMode);
                txt = xml.CreateTextNode(((int)this._PeriodMode).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 帳票種類
                el = xml.CreateElement(NodeSelectReportType);
                txt = xml.CreateTextNode(((int)this._SelectReportType).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 区分時間(ポイント計数・時間)
                el = xml.CreateElement(NodeAuto1CalcTime);
                txt = xml.CreateTextNode(((int)this._Auto1CalcTime).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 指定時間を用いる(時間)
                el = xml.CreateElement(NodeAuto1SpecifiedCalc);
                // Valid items are written with ToString, which gives the member name. An ON value
                // becomes "ON", the one text StringToValid maps back to ON.
                txt = xml.CreateTextNode(this._Auto1SpecifiedCalc.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 指定時間[t](時間)
                el = xml.CreateElement(NodeAuto1SpecifiedCalcTime);
                txt = xml.CreateTextNode(this._Auto1SpecifiedCalcTime.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 指定時間[sec](時間)
                el = xml.CreateElement(NodeAuto1SpecifiedCalcSecond);
                // The seconds items are always written, so a file saved here can be read with
                // UpdateInfo at ver300 or later.
                txt = xml.CreateTextNode(this._Auto1SpecifiedCalcSecond.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 500シリーズパラメータ使用(時間)
                el = xml.CreateElement(NodeAuto1CalcTime500s);
                txt = xml.CreateTextNode(this._Auto1CalcTime500s.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 区分時間(変動)
                el = xml.CreateElement(NodeAuto2CalcTime);
                txt = xml.CreateTextNode(((int)this._Auto2CalcTime).ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 指定時間を用いる(変動)
                el = xml.CreateElement(NodeAuto2SpecifiedCalc);
                txt = xml.CreateTextNode(this._Auto2SpecifiedCalc.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 指定時間[t](変動)
                el = xml.CreateElement(NodeAuto2SpecifiedCalcTime);
                txt = xml.CreateTextNode(this._Auto2SpecifiedCalcTime.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 指定時間[sec](変動)
                el = xml.CreateElement(NodeAuto2SpecifiedCalcSecond);
                // The element order here differs from the read order in LoadFromXML. Elements are
                // found by name, so order only matters for which items survive a failed read.
                txt = xml.CreateTextNode(this._Auto2SpecifiedCalcSecond.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 計測時間(変動)
                el = xml.CreateElement(NodeAuto2MeasTime);
                txt = xml.CreateTextNode(this._Auto2MeasTime.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 時間帯設定の有効/無効と時刻
                int count;
                // Writes TimeZoneValid1, TimeZoneTime1 and so on, interleaved. Both lists must
                // hold at least TimeZoneCount entries, or indexing throws.
                for (count = 0; count < TimeZoneCount; count++)
                {
                    el = xml.CreateElement(NodeTimeZoneValid + (count + 1).ToString());
                    txt = xml.CreateTextNode(this._TimeZoneValid[count].ToString());
                    el.AppendChild(txt);
                    child.AppendChild(el);                
                
                    el = xml.CreateElement(NodeTimeZoneTime + (count + 1).ToString());
                    txt = xml.CreateTextNode(this._TimeZoneTime[count].ToString());
                    el.AppendChild(txt);
                    child.AppendChild(el);
                }


                // 除外する曜日選択(週報)
                el = xml.CreateElement(NodeInValidWeek);
                // Written as text through StringAdapter rather than as an integer.
                txt = xml.CreateTextNode(StringAdapter.InValidWeekToString(this._InValidWeek));
                el.AppendChild(txt);
                child.AppendChild(el);

                // 計算開始時刻(週報)
                el = xml.CreateElement(NodeCalcStartTime);
                txt = xml.CreateTextNode(this._CalcStartTime.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 除外する時間帯の有効/無効
                el = xml.CreateElement(NodeInValidTimeZone);
                txt = xml.CreateTextNode(this._InValidTimeZone.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 除外する時間帯の開始時刻
                el = xml.CreateElement(NodeInValidTZStartTime);
                txt = xml.CreateTextNode(this._InValidTZStartTime.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // 除外する時間帯の終了時刻
                el = xml.CreateElement(NodeInValidTZEndTime);
                txt = xml.CreateTextNode(this._InValidTZEndTime.ToString());
                el.AppendChild(txt);
                child.AppendChild(el);

                // memoname
                for (count = 0; count < MemoCount; count++)
                {
                    el = xml.CreateElement(NodeMemoName + (count + 1).ToString());
                    // Each of the first MemoCount names is written, even when it is empty.
                    txt = xml.CreateTextNode(this._MemoName[count]);
                    el.AppendChild(txt);
                    child.AppendChild(el);
                }

                // outputfile
                el = xml.CreateElement(NodeOutputFile);
                // The output folder is written as plain text; CreateTextNode escapes any markup
                // characters when the document is saved.
                txt = xml.CreateTextNode(this._OutputFile);
                el.AppendChild(txt);
                child.AppendChild(el);
                

                // 親ノードに格納
                parentNode.AppendChild(child);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region プロパティ

        public Maximize Maximize
        {
            get { return this._Maximize; }
            set { this._Maximize = value; }
        }
            
        public int Top
        {
            get { return this._Top; }
            set { this._Top = value; }
        }

        public int Left
        {
            get { return this._Left; }
            set { this._Left = value; }
        }

        public int Height
        {
            get { return this._Height; }
            set { this._Height = value; }
        }

        public int Width
        {
            get { return this._Width; }
            set { this._Width = value; }
        }

        public PrintMode SelectPrintMode
        {
            get { return this._PrintMode; }
            set { this._PrintMode = value; }
        }

        public PeriodMode SelectPeriodMode
        {
            get { return this._PeriodMode; }
            set { this._PeriodMode = value; }
        }

        public ReportType SelectReportType
        {
            get { return this._SelectReportType; }
            set { this._SelectReportType = value; }
        }

        public CalcTime Auto1CalcTime
        {
            get { return this._Auto1CalcTime; }
            set { this._Auto1CalcTime = value; }
        }

        public Valid Auto1SpecifiedCalc
        {
            get { return this._Auto1SpecifiedCalc; }
            set { this._Auto1SpecifiedCalc = value; }
        }

        public int Auto1SpecifiedCalcTime
        {
            get { return this._Auto1SpecifiedCalcTime; }
            set { this._Auto1SpecifiedCalcTime = value; }
        }

        public int Auto1SpecifiedCalcSecond
        {
            get { return this._Auto1SpecifiedCalcSecond; }
            set { this._Auto1SpecifiedCalcSecond = value; }
        }

        public Valid Auto1CalcTime500s
        {
            get { return this._Auto1CalcTime500s; }
            set { this._Auto1CalcTime500s = value; }
        }

        public CalcTime Auto2CalcTime
        {
            get { return this._Auto2CalcTime; }
            set { this._Auto2CalcTime = value; }
        }

        public Valid Auto2SpecifiedCalc
        {
            get { return this._Auto2SpecifiedCalc; }
            set { this._Auto2SpecifiedCalc = value; }
        }

        public int Auto2SpecifiedCalcTime
        {
            get { return this._Auto2SpecifiedCalcTime; }
            set { this._Auto2SpecifiedCalcTime = value; }
        }

        public int Auto2SpecifiedCalcSecond
        {
            get { return this._Auto2SpecifiedCalcSecond; }
            set { this._Auto2SpecifiedCalcSecond = value; }
        }

        public Valid Auto2MeasTime
        {
            get { return this._Auto2MeasTime; }
            set { this._Auto2MeasTime = value; }
        }

        public List<Valid> TimeZoneValid
        {
            get { return this._TimeZoneValid; }
            // The setter replaces the list itself, and SaveToXML indexes slots 0 to 3, so a
            // replacement must hold at least four entries.
            set { this._TimeZoneValid = value; }
        }

        public List<int> TimeZoneTime
        {
            get { return this._TimeZoneTime; }
            // The same four-entry requirement applies, and slot n pairs with slot n of
            // TimeZoneValid.
            set { this._TimeZoneTime = value; }
        }

        public InValidWeek InValidWeek
        {
            get { return this._InValidWeek; }
            set { this._InValidWeek = value; }
        }

        public int CalcStartTime
        {
            get { return this._CalcStartTime; }
            set { this._CalcStartTime = value; }
        }

        public Valid InValidTimeZone
        {
            get { return this._InValidTimeZone; }
            set { this._InValidTimeZone = value; }
        }

        public int InValidTZStartTime
        {
            get { return this._InValidTZStartTime; }
            set { this._InValidTZStartTime = value; }
        }

        public int InValidTZEndTime
        {
            get { return this._InValidTZEndTime; }
            set { this._InValidTZEndTime = value; }
        }

        public List<String> MemoName
        {
            get { return this._MemoName; }
            // SaveToXML writes entries 0 to 2, so the list must hold at least three entries.
            // GetMemoName checks indexes against whatever count the list has.
            set { this._MemoName = value; }
        }

        public String OutputFile
        {
            get { return this._OutputFile; }
            set { this._OutputFile = value; }
        }

        #endregion

        #region 静的メソッド

        public static int HourToMinute(int hour)
        {
            // Converts hours to minutes with no range check: 6 gives 360, and 24 gives 1440
            // (CommonDef.MinsPerDay).
            return hour * 60;
        }

        #endregion

        #region メソッド

        public Valid StringToValid(String str)
        {
            Valid val = Valid.OFF;
            // The comparison is exact and case-sensitive: "ON" gives ON, while "on", "OFF", an
            // empty string or any other text gives OFF.
            if (str == "ON")
            {
                val = Valid.ON;
            }
            return val;
        }
        #endregion
       

        #region UpdateInfo

        /// <summary>
        /// Set by a field initializer to Lastupdate, not in Init, so neither Init nor LoadFromXML
        /// resets it. A value set before one load persists into later ones.
        /// </summary>
        public LoadUpdate UpdateInfo { set { this._UpdateInfo = value; } get { return this._UpdateInfo; } }


        #endregion
    }
}
