/*
 * Runs the main window of a dendrimer viewer: it builds, loads and saves a model, draws it through
 * a Direct3D device onto the right-hand panel of a split container, and lets the user rotate,
 * zoom, select, recolor, hide, print and export it. The model lives in m_Dendrimer, and each time
 * it is replaced _DendrimerUpdated switches menus and cameras and rebuilds m_dtFigures, the table
 * behind the figure grid. The grid's selected rows define m_lstSelectedFigures, which Render makes
 * pulse; mouse picks reach the grid through _ModifyFigureSelectedStatus, so the scene and the grid
 * share one selection. The constructor prepares presentation parameters and settings but creates
 * no device, so InitializeGraphics must run before Render, TestDirectX or any screenshot, and
 * nothing in this class calls Render itself. A DeviceLostException from Present sets a flag that
 * later frames try to clear through _AttemptRecovery.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using System.Drawing.Imaging;
using System.Reflection;
using System.Drawing.Printing;

using AViD.Figures;

namespace AViD
{
    /// <summary>
    /// For providing the overall functionality of the AViD application.
    /// </summary>
    public class AViD : Form
    {
        #region Container Implementation

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call; on the finalizer path the
            // designer container is left alone and only the base form cleans up.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            // Runs whether or not a container exists, so the base form still releases its window
            // handle and child controls.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AViD));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gbRotation = new System.Windows.Forms.GroupBox();
			this.lblRotationFast = new System.Windows.Forms.Label();
			this.lblRotationSlow = new System.Windows.Forms.Label();
			this.lblRotationY = new System.Windows.Forms.Label();
			this.lblRotationX = new System.Windows.Forms.Label();
			this.tbYRotationFactor = new System.Windows.Forms.TrackBar();
			this.tbXRotationFactor = new System.Windows.Forms.TrackBar();
			this.chkAutoRotate = new System.Windows.Forms.CheckBox();
			this.gbBranches = new System.Windows.Forms.GroupBox();
			this.numBranchCount = new System.Windows.Forms.NumericUpDown();
			this.lblNumberOfBranches = new System.Windows.Forms.Label();
			this.numStartingLength = new System.Windows.Forms.NumericUpDown();
			this.lblStartingLength = new System.Windows.Forms.Label();
			this.lblMaxGenerations = new System.Windows.Forms.Label();
			this.lblMinGenerations = new System.Windows.Forms.Label();
			this.lblShowGenerations = new System.Windows.Forms.Label();
			this.tbShowGenerations = new System.Windows.Forms.TrackBar();
			this.gpCoreType = new System.Windows.Forms.GroupBox();
			this.rbTetrahedral = new System.Windows.Forms.RadioButton();
			this.rbTrigonal = new System.Windows.Forms.RadioButton();
			this.rbLinear = new System.Windows.Forms.RadioButton();
			this.saveImageFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiImage = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAnimatedImage = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiZoomIn = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiZoomOut = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.tcControls = new System.Windows.Forms.TabControl();
			this.tpBuild = new System.Windows.Forms.TabPage();
			this.gbDimensions = new System.Windows.Forms.GroupBox();
			this.rbThreeDimensional = new System.Windows.Forms.RadioButton();
			this.rbTwoDimensional = new System.Windows.Forms.RadioButton();
			this.tlpBuildPanel = new System.Windows.Forms.TableLayoutPanel();
			this.btnBuild = new System.Windows.Forms.Button();
			this.tpCustomize = new System.Windows.Forms.TabPage();
			this.dgvFigureTable = new System.Windows.Forms.DataGridView();
			this.dcGeneration = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dcType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dcColor = new System.Windows.Forms.DataGridViewImageColumn();
			this.tlpLinkButtons = new System.Windows.Forms.TableLayoutPanel();
			this.lnkUnSelectAll = new System.Windows.Forms.LinkLabel();
			this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
			this.gbTableFilters = new System.Windows.Forms.GroupBox();
			this.tlpCustomizeTopControls = new System.Windows.Forms.TableLayoutPanel();
			this.cbxGeneration = new System.Windows.Forms.ComboBox();
			this.cbxType = new System.Windows.Forms.ComboBox();
			this.lblGeneration = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblCustomizeInfo = new System.Windows.Forms.Label();
			this.tlpCustomizeBottomControls = new System.Windows.Forms.TableLayoutPanel();
			this.btnSetColor = new System.Windows.Forms.Button();
			this.tlpTopControls = new System.Windows.Forms.TableLayoutPanel();
			this.btnSetBackground = new System.Windows.Forms.Button();
			this.tpDisplay = new System.Windows.Forms.TabPage();
			this.gbMisc = new System.Windows.Forms.GroupBox();
			this.scControls = new System.Windows.Forms.SplitContainer();
			this.tlpSidePanelControls = new System.Windows.Forms.TableLayoutPanel();
			this.btnCollapse = new System.Windows.Forms.Button();
			this.btnExpand = new System.Windows.Forms.Button();
			this.cmDendrimer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiSetColor = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiHideBranch = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRevealAllBranches = new System.Windows.Forms.ToolStripMenuItem();
			this.lblStartingInstructions = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.saveDendrimerFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openDendrimerFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.tsTopStrip = new System.Windows.Forms.ToolStrip();
			this.tsSeperatorOne = new System.Windows.Forms.ToolStripSeparator();
			this.tsSeperatorTwo = new System.Windows.Forms.ToolStripSeparator();
			this.tsSeperatorThree = new System.Windows.Forms.ToolStripSeparator();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.tsbOpen = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbPrint = new System.Windows.Forms.ToolStripButton();
			this.tsbRotate = new System.Windows.Forms.ToolStripButton();
			this.tsbSelect = new System.Windows.Forms.ToolStripButton();
			this.tsbShowSelected = new System.Windows.Forms.ToolStripButton();
			this.tsbHideSelected = new System.Windows.Forms.ToolStripButton();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiContents = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.gbRotation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbYRotationFactor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbXRotationFactor)).BeginInit();
			this.gbBranches.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBranchCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartingLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbShowGenerations)).BeginInit();
			this.gpCoreType.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.tcControls.SuspendLayout();
			this.tpBuild.SuspendLayout();
			this.gbDimensions.SuspendLayout();
			this.tlpBuildPanel.SuspendLayout();
			this.tpCustomize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFigureTable)).BeginInit();
			this.tlpLinkButtons.SuspendLayout();
			this.gbTableFilters.SuspendLayout();
			this.tlpCustomizeTopControls.SuspendLayout();
			this.tlpCustomizeBottomControls.SuspendLayout();
			this.tlpTopControls.SuspendLayout();
			this.tpDisplay.SuspendLayout();
			this.gbMisc.SuspendLayout();
			this.scControls.Panel1.SuspendLayout();
			this.scControls.Panel2.SuspendLayout();
			this.scControls.SuspendLayout();
			this.tlpSidePanelControls.SuspendLayout();
			this.cmDendrimer.SuspendLayout();
			this.tsTopStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbRotation
			// 
			this.gbRotation.Controls.Add(this.lblRotationFast);
			this.gbRotation.Controls.Add(this.lblRotationSlow);
			this.gbRotation.Controls.Add(this.lblRotationY);
			this.gbRotation.Controls.Add(this.lblRotationX);
			this.gbRotation.Controls.Add(this.tbYRotationFactor);
			this.gbRotation.Controls.Add(this.tbXRotationFactor);
			this.gbRotation.Controls.Add(this.chkAutoRotate);
			this.gbRotation.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbRotation.Location = new System.Drawing.Point(3, 3);
			this.gbRotation.Name = "gbRotation";
			this.gbRotation.Size = new System.Drawing.Size(163, 159);
			this.gbRotation.TabIndex = 0;
			this.gbRotation.TabStop = false;
			this.gbRotation.Text = "Rotation";
			// 
			// lblRotationFast
			// 
			this.lblRotationFast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRotationFast.Location = new System.Drawing.Point(99, 136);
			this.lblRotationFast.Name = "lblRotationFast";
			this.lblRotationFast.Size = new System.Drawing.Size(28, 14);
			this.lblRotationFast.TabIndex = 6;
			this.lblRotationFast.Text = "Fast";
			this.lblRotationFast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRotationSlow
			// 
			this.lblRotationSlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblRotationSlow.Location = new System.Drawing.Point(15, 136);
			this.lblRotationSlow.Name = "lblRotationSlow";
			this.lblRotationSlow.Size = new System.Drawing.Size(35, 14);
			this.lblRotationSlow.TabIndex = 5;
			this.lblRotationSlow.Text = "Slow";
			this.lblRotationSlow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRotationY
			// 
			this.lblRotationY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRotationY.AutoSize = true;
			this.lblRotationY.Location = new System.Drawing.Point(132, 100);
			this.lblRotationY.Name = "lblRotationY";
			this.lblRotationY.Size = new System.Drawing.Size(15, 14);
			this.lblRotationY.TabIndex = 4;
			this.lblRotationY.Text = "Y";
			// 
			// lblRotationX
			// 
			this.lblRotationX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRotationX.AutoSize = true;
			this.lblRotationX.Location = new System.Drawing.Point(132, 48);
			this.lblRotationX.Name = "lblRotationX";
			this.lblRotationX.Size = new System.Drawing.Size(14, 14);
			this.lblRotationX.TabIndex = 2;
			this.lblRotationX.Text = "X";
			// 
			// tbYRotationFactor
			// 
			this.tbYRotationFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbYRotationFactor.LargeChange = 1;
			this.tbYRotationFactor.Location = new System.Drawing.Point(17, 97);
			this.tbYRotationFactor.Name = "tbYRotationFactor";
			this.tbYRotationFactor.Size = new System.Drawing.Size(109, 42);
			this.tbYRotationFactor.TabIndex = 3;
			// 
			// tbXRotationFactor
			// 
			this.tbXRotationFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbXRotationFactor.LargeChange = 1;
			this.tbXRotationFactor.Location = new System.Drawing.Point(17, 45);
			this.tbXRotationFactor.Name = "tbXRotationFactor";
			this.tbXRotationFactor.Size = new System.Drawing.Size(109, 42);
			this.tbXRotationFactor.TabIndex = 1;
			// 
			// chkAutoRotate
			// 
			this.chkAutoRotate.AutoSize = true;
			this.chkAutoRotate.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkAutoRotate.Location = new System.Drawing.Point(3, 16);
			this.chkAutoRotate.Name = "chkAutoRotate";
			this.chkAutoRotate.Padding = new System.Windows.Forms.Padding(3);
			this.chkAutoRotate.Size = new System.Drawing.Size(157, 24);
			this.chkAutoRotate.TabIndex = 0;
			this.chkAutoRotate.Text = "Auto-Rotate";
			this.chkAutoRotate.UseVisualStyleBackColor = true;
			// 
			// gbBranches
			// 
			this.gbBranches.Controls.Add(this.numBranchCount);
			this.gbBranches.Controls.Add(this.lblNumberOfBranches);
			this.gbBranches.Controls.Add(this.numStartingLength);
			this.gbBranches.Controls.Add(this.lblStartingLength);
			this.gbBranches.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbBranches.Location = new System.Drawing.Point(3, 94);
			this.gbBranches.Name = "gbBranches";
			this.gbBranches.Size = new System.Drawing.Size(163, 83);
			this.gbBranches.TabIndex = 1;
			this.gbBranches.TabStop = false;
			this.gbBranches.Text = "Branches";
			// 
			// numBranchCount
			// 
			this.numBranchCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numBranchCount.Location = new System.Drawing.Point(99, 19);
			this.numBranchCount.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.numBranchCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBranchCount.Name = "numBranchCount";
			this.numBranchCount.Size = new System.Drawing.Size(60, 20);
			this.numBranchCount.TabIndex = 1;
			this.numBranchCount.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// lblNumberOfBranches
			// 
			this.lblNumberOfBranches.AutoSize = true;
			this.lblNumberOfBranches.Location = new System.Drawing.Point(6, 22);
			this.lblNumberOfBranches.Name = "lblNumberOfBranches";
			this.lblNumberOfBranches.Size = new System.Drawing.Size(76, 14);
			this.lblNumberOfBranches.TabIndex = 0;
			this.lblNumberOfBranches.Text = "Branch Count:";
			// 
			// numStartingLength
			// 
			this.numStartingLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numStartingLength.Location = new System.Drawing.Point(99, 50);
			this.numStartingLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numStartingLength.Name = "numStartingLength";
			this.numStartingLength.Size = new System.Drawing.Size(60, 20);
			this.numStartingLength.TabIndex = 3;
			this.numStartingLength.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			// 
			// lblStartingLength
			// 
			this.lblStartingLength.AutoSize = true;
			this.lblStartingLength.Location = new System.Drawing.Point(6, 52);
			this.lblStartingLength.Name = "lblStartingLength";
			this.lblStartingLength.Size = new System.Drawing.Size(83, 14);
			this.lblStartingLength.TabIndex = 2;
			this.lblStartingLength.Text = "Starting Length:";
			// 
			// lblMaxGenerations
			// 
			this.lblMaxGenerations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMaxGenerations.Location = new System.Drawing.Point(135, 66);
			this.lblMaxGenerations.Name = "lblMaxGenerations";
			this.lblMaxGenerations.Size = new System.Drawing.Size(13, 14);
			this.lblMaxGenerations.TabIndex = 3;
			this.lblMaxGenerations.Text = "6";
			this.lblMaxGenerations.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMinGenerations
			// 
			this.lblMinGenerations.AutoSize = true;
			this.lblMinGenerations.Location = new System.Drawing.Point(15, 66);
			this.lblMinGenerations.Name = "lblMinGenerations";
			this.lblMinGenerations.Size = new System.Drawing.Size(13, 14);
			this.lblMinGenerations.TabIndex = 2;
			this.lblMinGenerations.Text = "0";
			this.lblMinGenerations.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblShowGenerations
			// 
			this.lblShowGenerations.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblShowGenerations.Location = new System.Drawing.Point(3, 16);
			this.lblShowGenerations.Name = "lblShowGenerations";
			this.lblShowGenerations.Size = new System.Drawing.Size(157, 14);
			this.lblShowGenerations.TabIndex = 0;
			this.lblShowGenerations.Text = "Show Generations:";
			// 
			// tbShowGenerations
			// 
			this.tbShowGenerations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbShowGenerations.LargeChange = 1;
			this.tbShowGenerations.Location = new System.Drawing.Point(8, 34);
			this.tbShowGenerations.Maximum = 6;
			this.tbShowGenerations.Name = "tbShowGenerations";
			this.tbShowGenerations.Size = new System.Drawing.Size(147, 42);
			this.tbShowGenerations.TabIndex = 1;
			this.tbShowGenerations.Value = 2;
			// 
			// gpCoreType
			// 
			this.gpCoreType.AutoSize = true;
			this.gpCoreType.Controls.Add(this.rbTetrahedral);
			this.gpCoreType.Controls.Add(this.rbTrigonal);
			this.gpCoreType.Controls.Add(this.rbLinear);
			this.gpCoreType.Dock = System.Windows.Forms.DockStyle.Top;
			this.gpCoreType.Location = new System.Drawing.Point(3, 3);
			this.gpCoreType.Name = "gpCoreType";
			this.gpCoreType.Size = new System.Drawing.Size(163, 91);
			this.gpCoreType.TabIndex = 0;
			this.gpCoreType.TabStop = false;
			this.gpCoreType.Text = "Core Type";
			// 
			// rbTetrahedral
			// 
			this.rbTetrahedral.AutoSize = true;
			this.rbTetrahedral.Checked = true;
			this.rbTetrahedral.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbTetrahedral.Location = new System.Drawing.Point(3, 64);
			this.rbTetrahedral.Name = "rbTetrahedral";
			this.rbTetrahedral.Padding = new System.Windows.Forms.Padding(3);
			this.rbTetrahedral.Size = new System.Drawing.Size(157, 24);
			this.rbTetrahedral.TabIndex = 2;
			this.rbTetrahedral.TabStop = true;
			this.rbTetrahedral.Text = "Tetrahedral";
			this.rbTetrahedral.UseVisualStyleBackColor = true;
			// 
			// rbTrigonal
			// 
			this.rbTrigonal.AutoSize = true;
			this.rbTrigonal.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbTrigonal.Location = new System.Drawing.Point(3, 40);
			this.rbTrigonal.Name = "rbTrigonal";
			this.rbTrigonal.Padding = new System.Windows.Forms.Padding(3);
			this.rbTrigonal.Size = new System.Drawing.Size(157, 24);
			this.rbTrigonal.TabIndex = 1;
			this.rbTrigonal.Text = "Trigonal";
			this.rbTrigonal.UseVisualStyleBackColor = true;
			// 
			// rbLinear
			// 
			this.rbLinear.AutoSize = true;
			this.rbLinear.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbLinear.Location = new System.Drawing.Point(3, 16);
			this.rbLinear.Name = "rbLinear";
			this.rbLinear.Padding = new System.Windows.Forms.Padding(3);
			this.rbLinear.Size = new System.Drawing.Size(157, 24);
			this.rbLinear.TabIndex = 0;
			this.rbLinear.Text = "Linear";
			this.rbLinear.UseVisualStyleBackColor = true;
			// 
			// saveImageFileDialog
			// 
			this.saveImageFileDialog.Filter = resources.GetString("saveImageFileDialog.Filter");
			// 
			// menuStrip
			// 
			this.menuStrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiExport,
            this.tsmiView,
            this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(786, 24);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip1";
			// 
			// tsmiFile
			// 
			this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.toolStripSeparator,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.toolStripSeparator1,
            this.tsmiPrintPreview,
            this.tsmiPrint,
            this.toolStripSeparator2,
            this.tsmiSettings,
            this.toolStripSeparator3,
            this.tsmiExit});
			this.tsmiFile.Name = "tsmiFile";
			this.tsmiFile.Size = new System.Drawing.Size(35, 20);
			this.tsmiFile.Text = "&File";
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(149, 6);
			// 
			// tsmiSaveAs
			// 
			this.tsmiSaveAs.Name = "tsmiSaveAs";
			this.tsmiSaveAs.Size = new System.Drawing.Size(152, 22);
			this.tsmiSaveAs.Text = "Save &As...";
			this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// tsmiPrintPreview
			// 
			this.tsmiPrintPreview.Image = global::AViD.Properties.Resources.PrintPreview;
			this.tsmiPrintPreview.Name = "tsmiPrintPreview";
			this.tsmiPrintPreview.Size = new System.Drawing.Size(152, 22);
			this.tsmiPrintPreview.Text = "Print Pre&view";
			this.tsmiPrintPreview.Click += new System.EventHandler(this.tsmiPrintPreview_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			// 
			// tsmiSettings
			// 
			this.tsmiSettings.Name = "tsmiSettings";
			this.tsmiSettings.Size = new System.Drawing.Size(152, 22);
			this.tsmiSettings.Text = "Settings...";
			this.tsmiSettings.Click += new System.EventHandler(this.tsmiSettings_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
			// 
			// tsmiExit
			// 
			this.tsmiExit.Name = "tsmiExit";
			this.tsmiExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt)));
			this.tsmiExit.Size = new System.Drawing.Size(152, 22);
			this.tsmiExit.Text = "E&xit";
			this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
			// 
			// tsmiExport
			// 
			this.tsmiExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiImage,
            this.tsmiAnimatedImage});
			this.tsmiExport.Name = "tsmiExport";
			this.tsmiExport.Size = new System.Drawing.Size(50, 20);
			this.tsmiExport.Text = "&Export";
			// 
			// tsmiImage
			// 
			this.tsmiImage.Name = "tsmiImage";
			this.tsmiImage.Size = new System.Drawing.Size(158, 22);
			this.tsmiImage.Text = "&Image";
			this.tsmiImage.Click += new System.EventHandler(this.tsmiImage_Click);
			// 
			// tsmiAnimatedImage
			// 
			this.tsmiAnimatedImage.Name = "tsmiAnimatedImage";
			this.tsmiAnimatedImage.Size = new System.Drawing.Size(158, 22);
			this.tsmiAnimatedImage.Text = "&Animated Image";
			this.tsmiAnimatedImage.Click += new System.EventHandler(this.tsmiAnimatedImage_Click);
			// 
			// tsmiView
			// 
			this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiZoomIn,
            this.tsmiZoomOut});
			this.tsmiView.Name = "tsmiView";
			this.tsmiView.Size = new System.Drawing.Size(45, 20);
			this.tsmiView.Text = "&View";
			// 
			// tsmiZoomIn
			// 
			this.tsmiZoomIn.Name = "tsmiZoomIn";
			this.tsmiZoomIn.ShortcutKeys = System.Windows.Forms.Keys.Insert;
			this.tsmiZoomIn.Size = new System.Drawing.Size(151, 22);
			this.tsmiZoomIn.Text = "Zoom &In";
			this.tsmiZoomIn.Click += new System.EventHandler(this.tsmiZoomIn_Click);
			// 
			// tsmiZoomOut
			// 
			this.tsmiZoomOut.Name = "tsmiZoomOut";
			this.tsmiZoomOut.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.tsmiZoomOut.Size = new System.Drawing.Size(151, 22);
			this.tsmiZoomOut.Text = "Zoom &Out";
			this.tsmiZoomOut.Click += new System.EventHandler(this.tsmiZoomOut_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiContents,
            this.tsmiIndex,
            this.tsmiSearch,
            this.tsmiSeparator2,
            this.tsmiAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// tsmiSeparator2
			// 
			this.tsmiSeparator2.Name = "tsmiSeparator2";
			this.tsmiSeparator2.Size = new System.Drawing.Size(122, 6);
			// 
			// tsmiAbout
			// 
			this.tsmiAbout.Name = "tsmiAbout";
			this.tsmiAbout.Size = new System.Drawing.Size(125, 22);
			this.tsmiAbout.Text = "&About...";
			this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
			// 
			// tcControls
			// 
			this.tcControls.Controls.Add(this.tpBuild);
			this.tcControls.Controls.Add(this.tpCustomize);
			this.tcControls.Controls.Add(this.tpDisplay);
			this.tcControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcControls.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tcControls.Location = new System.Drawing.Point(0, 31);
			this.tcControls.Name = "tcControls";
			this.tcControls.SelectedIndex = 0;
			this.tcControls.Size = new System.Drawing.Size(177, 486);
			this.tcControls.TabIndex = 1;
			this.tcControls.SelectedIndexChanged += new System.EventHandler(this.tcControls_SelectedIndexChanged);
			// 
			// tpBuild
			// 
			this.tpBuild.Controls.Add(this.gbDimensions);
			this.tpBuild.Controls.Add(this.gbBranches);
			this.tpBuild.Controls.Add(this.tlpBuildPanel);
			this.tpBuild.Controls.Add(this.gpCoreType);
			this.tpBuild.Location = new System.Drawing.Point(4, 23);
			this.tpBuild.Name = "tpBuild";
			this.tpBuild.Padding = new System.Windows.Forms.Padding(3);
			this.tpBuild.Size = new System.Drawing.Size(169, 459);
			this.tpBuild.TabIndex = 1;
			this.tpBuild.Text = "Build";
			this.tpBuild.UseVisualStyleBackColor = true;
			// 
			// gbDimensions
			// 
			this.gbDimensions.AutoSize = true;
			this.gbDimensions.Controls.Add(this.rbThreeDimensional);
			this.gbDimensions.Controls.Add(this.rbTwoDimensional);
			this.gbDimensions.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbDimensions.Location = new System.Drawing.Point(3, 177);
			this.gbDimensions.Name = "gbDimensions";
			this.gbDimensions.Size = new System.Drawing.Size(163, 67);
			this.gbDimensions.TabIndex = 2;
			this.gbDimensions.TabStop = false;
			this.gbDimensions.Text = "Dimensions";
			// 
			// rbThreeDimensional
			// 
			this.rbThreeDimensional.AutoSize = true;
			this.rbThreeDimensional.Checked = true;
			this.rbThreeDimensional.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbThreeDimensional.Location = new System.Drawing.Point(3, 40);
			this.rbThreeDimensional.Name = "rbThreeDimensional";
			this.rbThreeDimensional.Padding = new System.Windows.Forms.Padding(3);
			this.rbThreeDimensional.Size = new System.Drawing.Size(157, 24);
			this.rbThreeDimensional.TabIndex = 1;
			this.rbThreeDimensional.TabStop = true;
			this.rbThreeDimensional.Text = "Three Dimensional";
			this.rbThreeDimensional.UseVisualStyleBackColor = true;
			// 
			// rbTwoDimensional
			// 
			this.rbTwoDimensional.AutoSize = true;
			this.rbTwoDimensional.Dock = System.Windows.Forms.DockStyle.Top;
			this.rbTwoDimensional.Location = new System.Drawing.Point(3, 16);
			this.rbTwoDimensional.Name = "rbTwoDimensional";
			this.rbTwoDimensional.Padding = new System.Windows.Forms.Padding(3);
			this.rbTwoDimensional.Size = new System.Drawing.Size(157, 24);
			this.rbTwoDimensional.TabIndex = 0;
			this.rbTwoDimensional.Text = "Two Dimensional";
			this.rbTwoDimensional.UseVisualStyleBackColor = true;
			// 
			// tlpBuildPanel
			// 
			this.tlpBuildPanel.AutoSize = true;
			this.tlpBuildPanel.ColumnCount = 3;
			this.tlpBuildPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpBuildPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBuildPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpBuildPanel.Controls.Add(this.btnBuild, 1, 0);
			this.tlpBuildPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlpBuildPanel.Location = new System.Drawing.Point(3, 425);
			this.tlpBuildPanel.Name = "tlpBuildPanel";
			this.tlpBuildPanel.RowCount = 1;
			this.tlpBuildPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBuildPanel.Size = new System.Drawing.Size(163, 31);
			this.tlpBuildPanel.TabIndex = 3;
			// 
			// btnBuild
			// 
			this.btnBuild.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnBuild.Location = new System.Drawing.Point(44, 3);
			this.btnBuild.Name = "btnBuild";
			this.btnBuild.Size = new System.Drawing.Size(75, 25);
			this.btnBuild.TabIndex = 0;
			this.btnBuild.Text = "Build";
			this.btnBuild.UseVisualStyleBackColor = true;
			this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
			// 
			// tpCustomize
			// 
			this.tpCustomize.Controls.Add(this.dgvFigureTable);
			this.tpCustomize.Controls.Add(this.tlpLinkButtons);
			this.tpCustomize.Controls.Add(this.gbTableFilters);
			this.tpCustomize.Controls.Add(this.lblCustomizeInfo);
			this.tpCustomize.Controls.Add(this.tlpCustomizeBottomControls);
			this.tpCustomize.Controls.Add(this.tlpTopControls);
			this.tpCustomize.Location = new System.Drawing.Point(4, 23);
			this.tpCustomize.Name = "tpCustomize";
			this.tpCustomize.Padding = new System.Windows.Forms.Padding(3);
			this.tpCustomize.Size = new System.Drawing.Size(169, 459);
			this.tpCustomize.TabIndex = 2;
			this.tpCustomize.Text = "Customize";
			this.tpCustomize.UseVisualStyleBackColor = true;
			// 
			// dgvFigureTable
			// 
			this.dgvFigureTable.AllowUserToAddRows = false;
			this.dgvFigureTable.AllowUserToDeleteRows = false;
			this.dgvFigureTable.AllowUserToResizeRows = false;
			this.dgvFigureTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvFigureTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFigureTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dcGeneration,
            this.dcType,
            this.dcColor});
			this.dgvFigureTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvFigureTable.Location = new System.Drawing.Point(3, 131);
			this.dgvFigureTable.Name = "dgvFigureTable";
			this.dgvFigureTable.ReadOnly = true;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFigureTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvFigureTable.RowHeadersVisible = false;
			this.dgvFigureTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvFigureTable.Size = new System.Drawing.Size(163, 260);
			this.dgvFigureTable.TabIndex = 0;
			this.dgvFigureTable.SelectionChanged += new System.EventHandler(this.dgvFigureTable_SelectionChanged);
			// 
			// dcGeneration
			// 
			this.dcGeneration.DataPropertyName = "Generation";
			this.dcGeneration.HeaderText = "Gen.";
			this.dcGeneration.Name = "dcGeneration";
			this.dcGeneration.ReadOnly = true;
			// 
			// dcType
			// 
			this.dcType.DataPropertyName = "Type";
			this.dcType.HeaderText = "Type";
			this.dcType.Name = "dcType";
			this.dcType.ReadOnly = true;
			// 
			// dcColor
			// 
			this.dcColor.DataPropertyName = "Color";
			this.dcColor.HeaderText = "Color";
			this.dcColor.Name = "dcColor";
			this.dcColor.ReadOnly = true;
			// 
			// tlpLinkButtons
			// 
			this.tlpLinkButtons.AutoSize = true;
			this.tlpLinkButtons.ColumnCount = 2;
			this.tlpLinkButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpLinkButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpLinkButtons.Controls.Add(this.lnkUnSelectAll, 1, 0);
			this.tlpLinkButtons.Controls.Add(this.lnkSelectAll, 0, 0);
			this.tlpLinkButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpLinkButtons.Location = new System.Drawing.Point(3, 109);
			this.tlpLinkButtons.Name = "tlpLinkButtons";
			this.tlpLinkButtons.RowCount = 1;
			this.tlpLinkButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpLinkButtons.Size = new System.Drawing.Size(163, 22);
			this.tlpLinkButtons.TabIndex = 6;
			// 
			// lnkUnSelectAll
			// 
			this.lnkUnSelectAll.AutoSize = true;
			this.lnkUnSelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lnkUnSelectAll.Location = new System.Drawing.Point(84, 0);
			this.lnkUnSelectAll.Name = "lnkUnSelectAll";
			this.lnkUnSelectAll.Padding = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.lnkUnSelectAll.Size = new System.Drawing.Size(76, 22);
			this.lnkUnSelectAll.TabIndex = 6;
			this.lnkUnSelectAll.TabStop = true;
			this.lnkUnSelectAll.Text = "Unselect All";
			this.lnkUnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lnkUnSelectAll.Click += new System.EventHandler(this.lnkUnSelectAll_Click);
			// 
			// lnkSelectAll
			// 
			this.lnkSelectAll.AutoSize = true;
			this.lnkSelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lnkSelectAll.Location = new System.Drawing.Point(3, 0);
			this.lnkSelectAll.Name = "lnkSelectAll";
			this.lnkSelectAll.Padding = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.lnkSelectAll.Size = new System.Drawing.Size(75, 22);
			this.lnkSelectAll.TabIndex = 5;
			this.lnkSelectAll.TabStop = true;
			this.lnkSelectAll.Text = "Select All";
			this.lnkSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lnkSelectAll.Click += new System.EventHandler(this.lnkSelectAll_Click);
			// 
			// gbTableFilters
			// 
			this.gbTableFilters.AutoSize = true;
			this.gbTableFilters.Controls.Add(this.tlpCustomizeTopControls);
			this.gbTableFilters.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbTableFilters.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbTableFilters.Location = new System.Drawing.Point(3, 44);
			this.gbTableFilters.Name = "gbTableFilters";
			this.gbTableFilters.Size = new System.Drawing.Size(163, 65);
			this.gbTableFilters.TabIndex = 5;
			this.gbTableFilters.TabStop = false;
			this.gbTableFilters.Text = "Table Filters";
			// 
			// tlpCustomizeTopControls
			// 
			this.tlpCustomizeTopControls.AutoSize = true;
			this.tlpCustomizeTopControls.ColumnCount = 2;
			this.tlpCustomizeTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpCustomizeTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpCustomizeTopControls.Controls.Add(this.cbxGeneration, 0, 1);
			this.tlpCustomizeTopControls.Controls.Add(this.cbxType, 1, 1);
			this.tlpCustomizeTopControls.Controls.Add(this.lblGeneration, 0, 0);
			this.tlpCustomizeTopControls.Controls.Add(this.lblType, 1, 0);
			this.tlpCustomizeTopControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpCustomizeTopControls.Location = new System.Drawing.Point(3, 16);
			this.tlpCustomizeTopControls.Name = "tlpCustomizeTopControls";
			this.tlpCustomizeTopControls.RowCount = 2;
			this.tlpCustomizeTopControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpCustomizeTopControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpCustomizeTopControls.Size = new System.Drawing.Size(157, 46);
			this.tlpCustomizeTopControls.TabIndex = 4;
			// 
			// cbxGeneration
			// 
			this.cbxGeneration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbxGeneration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxGeneration.FormattingEnabled = true;
			this.cbxGeneration.Location = new System.Drawing.Point(3, 21);
			this.cbxGeneration.MaxDropDownItems = 100;
			this.cbxGeneration.Name = "cbxGeneration";
			this.cbxGeneration.Size = new System.Drawing.Size(72, 22);
			this.cbxGeneration.TabIndex = 3;
			this.cbxGeneration.SelectedIndexChanged += new System.EventHandler(this.Filter_Changed);
			// 
			// cbxType
			// 
			this.cbxType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxType.FormattingEnabled = true;
			this.cbxType.Location = new System.Drawing.Point(81, 21);
			this.cbxType.MaxDropDownItems = 100;
			this.cbxType.Name = "cbxType";
			this.cbxType.Size = new System.Drawing.Size(73, 22);
			this.cbxType.TabIndex = 4;
			this.cbxType.SelectedIndexChanged += new System.EventHandler(this.Filter_Changed);
			// 
			// lblGeneration
			// 
			this.lblGeneration.AutoSize = true;
			this.lblGeneration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblGeneration.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGeneration.Location = new System.Drawing.Point(3, 0);
			this.lblGeneration.Name = "lblGeneration";
			this.lblGeneration.Padding = new System.Windows.Forms.Padding(2);
			this.lblGeneration.Size = new System.Drawing.Size(72, 18);
			this.lblGeneration.TabIndex = 1;
			this.lblGeneration.Text = "Generation";
			this.lblGeneration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblType.Location = new System.Drawing.Point(81, 0);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(73, 18);
			this.lblType.TabIndex = 2;
			this.lblType.Text = "Type";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCustomizeInfo
			// 
			this.lblCustomizeInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblCustomizeInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCustomizeInfo.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblCustomizeInfo.Location = new System.Drawing.Point(3, 391);
			this.lblCustomizeInfo.Name = "lblCustomizeInfo";
			this.lblCustomizeInfo.Size = new System.Drawing.Size(163, 24);
			this.lblCustomizeInfo.TabIndex = 1;
			this.lblCustomizeInfo.Text = "Use Shift/Control to Select";
			this.lblCustomizeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tlpCustomizeBottomControls
			// 
			this.tlpCustomizeBottomControls.AutoSize = true;
			this.tlpCustomizeBottomControls.ColumnCount = 3;
			this.tlpCustomizeBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpCustomizeBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpCustomizeBottomControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpCustomizeBottomControls.Controls.Add(this.btnSetColor, 1, 0);
			this.tlpCustomizeBottomControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlpCustomizeBottomControls.Location = new System.Drawing.Point(3, 415);
			this.tlpCustomizeBottomControls.Name = "tlpCustomizeBottomControls";
			this.tlpCustomizeBottomControls.Padding = new System.Windows.Forms.Padding(5);
			this.tlpCustomizeBottomControls.RowCount = 1;
			this.tlpCustomizeBottomControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCustomizeBottomControls.Size = new System.Drawing.Size(163, 41);
			this.tlpCustomizeBottomControls.TabIndex = 2;
			// 
			// btnSetColor
			// 
			this.btnSetColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetColor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetColor.Location = new System.Drawing.Point(44, 8);
			this.btnSetColor.Name = "btnSetColor";
			this.btnSetColor.Size = new System.Drawing.Size(75, 25);
			this.btnSetColor.TabIndex = 0;
			this.btnSetColor.Text = "Set Color...";
			this.btnSetColor.UseVisualStyleBackColor = true;
			this.btnSetColor.Click += new System.EventHandler(this.btnSetColor_Click);
			// 
			// tlpTopControls
			// 
			this.tlpTopControls.AutoSize = true;
			this.tlpTopControls.ColumnCount = 3;
			this.tlpTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpTopControls.Controls.Add(this.btnSetBackground, 1, 0);
			this.tlpTopControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTopControls.Location = new System.Drawing.Point(3, 3);
			this.tlpTopControls.Name = "tlpTopControls";
			this.tlpTopControls.Padding = new System.Windows.Forms.Padding(5);
			this.tlpTopControls.RowCount = 1;
			this.tlpTopControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTopControls.Size = new System.Drawing.Size(163, 41);
			this.tlpTopControls.TabIndex = 7;
			// 
			// btnSetBackground
			// 
			this.btnSetBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetBackground.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetBackground.Location = new System.Drawing.Point(23, 8);
			this.btnSetBackground.Name = "btnSetBackground";
			this.btnSetBackground.Size = new System.Drawing.Size(116, 25);
			this.btnSetBackground.TabIndex = 0;
			this.btnSetBackground.Text = "Set Background ...";
			this.btnSetBackground.UseVisualStyleBackColor = true;
			this.btnSetBackground.Click += new System.EventHandler(this.btnSetBackground_Click);
			// 
			// tpDisplay
			// 
			this.tpDisplay.Controls.Add(this.gbMisc);
			this.tpDisplay.Controls.Add(this.gbRotation);
			this.tpDisplay.Location = new System.Drawing.Point(4, 23);
			this.tpDisplay.Name = "tpDisplay";
			this.tpDisplay.Padding = new System.Windows.Forms.Padding(3);
			this.tpDisplay.Size = new System.Drawing.Size(169, 459);
			this.tpDisplay.TabIndex = 3;
			this.tpDisplay.Text = "Display";
			this.tpDisplay.UseVisualStyleBackColor = true;
			// 
			// gbMisc
			// 
			this.gbMisc.AutoSize = true;
			this.gbMisc.Controls.Add(this.lblShowGenerations);
			this.gbMisc.Controls.Add(this.lblMaxGenerations);
			this.gbMisc.Controls.Add(this.lblMinGenerations);
			this.gbMisc.Controls.Add(this.tbShowGenerations);
			this.gbMisc.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbMisc.Location = new System.Drawing.Point(3, 162);
			this.gbMisc.Name = "gbMisc";
			this.gbMisc.Size = new System.Drawing.Size(163, 96);
			this.gbMisc.TabIndex = 1;
			this.gbMisc.TabStop = false;
			this.gbMisc.Text = "Misc.";
			// 
			// scControls
			// 
			this.scControls.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.scControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scControls.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.scControls.Location = new System.Drawing.Point(0, 49);
			this.scControls.Name = "scControls";
			// 
			// scControls.Panel1
			// 
			this.scControls.Panel1.BackColor = System.Drawing.Color.SteelBlue;
			this.scControls.Panel1.Controls.Add(this.tcControls);
			this.scControls.Panel1.Controls.Add(this.tlpSidePanelControls);
			this.scControls.Panel1MinSize = AViD.MINIMUM_PANEL_ONE_SIZE;
			// 
			// scControls.Panel2
			// 
			this.scControls.Panel2.ContextMenuStrip = this.cmDendrimer;
			this.scControls.Panel2.Controls.Add(this.lblStartingInstructions);
			this.scControls.Panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Dendrimer_MouseClick);
			this.scControls.Panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dendrimer_MouseDown);
			this.scControls.Panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Dendrimer_MouseUp);
			this.scControls.Size = new System.Drawing.Size(786, 521);
			this.scControls.SplitterDistance = AViD.MINIMUM_PANEL_ONE_SIZE;
			this.scControls.TabIndex = 1;
			// 
			// tlpSidePanelControls
			// 
			this.tlpSidePanelControls.BackColor = System.Drawing.Color.SteelBlue;
			this.tlpSidePanelControls.ColumnCount = 3;
			this.tlpSidePanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpSidePanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpSidePanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpSidePanelControls.Controls.Add(this.btnCollapse, 2, 0);
			this.tlpSidePanelControls.Controls.Add(this.btnExpand, 1, 0);
			this.tlpSidePanelControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpSidePanelControls.Location = new System.Drawing.Point(0, 0);
			this.tlpSidePanelControls.Name = "tlpSidePanelControls";
			this.tlpSidePanelControls.RowCount = 1;
			this.tlpSidePanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpSidePanelControls.Size = new System.Drawing.Size(177, 31);
			this.tlpSidePanelControls.TabIndex = 0;
			// 
			// btnCollapse
			// 
			this.btnCollapse.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCollapse.BackColor = System.Drawing.SystemColors.Control;
			this.btnCollapse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCollapse.Location = new System.Drawing.Point(149, 3);
			this.btnCollapse.Name = "btnCollapse";
			this.btnCollapse.Size = new System.Drawing.Size(25, 25);
			this.btnCollapse.TabIndex = 1;
			this.btnCollapse.Text = "<";
			this.btnCollapse.UseVisualStyleBackColor = false;
			this.btnCollapse.Click += new System.EventHandler(this.btnToggleMenu_Click);
			// 
			// btnExpand
			// 
			this.btnExpand.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnExpand.BackColor = System.Drawing.SystemColors.Control;
			this.btnExpand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExpand.Location = new System.Drawing.Point(118, 3);
			this.btnExpand.Name = "btnExpand";
			this.btnExpand.Size = new System.Drawing.Size(25, 25);
			this.btnExpand.TabIndex = 0;
			this.btnExpand.Text = ">";
			this.btnExpand.UseVisualStyleBackColor = false;
			this.btnExpand.Visible = false;
			this.btnExpand.Click += new System.EventHandler(this.btnToggleMenu_Click);
			// 
			// cmDendrimer
			// 
			this.cmDendrimer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetColor,
            this.tsmiSeparator,
            this.tsmiHideBranch,
            this.tsmiRevealAllBranches});
			this.cmDendrimer.Name = "cmDendrimer";
			this.cmDendrimer.Size = new System.Drawing.Size(180, 76);
			// 
			// tsmiSetColor
			// 
			this.tsmiSetColor.Name = "tsmiSetColor";
			this.tsmiSetColor.Size = new System.Drawing.Size(179, 22);
			this.tsmiSetColor.Text = "&Set Color...";
			this.tsmiSetColor.Click += new System.EventHandler(this.tsmiSetColor_Click);
			// 
			// tsmiSeparator
			// 
			this.tsmiSeparator.Name = "tsmiSeparator";
			this.tsmiSeparator.Size = new System.Drawing.Size(176, 6);
			// 
			// tsmiHideBranch
			// 
			this.tsmiHideBranch.Name = "tsmiHideBranch";
			this.tsmiHideBranch.Size = new System.Drawing.Size(179, 22);
			this.tsmiHideBranch.Text = "&Hide Branch";
			this.tsmiHideBranch.Click += new System.EventHandler(this.tsmiHideBranch_Click);
			// 
			// tsmiRevealAllBranches
			// 
			this.tsmiRevealAllBranches.Name = "tsmiRevealAllBranches";
			this.tsmiRevealAllBranches.Size = new System.Drawing.Size(179, 22);
			this.tsmiRevealAllBranches.Text = "&Reveal All Branches";
			this.tsmiRevealAllBranches.Click += new System.EventHandler(this.tsmiRevealAllBranches_Click);
			// 
			// lblStartingInstructions
			// 
			this.lblStartingInstructions.BackColor = System.Drawing.Color.Black;
			this.lblStartingInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStartingInstructions.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStartingInstructions.ForeColor = System.Drawing.Color.White;
			this.lblStartingInstructions.Location = new System.Drawing.Point(0, 0);
			this.lblStartingInstructions.Name = "lblStartingInstructions";
			this.lblStartingInstructions.Size = new System.Drawing.Size(597, 517);
			this.lblStartingInstructions.TabIndex = 0;
			this.lblStartingInstructions.Text = resources.GetString("lblStartingInstructions.Text");
			this.lblStartingInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			// 
			// saveDendrimerFileDialog
			// 
			this.saveDendrimerFileDialog.Filter = "AViD File (*.dmr)|*.dmr";
			// 
			// openDendrimerFileDialog
			// 
			this.openDendrimerFileDialog.DefaultExt = "dmr";
			this.openDendrimerFileDialog.Filter = "AViD File (*.dmr)|*.dmr";
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = ".\\Help\\AViD.chm";
			// 
			// tsTopStrip
			// 
			this.tsTopStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tsbPrint,
            this.tsSeperatorOne,
            this.tsbRotate,
            this.tsbSelect,
            this.tsSeperatorTwo,
            this.tsbShowSelected,
            this.tsbHideSelected,
            this.tsSeperatorThree,
            this.tsbHelp});
			this.tsTopStrip.Location = new System.Drawing.Point(0, 24);
			this.tsTopStrip.Name = "tsTopStrip";
			this.tsTopStrip.Size = new System.Drawing.Size(786, 25);
			this.tsTopStrip.TabIndex = 2;
			this.tsTopStrip.Text = "toolStrip1";
			// 
			// tsSeperatorOne
			// 
			this.tsSeperatorOne.Name = "tsSeperatorOne";
			this.tsSeperatorOne.Size = new System.Drawing.Size(6, 25);
			// 
			// tsSeperatorTwo
			// 
			this.tsSeperatorTwo.Name = "tsSeperatorTwo";
			this.tsSeperatorTwo.Size = new System.Drawing.Size(6, 25);
			// 
			// tsSeperatorThree
			// 
			this.tsSeperatorThree.Name = "tsSeperatorThree";
			this.tsSeperatorThree.Size = new System.Drawing.Size(6, 25);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			this.printDialog.UseEXDialog = true;
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "Screenshot from AViD";
			this.printDocument.OriginAtMargins = true;
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printPreviewDialog
			// 
			this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog.Document = this.printDocument;
			this.printPreviewDialog.Enabled = true;
			this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
			this.printPreviewDialog.Name = "printPreviewDialog";
			this.printPreviewDialog.Visible = false;
			// 
			// tsbNew
			// 
			this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNew.Image = global::AViD.Properties.Resources.New;
			this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Size = new System.Drawing.Size(23, 22);
			this.tsbNew.Text = "&New";
			this.tsbNew.Click += new System.EventHandler(this.tsmiNew_Click);
			// 
			// tsbOpen
			// 
			this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbOpen.Image = global::AViD.Properties.Resources.Open;
			this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Size = new System.Drawing.Size(23, 22);
			this.tsbOpen.Text = "&Open";
			this.tsbOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
			// 
			// tsbSave
			// 
			this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSave.Image = global::AViD.Properties.Resources.Save;
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(23, 22);
			this.tsbSave.Text = "&Save";
			this.tsbSave.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsbPrint
			// 
			this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbPrint.Image = global::AViD.Properties.Resources.Print;
			this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPrint.Name = "tsbPrint";
			this.tsbPrint.Size = new System.Drawing.Size(23, 22);
			this.tsbPrint.Text = "&Print";
			this.tsbPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
			// 
			// tsbRotate
			// 
			this.tsbRotate.Checked = true;
			this.tsbRotate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRotate.Image = global::AViD.Properties.Resources.Rotate;
			this.tsbRotate.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbRotate.Name = "tsbRotate";
			this.tsbRotate.Size = new System.Drawing.Size(23, 22);
			this.tsbRotate.Text = "Left Click Rotates";
			this.tsbRotate.Click += new System.EventHandler(this.tsbRotate_Click);
			// 
			// tsbSelect
			// 
			this.tsbSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSelect.Image = global::AViD.Properties.Resources.Selection;
			this.tsbSelect.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbSelect.Name = "tsbSelect";
			this.tsbSelect.Size = new System.Drawing.Size(23, 22);
			this.tsbSelect.Text = "Left Click Selects";
			this.tsbSelect.Click += new System.EventHandler(this.tsbSelect_Click);
			// 
			// tsbShowSelected
			// 
			this.tsbShowSelected.Checked = true;
			this.tsbShowSelected.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbShowSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowSelected.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowSelected.Image")));
			this.tsbShowSelected.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbShowSelected.Name = "tsbShowSelected";
			this.tsbShowSelected.Size = new System.Drawing.Size(23, 22);
			this.tsbShowSelected.Text = "Show Selected Items";
			this.tsbShowSelected.Click += new System.EventHandler(this.tsbShowSelected_Click);
			// 
			// tsbHideSelected
			// 
			this.tsbHideSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbHideSelected.Image = ((System.Drawing.Image)(resources.GetObject("tsbHideSelected.Image")));
			this.tsbHideSelected.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbHideSelected.Name = "tsbHideSelected";
			this.tsbHideSelected.Size = new System.Drawing.Size(23, 22);
			this.tsbHideSelected.Text = "Hide Selected Items";
			this.tsbHideSelected.Click += new System.EventHandler(this.tsbHideSelected_Click);
			// 
			// tsbHelp
			// 
			this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbHelp.Image = global::AViD.Properties.Resources.Help;
			this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Size = new System.Drawing.Size(23, 22);
			this.tsbHelp.Text = "&Help";
			this.tsbHelp.Click += new System.EventHandler(this.tsmiContents_Click);
			// 
			// tsmiNew
			// 
			this.tsmiNew.Image = global::AViD.Properties.Resources.New;
			this.tsmiNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsmiNew.Name = "tsmiNew";
			this.tsmiNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
			this.tsmiNew.Size = new System.Drawing.Size(152, 22);
			this.tsmiNew.Text = "&New";
			this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
			// 
			// tsmiOpen
			// 
			this.tsmiOpen.Image = global::AViD.Properties.Resources.Open;
			this.tsmiOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsmiOpen.Name = "tsmiOpen";
			this.tsmiOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
			this.tsmiOpen.Size = new System.Drawing.Size(152, 22);
			this.tsmiOpen.Text = "&Open";
			this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
			// 
			// tsmiSave
			// 
			this.tsmiSave.Image = global::AViD.Properties.Resources.Save;
			this.tsmiSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsmiSave.Name = "tsmiSave";
			this.tsmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
			this.tsmiSave.Size = new System.Drawing.Size(152, 22);
			this.tsmiSave.Text = "&Save";
			this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiPrint
			// 
			this.tsmiPrint.Image = global::AViD.Properties.Resources.Print;
			this.tsmiPrint.Name = "tsmiPrint";
			this.tsmiPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
			this.tsmiPrint.Size = new System.Drawing.Size(152, 22);
			this.tsmiPrint.Text = "&Print...";
			this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
			// 
			// tsmiContents
			// 
			this.tsmiContents.Image = global::AViD.Properties.Resources.Contents;
			this.tsmiContents.Name = "tsmiContents";
			this.tsmiContents.Size = new System.Drawing.Size(125, 22);
			this.tsmiContents.Text = "&Contents";
			this.tsmiContents.Click += new System.EventHandler(this.tsmiContents_Click);
			// 
			// tsmiIndex
			// 
			this.tsmiIndex.Image = global::AViD.Properties.Resources.Index;
			this.tsmiIndex.Name = "tsmiIndex";
			this.tsmiIndex.Size = new System.Drawing.Size(125, 22);
			this.tsmiIndex.Text = "&Index";
			this.tsmiIndex.Click += new System.EventHandler(this.tsmiIndex_Click);
			// 
			// tsmiSearch
			// 
			this.tsmiSearch.Image = global::AViD.Properties.Resources.Search;
			this.tsmiSearch.Name = "tsmiSearch";
			this.tsmiSearch.Size = new System.Drawing.Size(125, 22);
			this.tsmiSearch.Text = "&Search";
			this.tsmiSearch.Click += new System.EventHandler(this.tsmiSearch_Click);
			// 
			// AViD
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(786, 570);
			this.Controls.Add(this.scControls);
			this.Controls.Add(this.tsTopStrip);
			this.Controls.Add(this.menuStrip);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "AViD";
			this.Text = "AViD";
			this.SizeChanged += new System.EventHandler(this.Device_Resizing);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.AViD_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.AViD_DragEnter);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dendrimer_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Dendrimer_KeyPress);
			this.gbRotation.ResumeLayout(false);
			this.gbRotation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbYRotationFactor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbXRotationFactor)).EndInit();
			this.gbBranches.ResumeLayout(false);
			this.gbBranches.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBranchCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStartingLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbShowGenerations)).EndInit();
			this.gpCoreType.ResumeLayout(false);
			this.gpCoreType.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.tcControls.ResumeLayout(false);
			this.tpBuild.ResumeLayout(false);
			this.tpBuild.PerformLayout();
			this.gbDimensions.ResumeLayout(false);
			this.gbDimensions.PerformLayout();
			this.tlpBuildPanel.ResumeLayout(false);
			this.tpCustomize.ResumeLayout(false);
			this.tpCustomize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFigureTable)).EndInit();
			this.tlpLinkButtons.ResumeLayout(false);
			this.tlpLinkButtons.PerformLayout();
			this.gbTableFilters.ResumeLayout(false);
			this.gbTableFilters.PerformLayout();
			this.tlpCustomizeTopControls.ResumeLayout(false);
			this.tlpCustomizeTopControls.PerformLayout();
			this.tlpCustomizeBottomControls.ResumeLayout(false);
			this.tlpTopControls.ResumeLayout(false);
			this.tpDisplay.ResumeLayout(false);
			this.tpDisplay.PerformLayout();
			this.gbMisc.ResumeLayout(false);
			this.gbMisc.PerformLayout();
			this.scControls.Panel1.ResumeLayout(false);
			this.scControls.Panel2.ResumeLayout(false);
			this.scControls.ResumeLayout(false);
			this.tlpSidePanelControls.ResumeLayout(false);
			this.cmDendrimer.ResumeLayout(false);
			this.tsTopStrip.ResumeLayout(false);
			this.tsTopStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The constructor for the AViD object.  Its main purpose is to change 
        /// this AViD program to the way the user remembers it.
        /// </summary>
        public AViD()
        {
            #region Validations

            // Setup the runtime settings
            InitializeComponent();
            // Without at least one valid adapter combination there is nothing the device could be
            // created with, so construction stops here with a ConfigurationException instead of
            // yielding a window that can never render.
            this.m_deviceInfo = DeviceInfo.GetDeviceInfo(true);
            if (this.m_deviceInfo.ValidSettings.Count < 1) {
                throw new ConfigurationException("Unable to determine a valid DirectX setting for the application.");
            }

            #endregion

            #region Class variable initialization

            // The scene counts as visible from the start; Device_Resizing and InitializeGraphics
            // update this flag later, and Render skips drawing while it is false.
            m_blnVisible = true;
            m_device = null;
            // Replaces the designer's maximum of 6 with the builder's constant so the trackbar and
            // its right-hand label agree with the generation drop down, which uses the same
            // constant.
            tbShowGenerations.Maximum = DendrimerBuilder.MAX_NUMBER_OF_GENERATIONS;
            lblMaxGenerations.Text = DendrimerBuilder.MAX_NUMBER_OF_GENERATIONS.ToString();
            // Starts empty; from here on the list is rebuilt only from the grid's selected rows in
            // dgvFigureTable_SelectionChanged.
            m_lstSelectedFigures = new List<Figure>();
            // Seeds the timer that _FlashSelectedFigures compares against, starting the brightness
            // at gray level 0 and rising.
            m_dtmLastChangeOfSelectedFigures = System.DateTime.Now;
            m_intSelectedFigureColorIndex = 0;
            m_blnIncreaseSelectedFigureColor = true;
            // Seven colors handed to DendrimerBuilder when a model is built; how they map to
            // generations is decided inside the builder.
            m_clrGenerationColors = new Color[] { Color.Red, Color.RoyalBlue, Color.Green, Color.Fuchsia, Color.Orange, Color.Purple, Color.SpringGreen };
            // Both cameras start 125 units back on the negative Z axis, looking at the origin with
            // +Y up, and differ only in their final argument; _DendrimerUpdated picks one by the
            // model's dimension.
            m_TwoDimensionalCamera = new Camera(new Vector3(0f, 0f, -125f), Vector3.Empty, new Vector3(0f, 1f, 0f), true);
            m_ThreeDimensionalCamera = new Camera(new Vector3(0f, 0f, -125f), Vector3.Empty, new Vector3(0f, 1f, 0f), false);
            // The three-dimensional camera matches the checked Three Dimensional radio button and
            // the three-dimensional starting model created below.
            m_CurrentCamera = m_ThreeDimensionalCamera;
			// With automatic columns off, only the three designer columns show, bound through
			// their DataPropertyName, so the table's Figure column stays hidden while still being
			// readable from each row.
			dgvFigureTable.AutoGenerateColumns = false;
			
			// Give the DirectX panel the focus.
			scControls.Panel2.Select();
            // Focus goes to the drawing panel so keyboard and wheel input start out aimed at the
            // scene rather than the side panel.
            scControls.Panel2.Focus();

            // Setup the default presentation parameters
            m_presentParams = DeviceInfo.CreatePresentParameters();
            // The device will present into Panel2, and the back buffer is sized to the panel as it
            // is now; resizing later does not change these two values.
            m_presentParams.DeviceWindow = scControls.Panel2;
            // Pick rays and area selection read panel size and back-buffer pixels as if they
            // match, which holds while the panel keeps this size.
            m_presentParams.BackBufferWidth = scControls.Panel2.Width;
            m_presentParams.BackBufferHeight = scControls.Panel2.Height;
            // Must follow creation of m_presentParams, because the BackBufferFormat,
            // DepthStencilFormat, MultiSample and PresentInterval setters write straight into it.
            _InitializeSettings();

            // Automatically bind the generation and type drop downs 
            _PopulateGenerationDropDown();
            // Both fillers detach Filter_Changed while they work, which matters here because
            // m_dtFigures does not exist until _DendrimerUpdated runs two steps later.
            _PopulateTypeDropDown();

            // Populate some default fields 
            m_intDendrimerCount = 1;
            // The counter is set first because the FileName setter rebuilds the title from it,
            // giving "Untitled1" for the first model.
            this.FileName = null;
            // The field already holds Rotate, so this setter sees no change and leaves the
            // designer's checked Rotate button as it is; the ShowSelectedFigures field starts
            // false, so the next line does run its setter and checks the show button.
            this.LeftMouseBehavior = MouseBehavior.Rotate;
            this.ShowSelectedFigures = true;
            // Gives m_Dendrimer a value from the start so later code can read its Figure,
            // Dimension and BackgroundColor without a null check on the model itself.
            m_Dendrimer = new Dendrimer(null, Dimension.ThreeDimensional, Color.Black);
            // Disables the save, export, view and print items for the empty model, selects the
            // camera and binds an empty figure table before the form is first shown.
            _DendrimerUpdated();
            // Hook up mouse wheel events
            this.MouseWheel += new MouseEventHandler(Dendrimer_MouseWheel);
            
            #endregion
        }

        #region Event Handlers

        /// <summary>
        /// Decides whether the user is allowed to drop a file into a control.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The object's event arguments.</param>
        private void AViD_DragEnter(object sender, DragEventArgs e)
        {
            // Allow drop if the file is a .dmr file
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Only the first dropped file is examined; any others in the drop are ignored, and
                // names are tested by their extension alone.
                string[] strFileNames = e.Data.GetData(DataFormats.FileDrop) as string[];
                // The extension test is case-sensitive, so "model.dmr" shows a copy cursor while
                // "MODEL.DMR" is refused.
                if (strFileNames != null && strFileNames.Length > 0 && _HasValidFileExtension(strFileNames[0])) {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
            }

            // Otherwise, block the drop.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Attempts to open the dropped file.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The object's event arguments.</param>
        private void AViD_DragDrop(object sender, DragEventArgs e)
        {
            // Extract the dropped file names. 
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                string[] strFileNames = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (strFileNames != null && strFileNames.Length > 0 && _HasValidFileExtension(strFileNames[0])) {
                    // Open asks about unsaved changes first, so a drop can still be cancelled at
                    // the prompt.
                    this.Open(strFileNames[0]);
                }
            }
        }

        /// <summary>
        /// Runs the usable menu item whose shortcut keys were pressed.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void Dendrimer_KeyDown(object sender, KeyEventArgs e)
        {
            // Under Mono, the Application.DoEvents loop in Program.Main never turns ShortcutKeys into
            // a Click, so the form does it. Under .NET the shortcut is taken before KeyDown is raised.
            ToolStripMenuItem tsmiShortcut = _FindShortcutItem(this.menuStrip.Items, e.KeyData);
            // KeyPreview is on for this form, so keys pressed while a grid or button has focus
            // still arrive here; a match such as Control+S runs tsmiSave's Click just as a menu
            // choice would.
            if (tsmiShortcut != null) {
                e.Handled = true;
                tsmiShortcut.PerformClick();
            }
        }

        /// <summary>
        ///  Method for the Dendrimer KeyPress Event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void Dendrimer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Quit on an escape key
            if ((byte)e.KeyChar == (int)Keys.Escape) {
                // Escape closes the main form from anywhere in it, through the same KeyPreview
                // path, with no unsaved-changes prompt.
                this.Close();
            }
        }

        /// <summary>
        ///  Method for implementing reset to process a deviceResetEvent.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The arguments started by the event.</param>
        private void Device_Reset(object sender, EventArgs e)
        {
            // Get the Device object from the sender parameter.
            Device device = (Device)sender;
            // Render states are lost when a device is reset, so they are set again here; the
            // handler is also called once by hand after the device is created.
            device.RenderState.SpecularEnable = true;
            // With culling off, both faces of every triangle are drawn, so figures stay visible
            // from either side as the camera rotates.
            device.RenderState.CullMode = Cull.None;
        }

        /// <summary>
        /// Updates whether the scene is visible when the form or device is resized.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The event's arguments.</param>
        private void Device_Resizing(object sender, EventArgs e)
        {
            // Wired to the form's SizeChanged and to the device's DeviceResizing; a minimized or
            // hidden form stops Render from drawing until the window is restored.
            m_blnVisible = (WindowState != FormWindowState.Minimized) && (Visible);
        }

        /// <summary>
        /// Method for the Dendrimer MouseDown Event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void Dendrimer_MouseDown(object sender, MouseEventArgs e)
        {
            // Start dragging if specified
            if (!this.AutoRotate) {
                // Left-button drags are ignored while auto-rotate is on, so the mouse cannot fight
                // the timed rotation.
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                    // Rotation reads m_pntPointOfLastDrag for each frame's movement, while
                    // selection keeps m_pntMouseDown as the fixed corner of the rectangle.
                    m_blnDragging = true;
                    m_pntMouseDown = e.Location;
                    m_pntPointOfLastDrag = e.Location;
                }
            }
        }

        /// <summary>
        /// Method for Dendrimer MouseUp events.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void Dendrimer_MouseUp(object sender, MouseEventArgs e)
        {
            // Mouse button 0 is a left click
            if (!this.AutoRotate) {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                    // In Rotate mode nothing is picked on release; the drag has already turned the
                    // camera frame by frame in _SetupCamera.
                    if (this.LeftMouseBehavior == MouseBehavior.Select) {
                        // Calculate the selection mode
                        SelectionMode mode;
                        // Control is checked before Shift, so holding both toggles rather than
                        // adds, and no modifier replaces the whole selection.
                        if ((ModifierKeys & Keys.Control) == Keys.Control) {
                            mode = SelectionMode.Toggle;
                        } else if ((ModifierKeys & Keys.Shift) == Keys.Shift) {
                            mode = SelectionMode.Add;
                        } else {
                            mode = SelectionMode.SetTo;
                        }

                        // Find the selected figures on mouse up
                        Figure figure;
                        // The drag's bounding area decides between a rectangle and a point pick: a
                        // 10 by 4 pixel drag gives 40, above 30, and selects by area, while a 20
                        // by 1 drag gives 20 and is treated as a click at the release point.
                        int intArea = Math.Abs(e.X - m_pntMouseDown.X) * Math.Abs(e.Y - m_pntMouseDown.Y);
                        if (intArea > AViD.MINIMUM_SELECTION_AREA) {
                            // Area picking renders the scene once with coded colors and reads
                            // pixels back, so it costs a full render and a back-buffer copy.
                            if (_GetFiguresFromArea(m_pntMouseDown, e.Location, out Figure[] figures)) {
                                _ModifyFigureSelectedStatus(mode, figures);
                            }
                        } else {
                            // A point pick casts a ray through the release position and asks the
                            // model for the figure it hits.
                            if (_GetFigureFromPoint(e.Location, out figure)) {
                                _ModifyFigureSelectedStatus(mode, figure);
                            }
                        }
                    }

                    // Shut off dragging on mouse up
                    m_pntMouseDown = Point.Empty;
                    m_blnDragging = false;
                }
            }

            // Mouse button 1 is a right click
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right) {
                // A right click records which figure, if any, the context menu will act on, and
                // enables the three figure commands only when one was hit.
                bool blnHasSelectedFigure;
                if (!this.AutoRotate) {
                    blnHasSelectedFigure = _GetFigureFromPoint(e.Location, out m_SelectedFigureForContextMenu);
                } else {
                    // While auto-rotating, picking is skipped and the stored figure cleared, so no
                    // menu command can act on a figure from an earlier click.
                    blnHasSelectedFigure = false;
                    m_SelectedFigureForContextMenu = null;
                }
                // All three items share the same enabled state, so Reveal All Branches also needs
                // a figure under the cursor.
                tsmiSetColor.Enabled = tsmiHideBranch.Enabled = tsmiRevealAllBranches.Enabled = blnHasSelectedFigure;
            }
        }

        /// <summary>
        /// Method implementing mouse wheel zoom for the Dendrimer control.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void Dendrimer_MouseWheel(object sender, MouseEventArgs e)
        {
            // Any positive wheel delta zooms in by one step regardless of its size, and a delta of
            // zero falls to the zoom-out branch.
            if (e.Delta > 0) {
                this.tsmiZoomIn_Click(sender, EventArgs.Empty);
            } else {
                this.tsmiZoomOut_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method for the Dendrimer MouseClick event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void Dendrimer_MouseClick(object sender, MouseEventArgs e)
        {
            // Give the DirectX panel the focus.
            this.scControls.Panel2.Select();
			// Clicking the scene takes focus back from the side panel so wheel and keyboard input
			// return to the drawing area.
			this.scControls.Panel2.Focus();
        }

        /// <summary>
        /// Toggles the visibility of the options panel.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void btnToggleMenu_Click(object sender, EventArgs e)
        {
            // Both arrow buttons share this handler; whether the panel is open is read from
            // btnExpand, which is visible only while it is collapsed.
            bool blnCollapsePaneOne = !this.btnExpand.Visible;

            // Toggle the visibility of the toggle menu buttons
            this.btnExpand.Visible = blnCollapsePaneOne;
            this.btnCollapse.Visible = !blnCollapsePaneOne;

            // Toggle the visibility of the panel
            this.tcControls.Visible = !blnCollapsePaneOne;
            // The splitter is locked while collapsed so the user cannot drag the narrow strip open
            // with the tabs still hidden.
            this.scControls.IsSplitterFixed = blnCollapsePaneOne;

            // Toggle the size of panel one
            if (blnCollapsePaneOne) {
                // The minimum size must drop to 0 before the splitter moves below 181, since a
                // SplitContainer refuses a distance smaller than Panel1MinSize.
                this.scControls.Panel1MinSize = 0;
                // The open width is saved so expanding restores the user's last width rather than
                // the minimum.
                m_intPanelOneSize = this.scControls.SplitterDistance;
                // The collapsed strip is exactly wide enough for the expand button: 25 pixels plus
                // its default 3-pixel margins on each side gives 31.
                this.scControls.SplitterDistance = this.btnExpand.Width + this.btnExpand.Margin.Left + this.btnExpand.Margin.Right;
            } else {
                // The minimum goes back up before the saved distance is restored; the saved value
                // was taken while the minimum was in force, so it is at least 181.
                this.scControls.Panel1MinSize = AViD.MINIMUM_PANEL_ONE_SIZE;
                this.scControls.SplitterDistance = m_intPanelOneSize;
            }
        }

        /// <summary>
        /// Event handler for when a user selects a different tab.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The event's arguments.</param>
        private void tcControls_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the Customize panel is being viewed for the first time, 
            // clear the selection in the figure table.
            if (m_blnFirstViewOfCustomizeTab && tcControls.SelectedTab == this.tpCustomize) {
                // The newly bound grid can start with a row selected, which would make that figure
                // pulse in the scene; the first visit after each rebuild clears it.
                this.lnkUnSelectAll_Click(lnkUnSelectAll, EventArgs.Empty);
                // _DendrimerUpdated sets the flag again, so this runs once per new, loaded or
                // built model.
                m_blnFirstViewOfCustomizeTab = false;
            }
        }

        /// <summary>
        /// Event made for creating new file.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiNew_Click(object sender, EventArgs e)
        {
            // Without approval nothing happens; with it, _ClearForNewDendrimer only acts when a
            // model is loaded.
            if(this._ApproveDataLoss())
                this._ClearForNewDendrimer();
        }

        /// <summary>
        /// Event made for editing a file.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            // The data-loss prompt runs before the file dialog, so answering No never shows the
            // dialog.
            if (this._ApproveDataLoss() && this.openDendrimerFileDialog.ShowDialog(this) == DialogResult.OK) {
                this._LoadDendrimer(this.openDendrimerFileDialog.FileName);
            }
        }

        /// <summary>
        /// Event made for saving files.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
		private void tsmiSave_Click(object sender, EventArgs e)
		{
			// A model that has never been saved or loaded has no file name, so Save falls through
			// to the Save As dialog.
			if (FileName == null) {
				tsmiSaveAs_Click(sender, e);
			} else {
				// Writes straight to the remembered file without asking.
				_SaveDendrimer();
			}
		}

        /// <summary>
        /// Event made for saving new files.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            // With no figure there is nothing to save, so the dialog is not even shown.
            if ((m_Dendrimer.Figure != null) && (this.saveDendrimerFileDialog.ShowDialog(this) == DialogResult.OK)) {
                // Setting FileName before saving updates the title to the new name even if the
                // write then fails with an IOException.
                FileName = this.saveDendrimerFileDialog.FileName;
                _SaveDendrimer();
            }
        }

        /// <summary>
        /// Event for previewing printed files.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiPrintPreview_Click(object sender, EventArgs e)
        {
            // Show the print preview dialog
            this.printDocument.DefaultPageSettings.Landscape = true;
            // The preview draws through printDocument_PrintPage, which renders a fresh screenshot
            // of the current scene.
            this.printPreviewDialog.ShowDialog(this);
        }

        /// <summary>
        /// Event made for printing files.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            // Show the print dialog
            this.printDocument.DefaultPageSettings.Landscape = true;
            // Landscape is set every time, so a page setup chosen in the dialog cannot switch
            // later jobs back to portrait.
            if (this.printDialog.ShowDialog(this) == DialogResult.OK) {
                // Under Mono, the preview and the print dialog leave their own controllers on the document, so
                // Print could draw into a preview and a later preview could print. A standard one prints.
                this.printDocument.PrintController = new StandardPrintController();
                // Each page is produced by printDocument_PrintPage; one PrintPage call that leaves
                // HasMorePages false yields a single page.
                this.printDocument.Print();
            }
        }

        /// <summary>
        /// Paints to a print page.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Get the screenshot
            using (Bitmap bmp = this.GetScreenShot(false, true)) {
                // Draw the image
                e.Graphics.DrawImage(bmp, Point.Empty);
            }
        }

        /// <summary>
        /// Allows the user to change some settings.  Restricted if there is data loss.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiSettings_Click(object sender, EventArgs e)
        {
            // A cancelled prompt leaves every device setting untouched.
            if (this._ApproveDataLoss()) {
                // The dialog is seeded from the current values and filled from m_deviceInfo's
                // valid combinations.
                using (DeviceSettings deviceSettings = new DeviceSettings(m_deviceInfo)) {
                    // Set the initial settings of the device settings form.
                    deviceSettings.DeviceType = this.DeviceType;
                    deviceSettings.BackBufferFormat = this.BackBufferFormat;
                    deviceSettings.DepthStencilFormat = this.DepthStencilFormat;
                    deviceSettings.VertexProcessingFlag = this.VertexProcessingFlag;
                    deviceSettings.MultiSample = this.MultiSample;
                    deviceSettings.PresentInterval = this.PresentInterval;

                    // If the user changes any setting, show the change and save it.
                    if (deviceSettings.ShowDialog(this) == DialogResult.OK) {
                        // On OK the same setters run in reverse, updating m_presentParams and the
                        // saved settings together.
                        this.DeviceType = deviceSettings.DeviceType;
                        this.BackBufferFormat = deviceSettings.BackBufferFormat;
                        this.DepthStencilFormat = deviceSettings.DepthStencilFormat;
                        this.VertexProcessingFlag = deviceSettings.VertexProcessingFlag;
                        this.MultiSample = deviceSettings.MultiSample;
                        this.PresentInterval = deviceSettings.PresentInterval;
                        // The setters only change the in-memory settings; this call writes them to
                        // the user's settings store.
                        Properties.Settings.Default.Save();
                        // With a device already present, InitializeGraphics resets it using the
                        // updated presentation parameters.
                        this.InitializeGraphics();
                    }
                }
            }
        }

        /// <summary>
        /// Event for closing the program.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // End the program
            this.Close();
        }

        /// <summary>
        /// Event made for exporting an image.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiImage_Click(object sender, EventArgs e)
        {
            // Get the file name to use when saving the image
            this.saveImageFileDialog.FileName = string.Empty;
            // The file name is cleared first so the dialog never offers the name from the last
            // export.
            if (this.saveImageFileDialog.ShowDialog() == DialogResult.OK) {
                // Get the screenshot and save it
                using (Bitmap screenshot = this.GetScreenShot(false, true)) {
                    // The format comes from the chosen file's extension through _GetImageFormat,
                    // which falls back to BMP for any name it does not know.
                    screenshot.Save(this.saveImageFileDialog.FileName, _GetImageFormat(this.saveImageFileDialog.FileName));
                }
            }
        }

        /// <summary>
        /// Event made for exporting an animated image.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiAnimatedImage_Click(object sender, EventArgs e)
        {
            
            // The settings dialog is disposed when the using block ends, after the export has
            // finished or been skipped.
            using (var settings = new AnimatedGifSettings()) {
                // Get the current AutoRotate state and disable AutoRotagte
                bool blnCheckedState = this.AutoRotate;
                // Auto-rotate is turned off for the export, and the old state is restored at the
                // end whether or not a GIF was written.
                this.AutoRotate = false;

                // Exporting needs a live, visible device and a model; if any is missing the method
                // only restores auto-rotate.
                if (m_device != null && m_blnVisible && m_Dendrimer.Figure != null) {
                    // Make sure we're not getting any errors and we have a dendrimer to save.
                    if (!m_blnDeviceLost || _AttemptRecovery()) {
                       
                        // Get the file name to use for the gif
                        if (settings.ShowDialog() == DialogResult.OK) {
                            // Clear any selected figures
                            this.dgvFigureTable.ClearSelection();

                            // Create an AnimatedGifBuilder object to create and save each rendered frame individually into a GIF
                            AnimatedGifBuilder builder = new AnimatedGifBuilder(settings.FileName, settings.NumberOfFrames, settings.DelayBetweenFrames, this, m_CurrentCamera);
                            // ShowDialog blocks until the builder's work ends, and a failure is
                            // reported afterwards from builder.Exception rather than thrown here.
                            using (ProgressBar progressBar = new ProgressBar(builder)) {
                                // Show the progress bar and build the gif
                                progressBar.Text = "Building Animated Gif...";
                                progressBar.ShowDialog(this);
                                if (builder.Exception != null) {
                                    using (UnhandledExceptionForm form = new UnhandledExceptionForm(builder.Exception)) {
                                        form.ShowDialog(this);
                                    }
                                }
                            }
                        }
                    }
                }

                // Revert to the previous AutoRotate state
                this.AutoRotate = blnCheckedState;
            }
        }

        /// <summary>
        /// Event for zooming the camera in a bit.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void tsmiZoomIn_Click(object sender, EventArgs e)
        {
            // A factor of 0.95 is passed to the camera's Zoom; the menu item, its Insert shortcut
            // and a positive mouse wheel all come here.
            m_CurrentCamera.Zoom(0.95f);
        }

        /// <summary>
        /// Event for zooming the camera out a bit.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void tsmiZoomOut_Click(object sender, EventArgs e)
        {
            // A factor of 1.05 is passed to the camera's Zoom; the Delete shortcut and a
            // non-positive wheel delta come here.
            m_CurrentCamera.Zoom(1.05f);
        }   

        /// <summary>
        /// Event for when the user clicks the help menu.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            // Show the about box
            using (AboutBox aboutBox = new AboutBox()) {
                // The about box is modal and is disposed as soon as it closes.
                aboutBox.ShowDialog(this);
            }
        }

        /// <summary>
        /// Event for implementing the main help file.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiContents_Click(object sender, EventArgs e)
        {
            // The help path is relative, so the help file is looked up against the process's
            // current directory.
            Help.ShowHelp(this, helpProvider.HelpNamespace);
        }

        /// <summary>
        /// Event for implementing the help file indexing.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiIndex_Click(object sender, EventArgs e)
        {
            // Opens the same help file at its index.
            Help.ShowHelpIndex(this, helpProvider.HelpNamespace);
        }

        /// <summary>
        /// Event for implementing the search functionality.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsmiSearch_Click(object sender, EventArgs e)
        {
            // Opens the same help file on its search page with an empty query.
            Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.Find, string.Empty);
        }

        /// <summary>
        /// Event made for rotating a figure.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsbRotate_Click(object sender, EventArgs e)
        {
            // The property setter keeps the Rotate and Select buttons checked opposite each other.
            this.LeftMouseBehavior = MouseBehavior.Rotate;
        }

        /// <summary>
        /// Event made for selecting a figure.  
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsbSelect_Click(object sender, EventArgs e)
        {
            // In Select mode a left drag draws a rubber band and release picks figures instead of
            // rotating.
            this.LeftMouseBehavior = MouseBehavior.Select;
        }

        /// <summary>
        /// Event for showing a selected figure.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsbShowSelected_Click(object sender, EventArgs e)
        {
            // The setter checks the show button and unchecks the hide button; Render resumes
            // pulsing the figures still in the list.
            this.ShowSelectedFigures = true;
        }

        /// <summary>
        /// Event for hiding a selected figure.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The arguments from the fired event.</param>
        private void tsbHideSelected_Click(object sender, EventArgs e)
        {
            // Hiding clears the figures' emissive glow but keeps the list, so showing again
            // resumes the pulse on the same figures.
            this.ShowSelectedFigures = false;
        }

        #endregion

        #region Button Click Events for Build Panel

        /// <summary>
        /// Building replaces the current model, so the user is asked first whether unsaved changes
        /// may be lost.
        /// </summary>
        private void btnBuild_Click(object sender, EventArgs e)
        {
            if (this._ApproveDataLoss()) {
                this._CreateDendrimer();
            }
        }

        #endregion

        #region DGV Selection Changed Event for Customize Panel

        /// <summary>
        /// The grid is the source of truth for the selection: every change wipes the old glow and
        /// list, then refills the list from the selected rows that are still bound to a figure.
        /// </summary>
        private void dgvFigureTable_SelectionChanged(object sender, EventArgs e)
        {
            // Passing true both resets the emissive colour of the old figures and empties the
            // list, so deselected figures stop glowing at once.
            _ClearSelectedFigures(true);
            foreach (DataGridViewRow row in this.dgvFigureTable.SelectedRows) {
                if (row.DataBoundItem is DataRowView drv) {
                    if (drv.Row is DataRow dr) {
                        // The figure object is read from the hidden Figure column of the
                        // underlying DataRow, since the grid shows only generation, type and
                        // colour.
                        if (dr[m_dtFigures.Columns[AViD.COLUMN_FIGURE]] is Figure figure) {
                            m_lstSelectedFigures.Add(figure);
                        }
                    }
                }
            }
        }

        #endregion

        #region CollectionChanged Events for Customize Panel

        /// <summary>
        /// Both combo boxes share this handler; until each has a selected item of the expected type
        /// nothing is filtered.
        /// </summary>
        private void Filter_Changed(object sender, EventArgs e)
        {
            if (this.cbxGeneration.SelectedItem is ListItem<string, int> cbxGeneration) {
                if (this.cbxType.SelectedItem is ListItem<string, string> cbxType) {
                    // Create the list of filters
                    List<string> lstFilters = new List<string>();
                    int? intGenerationFilter = cbxGeneration.Value;
                    string strTypeFilter = cbxType.Value;
                    // -1 is the value of the "-All-" entry, so that choice adds no generation
                    // clause.
                    if (intGenerationFilter > -1) {
                        lstFilters.Add(string.Format("[{0}] = {1}", Utility.FilterEncodeColumn(AViD.COLUMN_GENERATION), intGenerationFilter));
                    }
                    // The "-All-" type entry carries an empty string, so it adds no type clause;
                    // with both set to "-All-" the joined filter is empty and the view shows every
                    // row.
                    if (strTypeFilter.Length > 0) {
                        lstFilters.Add(string.Format("[{0}] = '{1}'", Utility.FilterEncodeColumn(AViD.COLUMN_TYPE), Utility.FilterEncodeValue(strTypeFilter)));
                    }

                    // Apply the joined criteria
                    m_dtFigures.DefaultView.RowFilter = string.Join(" AND ", lstFilters.ToArray());
                }
            }
        }

        #endregion

        #region Button Click Events for Customize Panel

        /// <summary>
        /// The background colour is stored on the model, so it is saved with the file and marks the
        /// model as changed.
        /// </summary>
        private void btnSetBackground_Click(object sender, EventArgs e)
        {
            if (this.colorDialog.ShowDialog(this) == DialogResult.OK) {
                m_Dendrimer.BackgroundColor = this.colorDialog.Color;
                this.HasChanges = true;
            }
        }

        /// <summary>
        /// Runs the shared colour routine on whatever rows are selected; with none selected no
        /// colour dialog appears.
        /// </summary>
        private void btnSetColor_Click(object sender, EventArgs e)
        {
            // This copies the rows into a fixed array... 
            // This is done because using the selection rows collection 
            // to apply changes causes the collection to be cleared.
            DataGridViewRow[] rows = new DataGridViewRow[this.dgvFigureTable.SelectedRows.Count];
            this.dgvFigureTable.SelectedRows.CopyTo(rows, 0);
            _SetColorForFigures(rows);
        }

        #endregion

        #region LinkLabel Click Events for Customize Panel

        /// <summary>
        /// Selecting every visible row raises SelectionChanged, which makes every figure in the
        /// current filter pulse.
        /// </summary>
        private void lnkSelectAll_Click(object sender, EventArgs e)
        {
            this.dgvFigureTable.SelectAll();
        }

        /// <summary>
        /// Rows hidden by the filter are not in the grid, so only visible rows are affected here.
        /// </summary>
        private void lnkUnSelectAll_Click(object sender, EventArgs e)
        {
            this.dgvFigureTable.ClearSelection();
        }

        #endregion

        #region ToolStripMenuItem Click Events for Context Menu

        /// <summary>
        /// A ball is hidden through its parent stick and a stick through itself; a ball without a
        /// stick parent, or no figure at all, changes nothing.
        /// </summary>
        private void tsmiHideBranch_Click(object sender, System.EventArgs e)
        {
            Stick stick;
            // The second test runs only when the first fails, so a ball whose parent is a stick
            // never reaches the Stick cast of the ball itself.
            if ((m_SelectedFigureForContextMenu is Ball ball && (stick = ball.Parent as Stick) != null) || (stick = m_SelectedFigureForContextMenu as Stick) != null) {
                stick.RenderFigure = false;
                this.HasChanges = true;
            }
        }

        /// <summary>
        /// Colour changes go through the grid row that holds the clicked figure; if the current
        /// filter hides that row, the loop finds nothing and no dialog opens.
        /// </summary>
        private void tsmiSetColor_Click(object sender, EventArgs e)
        {
            DataRow dr;
            DataColumn dc = m_dtFigures.Columns[AViD.COLUMN_FIGURE];
            foreach (DataGridViewRow row in this.dgvFigureTable.Rows) {
                if (row.DataBoundItem is DataRowView drv && (dr = drv.Row) != null && dr[dc] == m_SelectedFigureForContextMenu) {
                    _SetColorForFigures(row);
                    break;
                }
            }
        }

        /// <summary>
        /// Works from the right-clicked figure, and does nothing when the right click hit no
        /// figure.
        /// </summary>
        private void tsmiRevealAllBranches_Click(object sender, EventArgs e)
        {
            if (m_SelectedFigureForContextMenu != null) {
                m_SelectedFigureForContextMenu.ResetRenderChildrenFlags();
            }
        }

        #endregion

        #region Class-Related Methods

        /// <summary>
        /// Method for using the current setup information to start up the DirectX interface
        /// </summary>
        public void InitializeGraphics()
        {
            // Drop and recreate the device if it already exists
            if (m_device != null) {
                // An existing device is reset rather than rebuilt, so it keeps its event handlers
                // and takes up the current presentation parameters.
                m_device.Reset(new PresentParameters[] { m_presentParams });
            } else {
                // The device is created on the default adapter with the stored device type and
                // vertex-processing flag, presenting into the window named in m_presentParams.
                m_device = new Microsoft.DirectX.Direct3D.Device(Manager.Adapters.Default.Adapter, this.DeviceType, null, this.VertexProcessingFlag, new PresentParameters[] { m_presentParams });
                m_device.DeviceResizing += new CancelEventHandler(this.Device_Resizing);
                m_device.DeviceReset += new EventHandler(this.Device_Reset);
                // DeviceReset fires only on later resets, so the handler is called by hand once to
                // set the starting render states.
                this.Device_Reset(m_device, null);
            }
            // A fresh or reset device is taken as visible even if the form is minimized at that
            // moment, until the next resize event corrects it.
            m_blnVisible = true;  
        }

        /// <summary>
        /// Opens a file, assuming the user didn't cancel the action to lose data.
        /// </summary>
        public void Open(string strFileName)
        {
            // Public entry used by the drag-and-drop handler; a refusal at the prompt leaves the
            // current model loaded.
            if(this._ApproveDataLoss()) {
                this._LoadDendrimer(strFileName);
            }
        }

        /// <summary>
        /// Actively rendering.
        /// </summary>
        public void Render()
        {
            // First check for any reasons to abort rendering
            if (m_device == null || !m_blnVisible || (m_blnDeviceLost && !_AttemptRecovery()) || m_Dendrimer.Figure == null) {
                // On an aborted frame the starting instructions show only when no model exists; a
                // lost device or hidden window with a model leaves the label as it was.
                this.lblStartingInstructions.Visible = m_Dendrimer.Figure == null;
                return;
            }
            // The instruction label covers Panel2 completely, so it must be hidden before a
            // rendered frame can be seen.
            this.lblStartingInstructions.Visible = false;
            
            // If any figures are selected, flash between black and white during each draw.
            if (this.ShowSelectedFigures && m_lstSelectedFigures.Count > 0) {
                // Flashing runs before drawing so this frame's emissive colours are already in the
                // materials when the figures render.
                _FlashSelectedFigures();
            }

            // Render the current scene
            _RenderScene();

            // Issue a present if it's all clear
            try {
                // Present may throw while another program holds the display; the flag makes the
                // next Render try _AttemptRecovery before drawing again.
                m_device.Present();
            } catch (DeviceLostException) {
                m_blnDeviceLost = true;
            }

            // If the user is dragging and the left drag mode is set 
            // to selection, render the selection rectangle
            if (m_blnDragging && this.LeftMouseBehavior == MouseBehavior.Select) {
                // The rectangle is drawn with GDI after Present, over the frame just shown, and is
                // drawn again on every frame while the drag lasts.
                _DrawSelectionRectangle();
            }
        }

        /// <summary>
        /// Method for creating a simple Ball Figure 
        /// just to make sure the graphics card is compatible.
        /// </summary>
        public void TestDirectX()
        {
            // Each call builds a figure on m_device and discards it; if the card cannot handle a
            // figure type the exception reaches the caller, and the device must already exist.
            new Ball(0, m_device, Vector3.Empty, 1f, Color.Black, Color.Black);
            new SimpleLine(0, m_device, Vector3.Empty, new Vector3(1f, 0f, 0f), 1f, Color.Black);
            new Stick(0, m_device, Vector3.Empty, new Vector3(1f, 0f, 0f), 1f, 1f, Color.Black, Color.Black);
        }

        #region Screen Shots and Rendering

        /// <summary>
        /// Method for rendering the scene for a screenshot
        /// </summary>
        /// <param name="blnShowSelectedFigures">Whether flashing selected figures are desired in the screenshot</param>
        /// <param name="blnForceRender">Whether the scene is to be rendered</param>
        /// <returns>The bitmap image of the scene</returns>
        public Bitmap GetScreenShot(bool blnShowSelectedFigures, bool blnForceRender)
        {
            // Passing false resets the selected figures' glow but keeps the list, so the capture
            // shows true colours and the next Render resumes the pulse.
            if (!blnShowSelectedFigures) {
                _ClearSelectedFigures(false);
            }
            // The capture reads the back buffer, so without a forced render it holds whatever the
            // last scene draw left there.
            if (blnForceRender) {
                _RenderScene();
            }
            return _GetScreenShot();
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Every set rebuilds the window title, which adds or removes the trailing asterisk.
        /// </summary>
        public bool HasChanges 
        {
            set {
                m_blnHasChanges = value;
                _UpdateFormTitle();
            }
            get { return m_blnHasChanges; }
        }

        /// <summary>
        /// Every set rebuilds the window title; null shows the numbered "Untitled" name instead of
        /// a file name.
        /// </summary>
        public string FileName 
        {
            set {
                m_strFileName = value;
                _UpdateFormTitle();
            }
            get { return m_strFileName; }
        }

        /// <summary>
        /// The device type is kept in its own field rather than in the presentation parameters and
        /// is only used when InitializeGraphics creates a device.
        /// </summary>
        public DeviceType DeviceType 
        {
            set { Properties.Settings.Default.DeviceType = m_deviceType = value; }
            get { return m_deviceType; }
        }

        /// <summary>
        /// The chained assignment writes the value into both the presentation parameters and the
        /// saved settings, and the getter reads the parameters back.
        /// </summary>
        public Format BackBufferFormat 
        {
            set { Properties.Settings.Default.BackBufferFormat = m_presentParams.BackBufferFormat = value; }
            get { return m_presentParams.BackBufferFormat; }
        }

        public DepthFormat DepthStencilFormat 
        {
            set { Properties.Settings.Default.DepthStencilFormat = m_presentParams.AutoDepthStencilFormat = value; }
            get { return m_presentParams.AutoDepthStencilFormat; }
        }

        /// <summary>
        /// Like DeviceType, this flag is kept in its own field and is passed only when a device is
        /// created.
        /// </summary>
        public CreateFlags VertexProcessingFlag 
        {
            set { Properties.Settings.Default.VertexProcessingFlag = m_vertexProcessingFlag = value; }
            get { return m_vertexProcessingFlag; }
        }

        public MultiSampleType MultiSample 
        {
            set { Properties.Settings.Default.MultiSample = m_presentParams.MultiSample = value; }
            get { return m_presentParams.MultiSample; }
        }

        public PresentInterval PresentInterval 
        {
            set { Properties.Settings.Default.PresentationInterval = m_presentParams.PresentationInterval = value; }
            get { return m_presentParams.PresentationInterval; }
        }

        /// <summary>
        /// Only a real change touches the toolbar, keeping the Rotate and Select buttons checked
        /// opposite each other.
        /// </summary>
        public MouseBehavior LeftMouseBehavior 
        {
            set {
                if (m_LeftMouseBehavior != value) {
                    m_LeftMouseBehavior = value;
                    tsbRotate.Checked = (m_LeftMouseBehavior == MouseBehavior.Rotate);
                    tsbSelect.Checked = !tsbRotate.Checked;
                }
            }
            get { return m_LeftMouseBehavior; }
        }

        public bool ShowSelectedFigures 
        {
            set {
                // Only a real change updates the buttons; turning it off removes the glow
                // immediately instead of waiting for a render.
                if (m_blnShowSelectedFigures != value) {
                    m_blnShowSelectedFigures = value;
                    tsbShowSelected.Checked = m_blnShowSelectedFigures;
                    tsbHideSelected.Checked = !m_blnShowSelectedFigures;
                    if (!m_blnShowSelectedFigures) {
                        _ClearSelectedFigures(false);
                    }
                }
            }
            get { return m_blnShowSelectedFigures; }
        }

        #region Options Panel

        /// <summary>
        /// The trackbar value is the deepest generation handed to RenderToGeneration, so lower
        /// values draw fewer generations of the current model.
        /// </summary>
        public int MaxGenerations 
        {
            get { return tbShowGenerations.Value; }
        }

        /// <summary>
        /// Used both as the builder's starting length and, in _SetupCamera, to set the far clipping
        /// plane.
        /// </summary>
        public int StartingLength 
        {
            get { return ((int)numStartingLength.Value); }
        }

        /// <summary>
        /// Maps straight onto the Display tab's check box, which _DendrimerUpdated unchecks and
        /// disables for two-dimensional models.
        /// </summary>
        public bool AutoRotate 
        {
            set { chkAutoRotate.Checked = value; }
            get { return chkAutoRotate.Checked; }
        }

        /// <summary>
        /// The trackbar's raw value becomes a per-step angle in _SetupCamera; 0 means no rotation
        /// around that axis.
        /// </summary>
        public int XRotationFactor 
        {
            get { return tbXRotationFactor.Value; }
        }

        public int YRotationFactor 
        {
            get { return tbYRotationFactor.Value; }
        }

        /// <summary>
        /// The up-down control limits this to 1 through 3.
        /// </summary>
        public int NumberOfChildren 
        {
            get { return (int)numBranchCount.Value; }
        }

        /// <summary>
        /// Any state other than Two Dimensional checked counts as three-dimensional.
        /// </summary>
        public Dimension DendrimerDimension 
        {
            get { return ((this.rbTwoDimensional.Checked) ? Dimension.TwoDimensional : Dimension.ThreeDimensional); }
        }

        #endregion

        #endregion

        #region Methods
        #region Setting Related Methods
        /// <summary>
        /// Method for initializing settings' configuration with valid data
        /// </summary>
        private void _InitializeSettings()
        {
            // Load the deviceinfo log's full list of valid devices
            if (m_deviceInfo.ValidSettings.Count > 0) {
                // Saved settings are reused only if they still form a valid combination on the
                // default adapter; otherwise preferred values are chosen and saved.
                if (DeviceInfo.IsValidSetting(Manager.Adapters.Default, Properties.Settings.Default.DeviceType, Properties.Settings.Default.BackBufferFormat, Properties.Settings.Default.DepthStencilFormat, Properties.Settings.Default.MultiSample, Properties.Settings.Default.PresentationInterval, Properties.Settings.Default.VertexProcessingFlag, true)) {
                    //Restore the user's settings, unless they are invalid
                    this.DeviceType = Properties.Settings.Default.DeviceType;
                    // These setters write each value back to the saved settings too, so restoring
                    // them leaves the stored values unchanged.
                    this.BackBufferFormat = Properties.Settings.Default.BackBufferFormat;
                    this.DepthStencilFormat = Properties.Settings.Default.DepthStencilFormat;
                    this.MultiSample = Properties.Settings.Default.MultiSample;
                    this.PresentInterval = Properties.Settings.Default.PresentationInterval;
                    this.VertexProcessingFlag = Properties.Settings.Default.VertexProcessingFlag;
                } else {
                    //Setting defaults for the DeviceType, BackBufferFormat, PresentInterval, VertexProcessingFlag
                    string strFilter = string.Format("[{0}] = {3} AND [{1}] = {3} AND [{2}] = 1", m_deviceInfo.ValidSettings.BackBufferFormatColumn.ColumnName, m_deviceInfo.ValidSettings.AdapterFormatColumn.ColumnName, m_deviceInfo.ValidSettings.WindowedColumn.ColumnName, (int)Manager.Adapters.Default.CurrentDisplayMode.Format);
                    // Select returns every valid windowed row whose back-buffer and adapter
                    // formats equal the current display format; indexing [0] throws if none
                    // matches.
                    DeviceInfo.ValidSettingsRow currentMode = m_deviceInfo.ValidSettings.Select(strFilter)[0] as DeviceInfo.ValidSettingsRow;
                    // The device type comes from DeviceInfo's preference, while vertex processing,
                    // depth and multisampling are chosen for the matched row's device type.
                    this.DeviceType = m_deviceInfo.GetPreferredDeviceType();
                    this.BackBufferFormat = currentMode.BackBufferFormat;
                    this.PresentInterval = DeviceInfo.GetPreferredPresentInterval(DeviceType);
                    this.VertexProcessingFlag = DeviceInfo.GetPreferredVertexProcessingFlags(currentMode.DeviceType);

                    // Depth and sample types
                    DepthFormat depthFormat;
                    MultiSampleType sampleType;
                    // Depth and sample types are chosen together for the matched row's device type
                    // and back-buffer format.
                    DeviceInfo.GetPreferredDepthAndSample(currentMode.DeviceType, currentMode.BackBufferFormat, true, out depthFormat, out sampleType);
                    this.DepthStencilFormat = depthFormat;
                    this.MultiSample = sampleType;
                    // Saves the chosen defaults so the next start finds a valid combination
                    // without repeating this search.
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Method implementing recovering attempt in the event of a deviceLostException.
        /// </summary>
        private bool _AttemptRecovery()
        {
            // Called only while the lost flag is set; success clears it and failure leaves it set
            // for the next frame.
            try {
                // Test the cooperative mode of the device to see if it's useable.
                int intResult;

                // When the device reports itself usable, or returns this particular code, it is
                // reset with the current presentation parameters.
                if (m_device.CheckCooperativeLevel(out intResult) || intResult == -2005530519) {
                    m_device.Reset(new PresentParameters[] { m_presentParams });
                    m_blnDeviceLost = false;
                }
            } catch (DeviceLostException e) {
                // Exceptions are only written to debug output; the flag stays set and the method
                // reports failure, so Render skips the frame and tries again.
                System.Diagnostics.Debug.Write(e.Message);
            } catch (DeviceNotResetException e) {
                System.Diagnostics.Debug.Write(e.Message);
            }
            // True means the device may be drawn to now.
            return !m_blnDeviceLost;
        }

        /// <summary>
        /// Method implementing tests to start setting up the camera.
        /// </summary>
        private void _SetupCamera()
        {
            float xRotationFactor;
            float yRotationFactor;
            // Drag rotation takes priority over auto-rotate; MouseDown never starts a drag while
            // auto-rotate is on, so both cannot apply at once.
            if (m_blnDragging && this.LeftMouseBehavior == MouseBehavior.Rotate && !m_CurrentCamera.RotationLocked) {
                Point pnt = this.scControls.Panel2.PointToClient(Control.MousePosition);
                // Each axis turns by its share of a full circle per 1000 pixels: a 50-pixel move
                // to the right gives -50/1000 of 2π, about -0.31 radians, and the modulo keeps one
                // jump under a full turn.
                xRotationFactor = ((m_pntPointOfLastDrag.X - pnt.X)%1000) / 1000.0f * (float)Math.PI * 2;
                yRotationFactor = ((m_pntPointOfLastDrag.Y - pnt.Y)%1000) / 1000.0f * (float)Math.PI * 2;
                // Storing the current point makes the next frame rotate only by the movement since
                // this one.
                m_pntPointOfLastDrag = pnt;
            } else if (this.AutoRotate && !m_CurrentCamera.RotationLocked) {
                DateTime dtmCurrent = DateTime.Now;
                // The first auto-rotate frame only starts the clock, so its elapsed time is zero
                // and it does not turn.
                if (!m_dtmLastRotateTime.HasValue) {
                    m_dtmLastRotateTime = dtmCurrent;
                }
                TimeSpan timRotationEllapsed = dtmCurrent - m_dtmLastRotateTime.Value;
                // The camera steps only when more than 8 ms have passed, so a faster frame rate
                // does not speed up auto-rotation beyond about one step per 8 ms.
                if (timRotationEllapsed.TotalMilliseconds > 8) {
                    m_dtmLastRotateTime = dtmCurrent;
                    // A trackbar value of 4 gives 4 × 2π / 800, about 0.031 radians per step; a
                    // value of 0 stops that axis.
                    xRotationFactor = (this.XRotationFactor * (float)Math.PI * 2) / 800.0f;
                    yRotationFactor = (this.YRotationFactor * (float)Math.PI * 2) / 800.0f;
                } else {
                    xRotationFactor = 0.0f;
                    yRotationFactor = 0.0f;
                }
            } else {
                xRotationFactor = 0.0f;
                yRotationFactor = 0.0f;
            }
            // Rotate is called with zeros as well when nothing moves, and the view matrix is
            // rebuilt from the camera on every render.
            m_CurrentCamera.Rotate(xRotationFactor, yRotationFactor);
            m_device.Transform.View = m_CurrentCamera.GetViewMatrix();
            // A 45-degree field of view with a fixed 1.0 aspect ratio; the far plane grows with
            // the starting length, so 25 gives 6 × 25 × 3 = 450 units against a camera starting
            // 125 units out.
            m_device.Transform.Projection = Matrix.PerspectiveFovLH((float)Math.PI / 4, 1.0f, 1.0f, 6.0f * this.StartingLength * 3);
        }

        /// <summary>
        /// Method implementing handling for the positioning of light in the DirectX window
        /// </summary>
        private void _SetupLighting()
        {
            m_device.RenderState.Lighting = true;
            // White ambient light lets every material's ambient colour show at full strength,
            // which the area picker relies on when it encodes figures in ambient colours.
            m_device.RenderState.Ambient = Color.White;
            m_device.Lights[0].Type = LightType.Directional;
            m_device.Lights[0].Specular = Color.White;
            m_device.Lights[0].Diffuse = Color.White;
            // Direct3D ignores position for a directional light; what counts is the direction,
            // which shines down along the camera's up vector.
            m_device.Lights[0].Position = m_CurrentCamera.UpVector;
            m_device.Lights[0].Direction = -1 * m_CurrentCamera.UpVector;
            // The light is turned off for a rotation-locked camera, so such a scene shows ambient
            // and emissive colour only.
            m_device.Lights[0].Enabled = !m_CurrentCamera.RotationLocked;
        }
        #endregion

        #region Rendering Related Methods

        /// <summary>
        /// Method for rendering a scene
        /// </summary>
        private void _RenderScene()
        {
            // Colour and depth are cleared to the background colour, depth 1.0 and stencil 0
            // before each scene.
            m_device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, m_Dendrimer.BackgroundColor, 1.0f, 0);
            m_device.BeginScene();
            // Only generations up to the Display trackbar value are drawn.
            m_Dendrimer.Figure.RenderToGeneration(m_device, this.MaxGenerations);
            // Camera and lighting are set inside the scene and move the camera once per call, so a
            // forced screenshot also advances drag or auto-rotation by one step.
            this._SetupCamera();
            this._SetupLighting();
            m_device.EndScene();
        }

        #endregion

        private bool _HasValidFileExtension(string strFileName)
        {
            // Null or empty names fail, and the comparison is exact, so only a lowercase ".dmr"
            // extension passes.
            return (!string.IsNullOrEmpty(strFileName) && Path.GetExtension(strFileName) == AViD._DENDRIMER_FILE_EXTENSION);
        }

        private void _ClearForNewDendrimer()
        {
            // With no model nothing changes, not even the untitled counter or the title.
            if (m_Dendrimer.Figure != null) {
                m_Dendrimer.Figure = null;
                _DendrimerUpdated();
                // Clearing the change flag before bumping the counter and clearing the name makes
                // the final title show the new number, such as "Untitled2".
                this.HasChanges = false;
                m_intDendrimerCount++;
                this.FileName = null;
            }
        }

        /// <summary>
        /// Method that populates the drop down box for generations.
        /// </summary>
        private void _PopulateGenerationDropDown()
        {
            // The handler is detached so clearing and refilling the list cannot run
            // Filter_Changed, which in the constructor would reach m_dtFigures before it exists.
            this.cbxGeneration.SelectedIndexChanged -= this.Filter_Changed;
            this.cbxGeneration.Items.Clear();
            this.cbxGeneration.DisplayMember = ListItemMembers.Display.ToString();
            this.cbxGeneration.ValueMember = ListItemMembers.Value.ToString();
            // The "-All-" entry carries -1, which Filter_Changed treats as no generation clause.
            this.cbxGeneration.Items.Add(new ListItem<string, int>("-All-", -1));
            // Generations 0 to MAX_NUMBER_OF_GENERATIONS match the trackbar maximum set in the
            // constructor.
            for (int i = 0; i <= DendrimerBuilder.MAX_NUMBER_OF_GENERATIONS; i++) {
                // One entry per generation from 0 to the builder's maximum, the same range the
                // Display trackbar allows.
                this.cbxGeneration.Items.Add(new ListItem<string, int>(i.ToString(), i));
            }
            // Selecting "-All-" by hand while detached leaves the view unfiltered; the handler is
            // attached again only afterwards.
            this.cbxGeneration.SelectedIndex = 0;
            this.cbxGeneration.SelectedIndexChanged += this.Filter_Changed;
        }

        /// <summary>
        /// Method that populates the drop down box for figure types.
        /// </summary>
        private void _PopulateTypeDropDown()
        {
            // Detached for the same reason as in the generation list, so setting the first item
            // cannot filter a table that does not yet exist.
            this.cbxType.SelectedIndexChanged -= this.Filter_Changed;
            this.cbxType.Items.Clear();
            this.cbxType.DisplayMember = ListItemMembers.Display.ToString();
            this.cbxType.ValueMember = ListItemMembers.Value.ToString();
            // The type values must match figure.GetType().Name, which _BindDataTableFromFigure
            // stores in the Type column.
            this.cbxType.Items.Add(new ListItem<string, string>("-All-", string.Empty));
            this.cbxType.Items.Add(new ListItem<string, string>("Ball", "Ball"));
            this.cbxType.Items.Add(new ListItem<string, string>("Stick", "Stick"));
            this.cbxType.SelectedIndex = 0;
            this.cbxType.SelectedIndexChanged += this.Filter_Changed;
        }

        /// <summary>
        /// Method starts the statistics process
        /// </summary>
        private void _CreateDendrimer()
        {
            // Every build option is read from the Build tab at this moment, and the builder draws
            // on the current device.
            DendrimerBuilder builder = new DendrimerBuilder(m_device, this._GetCoreType(), this.NumberOfChildren, this.DendrimerDimension, m_clrGenerationColors, this.StartingLength);
            using (ProgressBar progressBar = new ProgressBar(builder)) {
                progressBar.Text = "Building Dendrimer...";
                // A model is taken only when the progress dialog ends with OK; any other result
                // discards the builder's work.
                if (progressBar.ShowDialog(this) == DialogResult.OK) {
                    // A builder failure is shown in the exception form, and the current model
                    // stays as it was.
                    if (builder.Exception != null) {
                        using (UnhandledExceptionForm form = new UnhandledExceptionForm(builder.Exception)) {
                            form.ShowDialog(this);
                        }
                    } else if (builder.Dendrimer != null) {
                        // The built figure and its dimension replace the model's content while
                        // keeping its background colour.
                        m_Dendrimer.Figure = builder.Dendrimer;
                        m_Dendrimer.Dimension = builder.DendrimerDimension;
                        _DendrimerUpdated();
                        // A newly built model counts as changed, so leaving it later triggers the
                        // data-loss prompt.
                        this.HasChanges = true;
                    }
                }
            }
        }

        /// <summary>
        /// Helper method that determines coretype 
        /// using whichever coretype radiobutton is checked
        /// </summary>
        private CoreType _GetCoreType()
        {
            // The radio buttons are checked in order; the designer starts with Tetrahedral
            // checked, so the exception is reached only if none is.
            if (this.rbLinear.Checked) return CoreType.Linear;
            if (this.rbTrigonal.Checked) return CoreType.Trigonal;
            if (this.rbTetrahedral.Checked) return CoreType.Tetrahedral;
            throw new NotImplementedException("Unable to determine the core type for the dendrimer.");
        }

        /// <summary>
        /// Method determines the image format from a file name's extension.
        /// </summary>
        /// <returns>ImageFormat</returns>
        private ImageFormat _GetImageFormat(string strFileName)
        {
            string extension = Path.GetExtension(strFileName);
            if (extension != null) {
                // Matching is exact and case-sensitive: "shot.PNG" or "shot.jpeg" fall to the
                // default and are saved as BMP.
                switch (extension)
                {
                    case ".bmp":
                        return ImageFormat.Bmp;
                    case ".emf":
                        return ImageFormat.Emf;
                    case ".exif":
                        return ImageFormat.Exif;
                    case ".gif":
                        return ImageFormat.Gif;
                    case ".ico":
                        return ImageFormat.Icon;
                    case ".jpg":
                        return ImageFormat.Jpeg;
                    case ".png":
                        return ImageFormat.Png;
                    case ".tiff":
                        return ImageFormat.Tiff;
                    case ".wmf":
                        return ImageFormat.Wmf;
                    default:
                        break;
                }
            }

            // Use bitmap if no recognizable type is found
            return ImageFormat.Bmp;
        }

        /// <summary>
        /// Method returns a the surface of dendrimer creation
        /// </summary>
        /// <returns>Bitmap</returns>
        private Bitmap _GetScreenShot()
        {
            // Back buffer 0 of swap chain 0 holds the last scene drawn, whether or not it was
            // presented.
            using (Surface backBuffer = m_device.GetBackBuffer(0, 0, BackBufferType.Mono)) {
                // The surface is written to an in-memory BMP and loaded back as a Bitmap that the
                // caller owns and must dispose.
                return Image.FromStream(SurfaceLoader.SaveToStream(ImageFileFormat.Bmp, backBuffer)) as Bitmap;
            }
        }

        /// <summary>
        /// Method determines if there is a figure at a selected point
        /// </summary>
        /// <param name="pntLocation">Point on the dendrimer</param>
        /// <param name="figure">Out for figures</param>
        /// <returns>Boolean result from searching for a figure</returns>
        private bool _GetFigureFromPoint(Point pntLocation, out Figure figure)
        {
            // Before a dendrimer is built or loaded there is nothing to pick.
            if (m_Dendrimer.Figure == null) {
                // Returning false with a null figure lets callers skip selection and disable the
                // context menu items.
                figure = null;
                return false;
            }

            // Calculate the ray direction to determine which figure the user clicked
            _ConvertMouseCoordinatesToPickRay(pntLocation, out Vector3 vecNear, out Vector3 vecDirection);
            // The hit test runs on the model's figure tree against a world-space ray starting at
            // the near plane.
            return m_Dendrimer.Figure.FindFigure(vecNear, vecDirection, out figure);
        }

        /// <summary>
        /// Method finds positional information involving the mouse.
        /// If mouse is out of range then position E [0, 0, 0] is used.
        /// </summary>
        private void _ConvertMouseCoordinatesToPickRay(Point mouseLocation, out Vector3 vecNear, out Vector3 vecDirection)
        {
            // Create a Viewport object from the Device's Viewport, but make sure the panel is the drawing surface
            Viewport viewport = m_device.Viewport;
            // The viewport size is taken from the panel so the ray lines up with where the panel
            // shows the scene.
            viewport.Width = scControls.Panel2.Width;
            viewport.Height = scControls.Panel2.Height;

            // Make sure the mouse location is somewhere in the zero axis of the unprojective coordinates.
            int x = Math.Max(0, Math.Min(mouseLocation.X, viewport.Width));
            int y = Math.Max(0, Math.Min(mouseLocation.Y, viewport.Height));

            // Screen depth 0 is the near plane and 1 the far plane; unprojecting both gives two
            // world points on the same line of sight.
            vecNear = new Vector3(x, y, 0);
            Vector3 vecFar = new Vector3(x, y, 1);

            // An identity world matrix is used, so the ray is in the same space the figures are
            // tested in.
            vecNear.Unproject(viewport, m_device.Transform.Projection, m_device.Transform.View, Matrix.Identity);
            vecFar.Unproject(viewport, m_device.Transform.Projection, m_device.Transform.View, Matrix.Identity);

            // The normalized difference is the ray's direction, pointing away from the viewer.
            vecDirection = Vector3.Subtract(vecFar, vecNear);
            vecDirection.Normalize();
        }

        /// <summary>
        /// Method gets the figures from every area in the selection range
        /// </summary>
        /// <param name="pntTopLeft">Upper-left point</param>
        /// <param name="pntBottomRight">Bottom-right point</param>
        /// <param name="figures">Array of selected figures </param>
        /// <returns>Boolean result from finding any figure</returns>
        private bool _GetFiguresFromArea(Point pntTopLeft, Point pntBottomRight, out Figure[] figures)
        {
            // This isn't fool-proof, the user can select points to the 
            // right and above instead to make the rectangle invalid.
            ConvertPointsToTopLeftBottomRight(pntTopLeft, pntBottomRight, out pntTopLeft, out pntBottomRight);

            // Before a dendrimer is built or loaded there is nothing to pick.
            if (m_Dendrimer.Figure == null) {
                // The out array is empty rather than null, and false tells the caller there is
                // nothing to select.
                figures = new Figure[0];
                return false;
            }

            // It takes a screenshot of the selection area, and 
            // groups each figure based on its color.  In this way, it only need to check the area
            // for unique figure colors.

            // Get a collection of all figures
            Figure[] allFigures = Figure.GetAllFigures(m_Dendrimer.Figure, true);
            // Each figure is coded as its index plus one in the low 24 colour bits, so the count
            // must stay small enough for every code to fit below 0x00FFFFFF.
            if (allFigures.Length >= 16777214) {
                throw new ArgumentException("Unable to use current implementation with so many figures.");
            }

            // Make a bunch of variables to use
            Figure figure;
            // Original materials are kept by index so they can be restored in the same order after
            // the coded render.
            Material[] oldMaterials = new Material[allFigures.Length];
            Dictionary<Figure, bool> lstClippedFigures;
            Material matBlack;
            Color color;
            Color clrBackground;
            bool blnMulti;
            int intBgColor;
            int intPixelColor;
            int intIndex;
            int intTop, intBottom, intLeft, intRight;
            int i, j;
            int k;

            // Darken the background
            clrBackground = m_Dendrimer.BackgroundColor;
            // The background is forced to black, whose colour bits are 0; no figure code is 0, so
            // background pixels never decode as a figure.
            m_Dendrimer.BackgroundColor = Color.Black;

            // Save a version of the current background color
            intBgColor = m_Dendrimer.BackgroundColor.ToArgb();

            // Disable multisample to prevent grab imperfections
            blnMulti = m_device.RenderState.MultiSampleAntiAlias;
            // Multisampling would blend edge pixels of two figures into a colour that decodes to
            // an unrelated index.
            m_device.RenderState.MultiSampleAntiAlias = false;

            // Prepare the dictionary that will be used to house figures with unique colors
            lstClippedFigures = new Dictionary<Figure, bool>(allFigures.Length);

            // Prepare the black material to use for each figure
            matBlack = new Material();

            // Replace the material of each figure to be grouped based on its ambient color
            for (i = 0; i < allFigures.Length; i++) {
                // Save the original material of the figure
                figure = allFigures[i];

                // Change the ambient color of the figure to insure it's different from the 
                // background color and add it to the grouping dictionary.
                color = Color.FromArgb(i + 1 | AViD.COLOR_ARGB_MASK);
                // matBlack is a struct, so each assignment to a figure takes its own copy even
                // though one variable is reused.
                oldMaterials[i] = figure.Material;
                matBlack.Ambient = color;
                // Diffuse, emissive and specular are all set to black, leaving the ambient term as
                // the only colour that differs between figures.
                matBlack.Diffuse = m_Dendrimer.BackgroundColor;
                matBlack.Emissive = m_Dendrimer.BackgroundColor;
                matBlack.Specular = m_Dendrimer.BackgroundColor;
                matBlack.SpecularSharpness = Single.NaN;
                figure.Material = matBlack;
            }

            // Check each pixel in the defined area against found figure ambient colors
            using (Bitmap bmp = this.GetScreenShot(false, true)) {
                // The rectangle is clamped to the bitmap, so a drag that runs off the panel reads
                // only existing pixels.
                intLeft = Math.Max(0, pntTopLeft.X);
                intRight = Math.Min(bmp.Width - 1, pntBottomRight.X);
                intTop = Math.Max(0, pntTopLeft.Y);
                intBottom = Math.Min(bmp.Height - 1, pntBottomRight.Y);

                // Columns and rows run from the left and top edges up to, but not including, the
                // right and bottom edges.
                for (i = intLeft; i < intRight; i++) {
                    for (j = intTop; j < intBottom; j++) {
                        intPixelColor = bmp.GetPixel(i, j).ToArgb();
                        // Comparing whole ARGB values skips every background pixel before any
                        // decoding.
                        if (intPixelColor != intBgColor) {
                            // The unique ambient color of each figure is its index plus one,
                            // so subtracting one and masking off the alpha yields the index.
                            intIndex = (intPixelColor - 1) & 0x00FFFFFF;
                            // A figure at index 4 is drawn as 0xFF000005; subtracting one and
                            // masking gives 4, and the dictionary records each hit figure once
                            // however many pixels it covers.
                            lstClippedFigures[allFigures[intIndex]] = true;
                        }
                    }
                }
            }

            // Restore the background and copy the figure list
            m_Dendrimer.BackgroundColor = clrBackground;
            // The coded frame was drawn to the back buffer but never presented, so the user only
            // sees the next normal frame drawn with these restored values.
            m_device.RenderState.MultiSampleAntiAlias = blnMulti;

            // Each figure gets back the material saved for its index, undoing the coded colours.
            for (k = 0; k < allFigures.Length; k++) {
                allFigures[k].Material = oldMaterials[k];
            }
            // Only figures that showed at least one pixel in the rectangle are returned, so hidden
            // or covered figures are not selected.
            figures = new Figure[lstClippedFigures.Keys.Count];
            lstClippedFigures.Keys.CopyTo(figures, 0);

            // True only when at least one figure was found.
            return (figures.Length > 0);
        }

        /// <summary>
        /// Method converts points to topleft, then to bottomright.
        /// </summary>
        private void ConvertPointsToTopLeftBottomRight(Point pntA, Point pntB, out Point pntTopLeft, out Point pntBottomRight)
        {
            // Orders two corners from any drag direction: A(50, 10) and B(20, 40) give a top left
            // of (20, 10) and a bottom right of (50, 40).
            int intLeft, intRight;
            int intTop, intBottom; 
            if (pntA.X > pntB.X) {
                intLeft = pntB.X;
                intRight = pntA.X;
            } else {
                intLeft = pntA.X;
                intRight = pntB.X;
            }
            if (pntA.Y > pntB.Y) {
                intTop = pntB.Y;
                intBottom = pntA.Y;
            } else {
                intTop = pntA.Y;
                intBottom = pntB.Y;
            }
            pntTopLeft = new Point(intLeft, intTop);
            pntBottomRight = new Point(intRight, intBottom);
        }

		private void _BindDataTableFromFigure()
		{
			// The old table is kept until the grid is bound to the new one, so its swatch bitmaps
			// are not disposed while still on screen.
			DataTable dtOld = m_dtFigures;
			m_dtFigures = new DataTable();
			// Column names must match the DataPropertyName values of the designer's grid columns
			// and the names used in row filters.
			DataColumn generationColumn = m_dtFigures.Columns.Add(AViD.COLUMN_GENERATION, typeof(int));
			DataColumn typeColumn = m_dtFigures.Columns.Add(AViD.COLUMN_TYPE, typeof(string));
			DataColumn colorColumn = m_dtFigures.Columns.Add(AViD.COLUMN_COLOR, typeof(Bitmap));
			DataColumn figureColumn = m_dtFigures.Columns.Add(AViD.COLUMN_FIGURE, typeof(Figure));
			if (m_Dendrimer != null && m_Dendrimer.Figure != null) {
				DataRow dataRow;
				// One row per figure returned for the model, each holding its generation, class
				// name, a swatch of its diffuse colour and the figure itself.
				foreach (Figure figure in Figure.GetAllFigures(m_Dendrimer.Figure, false)) {
					dataRow = m_dtFigures.NewRow();
					dataRow[generationColumn] = figure.Generation;
					dataRow[typeColumn] = figure.GetType().Name;
					dataRow[colorColumn] = Utility.CreateColorSwatch(figure.Material.Diffuse);
					dataRow[figureColumn] = figure;
					m_dtFigures.Rows.Add(dataRow);
				}
			}
			// Binding to the new table's default view drops any row filter set on the previous
			// table, while the combo boxes keep their shown choice.
			dgvFigureTable.DataSource = m_dtFigures.DefaultView;
			// Rows are sorted by generation ascending each time the table is rebuilt.
			dgvFigureTable.Sort(dcGeneration, System.ComponentModel.ListSortDirection.Ascending);
			// The old table's swatches are released once the grid shows the new table.
			if (dtOld != null) {
				// Each swatch of the old table is disposed once the grid shows the new table.
				foreach (DataRow row in dtOld.Rows) {
					((Bitmap)row[AViD.COLUMN_COLOR]).Dispose();
				}
			}
		}

        /// <summary>
        /// Clears the color emissions from the selected figures
        /// </summary>
        /// <param name="blnClearFigureList">Determines whether list will be cleared</param>
        private void _ClearSelectedFigures(bool blnClearFigureList)
        {
            // Material is a struct, so each one is copied out, changed and assigned back; changing
            // the copy alone would leave the figure unchanged.
            Material material;
            foreach (Figure figure in m_lstSelectedFigures) {
                material = figure.Material;
                material.Emissive = Color.Black;
                figure.Material = material;
            }
            // False keeps the list so the glow can resume later; true also forgets the selection.
            if (blnClearFigureList) {
                m_lstSelectedFigures.Clear();
            }
        }

        /// <summary>
        /// Method that flashes selected figures, used for to distinct the selected figures from the rest.
        /// </summary>
        private void _FlashSelectedFigures()
        {
            // Steps happen only when the millisecond component of the time since the last step
            // exceeds 5.
            if ((System.DateTime.Now - m_dtmLastChangeOfSelectedFigures).Milliseconds > AViD.MILLISECONDS_BETWEEN_SELECTED_FIGURE_CHANGE) {
                m_dtmLastChangeOfSelectedFigures = System.DateTime.Now;

                // Increase or decrease the brightness color for blooming
                if (m_blnIncreaseSelectedFigureColor) {
                    // The gray level climbs by 5 per step, capped at 150; the upward flag stays
                    // true until 150 is reached.
                    m_intSelectedFigureColorIndex = Math.Min(m_intSelectedFigureColorIndex + AViD.MILLISECONDS_BETWEEN_SELECTED_FIGURE_CHANGE, AViD.MAXIMUM_COLOR_INDEX_FOR_SELECTED_FIGURES);
                    m_blnIncreaseSelectedFigureColor = m_intSelectedFigureColorIndex < AViD.MAXIMUM_COLOR_INDEX_FOR_SELECTED_FIGURES;
                } else {
                    // It then falls by 5 per step down to 0, where the flag turns upward again, so
                    // a full cycle is 0 to 150 and back in 60 steps.
                    m_intSelectedFigureColorIndex = Math.Max(m_intSelectedFigureColorIndex - AViD.MILLISECONDS_BETWEEN_SELECTED_FIGURE_CHANGE, AViD.MINIMUM_COLOR_INDEX_FOR_SELECTED_FIGURES);
                    m_blnIncreaseSelectedFigureColor = m_intSelectedFigureColorIndex <= AViD.MINIMUM_COLOR_INDEX_FOR_SELECTED_FIGURES;
                }

                // Assign the currently incremented background color to each figure's emissive color
                Color clrEmissiveColor = Color.FromArgb(m_intSelectedFigureColorIndex, m_intSelectedFigureColorIndex, m_intSelectedFigureColorIndex);
                // Emissive light is added on top of lighting, so a gray level of 150 brightens the
                // figure and 0 shows it normally.
                Material material;
                foreach (Figure figure in m_lstSelectedFigures) {
                    material = figure.Material;
                    material.Emissive = clrEmissiveColor;
                    figure.Material = material;
                }
            }
        }

        /// <summary>
        /// Method that refreshes the status of figures after changes.
        /// </summary>
        /// <param name="mode">The figure state</param>
        /// <param name="figures">Figures which have been changed</param>
        private void _ModifyFigureSelectedStatus(SelectionMode mode, params Figure[] figures)
        {
            // With nothing found the grid selection is left exactly as it was, even in SetTo mode.
            if (figures.Length > 0) {
                // Detaching the handler stops the list being rebuilt for every row changed; it is
                // rebuilt once at the end.
                this.dgvFigureTable.SelectionChanged -= this.dgvFigureTable_SelectionChanged;
                if (mode == SelectionMode.SetTo) {
                    // SetTo clears the whole grid selection first, so only the picked figures end
                    // up selected.
                    this.dgvFigureTable.ClearSelection();
                }

                // Populate a dictionary of the figures we're querying for for performance
                Dictionary<Figure, Figure> dicFigures = new Dictionary<Figure, Figure>(figures.Length);
                // A dictionary gives constant-time lookups as each grid row is checked.
                foreach (Figure queryFigure in figures) {
                    dicFigures[queryFigure] = queryFigure;
                }

                // Loop through each row in the dgv to see if the row contains a figure
                // That's in the list of query figures and if it does, query the row
                DataRow dr;
                DataColumn dc = m_dtFigures.Columns[AViD.COLUMN_FIGURE];
                // Only rows passing the current filter are in the grid, so a picked figure hidden
                // by the filter cannot be selected.
                foreach (DataGridViewRow dgvRow in dgvFigureTable.Rows) {
                    if (dgvRow.DataBoundItem is DataRowView dataRowView && (dr = dataRowView.Row) != null && dr[dc] is Figure figure && dicFigures.ContainsKey(figure)) {
                        // Removing a matched figure makes sure it is handled only once even if a
                        // later row held it too.
                        dicFigures.Remove(figure);
                        
                        // Now that the figure exists on the row, prepare the mode of manipulation
                        switch (mode)
                        {
                            case SelectionMode.SetTo:
                            case SelectionMode.Add:
                                // Select the row
                                dgvRow.Selected = true;
                                break;
                            case SelectionMode.Remove:
                                // Unselect the row
                                dgvRow.Selected = false;
                                break;
                            case SelectionMode.Toggle:
                                // Toggle the selection on the row
                                dgvRow.Selected = !dgvRow.Selected;
                                break;
                            default:
                                break;
                        }
                    }
                }

                // The handler is attached again and called once so the figure list matches the
                // final grid selection.
                this.dgvFigureTable.SelectionChanged += this.dgvFigureTable_SelectionChanged;
                this.dgvFigureTable_SelectionChanged(dgvFigureTable, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Finds the enabled menu item, in enabled menus, whose shortcut keys are the given keys.
        /// </summary>
        /// <param name="items">The menu items to search, with their drop down items.</param>
        /// <param name="keys">The pressed keys with their modifiers.</param>
        /// <returns>The menu item, or null if none is found.</returns>
        private ToolStripMenuItem _FindShortcutItem(ToolStripItemCollection items, Keys keys)
        {
            // Depth-first search through the menu: each enabled item is compared first, then its
            // drop-down items.
            foreach (ToolStripItem item in items) {
                ToolStripMenuItem tsmiItem = item as ToolStripMenuItem;
                // Disabled items are skipped along with everything beneath them, so shortcuts for
                // disabled menus never fire.
                if ((tsmiItem != null) && tsmiItem.Enabled) {
                    ToolStripMenuItem tsmiFound = (tsmiItem.ShortcutKeys == keys) ? tsmiItem : _FindShortcutItem(tsmiItem.DropDownItems, keys);
                    if (tsmiFound != null) {
                        return tsmiFound;
                    }
                }
            }
            // Null tells the key handler to leave the key alone.
            return null;
        }

        /// <summary>
        /// Method that servers as an event handler for the render figures.
        /// </summary>
        private void _DendrimerUpdated()
        {
            // Check to see if the dendrimer has something
            bool blnHasDendrimer = m_Dendrimer != null && m_Dendrimer.Figure != null;

            // Save, export, view and print commands need a model, so all of them follow its
            // presence.
            this.tsmiSave.Enabled = blnHasDendrimer;
            this.tsbSave.Enabled = blnHasDendrimer;
            this.tsmiSaveAs.Enabled = blnHasDendrimer;
            this.tsmiExport.Enabled = blnHasDendrimer;
            this.tsmiImage.Enabled = blnHasDendrimer;
            this.tsmiAnimatedImage.Enabled = blnHasDendrimer;
            this.tsmiView.Enabled = blnHasDendrimer;
            this.tsmiZoomIn.Enabled = blnHasDendrimer;
            this.tsmiZoomOut.Enabled = blnHasDendrimer;
            this.tsmiPrintPreview.Enabled = blnHasDendrimer;
            this.tsmiPrint.Enabled = blnHasDendrimer;
            this.tsbPrint.Enabled = blnHasDendrimer;

            // Check the dimension, two dimensions have locked rotation and generate sprites
            bool blnIsTwoDimensional = m_Dendrimer.Dimension == Dimension.TwoDimensional;

            // Remove rotation options for two dimensions
            this.m_CurrentCamera = (blnIsTwoDimensional) ? m_TwoDimensionalCamera : m_ThreeDimensionalCamera;
            // This second assignment overrides the one above, so the animated GIF export stays
            // disabled for two-dimensional models even when one exists.
            this.tsmiAnimatedImage.Enabled = !blnIsTwoDimensional;
            // Auto-rotate is forced off for two-dimensional models and keeps its state otherwise.
            this.chkAutoRotate.Checked = this.chkAutoRotate.Checked && !blnIsTwoDimensional;
            this.chkAutoRotate.Enabled = !blnIsTwoDimensional;

            // Setup the data table whether it's being destroyed or created
            _BindDataTableFromFigure();
            // Arms the one-time clearing of the grid selection on the next visit to the Customize
            // tab.
            m_blnFirstViewOfCustomizeTab = true;
        }

        private void _LoadDendrimer(string strFileName)
        {
            try {
                // m_Dendrimer is replaced only if reading succeeds, so any failure below keeps the
                // previous model on screen.
                m_Dendrimer = new Dendrimer(strFileName, m_device);
                _DendrimerUpdated();
                // The field is set directly, and the HasChanges setter on the next line refreshes
                // the title with the new name.
                m_strFileName = strFileName;
                this.HasChanges = false;
            } catch (IOException) {
                // I/O, format and XML errors are reported in a message box; any other exception
                // type passes up to the caller.
                MessageBox.Show(this, "Please ensure no other process has the file open.", "Unable To Load Dendrimer", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            } catch (FormatException e) {
                MessageBox.Show(this, string.Format("The format of the file is not in a recognizable format.{0}", (e.InnerException != null) ? string.Format("{0}{0}{1}", Environment.NewLine, e.InnerException.Message) : string.Empty), "Unable To Load Dendrimer", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            } catch (XmlException) {
                MessageBox.Show(this, "The Xml format of the file is not in a recognizable format.", "Unable To Load Dendrimer", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void _SaveDendrimer()
        {
            try {
                // With no figure the file is not written and the change flag keeps its value.
                if (m_Dendrimer.Figure != null) {
                    m_Dendrimer.Save(this.FileName);
                    this.HasChanges = false;
                }
            } catch (IOException) {
                // Only I/O errors are caught; the change flag stays set, so the user is still
                // warned before losing the model.
                MessageBox.Show(this, "Please ensure no other process has the file open.", "Unable To Save Dendrimer", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void _UpdateFormTitle()
        {
            // The title reads "AViD - v", then the executing assembly's version, then the file
            // name or the numbered "Untitled" name in brackets, such as "[Untitled1*]" for the
            // first model with changes, or "[tree.dmr]" once saved.
            this.Text = string.Format(AViD._TITLE_FORMAT_STRING, Assembly.GetExecutingAssembly().GetName().Version.ToString(), (this.FileName == null) ? string.Format("{0}{1}", AViD._UNTITLED_FILE_NAME, m_intDendrimerCount) : Path.GetFileName(this.FileName), (this.HasChanges) ? AViD._MODIFIED_FILE_STRING : string.Empty);
        }

        /// <summary>
        /// Asks the user if they want to continue losing changes without saving, 
        /// if there are any actual data changes and not just non-renderable changes.
        /// </summary>
        /// <returns>Returns whether the user wants to continue, and skip the save process </returns>
        private bool _ApproveDataLoss()
        {
            // No prompt appears when there are no changes; an unsaved new model asks as well.
            return (!this.HasChanges || MessageBox.Show("Do you want to abandon your changes?", "Unsaved Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
        }

        /// <summary>
        /// Sets the colors for the figures in check to start creation.
        /// </summary>
        /// <param name="collection">Collection of figures to look at</param>
        private void _SetColorForFigures(params DataGridViewRow[] collection)
        {
            // With no rows the colour dialog never appears; cancelling it changes nothing.
            if (collection.Length > 0 && this.colorDialog.ShowDialog(this) == DialogResult.OK) {
                DataColumn figureColumn = m_dtFigures.Columns[AViD.COLUMN_FIGURE];
                DataColumn colorColumn = m_dtFigures.Columns[AViD.COLUMN_COLOR];
                Color clrDiffuse = this.colorDialog.Color;
                // The diffuse colour is the chosen colour and the ambient colour is the builder's
                // shadow of it, matching how built figures are coloured.
                Color clrShadow = DendrimerBuilder.GetShadowColor(clrDiffuse);
                // One swatch bitmap is created for this call and placed in every updated row.
                Bitmap swatch = Utility.CreateColorSwatch(clrDiffuse);

                // Use the row object in the grid to assign the new material color to the figures
                Figure figure;
                Material material;
                foreach (DataGridViewRow row in collection) {
                    if (row.DataBoundItem is DataRowView drv) {
                        if (drv.Row is DataRow dr) {
                            if (dr[figureColumn] is Figure) {
                                // Change the color datasource so the grid will update
                                dr[colorColumn] = swatch;
                                figure = dr[figureColumn] as Figure;
                                // Material is a struct, so it is copied, changed and assigned back
                                // to take effect.
                                material = figure.Material;
                                material.Diffuse = clrDiffuse;
                                material.Ambient = clrShadow;
                                figure.Material = material;
                            }
                        }
                    }
                }
                // Set once after the loop; changed colours are part of the model, so leaving it
                // later prompts.
                HasChanges = true;
            }
        }

        /// <summary>
        /// Handles the rendering of the selection process.
        /// </summary>
        private void _DrawSelectionRectangle()
        {
            // Drawing goes straight onto the panel's window over the presented frame, so the
            // rectangle disappears once the next frame is presented.
            using (Graphics g = Graphics.FromHwnd(scControls.Panel2.Handle)) {
                // Manipulate the selection rectangle to the 
                // top left and bottom right coordinates
                Point pntTopLeft = m_pntMouseDown;
                // The moving corner is read from the current cursor position, converted to panel
                // coordinates.
                Point pntBottomRight = scControls.Panel2.PointToClient(Control.MousePosition);
                ConvertPointsToTopLeftBottomRight(pntTopLeft, pntBottomRight, out pntTopLeft, out pntBottomRight);
                // After ordering the corners the width and height are never negative, so dragging
                // up or left draws correctly.
                Rectangle rct = new Rectangle(pntTopLeft, new Size(pntBottomRight.X - pntTopLeft.X, pntBottomRight.Y - pntTopLeft.Y));

				// Draw a transparent rectangle over the dendrimer
				ControlPaint.DrawFocusRectangle(g, rct, m_Dendrimer.BackgroundColor, m_Dendrimer.BackgroundColor);
			}
		}

		#endregion

		#region Constants and Enumerations

		/// <summary>
		/// The number of milliseconds to wait to change the background color of selected figures.
		/// </summary>
		private const int MILLISECONDS_BETWEEN_SELECTED_FIGURE_CHANGE = 5;
        
        /// <summary>
        /// The maximum color index to color selected figures with.
        /// </summary>
        private const int MAXIMUM_COLOR_INDEX_FOR_SELECTED_FIGURES = 150;
        
        /// <summary>
        /// The minimum color index to color selected figures with.
        /// </summary>
        private const int MINIMUM_COLOR_INDEX_FOR_SELECTED_FIGURES = 0;
        
        /// <summary>
        /// The minimum size the options panel, panel one, can be changed to.
        /// </summary>
        private const int MINIMUM_PANEL_ONE_SIZE = 181;
        
        /// <summary>
        /// The minimim area to allow when selecting figures to consider it a square selection rather than a single point.
        /// </summary>
        private const int MINIMUM_SELECTION_AREA = 30;
        
        /// <summary>
        /// The name of the generation column
        /// </summary>
        private const string COLUMN_GENERATION = "Generation";
        
        /// <summary>
        /// The name of the type column.
        /// </summary>
        private const string COLUMN_TYPE = "Type";

        /// <summary>
        /// The name of the color column.
        /// </summary>
        private const string COLUMN_COLOR = "Color";
        
        /// <summary>
        /// The name of the figure column.
        /// </summary>
        private const string COLUMN_FIGURE = "Figure";
        
        /// <summary>
        /// The value to use as the file name when the dendrimer hasn't been saved yet.
        /// </summary>
        private const string _UNTITLED_FILE_NAME = "Untitled";
        
        /// <summary>
        /// The default format string to generate the title of the form with.
        /// </summary>
        private const string _TITLE_FORMAT_STRING = "AViD - v{0} - [{1}{2}]";
        
        /// <summary>
        /// The file extension string representing an unsaved file that differs from a saved dendrimer.
        /// </summary>
        private const string _MODIFIED_FILE_STRING = "*";
        
        /// <summary>
        /// The file extension of a dendrimer file.
        /// </summary>
        private const string _DENDRIMER_FILE_EXTENSION = ".dmr";
        
        /// <summary>
        /// The mask for turning on the alpha bits when coloring figures with a unique index color.
        /// </summary>
        private const int COLOR_ARGB_MASK = unchecked((int)0xFF000000);

        /// <summary>
        /// The enumeration of the modes for the left mouse button interaction.
        /// </summary>
        public enum MouseBehavior {
            /// <summary>
            /// The mouse behavior simulates a click and drag emulation to rotate the figures on screen.
            /// </summary>
            Rotate,
            /// <summary>
            /// The mouse behavior simulates a drag emulation to select figures on screen.
            /// </summary>
            Select,
        };

        /// <summary>
        /// The enumeration of the modes when a figure is selected.
        /// </summary>
        public enum SelectionMode {
            /// <summary>
            /// A figure is selected.
            /// </summary>
            SetTo,
            /// <summary>
            /// A figure is selected in addition to figures that are currently already selected.
            /// </summary>
            Add,
            /// <summary>
            /// A figure is deselected.
            /// </summary>
            Remove,
            /// <summary>
            /// A figure's selection state is toggled, if it was not selected, it is selected, 
            /// if it was selected, it is not selected.
            /// </summary>
            Toggle,
        };

        #endregion

        #region Variables
        #region UI Variables

        private System.Windows.Forms.Label lblStartingLength;
        private System.Windows.Forms.NumericUpDown numStartingLength;
        private System.Windows.Forms.CheckBox chkAutoRotate;
        private System.Windows.Forms.SaveFileDialog saveImageFileDialog;
        private System.Windows.Forms.GroupBox gpCoreType;
        private System.Windows.Forms.RadioButton rbLinear;
        private System.Windows.Forms.RadioButton rbTetrahedral;
        private System.Windows.Forms.RadioButton rbTrigonal;
        /// <summary>
        /// Its value is the generation limit passed to RenderToGeneration through MaxGenerations.
        /// </summary>
        private System.Windows.Forms.TrackBar tbShowGenerations;
        private System.Windows.Forms.GroupBox gbBranches;
        private System.Windows.Forms.Label lblShowGenerations;
        private System.Windows.Forms.Label lblMaxGenerations;
        private System.Windows.Forms.Label lblMinGenerations;
        private System.Windows.Forms.GroupBox gbRotation;
        private System.Windows.Forms.Label lblRotationSlow;
        private System.Windows.Forms.Label lblRotationY;
        private System.Windows.Forms.Label lblRotationX;
        private System.Windows.Forms.TrackBar tbYRotationFactor;
        private System.Windows.Forms.TrackBar tbXRotationFactor;
        private System.Windows.Forms.Label lblRotationFast;
        private MenuStrip menuStrip;
        private ToolStripMenuItem tsmiExport;
        private ToolStripMenuItem tsmiImage;
        private ToolStripMenuItem tsmiAnimatedImage;
        private TabControl tcControls;
        private TabPage tpBuild;
        private TabPage tpCustomize;
        private TabPage tpDisplay;
        private GroupBox gbMisc;
        private NumericUpDown numBranchCount;
        private Label lblNumberOfBranches;
        private TableLayoutPanel tlpBuildPanel;
        private Button btnBuild;
        /// <summary>
        /// Panel1 holds the tabs and collapse buttons; Panel2 is the device window and receives the
        /// scene's mouse events and context menu.
        /// </summary>
        private SplitContainer scControls;
        private Button btnCollapse;
        private TableLayoutPanel tlpSidePanelControls;
        private Button btnExpand;
        /// <summary>
        /// Bound to m_dtFigures' default view; its selected rows define the selected figures.
        /// </summary>
        private DataGridView dgvFigureTable;
        private Button btnSetColor;
        private ColorDialog colorDialog;
        private SaveFileDialog saveDendrimerFileDialog;
        private OpenFileDialog openDendrimerFileDialog;
        private ContextMenuStrip cmDendrimer;
        private ToolStripMenuItem tsmiSetColor;
        private ToolStripMenuItem tsmiHideBranch;
        private ToolStripSeparator tsmiSeparator;
        private ToolStripMenuItem tsmiRevealAllBranches;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiOpen;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem tsmiSave;
        private ToolStripMenuItem tsmiSaveAs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiSettings;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiExit;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem tsmiAbout;
        private ToolStripMenuItem tsmiView;
        private ToolStripMenuItem tsmiZoomIn;
        private ToolStripMenuItem tsmiZoomOut;
        private TableLayoutPanel tlpCustomizeTopControls;
        private Label lblGeneration;
        private Label lblType;
        private Label lblCustomizeInfo;
        private LinkLabel lnkUnSelectAll;
        private LinkLabel lnkSelectAll;
        private Label lblStartingInstructions;
        private ToolStripMenuItem tsmiNew;
        private GroupBox gbDimensions;
        private RadioButton rbThreeDimensional;
        private RadioButton rbTwoDimensional;
        private HelpProvider helpProvider;
        private ToolStripMenuItem tsmiContents;
        private ToolStripMenuItem tsmiIndex;
        private ToolStripMenuItem tsmiSearch;
        private ToolStripSeparator tsmiSeparator2;
        private TableLayoutPanel tlpLinkButtons;
        private GroupBox gbTableFilters;
        private ComboBox cbxGeneration;
        private ComboBox cbxType;
        private TableLayoutPanel tlpTopControls;
        private Button btnSetBackground;
        private ToolStrip tsTopStrip;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbPrint;
        private ToolStripSeparator tsSeperatorOne;
        private ToolStripButton tsbHelp;
        private ToolStripSeparator tsSeperatorTwo;
        private ToolStripButton tsbRotate;
        private ToolStripButton tsbSelect;
        private ToolStripMenuItem tsmiPrint;
        private ToolStripSeparator toolStripSeparator3;
        private PrintDialog printDialog;
        private PrintDocument printDocument;
        private ToolStripButton tsbShowSelected;
        private ToolStripButton tsbHideSelected;
        private ToolStripSeparator tsSeperatorThree;
        private ToolStripMenuItem tsmiPrintPreview;
        private PrintPreviewDialog printPreviewDialog;
        private DataGridViewTextBoxColumn dcGeneration;
        private DataGridViewTextBoxColumn dcType;
        private DataGridViewImageColumn dcColor;
        private TableLayoutPanel tlpCustomizeBottomControls;
        #endregion

        #region Class Variables
        /// <summary>
        /// Read by _ApproveDataLoss and shown as the asterisk in the title.
        /// </summary>
        private bool m_blnHasChanges;
        /// <summary>
        /// False while the form is minimized or hidden, which makes Render skip drawing.
        /// </summary>
        private bool m_blnVisible;
        /// <summary>
        /// Set when Present throws DeviceLostException and cleared only by a successful reset in
        /// _AttemptRecovery.
        /// </summary>
        private bool m_blnDeviceLost;
        /// <summary>
        /// True after each model change until the Customize tab is next opened.
        /// </summary>
        private bool m_blnFirstViewOfCustomizeTab;
        private bool m_blnShowSelectedFigures;

        /// <summary>
        /// Null for a model that has never been saved or loaded, which sends Save to Save As.
        /// </summary>
        private string m_strFileName;

        /// <summary>
        /// Numbers untitled models in the title; starts at 1 and rises with each New that clears a
        /// model.
        /// </summary>
        private int m_intDendrimerCount;

        /// <summary>
        /// Null until InitializeGraphics runs; Render returns early while it is null.
        /// </summary>
        private Microsoft.DirectX.Direct3D.Device m_device;
        /// <summary>
        /// Holds the back-buffer, depth, multisample and interval settings used both when creating
        /// and when resetting the device.
        /// </summary>
        private Microsoft.DirectX.Direct3D.PresentParameters m_presentParams;
        private Microsoft.DirectX.Direct3D.DeviceType m_deviceType;
        private Microsoft.DirectX.Direct3D.CreateFlags m_vertexProcessingFlag;

        private DeviceInfo m_deviceInfo;

        /// <summary>
        /// Rebuilt for each model change; each row keeps the figure itself so grid rows lead back
        /// to figures.
        /// </summary>
        private DataTable m_dtFigures;
        /// <summary>
        /// The figure under the last right click, or null; the context menu commands act on it.
        /// </summary>
        private Figure m_SelectedFigureForContextMenu;
        private MouseBehavior m_LeftMouseBehavior;
        /// <summary>
        /// Null until the first auto-rotate frame, which starts the clock without rotating.
        /// </summary>
        private DateTime? m_dtmLastRotateTime;
        /// <summary>
        /// Refers to one of the two cameras below, chosen by the model's dimension in
        /// _DendrimerUpdated.
        /// </summary>
        private Camera m_CurrentCamera;
        private Camera m_TwoDimensionalCamera;
        private Camera m_ThreeDimensionalCamera;
        /// <summary>
        /// Fixed corner of the selection rectangle, set on left button down and cleared on release.
        /// </summary>
        private Point m_pntMouseDown;
        /// <summary>
        /// Updated each rendered frame during a rotate drag so each frame turns only by the new
        /// movement.
        /// </summary>
        private Point m_pntPointOfLastDrag;
        /// <summary>
        /// True from left button down to release while auto-rotate is off; drives drag rotation and
        /// the selection rectangle.
        /// </summary>
        private bool m_blnDragging;
        private Dendrimer m_Dendrimer;
        /// <summary>
        /// Filled only from the grid's selected rows; these figures pulse while ShowSelectedFigures
        /// is on.
        /// </summary>
        private List<Figure> m_lstSelectedFigures;
        private DateTime m_dtmLastChangeOfSelectedFigures;
        /// <summary>
        /// Current gray level of the pulse, kept between 0 and 150.
        /// </summary>
        private int m_intSelectedFigureColorIndex;
        /// <summary>
        /// Direction of the pulse, true while the gray level is rising.
        /// </summary>
        private bool m_blnIncreaseSelectedFigureColor;
        private Color[] m_clrGenerationColors;
        /// <summary>
        /// The splitter distance saved when the side panel collapses, restored when it expands.
        /// </summary>
        private int m_intPanelOneSize;
        #endregion

		#endregion
	}
}
