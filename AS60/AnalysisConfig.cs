/*
 * Holds the analysis window's saved settings (window state, position and size, 32 graph
 * display-type slots, output folder, vibration channel and data kind, band range, several
 * level-colour lists and twelve VX-55RT graph colours) and turns them into and out of an XML
 * element named Analysis. Init sets the defaults and runs first both in the constructor and in
 * LoadFromXML, so every load starts from them. LoadFromXML reads the children of the navigator's
 * current node in blocks gated by UpdateInfo, so a caller sets UpdateInfo to the file's version
 * before loading, and any failure ends the read silently. SaveToXML writes every gated node
 * regardless of UpdateInfo, storing some enums as integers, others as names and colours as ToArgb
 * integers, and LoadFromXML parses each in the matching form.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Drawing;

namespace Drameza.ELVERIX.AS60
{
    /// <summary>
    /// 解析用構成情報クラス
    /// </summary>
    public class AnalysisConfig
    {
        /// <summary>
        /// Version of the data being loaded; LoadFromXML compares it with &gt;= against ver300,
        /// ver320 and ver330 to choose which node groups to read, so the outcome depends on the
        /// declared order of LoadUpdate. It starts at Lastupdate, changes only through the
        /// UpdateInfo setter and is not reset by Init.
        /// </summary>
        private LoadUpdate _UpdateInfo = LoadUpdate.Lastupdate;

        /// <summary>
        /// 振動レベル表示色の保存最大数
        /// </summary>
        private const int DisplayTypeCount = 32;

        #region Node 
        /// <summary>
        ///  ノード名を取得します。
        /// </summary>
        public static string NodeName
        {
            // Exposes the element name SaveToXML creates, so a caller can locate that element and
            // position the navigator on it before LoadFromXML, whose relative node names match
            // only the current node's children.
            get
            {
                return CurrentNode;
            }
        }
        /// <summary>
        /// Each constant below is the element name used both when SaveToXML writes and when
        /// LoadFromXML selects, so changing one stops older saved files from being read for that
        /// value.
        /// </summary>
        private const string CurrentNode = "Analysis";					//カレントノード
        private const string NodeMaximize = "Maximize";					//最大化状態
        private const string NodeTop = "Top";							//Y
        private const string NodeLeft = "Left";							//X

        /// <summary>
        /// Read by LoadFromXML only when UpdateInfo is at least ver300, but written on every save.
        /// </summary>
        private const string NodeWaveTop = "WaveTop";					//表示位置WaveTop
        private const string NodeWaveLeft = "WaveLeft";					//表示位置WaveLeft

        private const string NodeHeight = "Height";						//高さ
        private const string NodeWidth = "Width";						//幅
        private const string NodeLargeMode = "LargeMode";				//大容量対応

        /// <summary>
        /// Used as a prefix: slot i is stored as DisplayType followed by i + 1, so slot 0 is
        /// DisplayType1 and slot 31 is DisplayType32.
        /// </summary>
        private const string NodeDisplayType = "DisplayType";			//グラフ表示タイプ
        private const string NodeOutputContext = "OutputContext";		//登場データ出力場所

        private const string NodeVibrationChannel = "VibrationChannel";	//振動データ表示チャンネル
        private const string NodeVibrationDataType = "VibrationDataType";//振動データ表示タイプ

        /// <summary>
        /// Read from ver320 onward; the stored value is free text, not an enum name.
        /// </summary>
        private const string NodeVibrationLvLva = "VibrationLvLva";	    //振動レベルタイプ

        /// <summary>
        /// The gradation node holds an enum name; the colour-count node holds how many entries the
        /// 77-series colour list had at save time.
        /// </summary>
        private const string NodeVibrationGradation = "VibrationGradation";//振動レベル表示対応用(77シリーズ振動共通)
        private const string NodeVibrationColorCount = "VibrationColorCount";//振動レベル表示対応用(77シリーズ振動共通)

        /// <summary>
        /// Stored as the enum name and read only from ver330 onward.
        /// </summary>
        private const string NodeVX55RTBandRange = "VX55RTBandRange";    //表示周波数レンジ（VX55RT）

        /// <summary>
        /// The twelve colour nodes hold Color.ToArgb values as signed decimal integers and are read
        /// only from ver330 onward.
        /// </summary>
        private const string NodeVX55RTOctGraphColorLvX = "VX55RTOctGraphColorLvX";                     //３軸グラフ色：Lv・X
        private const string NodeVX55RTOctGraphColorLvY = "VX55RTOctGraphColorLvY";                     //３軸グラフ色：Lv・Y
        private const string NodeVX55RTOctGraphColorLvZ = "VX55RTOctGraphColorLvZ";                     //３軸グラフ色：Lv・Z
        private const string NodeVX55RTOctGraphColorLvaX = "VX55RTOctGraphColorLvaX";                   //３軸グラフ色：Lva・X
        private const string NodeVX55RTOctGraphColorLvaY = "VX55RTOctGraphColorLvaY";                   //３軸グラフ色：Lva・Y
        private const string NodeVX55RTOctGraphColorLvaZ = "VX55RTOctGraphColorLvaZ";                   //３軸グラフ色：Lva・Z
        private const string NodeVX55RTCompareGraphColorA_X = "VX55RTCompareGraphColorA_X";             //２段比較グラフ色：1段目X
        private const string NodeVX55RTCompareGraphColorA_Y = "VX55RTCompareGraphColorA_Y";             //２段比較グラフ色：1段目Y
        private const string NodeVX55RTCompareGraphColorA_Z = "VX55RTCompareGraphColorA_Z";             //２段比較グラフ色：1段目Z
        private const string NodeVX55RTCompareGraphColorB_X = "VX55RTCompareGraphColorB_X";             //２段比較グラフ色：2段目X
        private const string NodeVX55RTCompareGraphColorB_Y = "VX55RTCompareGraphColorB_Y";             //２段比較グラフ色：2段目Y
        private const string NodeVX55RTCompareGraphColorB_Z = "VX55RTCompareGraphColorB_Z";             //２段比較グラフ色：2段目Z
        #endregion

        #region Field
        private Maximize _Maximize;							//最大化状態
        private int _Top;									//表示位置Top
        private int _Left;									//表示位置Left
        private int _Height;								//高さ
        private int _Width;									//幅
        /// <summary>
        /// Both start at Int32.MinValue in Init and, unlike _Top and _Left, are never clamped on
        /// load, so that value passes unchanged through a save and a later load.
        /// </summary>
        private int _WaveFormLeft;							//波形時系列データWindow位置WaveLeft
        private int _WaveFormTop;							//波形時系列データWindow位置WaveTop
        private LargeMode _LargeMode;						//大容量対応
        /// <summary>
        /// Replaced by a new list in Init and by the DisplayType setter; load and save index into
        /// it directly, so its length must stay at least DisplayTypeCount.
        /// </summary>
        private List<DisplayType> _DisplayType;				//グラフ表示タイプ
        private string _OutputContext;						//登場データ出力場所
        private VibrationChannel _VibrationChannel;			//振動データ表示チャンネル
        private DataKind _VibrationDataType;				//振動データ表示タイプ
        private string _VibrationLvLva;						//振動レベルタイプ
        private VX55RTBandRange _VX55RTBandRange;			//表示周波数レンジ（VX55RT）
        /// <summary>
        /// Init does not assign this field, so on a fresh object it holds the enum's zero value and
        /// a repeated Init keeps whatever it held before.
        /// </summary>
        private VibrationGradation _VibrationGradation;		//振動レベル表示_設定値(77シリーズ用)
        /// <summary>
        /// Init creates a new instance of each colour list every time it runs; the matching
        /// properties have no setter, so callers reach only the instance currently held.
        /// </summary>
        private VibrationGradationList _VibrationGradationList;	//77系レベルカラー
        private VM55GradationList _VM55GradationList;		//VM-55レベルカラー
        private VX55RTGradationList _VX55RTGradationList;	//VX-55RTレベルカラー
        private SoundGradation _SoundGradation;				//55サウンドレベルカラー選択チャンネル
        private SoundGradationList _SoundGradationList;		//55サウンドレベルカラー
        private SoundGradation43RT _SoundGradation43RT;		//43RTサウンドレベルカラー選択チャンネル
        private NX43RTSoundGradationList _SoundGradationList43RT;	//43RTサウンドレベルカラー
        /// <summary>
        /// Set from fixed ARGB components in Init and from stored integers in LoadFromXML.
        /// </summary>
        private Color _VX55RTOctGraphColorLvX;				//３軸グラフ色：Lv・X
        private Color _VX55RTOctGraphColorLvY;				//３軸グラフ色：Lv・Y
        private Color _VX55RTOctGraphColorLvZ;				//３軸グラフ色：Lv・Z
        private Color _VX55RTOctGraphColorLvaX;				//３軸グラフ色：Lva・X
        private Color _VX55RTOctGraphColorLvaY;				//３軸グラフ色：Lva・Y
        private Color _VX55RTOctGraphColorLvaZ;				//３軸グラフ色：Lva・Z
        private Color _VX55RTCompareGraphColorA_X;			//２段比較グラフ色：1段目X
        private Color _VX55RTCompareGraphColorA_Y;			//２段比較グラフ色：1段目Y
        private Color _VX55RTCompareGraphColorA_Z;			//２段比較グラフ色：1段目Z
        private Color _VX55RTCompareGraphColorB_X;			//２段比較グラフ色：2段目X
        private Color _VX55RTCompareGraphColorB_Y;			//２段比較グラフ色：2段目Y
        private Color _VX55RTCompareGraphColorB_Z;			//２段比較グラフ色：2段目Z
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AnalysisConfig()
        {
            //初期化
            Init();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Init()
        {
            // Window defaults are normal state at the origin, 1024 wide and 600 high; LoadFromXML
            // relies on them whenever it stops before reaching a node.
            _Maximize = Maximize.Normal;							//通常
            _Top = 0;												//表示位置Top
            _Left = 0;												//表示位置Left
            _Height = 600;											//高さ
            _Width = 1024;											//幅
            // Kept as Int32.MinValue until set or loaded; SaveToXML then writes it as -2147483648.
            _WaveFormLeft = Int32.MinValue;							//波形時系列データWindow位置WaveLeft
            _WaveFormTop = Int32.MinValue;							//波形時系列データWindow位置WaveTop

            // The channel and data kind reset here are stored by name, large mode by number; all
            // three return to these values before any load.
            _LargeMode = LargeMode.Small;							//容量設定
            _VibrationChannel = VibrationChannel.Z;					//選択チャンネル：Z軸
            _VibrationDataType = DataKind.LN2;						    //選択表示タイプ：レベル値
            _VibrationLvLva = "Lv";	                                    //振動レベルタイプ

            _VX55RTBandRange = VX55RTBandRange.Range80Hz;                           //表示周波数レンジ：～80Hz(1秒・10秒・60秒)

            // A new list on each call, so a list obtained earlier from the DisplayType property is
            // no longer the one this object saves.
            _DisplayType = new List<DisplayType>();
            // Fills all 32 slots with Cursor so LoadFromXML can assign by index; on an empty list
            // _DisplayType[i] would throw.
            for (int i = 0; i < DisplayTypeCount; i++)
            {
                _DisplayType.Add(Drameza.ELVERIX.AS60.DisplayType.Cursor);					//グラフ表示タイプ
            }
            // Defaults the output folder to the current user's Personal folder as reported by the
            // environment.
            _OutputContext = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);	//登場データ出力場所

            // Each colour list is built and then initialised by its own Init method, so calling
            // Init discards any list a caller obtained earlier through the properties.
            _VibrationGradationList = new VibrationGradationList();		//77系レベルカラー
            _VibrationGradationList.InitVibrationGradation();
            _VM55GradationList = new VM55GradationList();				//VM-55レベルカラー
            _VM55GradationList.InitVM55Gradation();
            _VX55RTGradationList = new VX55RTGradationList();               //VX-55RTレベルカラー
            _VX55RTGradationList.InitVX55RTGradation();
            _SoundGradationList = new SoundGradationList();				//55サウンドレベルカラー
            _SoundGradationList.InitSoundGradation();
            // Neither sound selector nor the two sound colour lists appear in LoadFromXML or
            // SaveToXML, so after a load they keep the values set here.
            _SoundGradation = SoundGradation.Channel;					//55サウンドレベルカラー選択チャンネル

            _SoundGradationList43RT = new NX43RTSoundGradationList();	//43RTサウンドレベルカラー
            _SoundGradationList43RT.InitSoundGradation();
            _SoundGradation43RT = SoundGradation43RT.Channel;			//43RTサウンドレベルカラー選択チャンネル

            //３軸グラフ色（55RT）
            _VX55RTOctGraphColorLvX = Color.FromArgb(0xff, 0x77, 0xad, 0xff);
            // FromArgb takes alpha, red, green and blue in that order; all six three-axis colours
            // use alpha 0xff, so they are fully opaque.
            _VX55RTOctGraphColorLvY = Color.FromArgb(0xff, 0x00, 0x66, 0xff);
            _VX55RTOctGraphColorLvZ = Color.FromArgb(0xff, 0x00, 0x3e, 0x9b);
            _VX55RTOctGraphColorLvaX = Color.FromArgb(0xff, 0x66, 0xff, 0x00);
            _VX55RTOctGraphColorLvaY = Color.FromArgb(0xff, 0x00, 0xcc, 0x00);
            _VX55RTOctGraphColorLvaZ = Color.FromArgb(0xff, 0x00, 0x66, 0x00);
            //２段比較グラフ色（55RT）
            _VX55RTCompareGraphColorA_X = Color.FromArgb(0xcc, 0xff, 0x99, 0x66);
            // The six comparison colours use alpha 0xcc instead of 0xff, so they are not fully
            // opaque.
            _VX55RTCompareGraphColorA_Y = Color.FromArgb(0xcc, 0xff, 0x66, 0x66);
            _VX55RTCompareGraphColorA_Z = Color.FromArgb(0xcc, 0xff, 0x00, 0x00);
            _VX55RTCompareGraphColorB_X = Color.FromArgb(0xcc, 0x55, 0xe2, 0xf7);
            _VX55RTCompareGraphColorB_Y = Color.FromArgb(0xcc, 0x0a, 0xab, 0xc2);
            _VX55RTCompareGraphColorB_Z = Color.FromArgb(0xcc, 0x05, 0x6d, 0x7c);
        }

        /// <summary>
        /// XML形式からロードする
        /// </summary>
        /// <param name="nav">対象XmlのNavigator</param>
        public void LoadFromXML(XPathNavigator nav)
        {
            // Defaults come first, so a node that is missing or fails to parse leaves its field,
            // and every field read after it, at the Init value; this also discards anything set
            // through properties beforehand.
            Init();
            // All reads share one try with an empty catch: the first exception, such as a
            // NullReferenceException when SelectSingleNode finds no node or a FormatException from
            // int.Parse, ends the load without telling the caller, while fields read before it
            // keep their new values.
            try
            {
                // Maximize is stored as its integer; the cast accepts any int, so an out-of-range
                // number becomes an unnamed Maximize value rather than an error.
                _Maximize = (Maximize)int.Parse(nav.SelectSingleNode(NodeMaximize).InnerXml);
                _Top = int.Parse(nav.SelectSingleNode(NodeTop).InnerXml);
                // Negative positions are raised to zero, e.g. a stored Top of -8 loads as 0;
                // Height and Width below are taken as stored with no such check.
                if (_Top < 0)
                {
                    _Top = 0;
                }
                _Left = int.Parse(nav.SelectSingleNode(NodeLeft).InnerXml);
                if (_Left < 0)
                {
                    _Left = 0;
                }
                _Height = int.Parse(nav.SelectSingleNode(NodeHeight).InnerXml);
                _Width = int.Parse(nav.SelectSingleNode(NodeWidth).InnerXml);
                // LargeMode is stored as an integer like Maximize and cast the same unchecked way.
                _LargeMode = (LargeMode)int.Parse(nav.SelectSingleNode(NodeLargeMode).InnerXml);
                // Reads DisplayType1 through DisplayType32 into slots 0 to 31; if DisplayType20 is
                // missing, slots 0 to 18 are loaded, slots 19 to 31 keep Cursor, and nothing after
                // the loop is read.
                for (int i = 0; i < DisplayTypeCount; i++)
                {
                    _DisplayType[i] = (DisplayType)int.Parse(nav.SelectSingleNode(NodeDisplayType + (i + 1).ToString()).InnerXml);
                }
                // Value gives the node's text content, so an empty OutputContext element yields an
                // empty string rather than an exception.
                _OutputContext = nav.SelectSingleNode(NodeOutputContext).Value;


                // When UpdateInfo is below ver300 this block is skipped, and the wave positions,
                // channel, data kind, gradation and 77-series colours keep their defaults.
                if (_UpdateInfo >= LoadUpdate.ver300)
                {
                    // No clamping here, so the Int32.MinValue written by saving an untouched
                    // object reads back unchanged.
                    _WaveFormLeft = int.Parse(nav.SelectSingleNode(NodeWaveLeft).InnerXml);                     //表示位置Wave(表示座標)Left
                    _WaveFormTop = int.Parse(nav.SelectSingleNode(NodeWaveTop).InnerXml);                       //表示位置Wave(表示座標)Top

                    // Enum.Parse matches the names SaveToXML writes with ToString; it is
                    // case-sensitive and also accepts a numeric string.
                    _VibrationChannel = (VibrationChannel)Enum.Parse(typeof(VibrationChannel)
                        , nav.SelectSingleNode(NodeVibrationChannel).InnerXml);					 //振動データ表示チャンネル
                    _VibrationDataType = (DataKind)Enum.Parse(typeof(DataKind)
                        , nav.SelectSingleNode(NodeVibrationDataType).InnerXml);					//振動データ表示タイプ

                    _VibrationGradation = (VibrationGradation)Enum.Parse(typeof(VibrationGradation)
                        , nav.SelectSingleNode(NodeVibrationGradation).InnerXml);	                //振動レベル表示_設定値(77シリーズ用)
                    int iCnt = int.Parse(nav.SelectSingleNode(NodeVibrationColorCount).InnerXml);	//振動レベル表示色数

                    _VibrationGradationList.Clear();							//振動レベル表示色のクリア
                    _VibrationGradationList.LoadFromXML(nav, 0);				//振動レベル表示色情報に設定(77)
                    _VibrationGradationList.LoadFromXML(nav, 1);				//振動レベル表示色情報に設定(VM-55)
                }
                // ver320 adds the Lv/Lva selection and the VM-55 level colours.
                if (_UpdateInfo >= LoadUpdate.ver320)
                {
                    _VibrationLvLva = nav.SelectSingleNode(NodeVibrationLvLva).ToString();	                    //振動レベルタイプ

                    _VM55GradationList.Clear();							        //振動レベル表示色のクリア
                    _VM55GradationList.LoadFromXML(nav, 0);				        //振動レベル表示色情報に設定(77)
                    _VM55GradationList.LoadFromXML(nav, 1);				        //振動レベル表示色情報に設定(VM-55)
                }
                // ver330 adds the VX-55RT level colours, the graph colours and the band range.
                if (_UpdateInfo >= LoadUpdate.ver330)
                {
                    _VX55RTGradationList.Clear();						        //振動レベル表示色のクリア
                    _VX55RTGradationList.LoadFromXML(nav, 0);			        //振動レベル表示色情報に設定(VX-55RT)
                    // Each colour is the signed integer written from ToArgb: the default
                    // three-axis Lv X colour 0xFF77ADFF is stored as -8933889, and
                    // FromArgb(-8933889) gives back the same four components.
                    _VX55RTOctGraphColorLvX = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTOctGraphColorLvX).ValueAsInt);             //３軸グラフ色：Lv・X
                    _VX55RTOctGraphColorLvY = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTOctGraphColorLvY).ValueAsInt);             //３軸グラフ色：Lv・Y
                    _VX55RTOctGraphColorLvZ = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTOctGraphColorLvZ).ValueAsInt);             //３軸グラフ色：Lv・Z
                    _VX55RTOctGraphColorLvaX = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTOctGraphColorLvaX).ValueAsInt);           //３軸グラフ色：Lva・X
                    _VX55RTOctGraphColorLvaY = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTOctGraphColorLvaY).ValueAsInt);           //３軸グラフ色：Lva・Y
                    _VX55RTOctGraphColorLvaZ = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTOctGraphColorLvaZ).ValueAsInt);           //３軸グラフ色：Lva・Z
                    _VX55RTCompareGraphColorA_X = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTCompareGraphColorA_X).ValueAsInt);     //２段比較グラフ色：1段目X
                    _VX55RTCompareGraphColorA_Y = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTCompareGraphColorA_Y).ValueAsInt);     //２段比較グラフ色：1段目Y
                    _VX55RTCompareGraphColorA_Z = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTCompareGraphColorA_Z).ValueAsInt);     //２段比較グラフ色：1段目Z
                    _VX55RTCompareGraphColorB_X = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTCompareGraphColorB_X).ValueAsInt);     //２段比較グラフ色：2段目X
                    _VX55RTCompareGraphColorB_Y = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTCompareGraphColorB_Y).ValueAsInt);     //２段比較グラフ色：2段目Y
                    _VX55RTCompareGraphColorB_Z = Color.FromArgb(nav.SelectSingleNode(NodeVX55RTCompareGraphColorB_Z).ValueAsInt);     //２段比較グラフ色：2段目Z

                    // Band range is read last in this block, so a failure in any colour node above
                    // leaves it at Range80Hz.
                    _VX55RTBandRange = (VX55RTBandRange)Enum.Parse(typeof(VX55RTBandRange)
                        , nav.SelectSingleNode(NodeVX55RTBandRange).InnerXml);                                                     //表示周波数レンジ（VX55RT）
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// XML形式で保存
        /// </summary>
        /// <param name="xml">XDocument</param>
        public void SaveToXML(XmlDocument xml, XmlElement parentNode)
        {
            // Builds the whole Analysis element in memory; unlike LoadFromXML, any exception here
            // reaches the caller.
            try
            {
                // Children are appended in statement order, but LoadFromXML looks each one up by
                // name, so reordering these blocks does not affect reading.
                XmlElement ParentElemnet = xml.CreateElement(CurrentNode);
                XmlElement ChildElement = xml.CreateElement(NodeMaximize);
                // Maximize and LargeMode are written as integers because LoadFromXML reads them
                // with int.Parse and a cast.
                XmlText ChildText = xml.CreateTextNode(((int)_Maximize).ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeTop);
                // Top and Left are written as held; a negative value set through the properties is
                // saved but becomes 0 on the next load.
                ChildText = xml.CreateTextNode(_Top.ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeLeft);
                ChildText = xml.CreateTextNode(_Left.ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeHeight);
                ChildText = xml.CreateTextNode(_Height.ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeWidth);
                ChildText = xml.CreateTextNode(_Width.ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeLargeMode);
                ChildText = xml.CreateTextNode(((int)_LargeMode).ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                // Writes DisplayType1 to DisplayType32 as integers, matching the indexed read in
                // LoadFromXML.
                for (int i = 0; i < DisplayTypeCount; i++)
                {
                    ChildElement = xml.CreateElement(NodeDisplayType + (i + 1).ToString());
                    ChildText = xml.CreateTextNode(((int)_DisplayType[i]).ToString());
                    ChildElement.AppendChild(ChildText);
                    ParentElemnet.AppendChild(ChildElement);
                }
                ChildElement = xml.CreateElement(NodeOutputContext);
                ChildText = xml.CreateTextNode(_OutputContext);
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                // Wave positions are written on every save, although LoadFromXML reads them only
                // from ver300.
                ChildElement = xml.CreateElement(NodeWaveLeft);					//表示位置Wave(表示座標)Left
                ChildText = xml.CreateTextNode(_WaveFormLeft.ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeWaveTop);					//表示位置Wave(表示座標)Top
                ChildText = xml.CreateTextNode(_WaveFormTop.ToString());
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVibrationChannel);
                // Channel, data kind, gradation and band range are written as enum names because
                // LoadFromXML reads them with Enum.Parse.
                ChildText = xml.CreateTextNode(_VibrationChannel.ToString());			//振動データ表示チャンネル
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVibrationDataType);
                ChildText = xml.CreateTextNode(_VibrationDataType.ToString());			//振動データ表示タイプ
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVibrationLvLva);
                ChildText = xml.CreateTextNode(_VibrationLvLva);			                //振動レベルタイプ
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVibrationGradation);
                ChildText = xml.CreateTextNode(_VibrationGradation.ToString());	        //振動レベル表示_設定値(77シリーズ用)
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTBandRange);
                ChildText = xml.CreateTextNode(_VX55RTBandRange.ToString());	        //表示周波数レンジ（VX55RT）
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                // The count comes from the 77-series list as it is now, and the loop below writes
                // exactly that many entries, passing each item its index.
                ChildElement = xml.CreateElement(NodeVibrationColorCount);
                ChildText = xml.CreateTextNode(VibrationColorCount.ToString());	        //振動レベル表示色数
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                for (int i = 0; i < VibrationColorCount; i++)
                {
                    VibrationGradationList[i].SaveToXML(xml, ParentElemnet, i);	        //振動レベル表示色情報(i番目)
                }
                // VM-55 entries go under the same Analysis element, each item writing itself with
                // its index; their count gets no node of its own.
                for (int i = 0; i < VM55ColorCount; i++)
                {
                    VM55GradationList[i].SaveToXML(xml, ParentElemnet, i);	            //振動レベル表示色情報(i番目) VM-55用
                }

                parentNode.AppendChild(ParentElemnet);

                // VX-55RT entries use the list's Count directly as the bound and are appended to
                // the same element.
                for (int i = 0; i < VX55RTGradationList.Count; i++)
                {
                    VX55RTGradationList[i].SaveToXML(xml, ParentElemnet, i);	        //振動レベル表示色情報(i番目) VX-55RT用
                }

                parentNode.AppendChild(ParentElemnet);
                // ParentElemnet is already a child of parentNode, so colour elements appended from
                // here still end up in the document.
                ChildElement = xml.CreateElement(NodeVX55RTOctGraphColorLvX);
                // Colours are written as the decimal form of ToArgb; LoadFromXML reads them back
                // with ValueAsInt and Color.FromArgb(int).
                ChildText = xml.CreateTextNode(_VX55RTOctGraphColorLvX.ToArgb().ToString());            //３軸グラフ色：Lv・X
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTOctGraphColorLvY);
                ChildText = xml.CreateTextNode(_VX55RTOctGraphColorLvY.ToArgb().ToString());            //３軸グラフ色：Lv・Y
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTOctGraphColorLvZ);
                ChildText = xml.CreateTextNode(_VX55RTOctGraphColorLvZ.ToArgb().ToString());            //３軸グラフ色：Lv・Z
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTOctGraphColorLvaX);
                ChildText = xml.CreateTextNode(_VX55RTOctGraphColorLvaX.ToArgb().ToString());           //３軸グラフ色：Lva・X
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTOctGraphColorLvaY);
                ChildText = xml.CreateTextNode(_VX55RTOctGraphColorLvaY.ToArgb().ToString());           //３軸グラフ色：Lva・Y
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTOctGraphColorLvaZ);
                ChildText = xml.CreateTextNode(_VX55RTOctGraphColorLvaZ.ToArgb().ToString());           //３軸グラフ色：Lva・Z
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTCompareGraphColorA_X);
                // A colour with alpha below 0x80 gives a positive number, but with alpha 0xcc the
                // default comparison colour 0xCCFF9966 is written as -855664282.
                ChildText = xml.CreateTextNode(_VX55RTCompareGraphColorA_X.ToArgb().ToString());        //２段比較グラフ色：1段目X
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTCompareGraphColorA_Y);
                ChildText = xml.CreateTextNode(_VX55RTCompareGraphColorA_Y.ToArgb().ToString());        //２段比較グラフ色：1段目Y
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTCompareGraphColorA_Z);
                ChildText = xml.CreateTextNode(_VX55RTCompareGraphColorA_Z.ToArgb().ToString());        //２段比較グラフ色：1段目Z
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTCompareGraphColorB_X);
                ChildText = xml.CreateTextNode(_VX55RTCompareGraphColorB_X.ToArgb().ToString());        //２段比較グラフ色：2段目X
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTCompareGraphColorB_Y);
                ChildText = xml.CreateTextNode(_VX55RTCompareGraphColorB_Y.ToArgb().ToString());        //２段比較グラフ色：2段目Y
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);

                ChildElement = xml.CreateElement(NodeVX55RTCompareGraphColorB_Z);
                ChildText = xml.CreateTextNode(_VX55RTCompareGraphColorB_Z.ToArgb().ToString());        //２段比較グラフ色：2段目Z
                ChildElement.AppendChild(ChildText);
                ParentElemnet.AppendChild(ChildElement);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 読込データの更新情報
        /// </summary>
        public LoadUpdate UpdateInfo
        {
            // Set this to the file's version before calling LoadFromXML; Init leaves it alone and
            // SaveToXML does not write it.
            get { return _UpdateInfo; }
            set { _UpdateInfo = value; }
        }
        /// <summary>
        /// VX55RT/77系振動データ表示チャンネル
        /// </summary>
        public VibrationChannel SelectChannel
        {
            // The same field that LoadFromXML fills from the VibrationChannel node and SaveToXML
            // writes by name.
            get { return _VibrationChannel; }
            set { _VibrationChannel = value; }
        }
        /// <summary>
        /// 表示データのタイプ
        /// </summary>
        public DataKind VibrationDataType
        {
            get
            {
                return _VibrationDataType;
            }
            set
            {
                _VibrationDataType = value;
            }
        }
        /// <summary>
        /// レベル値・振幅加速度
        /// </summary>
        public string VibrationLvLva
        {
            // Any string is accepted; Init's value is "Lv".
            get
            {
                return _VibrationLvLva;
            }
            set
            {
                _VibrationLvLva = value;
            }
        }
        /// <summary>
        /// 表示周波数レンジ（VX55RT）
        /// </summary>
        public VX55RTBandRange VX55RTBandRange
        {
            get
            {
                return _VX55RTBandRange;
            }
            set
            {
                _VX55RTBandRange = value;
            }
        }
        /// <summary>
        /// 振動レベル表示_設定値(77シリーズ用)
        /// </summary>
        public VibrationGradation SelectGradation
        {
            get { return _VibrationGradation; }
            set { _VibrationGradation = value; }
        }
        /// <summary>
        /// 振動レベル数(77シリーズ用)
        /// </summary>
        public int VibrationColorCount
        {
            // Counts the current 77-series list; SaveToXML writes this number and uses it as the
            // loop bound for that list's entries.
            get { return _VibrationGradationList.Count; }
        }
        /// <summary>
        /// 振動レベル色リスト(77シリーズ用)
        /// </summary>
        public VibrationGradationList VibrationGradationList
        {
            // Returns the list object this configuration holds, so changes made through it are
            // what the next SaveToXML writes; after Init a different object is held.
            get { return _VibrationGradationList; }
        }
        /// <summary>
        /// 振動レベル数(VM-55用)
        /// </summary>
        public int VM55ColorCount
        {
            // Serves as the loop bound for the VM-55 entries in SaveToXML.
            get { return _VM55GradationList.Count; }
        }
        /// <summary>
        /// 振動レベル色リスト(VM-55用)
        /// </summary>
        public VM55GradationList VM55GradationList
        {
            get { return _VM55GradationList; }
        }
        /// <summary>
        /// 振動レベル色リスト(VX-55RT用)
        /// </summary>
        public VX55RTGradationList VX55RTGradationList
        {
            get { return _VX55RTGradationList; }
        }
        /// <summary>
        /// サウンドレベル表示_設定値(55シリーズ用)
        /// </summary>
        public SoundGradation SoundGradation
        {
            // Not part of the saved XML, so it keeps its value only for the life of this object.
            get { return _SoundGradation; }
            set { _SoundGradation = value; }
        }
        /// <summary>
        /// 音響レベル表示色数(55シリーズ用)
        /// </summary>
        public int SoundColorCount
        {
            get { return _SoundGradationList.Count; }
        }
        /// <summary>
        /// 音響レベル表示色リスト(55シリーズ用)
        /// </summary>
        public SoundGradationList SoundGradationList
        {
            get { return _SoundGradationList; }
        }
        /// <summary>
        /// サウンドレベル表示_設定値(43RTシリーズ用)
        /// </summary>
        public SoundGradation43RT SoundGradation43RT
        {
            // Like SoundGradation, neither read nor written by the XML methods.
            get { return _SoundGradation43RT; }
            set { _SoundGradation43RT = value; }
        }
        /// <summary>
        /// 音響レベル表示色数(43RTシリーズ用)
        /// </summary>
        public int SoundColorCount43RT
        {
            // Goes through the SoundGradationList43RT property, which returns the same field, so
            // the count is that list's own.
            get { return SoundGradationList43RT.Count; }
        }
        /// <summary>
        /// 音響レベル表示色リスト(43RTシリーズ用)
        /// </summary>
        public NX43RTSoundGradationList SoundGradationList43RT
        {
            get { return _SoundGradationList43RT; }
        }

        /// <summary>
        /// 最大化状態
        /// </summary>
        public Maximize Maximize
        {
            get { return _Maximize; }
            set { _Maximize = value; }
        }
        /// <summary>
        /// トップ
        /// </summary>
        public int Top
        {
            // No clamping here; only LoadFromXML raises negative Top and Left to zero.
            get { return _Top; }
            set { _Top = value; }
        }
        /// <summary>
        /// レフト
        /// </summary>
        public int Left
        {
            get { return _Left; }
            set { _Left = value; }
        }
        /// <summary>
        /// 波形時系列データウィンドウ位置
        /// </summary>
        public int WaveFormTop
        {
            // Holds Int32.MinValue until set or loaded from a file of ver300 or later.
            get { return _WaveFormTop; }
            set { _WaveFormTop = value; }
        }
        /// <summary>
        /// 波形時系列データウィンドウ位置
        /// </summary>
        public int WaveFormLeft
        {
            get { return _WaveFormLeft; }
            set { _WaveFormLeft = value; }
        }
        /// <summary>
        /// 高さ
        /// </summary>
        public int Height
        {
            // Height and Width are stored as given with no minimum; the defaults are 600 and 1024.
            get { return _Height; }
            set { _Height = value; }
        }
        /// <summary>
        /// 幅
        /// </summary>
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        /// <summary>
        /// 大容量対応
        /// </summary>
        public LargeMode LargeMode
        {
            get { return _LargeMode; }
            set { _LargeMode = value; }
        }
        /// <summary>
        /// グラフ表示タイプ
        /// </summary>
        public List<DisplayType> DisplayType
        {
            // A list shorter than DisplayTypeCount makes SaveToXML throw
            // ArgumentOutOfRangeException, and null makes it throw NullReferenceException;
            // LoadFromXML is unaffected because its Init call first replaces the list with a fresh
            // 32-entry one.
            get { return _DisplayType; }
            set { _DisplayType = value; }
        }
        /// <summary>
        /// 登場データ出力場所
        /// </summary>
        public string OutputContext
        {
            // Saved as a text node and read back through the node's Value; defaults to the
            // Personal folder.
            get { return _OutputContext; }
            set { _OutputContext = value; }
        }
        /// <summary>
        /// 波形時系列データ３軸グラフ色：Lv・X
        /// </summary>
        public Color VX55RTOctGraphColorLvX
        {
            // All twelve colour properties are saved as ToArgb integers and restored with
            // FromArgb, so alpha survives a save and load along with red, green and blue.
            get { return _VX55RTOctGraphColorLvX; }
            set { _VX55RTOctGraphColorLvX = value; }
        }
        /// <summary>
        /// 波形時系列データ３軸グラフ色：Lv・Y
        /// </summary>
        public Color VX55RTOctGraphColorLvY
        {
            get { return _VX55RTOctGraphColorLvY; }
            set { _VX55RTOctGraphColorLvY = value; }
        }
        /// <summary>
        /// 波形時系列データ３軸グラフ色：Lv・Z
        /// </summary>
        public Color VX55RTOctGraphColorLvZ
        {
            get { return _VX55RTOctGraphColorLvZ; }
            set { _VX55RTOctGraphColorLvZ = value; }
        }
        /// <summary>
        /// 波形時系列データ３軸グラフ色：Lva・X
        /// </summary>
        public Color VX55RTOctGraphColorLvaX
        {
            get { return _VX55RTOctGraphColorLvaX; }
            set { _VX55RTOctGraphColorLvaX = value; }
        }
        /// <summary>
        /// 波形時系列データ３軸グラフ色：Lva・Y
        /// </summary>
        public Color VX55RTOctGraphColorLvaY
        {
            get { return _VX55RTOctGraphColorLvaY; }
            set { _VX55RTOctGraphColorLvaY = value; }
        }
        /// <summary>
        /// 波形時系列データ３軸グラフ色：Lva・Z
        /// </summary>
        public Color VX55RTOctGraphColorLvaZ
        {
            get { return _VX55RTOctGraphColorLvaZ; }
            set { _VX55RTOctGraphColorLvaZ = value; }
        }
        /// <summary>
        /// 波形時系列データ２段比較グラフ色：1段目X
        /// </summary>
        public Color VX55RTCompareGraphColorA_X
        {
            // The comparison colours default to alpha 0xcc; a colour assigned here keeps its own
            // alpha through save and load.
            get { return _VX55RTCompareGraphColorA_X; }
            set { _VX55RTCompareGraphColorA_X = value; }
        }
        /// <summary>
        /// 波形時系列データ２段比較グラフ色：1段目Y
        /// </summary>
        public Color VX55RTCompareGraphColorA_Y
        {
            get { return _VX55RTCompareGraphColorA_Y; }
            set { _VX55RTCompareGraphColorA_Y = value; }
        }
        /// <summary>
        /// 波形時系列データ２段比較グラフ色：1段目Z
        /// </summary>
        public Color VX55RTCompareGraphColorA_Z
        {
            get { return _VX55RTCompareGraphColorA_Z; }
            set { _VX55RTCompareGraphColorA_Z = value; }
        }
        /// <summary>
        /// 波形時系列データ２段比較グラフ色：2段目X
        /// </summary>
        public Color VX55RTCompareGraphColorB_X
        {
            get { return _VX55RTCompareGraphColorB_X; }
            set { _VX55RTCompareGraphColorB_X = value; }
        }
        /// <summary>
        /// 波形時系列データ２段比較グラフ色：2段目Y
        /// </summary>
        public Color VX55RTCompareGraphColorB_Y
        {
            get { return _VX55RTCompareGraphColorB_Y; }
            set { _VX55RTCompareGraphColorB_Y = value; }
        }
        /// <summary>
        /// 波形時系列データ２段比較グラフ色：2段目Z
        /// </summary>
        public Color VX55RTCompareGraphColorB_Z
        {
            get { return _VX55RTCompareGraphColorB_Z; }
            set { _VX55RTCompareGraphColorB_Z = value; }
        }
    }
}
