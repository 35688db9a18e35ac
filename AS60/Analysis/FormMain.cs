/*
 * Declares the state of the main analysis window, which is split across partial class parts. The
 * state covers the loaded AS60ConversionProject and a second reference of the same type, a full
 * list and a displayed list of GraphBase objects, and Boolean status flags. It also holds
 * references to the wait, graph-configuration and merge dialogs, and the controls that make up the
 * window. Beside the many individually named ToolStripMenuItem fields are dictionaries keyed by
 * int, GraphCountMode or LargeMode whose values are ToolStripMenuItem, so code can reach a menu
 * entry through a key instead of naming one field. The menu fields follow a fixed pattern for
 * graphs numbered 1 to 32: each graph has a marker submenu of seven entries and one print-screen
 * entry. Every field here is private and holds null or false by C# defaults until assigned, so
 * code that reads one before initialisation sees those values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drameza.ELVERIX.AS60.DataProcess;

namespace Drameza.ELVERIX.AS60.Analysis
{
    /// <summary>
    ///     メインフォームクラス
    /// </summary>
	public partial class FormMain : Form
	{
		#region プロパティ

		/// <summary>
		///     オーバービュー
		/// </summary>
		private OverviewOwner _Overview;

		/// <summary>
		///     グラフリスト
		/// </summary>
		private List<GraphBase> _GraphList;

		/// <summary>
		///     表示中グラフリスト
		/// </summary>
		private List<GraphBase> _GraphDispList;

		// メニューアイテムのリスト
		private Dictionary<GraphCountMode, ToolStripMenuItem> _MenuItemGraphCountList;
		/// <summary>
		/// Int-keyed lookup of menu items, separate from the marker dictionaries that follow.
		/// Reading a key that was never added with the indexer throws KeyNotFoundException, so use
		/// TryGetValue or ContainsKey wherever a key may be missing.
		/// </summary>
		private Dictionary<int, ToolStripMenuItem> _MenuItemCaptureList;
		/// <summary>
		/// General int-keyed marker lookup. The seven dictionaries after it split the same kind of
		/// lookup by the suffixes All, Pause, M1 to M4 and UM, which the per-graph marker menu
		/// fields below also carry.
		/// </summary>
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerList;
		/// <summary>
		/// Pairs by name with the fields ending in All, such as
		/// ToolStripMenuItemChangeMarkerGraph1All. Entries must be added per key before they can be
		/// looked up.
		/// </summary>
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerListAll;
		/// <summary>
		/// Pairs by name with the fields ending in Pause, such as
		/// ToolStripMenuItemChangeMarkerGraph1Pause.
		/// </summary>
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerListPause;
		/// <summary>
		/// M1 through M4 each get their own dictionary rather than one dictionary keyed by marker
		/// number. Code that must treat all four markers alike therefore has to touch four
		/// dictionaries, and a change to one does not carry over to the others.
		/// </summary>
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerListM1;
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerListM2;
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerListM3;
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerListM4;
		/// <summary>
		/// Pairs by name with the fields ending in UM. The all-graph submenu names its matching
		/// entry ToolStripMenuItemChangeMarkerAllGraphUser instead of using the UM suffix, so a
		/// name-based search for UM misses it.
		/// </summary>
		private Dictionary<int, ToolStripMenuItem> _MenuItemChangeMarkerListUM;
		/// <summary>
		/// Keyed by the LargeMode enum rather than by int. The graphics settings menu declares
		/// exactly two choice items below, Large and Small.
		/// </summary>
		private Dictionary<LargeMode, ToolStripMenuItem> _MenuItemGraphicsModeList;

		// プロジェクト
		private AS60ConversionProject _AS60Project;
		/// <summary>
		/// Second project reference of the same type as _AS60Project. Like every reference field
		/// here it starts as null, so code reaching through it must run after it has been assigned.
		/// </summary>
		private AS60ConversionProject _AS60ProjectCopy;

		// 状態フラグ
		private Boolean _IsSaved;
		/// <summary>
		/// _MoveReport and the flags after it start false, because C# initialises Boolean fields to
		/// false. Any check made before code sets them reads false.
		/// </summary>
		private Boolean _MoveReport;
		/// <summary>
		/// _IsProjectOpen and _InitProjectOpen are separate fields, so one can be true while the
		/// other is false. Confirm which one a branch depends on before changing either.
		/// </summary>
		private Boolean _IsProjectOpen;
		/// <summary>
		/// _Canceld is spelled as declared; search for this exact name when tracing where it is set
		/// or read.
		/// </summary>
		private Boolean _Canceld;
		private Boolean _InitProjectOpen;

		// ダイアログ
		private FormWait _ProgressDialogForm;
		/// <summary>
		/// Kept as a field rather than a local, so one FormGraphConfig instance can outlive a
		/// single event handler call. It is null until created.
		/// </summary>
		private FormGraphConfig _Config;
		/// <summary>
		/// Same pattern as _Config: one FormMerge reference held by the form, null until assigned.
		/// </summary>
		private FormMerge _Merge;

		#endregion

		#region コントロール

		/// <summary>
		/// IContainer that, by the usual Windows Forms convention, collects non-visual components
		/// so they can be disposed together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// panelTop, panelOverView and panelMainLeft, together with panelGraph further down, are
		/// the Panel containers that hold the window's other controls.
		/// </summary>
		private Panel panelTop;
		private Panel panelOverView;
		private Panel panelMainLeft;
		/// <summary>
		/// Button placed with the overview controls declared after it.
		/// </summary>
		private Button buttonShowOverview;
		/// <summary>
		/// label2 is named by number only; its text and placement come from the properties set on
		/// it, not from this declaration.
		/// </summary>
		private Label label2;
		/// <summary>
		/// The end picker is declared before the start picker. Declaration order has no effect on
		/// layout or tab order, which come from each control's Location, Dock and TabIndex
		/// properties.
		/// </summary>
		private DateTimePicker dateTimePickerEnd;
		private DateTimePicker dateTimePickerStart;
		/// <summary>
		/// comboBoxOverview is declared with its caption labelOverview on the next line.
		/// </summary>
		private ComboBox comboBoxOverview;
		private Label labelOverview;
		/// <summary>
		/// listView1 is named by number only, like label2.
		/// </summary>
		private ListView listView1;
		/// <summary>
		/// Strip that holds the top-level menus declared below: File, Display, Edit, the settings
		/// menu and Help.
		/// </summary>
		private MenuStrip menuStripMain;
		/// <summary>
		/// File menu entries: new project, open project, open store, save, save as and close.
		/// ToolStripMenuItemNewProject is declared further down, at the group of separators.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemFile;
		private ToolStripMenuItem ToolStripMenuItemOpenProject;
		private ToolStripMenuItem ToolStripMenuItemOpenStore;
		private ToolStripMenuItem ToolStripMenuItemSave;
		private ToolStripMenuItem ToolStripMenuItemSaveAs;
		private ToolStripMenuItem ToolStripMenuItemClose;
		private ToolStripMenuItem ToolStripMenuItemDisplay;
		/// <summary>
		/// Only four graph-count entries are declared: Graph1, Graph2, Graph4 and Graph8, with no
		/// entries for any other count. _MenuItemGraphCountList uses GraphCountMode as its key type
		/// rather than int.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemGraphCount;
		private ToolStripMenuItem ToolStripMenuItemGraphCountGraph1;
		private ToolStripMenuItem ToolStripMenuItemGraphCountGraph2;
		private ToolStripMenuItem ToolStripMenuItemGraphCountGraph4;
		private ToolStripMenuItem ToolStripMenuItemGraphCountGraph8;
		/// <summary>
		/// Display menu entry for measurement information, declared beside the graph-count entries.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemMeasInfo;
		/// <summary>
		/// Edit menu, whose declared entries are merge, change marker and print screen.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemEdit;
		private ToolStripMenuItem ToolStripMenuItemMerge;
		/// <summary>
		/// Parent of the marker submenus. It has an AllGraph entry plus Graph1 to Graph8 declared
		/// here; Graph9 to Graph32 are declared much further down, each followed by its own seven
		/// sub-entries.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarker;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraph;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8;
		/// <summary>
		/// Parent of the print-screen entries. AllArea and Graph1 to Graph8 are declared here, and
		/// Graph9 to Graph32 follow at the later PrintScreen block, giving 32 per-graph entries in
		/// all.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemPrintScreen;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenAllArea;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph1;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph2;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph3;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph4;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph5;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph6;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph7;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph8;
		/// <summary>
		/// Lower-case name among PascalCase fields; it is the settings menu that groups the graph,
		/// project, graphics, output style and calculation-value entries.
		/// </summary>
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripMenuItem ToolStripMenuItemGraphSettings;
		private ToolStripMenuItem ToolStripMenuItemProjectSettings;
		/// <summary>
		/// Graphics settings parent with exactly two declared choices, Large and Small, on the next
		/// two lines.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemGraphicsSettings;
		private ToolStripMenuItem ToolStripMenuItemGraphicsSettingsLarge;
		private ToolStripMenuItem ToolStripMenuItemGraphicsSettingsSmall;
		private ToolStripMenuItem ToolStripMenuItemOutputStyleSettings;
		/// <summary>
		/// Help menu with three entries. ToolStripMenuItemVersonInfo is spelled as declared.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemHelpTitle;
		private ToolStripMenuItem ToolStripMenuItemHelp;
		private ToolStripMenuItem ToolStripMenuItemUseful;
		private ToolStripMenuItem ToolStripMenuItemVersonInfo;
		private Panel panelGraph;
		/// <summary>
		/// The store is chosen with an OpenFileDialog, which picks a file. The project is chosen
		/// with a FolderBrowserDialog, which picks a folder.
		/// </summary>
		private OpenFileDialog openFileDialogStore;
		private FolderBrowserDialog folderBrowserDialogProject;
		private ToolStripMenuItem toolStripMenuItemCalcValuesettings;
		/// <summary>
		/// Label named for the case where no store data is present.
		/// </summary>
		private Label labelNoStoreData;
		private ToolStripMenuItem ToolStripMenuItemNewProject;
		/// <summary>
		/// toolStripMenuItem1 to toolStripMenuItem3 are ToolStripSeparator objects despite their
		/// names, so code that casts them to ToolStripMenuItem fails.
		/// </summary>
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripSeparator toolStripMenuItem3;
		private Button buttonAllRange;
		/// <summary>
		/// Unlike the three fields named just before it, toolStripMenuItem4 is a real
		/// ToolStripMenuItem. toolStripMenuItemCursorPoint follows it.
		/// </summary>
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem toolStripMenuItemCursorPoint;
		private Newtone.ProtectKit.Win.PasswordProtect passwordProtect1;
		/// <summary>
		/// Sub-entries of the all-graph marker submenu: numbered 1 to 4 and User here, with All and
		/// Pause declared further down. Together these are seven entries, matching the seven that
		/// each numbered graph gets under M1 to M4, UM, All and Pause.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraph1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraph2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraph3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraph4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraphUser;
		/// <summary>
		/// Marker sub-entries M1 to M4 and UM for graphs 1 to 8, five per graph and 40 fields
		/// through Graph8UM. Their All and Pause siblings are declared in a separate block below.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8UM;
		/// <summary>
		/// The All and Pause entries of the all-graph submenu. They complete its seven sub-entries
		/// and sit apart from the five declared earlier.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraphAll;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerAllGraphPause;
		/// <summary>
		/// All and Pause entries for graphs 1 to 8, two per graph. With the earlier M1 to UM block,
		/// each of these graphs has seven marker sub-entries.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph1Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph2Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph3Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph4Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph5Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph6Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph7Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph8Pause;
		/// <summary>
		/// Print-screen entries for graphs 9 to 32, 24 fields continuing the Graph1 to Graph8 run
		/// declared earlier.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph9;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph10;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph11;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph12;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph13;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph14;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph15;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph16;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph17;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph18;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph19;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph20;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph21;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph22;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph23;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph24;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph25;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph26;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph27;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph28;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph29;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph30;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph31;
		private ToolStripMenuItem ToolStripMenuItemPrintScreenGraph32;
		/// <summary>
		/// From here to the end, graphs 9 to 32 each take one block of eight fields: the parent
		/// entry, then All, Pause, M1 to M4 and UM. That is 24 blocks and 192 fields, so adding a
		/// marker kind means adding one field to every block and to the earlier graph 1 to 8
		/// groups.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph9UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph10UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph11UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph12UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph13UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph14UM;
		/// <summary>
		/// Graph16 follows Graph14 here, and Graph15 appears as the last block. Field order has no
		/// effect on menu order, which depends on how items are added to their parent's
		/// DropDownItems.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph16UM;
		/// <summary>
		/// The numbering jumps from 16 to 20 and then runs upward to 32. Graphs 17, 18 and 19
		/// follow afterward in descending order.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph20UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph21UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph22UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph23UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph24UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph25UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph26UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph27UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph28UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph29UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph30UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph31UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph32UM;
		/// <summary>
		/// Graph19 starts the descending run 19, 18, 17. When looking for a graph's block, search
		/// by name rather than by position.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph19UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph18UM;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph17UM;
		/// <summary>
		/// Graph15 is the last block of the class, completing the set of graphs 9 to 32 with eight
		/// fields each.
		/// </summary>
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15All;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15Pause;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15M1;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15M2;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15M3;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15M4;
		private ToolStripMenuItem ToolStripMenuItemChangeMarkerGraph15UM;

		#endregion
	}
}
