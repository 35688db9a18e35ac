/*
 * Runs the one-time setup of the main analysis window when its Load event fires. Common.HaspCheck
 * is called first. Then lookup maps are built that tie enum values and zero-based graph indexes to
 * the designer's menu items, so an item can be fetched by key instead of by its field name. Next
 * it creates the overview control, docks it into panelOverView and points its two callbacks back
 * at this form, creates the conversion project objects and the graph lists, and gives the overview
 * _AS60Project. After the wait cursor is restored it calls the date, graph-list, graph-control,
 * start-argument and title helpers in that order, applies the saved window bounds, shows a notice
 * in demo mode and clears _IsSaved when _InitProjectOpen is set.
 */
namespace Drameza.ELVERIX.AS60.Analysis
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO.Compression;
    using System.Windows.Forms;
    using DataProcess;
    using WMPLib;

    #endregion

    public partial class FormMain : Form
    {
        /// <summary>
        /// Handles the form's Load event and uses neither sender nor e. It works only through form
        /// fields, the config read via AS60Config.Instance() and HaspInfo.Instance(). Every map is
        /// created with new here, so each holds exactly the entries added below. Dictionary.Add
        /// throws ArgumentException on a repeated key, so an added line that reuses an existing key
        /// would end the handler at that point and skip all later setup, including the cursor
        /// restore.
        /// </summary>
        private void FormMain_Load( object sender, EventArgs e )
        {
            // The current cursor is saved so it can be put back once the object setup is finished.
            // The wait cursor stays only up to that restore further down, so the later date,
            // graph, start-argument, title and window-bounds calls run with the original cursor.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Runs before any of the menu maps, the overview control or the project objects below
            // are created. HaspInfo.Instance().DemoMode is read only near the end of this handler,
            // after the window bounds are applied.
            Common.HaspCheck();

            // Maps each GraphCountMode value to its menu item. Only four modes have entries,
            // Graph1, Graph2, Graph4 and Graph8, so an indexer lookup with any other
            // GraphCountMode value would throw KeyNotFoundException, and TryGetValue would return
            // false.
            this._MenuItemGraphCountList = new Dictionary<GraphCountMode, ToolStripMenuItem>();
            this._MenuItemGraphCountList.Add( GraphCountMode.Graph1, this.ToolStripMenuItemGraphCountGraph1 );
            this._MenuItemGraphCountList.Add( GraphCountMode.Graph2, this.ToolStripMenuItemGraphCountGraph2 );
            this._MenuItemGraphCountList.Add( GraphCountMode.Graph4, this.ToolStripMenuItemGraphCountGraph4 );
            this._MenuItemGraphCountList.Add( GraphCountMode.Graph8, this.ToolStripMenuItemGraphCountGraph8 );

            // Capture map. The key is the zero-based graph index and the value is the menu item
            // whose name carries the one-based number. For example, key 0 gives
            // ToolStripMenuItemPrintScreenGraph1 and key 31 gives
            // ToolStripMenuItemPrintScreenGraph32. Keys run from 0 to 31 with no gaps, 32 entries
            // in all, so an index of 32 or above, or a negative one, finds no item.
            this._MenuItemCaptureList = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemCaptureList.Add( 0, this.ToolStripMenuItemPrintScreenGraph1 );
            this._MenuItemCaptureList.Add( 1, this.ToolStripMenuItemPrintScreenGraph2 );
            this._MenuItemCaptureList.Add( 2, this.ToolStripMenuItemPrintScreenGraph3 );
            this._MenuItemCaptureList.Add( 3, this.ToolStripMenuItemPrintScreenGraph4 );
            this._MenuItemCaptureList.Add( 4, this.ToolStripMenuItemPrintScreenGraph5 );
            this._MenuItemCaptureList.Add( 5, this.ToolStripMenuItemPrintScreenGraph6 );
            this._MenuItemCaptureList.Add( 6, this.ToolStripMenuItemPrintScreenGraph7 );
            this._MenuItemCaptureList.Add( 7, this.ToolStripMenuItemPrintScreenGraph8 );
            this._MenuItemCaptureList.Add( 8, this.ToolStripMenuItemPrintScreenGraph9 );
            this._MenuItemCaptureList.Add( 9, this.ToolStripMenuItemPrintScreenGraph10 );
            this._MenuItemCaptureList.Add( 10, this.ToolStripMenuItemPrintScreenGraph11 );
            this._MenuItemCaptureList.Add( 11, this.ToolStripMenuItemPrintScreenGraph12 );
            this._MenuItemCaptureList.Add( 12, this.ToolStripMenuItemPrintScreenGraph13 );
            this._MenuItemCaptureList.Add( 13, this.ToolStripMenuItemPrintScreenGraph14 );
            this._MenuItemCaptureList.Add( 14, this.ToolStripMenuItemPrintScreenGraph15 );
            this._MenuItemCaptureList.Add( 15, this.ToolStripMenuItemPrintScreenGraph16 );
            this._MenuItemCaptureList.Add( 16, this.ToolStripMenuItemPrintScreenGraph17 );
            this._MenuItemCaptureList.Add( 17, this.ToolStripMenuItemPrintScreenGraph18 );
            this._MenuItemCaptureList.Add( 18, this.ToolStripMenuItemPrintScreenGraph19 );
            this._MenuItemCaptureList.Add( 19, this.ToolStripMenuItemPrintScreenGraph20 );
            this._MenuItemCaptureList.Add( 20, this.ToolStripMenuItemPrintScreenGraph21 );
            this._MenuItemCaptureList.Add( 21, this.ToolStripMenuItemPrintScreenGraph22 );
            this._MenuItemCaptureList.Add( 22, this.ToolStripMenuItemPrintScreenGraph23 );
            this._MenuItemCaptureList.Add( 23, this.ToolStripMenuItemPrintScreenGraph24 );
            this._MenuItemCaptureList.Add( 24, this.ToolStripMenuItemPrintScreenGraph25 );
            this._MenuItemCaptureList.Add( 25, this.ToolStripMenuItemPrintScreenGraph26 );
            this._MenuItemCaptureList.Add( 26, this.ToolStripMenuItemPrintScreenGraph27 );
            this._MenuItemCaptureList.Add( 27, this.ToolStripMenuItemPrintScreenGraph28 );
            this._MenuItemCaptureList.Add( 28, this.ToolStripMenuItemPrintScreenGraph29 );
            this._MenuItemCaptureList.Add( 29, this.ToolStripMenuItemPrintScreenGraph30 );
            this._MenuItemCaptureList.Add( 30, this.ToolStripMenuItemPrintScreenGraph31 );
            this._MenuItemCaptureList.Add( 31, this.ToolStripMenuItemPrintScreenGraph32 );

            // Change-marker map, with the same zero-based scheme as the capture map: key 5 gives
            // ToolStripMenuItemChangeMarkerGraph6. These 32 items are the ones whose drop-downs
            // get the Opening handler just below. The All, Pause, M1, M2, M3, M4 and UM maps that
            // follow use the same keys 0 to 31 for the items with those suffixes.
            this._MenuItemChangeMarkerList = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerList.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1 );
            this._MenuItemChangeMarkerList.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2 );
            this._MenuItemChangeMarkerList.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3 );
            this._MenuItemChangeMarkerList.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4 );
            this._MenuItemChangeMarkerList.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5 );
            this._MenuItemChangeMarkerList.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6 );
            this._MenuItemChangeMarkerList.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7 );
            this._MenuItemChangeMarkerList.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8 );
            this._MenuItemChangeMarkerList.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9 );
            this._MenuItemChangeMarkerList.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10 );
            this._MenuItemChangeMarkerList.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11 );
            this._MenuItemChangeMarkerList.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12 );
            this._MenuItemChangeMarkerList.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13 );
            this._MenuItemChangeMarkerList.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14 );
            this._MenuItemChangeMarkerList.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15 );
            this._MenuItemChangeMarkerList.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16 );
            this._MenuItemChangeMarkerList.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17 );
            this._MenuItemChangeMarkerList.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18 );
            this._MenuItemChangeMarkerList.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19 );
            this._MenuItemChangeMarkerList.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20 );
            this._MenuItemChangeMarkerList.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21 );
            this._MenuItemChangeMarkerList.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22 );
            this._MenuItemChangeMarkerList.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23 );
            this._MenuItemChangeMarkerList.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24 );
            this._MenuItemChangeMarkerList.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25 );
            this._MenuItemChangeMarkerList.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26 );
            this._MenuItemChangeMarkerList.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27 );
            this._MenuItemChangeMarkerList.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28 );
            this._MenuItemChangeMarkerList.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29 );
            this._MenuItemChangeMarkerList.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30 );
            this._MenuItemChangeMarkerList.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31 );
            this._MenuItemChangeMarkerList.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32 );

            // Hooks DropDown_Opening to the drop-down of all 32 change-marker items, and only to
            // those. The All, Pause, M1 to M4 and UM items built below get no handler in this
            // method. Opening is a CancelEventHandler event, so the handler receives
            // CancelEventArgs and can stop a drop-down from showing. One method serves all 32
            // drop-downs, so the drop-down being opened can only be told apart through the sender
            // argument.
            foreach (KeyValuePair<int, ToolStripMenuItem> kvp in this._MenuItemChangeMarkerList)
            {
                // Uses += so it adds to any handlers already on the event rather than replacing
                // them. Load runs once per form instance, so each drop-down gets this handler
                // once.
                kvp.Value.DropDown.Opening += new CancelEventHandler( DropDown_Opening );
            }

            // All map: key n gives the item numbered n+1 with the All suffix. For example, key 12
            // gives ToolStripMenuItemChangeMarkerGraph13All. Keys run 0 to 31, matching the
            // change-marker map above.
            this._MenuItemChangeMarkerListAll = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerListAll.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1All );
            this._MenuItemChangeMarkerListAll.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2All );
            this._MenuItemChangeMarkerListAll.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3All );
            this._MenuItemChangeMarkerListAll.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4All );
            this._MenuItemChangeMarkerListAll.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5All );
            this._MenuItemChangeMarkerListAll.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6All );
            this._MenuItemChangeMarkerListAll.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7All );
            this._MenuItemChangeMarkerListAll.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8All );
            this._MenuItemChangeMarkerListAll.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9All );
            this._MenuItemChangeMarkerListAll.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10All );
            this._MenuItemChangeMarkerListAll.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11All );
            this._MenuItemChangeMarkerListAll.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12All );
            this._MenuItemChangeMarkerListAll.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13All );
            this._MenuItemChangeMarkerListAll.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14All );
            this._MenuItemChangeMarkerListAll.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15All );
            this._MenuItemChangeMarkerListAll.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16All );
            this._MenuItemChangeMarkerListAll.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17All );
            this._MenuItemChangeMarkerListAll.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18All );
            this._MenuItemChangeMarkerListAll.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19All );
            this._MenuItemChangeMarkerListAll.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20All );
            this._MenuItemChangeMarkerListAll.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21All );
            this._MenuItemChangeMarkerListAll.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22All );
            this._MenuItemChangeMarkerListAll.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23All );
            this._MenuItemChangeMarkerListAll.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24All );
            this._MenuItemChangeMarkerListAll.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25All );
            this._MenuItemChangeMarkerListAll.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26All );
            this._MenuItemChangeMarkerListAll.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27All );
            this._MenuItemChangeMarkerListAll.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28All );
            this._MenuItemChangeMarkerListAll.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29All );
            this._MenuItemChangeMarkerListAll.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30All );
            this._MenuItemChangeMarkerListAll.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31All );
            this._MenuItemChangeMarkerListAll.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32All );

            // Pause map, with the same keys 0 to 31. For example, key 31 gives
            // ToolStripMenuItemChangeMarkerGraph32Pause and key 0 gives
            // ToolStripMenuItemChangeMarkerGraph1Pause.
            this._MenuItemChangeMarkerListPause = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerListPause.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1Pause );
            this._MenuItemChangeMarkerListPause.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2Pause );
            this._MenuItemChangeMarkerListPause.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3Pause );
            this._MenuItemChangeMarkerListPause.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4Pause );
            this._MenuItemChangeMarkerListPause.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5Pause );
            this._MenuItemChangeMarkerListPause.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6Pause );
            this._MenuItemChangeMarkerListPause.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7Pause );
            this._MenuItemChangeMarkerListPause.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8Pause );
            this._MenuItemChangeMarkerListPause.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9Pause );
            this._MenuItemChangeMarkerListPause.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10Pause );
            this._MenuItemChangeMarkerListPause.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11Pause );
            this._MenuItemChangeMarkerListPause.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12Pause );
            this._MenuItemChangeMarkerListPause.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13Pause );
            this._MenuItemChangeMarkerListPause.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14Pause );
            this._MenuItemChangeMarkerListPause.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15Pause );
            this._MenuItemChangeMarkerListPause.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16Pause );
            this._MenuItemChangeMarkerListPause.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17Pause );
            this._MenuItemChangeMarkerListPause.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18Pause );
            this._MenuItemChangeMarkerListPause.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19Pause );
            this._MenuItemChangeMarkerListPause.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20Pause );
            this._MenuItemChangeMarkerListPause.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21Pause );
            this._MenuItemChangeMarkerListPause.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22Pause );
            this._MenuItemChangeMarkerListPause.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23Pause );
            this._MenuItemChangeMarkerListPause.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24Pause );
            this._MenuItemChangeMarkerListPause.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25Pause );
            this._MenuItemChangeMarkerListPause.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26Pause );
            this._MenuItemChangeMarkerListPause.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27Pause );
            this._MenuItemChangeMarkerListPause.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28Pause );
            this._MenuItemChangeMarkerListPause.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29Pause );
            this._MenuItemChangeMarkerListPause.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30Pause );
            this._MenuItemChangeMarkerListPause.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31Pause );
            this._MenuItemChangeMarkerListPause.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32Pause );

            // M1 map. Using one key across the All, Pause, M1, M2, M3, M4 and UM maps reaches the
            // seven suffixed items that carry the same graph number. For example, key 3 selects
            // the Graph4 item in each of the seven.
            this._MenuItemChangeMarkerListM1 = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerListM1.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1M1 );
            this._MenuItemChangeMarkerListM1.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2M1 );
            this._MenuItemChangeMarkerListM1.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3M1 );
            this._MenuItemChangeMarkerListM1.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4M1 );
            this._MenuItemChangeMarkerListM1.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5M1 );
            this._MenuItemChangeMarkerListM1.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6M1 );
            this._MenuItemChangeMarkerListM1.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7M1 );
            this._MenuItemChangeMarkerListM1.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8M1 );
            this._MenuItemChangeMarkerListM1.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9M1 );
            this._MenuItemChangeMarkerListM1.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10M1 );
            this._MenuItemChangeMarkerListM1.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11M1 );
            this._MenuItemChangeMarkerListM1.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12M1 );
            this._MenuItemChangeMarkerListM1.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13M1 );
            this._MenuItemChangeMarkerListM1.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14M1 );
            this._MenuItemChangeMarkerListM1.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15M1 );
            this._MenuItemChangeMarkerListM1.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16M1 );
            this._MenuItemChangeMarkerListM1.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17M1 );
            this._MenuItemChangeMarkerListM1.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18M1 );
            this._MenuItemChangeMarkerListM1.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19M1 );
            this._MenuItemChangeMarkerListM1.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20M1 );
            this._MenuItemChangeMarkerListM1.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21M1 );
            this._MenuItemChangeMarkerListM1.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22M1 );
            this._MenuItemChangeMarkerListM1.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23M1 );
            this._MenuItemChangeMarkerListM1.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24M1 );
            this._MenuItemChangeMarkerListM1.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25M1 );
            this._MenuItemChangeMarkerListM1.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26M1 );
            this._MenuItemChangeMarkerListM1.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27M1 );
            this._MenuItemChangeMarkerListM1.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28M1 );
            this._MenuItemChangeMarkerListM1.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29M1 );
            this._MenuItemChangeMarkerListM1.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30M1 );
            this._MenuItemChangeMarkerListM1.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31M1 );
            this._MenuItemChangeMarkerListM1.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32M1 );

            // M2 map, keyed 0 to 31 like M1. For example, key 9 gives
            // ToolStripMenuItemChangeMarkerGraph10M2.
            this._MenuItemChangeMarkerListM2 = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerListM2.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1M2 );
            this._MenuItemChangeMarkerListM2.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2M2 );
            this._MenuItemChangeMarkerListM2.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3M2 );
            this._MenuItemChangeMarkerListM2.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4M2 );
            this._MenuItemChangeMarkerListM2.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5M2 );
            this._MenuItemChangeMarkerListM2.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6M2 );
            this._MenuItemChangeMarkerListM2.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7M2 );
            this._MenuItemChangeMarkerListM2.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8M2 );
            this._MenuItemChangeMarkerListM2.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9M2 );
            this._MenuItemChangeMarkerListM2.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10M2 );
            this._MenuItemChangeMarkerListM2.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11M2 );
            this._MenuItemChangeMarkerListM2.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12M2 );
            this._MenuItemChangeMarkerListM2.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13M2 );
            this._MenuItemChangeMarkerListM2.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14M2 );
            this._MenuItemChangeMarkerListM2.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15M2 );
            this._MenuItemChangeMarkerListM2.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16M2 );
            this._MenuItemChangeMarkerListM2.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17M2 );
            this._MenuItemChangeMarkerListM2.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18M2 );
            this._MenuItemChangeMarkerListM2.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19M2 );
            this._MenuItemChangeMarkerListM2.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20M2 );
            this._MenuItemChangeMarkerListM2.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21M2 );
            this._MenuItemChangeMarkerListM2.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22M2 );
            this._MenuItemChangeMarkerListM2.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23M2 );
            this._MenuItemChangeMarkerListM2.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24M2 );
            this._MenuItemChangeMarkerListM2.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25M2 );
            this._MenuItemChangeMarkerListM2.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26M2 );
            this._MenuItemChangeMarkerListM2.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27M2 );
            this._MenuItemChangeMarkerListM2.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28M2 );
            this._MenuItemChangeMarkerListM2.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29M2 );
            this._MenuItemChangeMarkerListM2.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30M2 );
            this._MenuItemChangeMarkerListM2.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31M2 );
            this._MenuItemChangeMarkerListM2.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32M2 );

            // M3 map. Its entries are split into keys 0 to 18 and 19 to 31 by a blank line, but
            // they all go into this one dictionary.
            this._MenuItemChangeMarkerListM3 = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerListM3.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1M3 );
            this._MenuItemChangeMarkerListM3.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2M3 );
            this._MenuItemChangeMarkerListM3.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3M3 );
            this._MenuItemChangeMarkerListM3.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4M3 );
            this._MenuItemChangeMarkerListM3.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5M3 );
            this._MenuItemChangeMarkerListM3.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6M3 );
            this._MenuItemChangeMarkerListM3.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7M3 );
            this._MenuItemChangeMarkerListM3.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8M3 );
            this._MenuItemChangeMarkerListM3.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9M3 );
            this._MenuItemChangeMarkerListM3.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10M3 );
            this._MenuItemChangeMarkerListM3.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11M3 );
            this._MenuItemChangeMarkerListM3.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12M3 );
            this._MenuItemChangeMarkerListM3.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13M3 );
            this._MenuItemChangeMarkerListM3.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14M3 );
            this._MenuItemChangeMarkerListM3.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15M3 );
            this._MenuItemChangeMarkerListM3.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16M3 );
            this._MenuItemChangeMarkerListM3.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17M3 );
            this._MenuItemChangeMarkerListM3.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18M3 );
            this._MenuItemChangeMarkerListM3.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19M3 );

            // Continues the M3 map from key 19. With keys 0 to 18 above it, the map again holds 32
            // entries, the same count as each other per-graph map in this handler.
            this._MenuItemChangeMarkerListM3.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20M3 );
            this._MenuItemChangeMarkerListM3.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21M3 );
            this._MenuItemChangeMarkerListM3.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22M3 );
            this._MenuItemChangeMarkerListM3.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23M3 );
            this._MenuItemChangeMarkerListM3.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24M3 );
            this._MenuItemChangeMarkerListM3.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25M3 );
            this._MenuItemChangeMarkerListM3.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26M3 );
            this._MenuItemChangeMarkerListM3.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27M3 );
            this._MenuItemChangeMarkerListM3.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28M3 );
            this._MenuItemChangeMarkerListM3.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29M3 );
            this._MenuItemChangeMarkerListM3.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30M3 );
            this._MenuItemChangeMarkerListM3.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31M3 );
            this._MenuItemChangeMarkerListM3.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32M3 );

            // M4 map, keyed 0 to 31. For example, key 18 gives
            // ToolStripMenuItemChangeMarkerGraph19M4.
            this._MenuItemChangeMarkerListM4 = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerListM4.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1M4 );
            this._MenuItemChangeMarkerListM4.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2M4 );
            this._MenuItemChangeMarkerListM4.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3M4 );
            this._MenuItemChangeMarkerListM4.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4M4 );
            this._MenuItemChangeMarkerListM4.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5M4 );
            this._MenuItemChangeMarkerListM4.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6M4 );
            this._MenuItemChangeMarkerListM4.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7M4 );
            this._MenuItemChangeMarkerListM4.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8M4 );
            this._MenuItemChangeMarkerListM4.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9M4 );
            this._MenuItemChangeMarkerListM4.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10M4 );
            this._MenuItemChangeMarkerListM4.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11M4 );
            this._MenuItemChangeMarkerListM4.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12M4 );
            this._MenuItemChangeMarkerListM4.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13M4 );
            this._MenuItemChangeMarkerListM4.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14M4 );
            this._MenuItemChangeMarkerListM4.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15M4 );
            this._MenuItemChangeMarkerListM4.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16M4 );
            this._MenuItemChangeMarkerListM4.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17M4 );
            this._MenuItemChangeMarkerListM4.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18M4 );
            this._MenuItemChangeMarkerListM4.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19M4 );

            // Continues the M4 map from key 19 up to key 31, giving
            // ToolStripMenuItemChangeMarkerGraph20M4 to ToolStripMenuItemChangeMarkerGraph32M4.
            this._MenuItemChangeMarkerListM4.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20M4 );
            this._MenuItemChangeMarkerListM4.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21M4 );
            this._MenuItemChangeMarkerListM4.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22M4 );
            this._MenuItemChangeMarkerListM4.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23M4 );
            this._MenuItemChangeMarkerListM4.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24M4 );
            this._MenuItemChangeMarkerListM4.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25M4 );
            this._MenuItemChangeMarkerListM4.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26M4 );
            this._MenuItemChangeMarkerListM4.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27M4 );
            this._MenuItemChangeMarkerListM4.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28M4 );
            this._MenuItemChangeMarkerListM4.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29M4 );
            this._MenuItemChangeMarkerListM4.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30M4 );
            this._MenuItemChangeMarkerListM4.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31M4 );
            this._MenuItemChangeMarkerListM4.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32M4 );

            // UM map, keyed 0 to 31 like the others. For example, key 7 gives
            // ToolStripMenuItemChangeMarkerGraph8UM.
            this._MenuItemChangeMarkerListUM = new Dictionary<int, ToolStripMenuItem>();
            this._MenuItemChangeMarkerListUM.Add( 0, this.ToolStripMenuItemChangeMarkerGraph1UM );
            this._MenuItemChangeMarkerListUM.Add( 1, this.ToolStripMenuItemChangeMarkerGraph2UM );
            this._MenuItemChangeMarkerListUM.Add( 2, this.ToolStripMenuItemChangeMarkerGraph3UM );
            this._MenuItemChangeMarkerListUM.Add( 3, this.ToolStripMenuItemChangeMarkerGraph4UM );
            this._MenuItemChangeMarkerListUM.Add( 4, this.ToolStripMenuItemChangeMarkerGraph5UM );
            this._MenuItemChangeMarkerListUM.Add( 5, this.ToolStripMenuItemChangeMarkerGraph6UM );
            this._MenuItemChangeMarkerListUM.Add( 6, this.ToolStripMenuItemChangeMarkerGraph7UM );
            this._MenuItemChangeMarkerListUM.Add( 7, this.ToolStripMenuItemChangeMarkerGraph8UM );
            this._MenuItemChangeMarkerListUM.Add( 8, this.ToolStripMenuItemChangeMarkerGraph9UM );
            this._MenuItemChangeMarkerListUM.Add( 9, this.ToolStripMenuItemChangeMarkerGraph10UM );
            this._MenuItemChangeMarkerListUM.Add( 10, this.ToolStripMenuItemChangeMarkerGraph11UM );
            this._MenuItemChangeMarkerListUM.Add( 11, this.ToolStripMenuItemChangeMarkerGraph12UM );
            this._MenuItemChangeMarkerListUM.Add( 12, this.ToolStripMenuItemChangeMarkerGraph13UM );
            this._MenuItemChangeMarkerListUM.Add( 13, this.ToolStripMenuItemChangeMarkerGraph14UM );
            this._MenuItemChangeMarkerListUM.Add( 14, this.ToolStripMenuItemChangeMarkerGraph15UM );
            this._MenuItemChangeMarkerListUM.Add( 15, this.ToolStripMenuItemChangeMarkerGraph16UM );
            this._MenuItemChangeMarkerListUM.Add( 16, this.ToolStripMenuItemChangeMarkerGraph17UM );
            this._MenuItemChangeMarkerListUM.Add( 17, this.ToolStripMenuItemChangeMarkerGraph18UM );
            this._MenuItemChangeMarkerListUM.Add( 18, this.ToolStripMenuItemChangeMarkerGraph19UM );

            // Continues the UM map from key 19 up to key 31. After this line all nine per-graph
            // maps (capture, change-marker, All, Pause, M1, M2, M3, M4 and UM) hold keys 0 to 31.
            this._MenuItemChangeMarkerListUM.Add( 19, this.ToolStripMenuItemChangeMarkerGraph20UM );
            this._MenuItemChangeMarkerListUM.Add( 20, this.ToolStripMenuItemChangeMarkerGraph21UM );
            this._MenuItemChangeMarkerListUM.Add( 21, this.ToolStripMenuItemChangeMarkerGraph22UM );
            this._MenuItemChangeMarkerListUM.Add( 22, this.ToolStripMenuItemChangeMarkerGraph23UM );
            this._MenuItemChangeMarkerListUM.Add( 23, this.ToolStripMenuItemChangeMarkerGraph24UM );
            this._MenuItemChangeMarkerListUM.Add( 24, this.ToolStripMenuItemChangeMarkerGraph25UM );
            this._MenuItemChangeMarkerListUM.Add( 25, this.ToolStripMenuItemChangeMarkerGraph26UM );
            this._MenuItemChangeMarkerListUM.Add( 26, this.ToolStripMenuItemChangeMarkerGraph27UM );
            this._MenuItemChangeMarkerListUM.Add( 27, this.ToolStripMenuItemChangeMarkerGraph28UM );
            this._MenuItemChangeMarkerListUM.Add( 28, this.ToolStripMenuItemChangeMarkerGraph29UM );
            this._MenuItemChangeMarkerListUM.Add( 29, this.ToolStripMenuItemChangeMarkerGraph30UM );
            this._MenuItemChangeMarkerListUM.Add( 30, this.ToolStripMenuItemChangeMarkerGraph31UM );
            this._MenuItemChangeMarkerListUM.Add( 31, this.ToolStripMenuItemChangeMarkerGraph32UM );

            // Maps LargeMode values to the Large and Small graphics-settings items. Only these two
            // modes have entries.
            this._MenuItemGraphicsModeList = new Dictionary<LargeMode, ToolStripMenuItem>();
            this._MenuItemGraphicsModeList.Add( LargeMode.Large, this.ToolStripMenuItemGraphicsSettingsLarge );
            this._MenuItemGraphicsModeList.Add( LargeMode.Small, this.ToolStripMenuItemGraphicsSettingsSmall );

            // The overview control is created before the project objects exist. Its AS60Project is
            // set only further down, once _AS60Project has been created.
            this._Overview = new OverviewOwner();
            // Plain assignment rather than +=, so each callback slot holds exactly this form's
            // method. Range-selection changes in the overview go to
            // DoGraphSelectRangeChangedOverview, and report-button clicks go to
            // DoReportButtonClick.
            this._Overview.OnGraphSelectRangeChanged = new OverviewSelectRangeChanged( this.DoGraphSelectRangeChangedOverview );
            this._Overview.OnReportButtonClick = new ReportButtonClick( this.DoReportButtonClick );
            // Setting Parent adds the overview to panelOverView's controls. DockStyle.Fill then
            // sizes it to the panel's whole client area and keeps it matched when the panel is
            // resized.
            this._Overview.Parent = this.panelOverView;
            this._Overview.Dock = DockStyle.Fill;

            // Two separate project objects are created, both with ApplicationType.Analysis. Only
            // _AS60Project gets the StoreEvent subscription, so this wiring routes to
            // DoStoreEventHandler only the store events raised by _AS60Project, not by
            // _AS60ProjectCopy.
            this._AS60Project = new AS60ConversionProject( ApplicationType.Analysis );
            this._AS60ProjectCopy = new AS60ConversionProject( ApplicationType.Analysis );
            this._AS60Project.StoreEvent += new StoreHandler( this.DoStoreEventHandler );

            // Both lists start empty and are separate List instances, so adding a GraphBase to one
            // does not change the other.
            this._GraphList = new List<GraphBase>();
            this._GraphDispList = new List<GraphBase>();

            // The no-data label gets its text from CommonResource.NoData here at load time, not
            // from a value set in the designer.
            this.labelNoStoreData.Text = CommonResource.NoData;

            // Fills slots 0 and 1 of _CursorPointInfo with new objects. The array must already
            // exist with at least two elements, because a null array or a shorter one would make
            // these assignments throw.
            this._CursorPointInfo[ 0 ] = new CursorPointInfo();
            this._CursorPointInfo[ 1 ] = new CursorPointInfo();
            // The project folder dialog starts at CommonConfig.ProjectOpen and the store-file
            // dialog at CommonConfig.StoreFile, both read through AS60Config.Instance() once at
            // load time. The folder dialog's prompt text comes from
            // CommonResource.ProjectOpenMessage.
            this.folderBrowserDialogProject.SelectedPath = AS60Config.Instance().CommonConfig.ProjectOpen;
            this.folderBrowserDialogProject.Description = CommonResource.ProjectOpenMessage;
            this.openFileDialogStore.InitialDirectory = AS60Config.Instance().CommonConfig.StoreFile;


            // This must stay after _AS60Project is created above. If it were moved earlier, the
            // overview would receive whatever the field held before this handler ran. The overview
            // is given _AS60Project, the one wired to DoStoreEventHandler, not _AS60ProjectCopy.
            this._Overview.AS60Project = this._AS60Project;

            // Puts back the cursor saved at the start of the handler. Everything from here on runs
            // without the wait cursor.
            Cursor.Current = cursor;

            this.SetDateNotation();

            // The graph list is reset and the graph controls are set with false only after the
            // graph lists, the overview and the project objects above exist. The reset comes first
            // and the control update second.
            this.ResetGraphList( );
            this.SetGraphControl( false );

            // GetStartArgument runs after all the setup above and before SetFormTitle. It also
            // runs before _InitProjectOpen is tested at the end of this handler.
            this.GetStartArgument();
            this.SetFormTitle();

            // The window position and size come from AnalysisConfig, set one property at a time.
            // For example, saved values of Left 100, Top 50, Width 1024 and Height 768 place the
            // top-left corner at (100, 50) with a 1024 by 768 window.
            this.Left = AS60Config.Instance().AnalysisConfig.Left;
            this.Top = AS60Config.Instance().AnalysisConfig.Top;
            this.Width = AS60Config.Instance().AnalysisConfig.Width;
            this.Height = AS60Config.Instance().AnalysisConfig.Height;
            // The bounds are applied before this test. So when the window is then maximized, the
            // saved Left, Top, Width and Height are the normal bounds it returns to when restored.
            // Any Maximize value other than Maximize.Maximize leaves the window in its current
            // state.
            if (AS60Config.Instance().AnalysisConfig.Maximize == Maximize.Maximize)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            // In demo mode an information message is shown through MsgShow, using a title from
            // CommonResource and the text from the project resources. Nothing in this handler
            // changes or returns based on this branch.
            if (HaspInfo.Instance().DemoMode)
            {
                this.MsgShow(Properties.Resources.FormMain_HaspDemoMsg, CommonResource.InformationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Tested last, after GetStartArgument and every other setup step. When
            // _InitProjectOpen is false, _IsSaved keeps the value it had before Load ran.
            if (this._InitProjectOpen)
            {
                // This is the only place in this handler that writes _IsSaved, and it only ever
                // sets it to false.
                this._IsSaved = false;
            }
        }
    }
}
