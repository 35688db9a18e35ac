using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;

namespace Drameza.ELVERIX.AS60.Report
{
	/// <summary>
	/// コントロール：データ表示
	/// </summary>
	public partial class UserControlDispData : UserControl
	{
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDispData));
            this.panel = new System.Windows.Forms.Panel();
            this.panelRangeOver = new System.Windows.Forms.Panel();
            this.labelDispOver = new System.Windows.Forms.Label();
            this.tabControlData = new System.Windows.Forms.TabControl();
            this.tabPageCalcValue = new System.Windows.Forms.TabPage();
            this.labelCalcNoData = new System.Windows.Forms.Label();
            this.dataGridViewCalcValue = new System.Windows.Forms.DataGridView();
            this.contextMenuStripCopyClipBoard = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemCopyClipBoard = new System.Windows.Forms.ToolStripMenuItem();
            this.splitterCalcValue = new System.Windows.Forms.Splitter();
            this.tChartCalcValue = new Steema.TeeChart.TChart();
            this.tabPageAveragePerHour = new System.Windows.Forms.TabPage();
            this.labelAverageNoData = new System.Windows.Forms.Label();
            this.dataGridViewAveragePerHour = new System.Windows.Forms.DataGridView();
            this.splitterAverage = new System.Windows.Forms.Splitter();
            this.tChartAverageValue = new Steema.TeeChart.TChart();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dataGridViewBaseTimeZone = new System.Windows.Forms.DataGridView();
            this.panel.SuspendLayout();
            this.panelRangeOver.SuspendLayout();
            this.tabControlData.SuspendLayout();
            this.tabPageCalcValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCalcValue)).BeginInit();
            this.contextMenuStripCopyClipBoard.SuspendLayout();
            this.tabPageAveragePerHour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAveragePerHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBaseTimeZone)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.panelRangeOver);
            this.panel.Controls.Add(this.tabControlData);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // panelRangeOver
            // 
            resources.ApplyResources(this.panelRangeOver, "panelRangeOver");
            this.panelRangeOver.BackColor = System.Drawing.Color.Transparent;
            this.panelRangeOver.Controls.Add(this.labelDispOver);
            this.panelRangeOver.Name = "panelRangeOver";
            // 
            // labelDispOver
            // 
            this.labelDispOver.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelDispOver, "labelDispOver");
            this.labelDispOver.ForeColor = System.Drawing.Color.White;
            this.labelDispOver.Name = "labelDispOver";
            // 
            // tabControlData
            // 
            this.tabControlData.Controls.Add(this.tabPageCalcValue);
            this.tabControlData.Controls.Add(this.tabPageAveragePerHour);
            resources.ApplyResources(this.tabControlData, "tabControlData");
            this.tabControlData.Name = "tabControlData";
            this.tabControlData.SelectedIndex = 0;
            this.tabControlData.SelectedIndexChanged += new System.EventHandler(this.tabControlData_SelectedIndexChanged);
            // 
            // tabPageCalcValue
            // 
            this.tabPageCalcValue.Controls.Add(this.labelCalcNoData);
            this.tabPageCalcValue.Controls.Add(this.dataGridViewCalcValue);
            this.tabPageCalcValue.Controls.Add(this.splitterCalcValue);
            this.tabPageCalcValue.Controls.Add(this.tChartCalcValue);
            resources.ApplyResources(this.tabPageCalcValue, "tabPageCalcValue");
            this.tabPageCalcValue.Name = "tabPageCalcValue";
            this.tabPageCalcValue.UseVisualStyleBackColor = true;
            // 
            // labelCalcNoData
            // 
            this.labelCalcNoData.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.labelCalcNoData, "labelCalcNoData");
            this.labelCalcNoData.Name = "labelCalcNoData";
            // 
            // dataGridViewCalcValue
            // 
            this.dataGridViewCalcValue.AllowUserToResizeRows = false;
            this.dataGridViewCalcValue.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewCalcValue.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCalcValue.ContextMenuStrip = this.contextMenuStripCopyClipBoard;
            resources.ApplyResources(this.dataGridViewCalcValue, "dataGridViewCalcValue");
            this.dataGridViewCalcValue.Name = "dataGridViewCalcValue";
            this.dataGridViewCalcValue.ReadOnly = true;
            this.dataGridViewCalcValue.AllowUserToAddRows = false;
            this.dataGridViewCalcValue.RowHeadersVisible = false;
            this.dataGridViewCalcValue.RowTemplate.Height = 21;
            this.dataGridViewCalcValue.RowTemplate.ReadOnly = true;
            this.dataGridViewCalcValue.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCalcValue.StandardTab = true;
            this.dataGridViewCalcValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridViewCalcValue.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCalcValue_RowEnter);
            // 
            // contextMenuStripCopyClipBoard
            // 
            this.contextMenuStripCopyClipBoard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCopyClipBoard});
            this.contextMenuStripCopyClipBoard.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStripCopyClipBoard, "contextMenuStripCopyClipBoard");
            // 
            // ToolStripMenuItemCopyClipBoard
            // 
            this.ToolStripMenuItemCopyClipBoard.Name = "ToolStripMenuItemCopyClipBoard";
            resources.ApplyResources(this.ToolStripMenuItemCopyClipBoard, "ToolStripMenuItemCopyClipBoard");
            this.ToolStripMenuItemCopyClipBoard.Click += new System.EventHandler(this.ToolStripMenuItemCopyClipBoard_Click);
            // 
            // splitterCalcValue
            // 
            resources.ApplyResources(this.splitterCalcValue, "splitterCalcValue");
            this.splitterCalcValue.Name = "splitterCalcValue";
            this.splitterCalcValue.TabStop = false;
            // 
            // tChartCalcValue
            // 
            this.tChartCalcValue.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.tChartCalcValue.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.tChartCalcValue.Aspect.View3D = false;
            this.tChartCalcValue.Aspect.ZOffset = 0D;
            this.tChartCalcValue.Axes.Bottom.Automatic = false;
            this.tChartCalcValue.Axes.Bottom.AutomaticMaximum = false;
            this.tChartCalcValue.Axes.Bottom.AutomaticMinimum = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.AxisPen)).Style = System.Drawing.Drawing2D.DashStyle.Dot;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Bottom.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Bottom.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Bottom.Labels)).Font.SizeFloat = 10F;
            this.tChartCalcValue.Axes.Bottom.Maximum = 0D;
            this.tChartCalcValue.Axes.Bottom.Minimum = 0D;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartCalcValue.Axes.Bottom.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Bottom.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Bottom.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Axes.Bottom.Title)).Transparent = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Depth.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Depth.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Depth.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Depth.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Depth.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Depth.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Depth.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Depth.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Depth.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartCalcValue.Axes.Depth.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Depth.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Depth.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Axes.Depth.Title)).Transparent = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.DepthTop.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.DepthTop.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.DepthTop.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.DepthTop.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.DepthTop.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.DepthTop.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.DepthTop.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.DepthTop.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.DepthTop.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartCalcValue.Axes.DepthTop.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.DepthTop.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.DepthTop.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Axes.DepthTop.Title)).Transparent = true;
            this.tChartCalcValue.Axes.Left.Automatic = false;
            this.tChartCalcValue.Axes.Left.AutomaticMaximum = false;
            this.tChartCalcValue.Axes.Left.AutomaticMinimum = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.AxisPen)).Style = System.Drawing.Drawing2D.DashStyle.Dot;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartCalcValue.Axes.Left.Labels.CustomSize = 20;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Left.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Left.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Left.Labels)).Font.SizeFloat = 10F;
            this.tChartCalcValue.Axes.Left.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;
            this.tChartCalcValue.Axes.Left.Maximum = 0D;
            this.tChartCalcValue.Axes.Left.Minimum = 0D;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartCalcValue.Axes.Left.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Left.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Left.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Axes.Left.Title)).Transparent = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.AxisPen)).Style = System.Drawing.Drawing2D.DashStyle.Dot;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Right.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Right.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Right.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartCalcValue.Axes.Right.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Right.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Right.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Axes.Right.Title)).Transparent = true;
            this.tChartCalcValue.Axes.Right.Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.AxisPen)).Style = System.Drawing.Drawing2D.DashStyle.Dot;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Top.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Top.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Top.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartCalcValue.Axes.Top.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartCalcValue.Axes.Top.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Axes.Top.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Axes.Top.Title)).Transparent = true;
            this.tChartCalcValue.Axes.Top.Visible = false;
            this.tChartCalcValue.BackColor = System.Drawing.Color.White;
            this.tChartCalcValue.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tChartCalcValue, "tChartCalcValue");
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Footer)).Font.Name = "ＭＳ Ｐゴシック";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Header)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Header)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Header)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Header)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Header)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Header)).Font.Brush.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Header)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Header)).Font.Size = 12;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Header)).Font.SizeFloat = 12F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Header)).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Header)).Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Legend)).Font.Name = "メイリオ";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Legend)).Font.Shadow.Brush.Gradient.Visible = true;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Legend)).Font.Shadow.Brush.Solid = false;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Legend)).Font.Size = 9;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Legend)).Font.SizeFloat = 9F;
            this.tChartCalcValue.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Shadow.Visible = false;
            this.tChartCalcValue.Legend.Symbol.DefaultPen = false;
            this.tChartCalcValue.Legend.Symbol.Pen.Visible = false;
            this.tChartCalcValue.Legend.Symbol.Shadow.Brush.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartCalcValue.Legend.TextStyle = Steema.TeeChart.LegendTextStyles.Plain;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.Legend.Title)).Font.Name = "ＭＳ Ｐゴシック";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Legend)).Transparent = true;
            this.tChartCalcValue.MinimumSize = new System.Drawing.Size(0, 170);
            this.tChartCalcValue.Name = "tChartCalcValue";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Color = System.Drawing.Color.White;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Gradient.UseMiddle = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Panel)).Brush.Gradient.Visible = false;
            this.tChartCalcValue.Panel.MarginBottom = 0;
            this.tChartCalcValue.Panel.MarginLeft = 20;
            this.tChartCalcValue.Panel.MarginRight = 0;
            this.tChartCalcValue.Panel.MarginTop = 20;
            this.tChartCalcValue.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.tChartCalcValue.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.SubFooter)).Font.Name = "ＭＳ Ｐゴシック";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartCalcValue.SubHeader)).Font.Name = "ＭＳ Ｐゴシック";
            this.tChartCalcValue.TabStop = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Back)).Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Back)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Back)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Back)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Back)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Back)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Back)).Brush.Gradient.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Bottom)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Bottom)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Bottom)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Bottom)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Bottom)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Left)).Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Left)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Left)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Left)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Left)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Left)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Right)).Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Right)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Right)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Right)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Right)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartCalcValue.Walls.Right)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartCalcValue.Zoom.Allow = false;
            this.tChartCalcValue.GetAxisLabel += new Steema.TeeChart.GetAxisLabelEventHandler(this.tChart_GetAxisLabel);
            this.tChartCalcValue.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChart_AfterDraw);
            this.tChartCalcValue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tChart_MouseClick);
            // 
            // tabPageAveragePerHour
            // 
            this.tabPageAveragePerHour.Controls.Add(this.labelAverageNoData);
            this.tabPageAveragePerHour.Controls.Add(this.dataGridViewAveragePerHour);
            this.tabPageAveragePerHour.Controls.Add(this.splitterAverage);
            this.tabPageAveragePerHour.Controls.Add(this.tChartAverageValue);
            this.tabPageAveragePerHour.Controls.Add(this.splitter1);
            this.tabPageAveragePerHour.Controls.Add(this.dataGridViewBaseTimeZone);
            resources.ApplyResources(this.tabPageAveragePerHour, "tabPageAveragePerHour");
            this.tabPageAveragePerHour.Name = "tabPageAveragePerHour";
            this.tabPageAveragePerHour.UseVisualStyleBackColor = true;
            // 
            // labelAverageNoData
            // 
            resources.ApplyResources(this.labelAverageNoData, "labelAverageNoData");
            this.labelAverageNoData.BackColor = System.Drawing.SystemColors.Control;
            this.labelAverageNoData.Name = "labelAverageNoData";
            // 
            // dataGridViewAveragePerHour
            // 
            this.dataGridViewAveragePerHour.AllowUserToResizeColumns = false;
            this.dataGridViewAveragePerHour.AllowUserToResizeRows = false;
            this.dataGridViewAveragePerHour.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewAveragePerHour.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAveragePerHour.ContextMenuStrip = this.contextMenuStripCopyClipBoard;
            resources.ApplyResources(this.dataGridViewAveragePerHour, "dataGridViewAveragePerHour");
            this.dataGridViewAveragePerHour.Name = "dataGridViewAveragePerHour";
            this.dataGridViewAveragePerHour.ReadOnly = true;
            this.dataGridViewAveragePerHour.AllowUserToAddRows = false;
            this.dataGridViewAveragePerHour.RowHeadersVisible = false;
            this.dataGridViewAveragePerHour.RowTemplate.Height = 21;
            this.dataGridViewAveragePerHour.RowTemplate.ReadOnly = true;
            this.dataGridViewAveragePerHour.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAveragePerHour.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridViewAveragePerHour.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAveragePerHour_RowEnter);
            // 
            // splitterAverage
            // 
            resources.ApplyResources(this.splitterAverage, "splitterAverage");
            this.splitterAverage.Name = "splitterAverage";
            this.splitterAverage.TabStop = false;
            // 
            // tChartAverageValue
            // 
            this.tChartAverageValue.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.tChartAverageValue.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.tChartAverageValue.Aspect.View3D = false;
            this.tChartAverageValue.Aspect.ZOffset = 0D;
            this.tChartAverageValue.Axes.Bottom.Automatic = false;
            this.tChartAverageValue.Axes.Bottom.AutomaticMaximum = false;
            this.tChartAverageValue.Axes.Bottom.AutomaticMinimum = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Bottom.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Bottom.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Bottom.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Bottom.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Bottom.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Bottom.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Bottom.Labels)).Font.SizeFloat = 10F;
            this.tChartAverageValue.Axes.Bottom.Maximum = 0D;
            this.tChartAverageValue.Axes.Bottom.Minimum = 0D;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Bottom.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Bottom.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartAverageValue.Axes.Bottom.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Bottom.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Bottom.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Axes.Bottom.Title)).Transparent = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Depth.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Depth.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Depth.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Depth.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Depth.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Depth.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Depth.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Depth.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Depth.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartAverageValue.Axes.Depth.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Depth.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Depth.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Axes.Depth.Title)).Transparent = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.DepthTop.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.DepthTop.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.DepthTop.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.DepthTop.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.DepthTop.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.DepthTop.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.DepthTop.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.DepthTop.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.DepthTop.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartAverageValue.Axes.DepthTop.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.DepthTop.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.DepthTop.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Axes.DepthTop.Title)).Transparent = true;
            this.tChartAverageValue.Axes.Left.Automatic = false;
            this.tChartAverageValue.Axes.Left.AutomaticMaximum = false;
            this.tChartAverageValue.Axes.Left.AutomaticMinimum = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Left.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Left.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Left.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Left.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tChartAverageValue.Axes.Left.Labels.CustomSize = 20;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Left.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Left.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Left.Labels)).Font.SizeFloat = 10F;
            this.tChartAverageValue.Axes.Left.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;
            this.tChartAverageValue.Axes.Left.Maximum = 0D;
            this.tChartAverageValue.Axes.Left.Minimum = 0D;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Left.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Left.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartAverageValue.Axes.Left.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Left.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Left.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Axes.Left.Title)).Transparent = true;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Right.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Right.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Right.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Right.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Right.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Right.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Right.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Right.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Right.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartAverageValue.Axes.Right.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Right.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Right.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Axes.Right.Title)).Transparent = true;
            this.tChartAverageValue.Axes.Right.Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Top.AxisPen)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Top.AxisPen)).Width = 1;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Top.Grid)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Top.Grid)).Style = System.Drawing.Drawing2D.DashStyle.Solid;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Top.Labels)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Top.Labels)).Font.Size = 10;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Top.Labels)).Font.SizeFloat = 10F;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Top.MinorTicks)).Visible = false;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Top.Ticks)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.tChartAverageValue.Axes.Top.Ticks.Length = 2;
            ((Steema.TeeChart.Drawing.ChartPen)(this.tChartAverageValue.Axes.Top.TicksInner)).Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Axes.Top.Title)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Axes.Top.Title)).Transparent = true;
            this.tChartAverageValue.Axes.Top.Visible = false;
            this.tChartAverageValue.BackColor = System.Drawing.Color.White;
            this.tChartAverageValue.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tChartAverageValue, "tChartAverageValue");
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Footer)).Font.Name = "ＭＳ Ｐゴシック";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Header)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Header)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Header)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Header)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Header)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Header)).Font.Brush.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Header)).Font.Name = "Times New Roman";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Header)).Font.Size = 12;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Header)).Font.SizeFloat = 12F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Header)).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Header)).Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Legend)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Legend)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Legend)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Legend)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Legend)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Legend)).Font.Name = "メイリオ";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Legend)).Font.Size = 9;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Legend)).Font.SizeFloat = 9F;
            this.tChartAverageValue.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Legend)).Pen.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Legend)).Shadow.Visible = false;
            this.tChartAverageValue.Legend.Symbol.DefaultPen = false;
            this.tChartAverageValue.Legend.Symbol.Pen.Visible = false;
            this.tChartAverageValue.Legend.TextStyle = Steema.TeeChart.LegendTextStyles.Plain;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.Legend.Title)).Font.Name = "ＭＳ Ｐゴシック";
            this.tChartAverageValue.MinimumSize = new System.Drawing.Size(0, 170);
            this.tChartAverageValue.Name = "tChartAverageValue";
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Color = System.Drawing.Color.White;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Gradient.UseMiddle = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Panel)).Brush.Gradient.Visible = false;
            this.tChartAverageValue.Panel.MarginBottom = 0;
            this.tChartAverageValue.Panel.MarginLeft = 20;
            this.tChartAverageValue.Panel.MarginRight = 0;
            this.tChartAverageValue.Panel.MarginTop = 20;
            this.tChartAverageValue.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.tChartAverageValue.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.SubFooter)).Font.Name = "ＭＳ Ｐゴシック";
            ((Steema.TeeChart.Drawing.TextShape)(this.tChartAverageValue.SubHeader)).Font.Name = "ＭＳ Ｐゴシック";
            this.tChartAverageValue.TabStop = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Back)).Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Back)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Back)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Back)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Back)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Back)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Back)).Brush.Gradient.Visible = false;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Bottom)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Bottom)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Bottom)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Bottom)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Bottom)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Left)).Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Left)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Left)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Left)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Left)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Left)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Right)).Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Right)).Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Right)).Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Right)).Brush.Gradient.SigmaFocus = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Right)).Brush.Gradient.SigmaScale = 0F;
            ((Steema.TeeChart.Drawing.Shape)(this.tChartAverageValue.Walls.Right)).Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tChartAverageValue.Zoom.Allow = false;
            this.tChartAverageValue.GetAxisLabel += new Steema.TeeChart.GetAxisLabelEventHandler(this.tChart_GetAxisLabel);
            this.tChartAverageValue.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChart_AfterDraw);
            this.tChartAverageValue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tChart_MouseClick);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // dataGridViewBaseTimeZone
            // 
            this.dataGridViewBaseTimeZone.AllowUserToResizeColumns = false;
            this.dataGridViewBaseTimeZone.AllowUserToResizeRows = false;
            this.dataGridViewBaseTimeZone.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewBaseTimeZone.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBaseTimeZone.ContextMenuStrip = this.contextMenuStripCopyClipBoard;
            resources.ApplyResources(this.dataGridViewBaseTimeZone, "dataGridViewBaseTimeZone");
            this.dataGridViewBaseTimeZone.Name = "dataGridViewBaseTimeZone";
            this.dataGridViewBaseTimeZone.ReadOnly = true;
            this.dataGridViewBaseTimeZone.AllowUserToAddRows = false;
            this.dataGridViewBaseTimeZone.RowHeadersVisible = false;
            this.dataGridViewBaseTimeZone.RowTemplate.Height = 21;
            this.dataGridViewBaseTimeZone.RowTemplate.ReadOnly = true;
            this.dataGridViewBaseTimeZone.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBaseTimeZone.StandardTab = true;
            this.dataGridViewBaseTimeZone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.dataGridViewBaseTimeZone);
            this.Name = "UserControlDispData";
            this.panel.ResumeLayout(false);
            this.panelRangeOver.ResumeLayout(false);
            this.tabControlData.ResumeLayout(false);
            this.tabPageCalcValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCalcValue)).EndInit();
            this.contextMenuStripCopyClipBoard.ResumeLayout(false);
            this.tabPageAveragePerHour.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAveragePerHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBaseTimeZone)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
