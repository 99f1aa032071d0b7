namespace CalbeVik
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItemPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItemRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemD4A = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemWriteD4A = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemReadD4A = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemEditD4AOnline = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSetupWizard = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemHistoryViewer = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemWireSchematic = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemSetSerialNumber = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemConvertVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemCompareFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemCommissioning = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelCsv = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelUnits = new System.Windows.Forms.ToolStripStatusLabel();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeViewGroups = new System.Windows.Forms.TreeView();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.labelItemSearch = new System.Windows.Forms.Label();
			this.panelCenter = new System.Windows.Forms.Panel();
			this.ItemsGridView = new System.Windows.Forms.DataGridView();
			this.buttonClearSearch = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.D4APrintPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.D4APrintDocument = new System.Drawing.Printing.PrintDocument();
			this.D4APrintDialog = new System.Windows.Forms.PrintDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ItemsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.ToolStripMenuItemD4A,
            this.ToolStripMenuItemTools,
            this.ToolStripMenuItemCommissioning});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(907, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.MenuDeactivate += new System.EventHandler(this.menuStrip1_MenuDeactivate);
			// 
			// toolStripMenuItemFile
			// 
			this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemNew,
            this.ToolStripMenuItemOpen,
            this.ToolStripMenuItemSave,
            this.ToolStripMenuItemSaveAs,
            this.toolStripSeparator1,
            this.ToolStripMenuItemPrintPreview,
            this.ToolStripMenuItemPrint,
            this.toolStripSeparator3,
            this.ToolStripMenuItemProperties,
            this.toolStripSeparator2,
            this.ToolStripMenuItemRecentFiles,
            this.toolStripSeparator4,
            this.ToolStripMenuItemExit});
			this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
			this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
			this.toolStripMenuItemFile.Text = "&File";
			this.toolStripMenuItemFile.ToolTipText = "File Menu";
			// 
			// ToolStripMenuItemNew
			// 
			this.ToolStripMenuItemNew.Name = "ToolStripMenuItemNew";
			this.ToolStripMenuItemNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.ToolStripMenuItemNew.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemNew.Text = "&New";
			this.ToolStripMenuItemNew.ToolTipText = "Start new edit session";
			this.ToolStripMenuItemNew.Click += new System.EventHandler(this.ToolStripMenuItemNew_Click);
			// 
			// ToolStripMenuItemOpen
			// 
			this.ToolStripMenuItemOpen.Name = "ToolStripMenuItemOpen";
			this.ToolStripMenuItemOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.ToolStripMenuItemOpen.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemOpen.Text = "&Open...";
			this.ToolStripMenuItemOpen.ToolTipText = "Open CSV File";
			this.ToolStripMenuItemOpen.Click += new System.EventHandler(this.ToolStripMenuItemOpen_Click);
			// 
			// ToolStripMenuItemSave
			// 
			this.ToolStripMenuItemSave.Enabled = false;
			this.ToolStripMenuItemSave.Name = "ToolStripMenuItemSave";
			this.ToolStripMenuItemSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.ToolStripMenuItemSave.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemSave.Text = "&Save ";
			this.ToolStripMenuItemSave.ToolTipText = "Save CSV File";
			this.ToolStripMenuItemSave.Click += new System.EventHandler(this.ToolStripMenuItemSave_Click);
			// 
			// ToolStripMenuItemSaveAs
			// 
			this.ToolStripMenuItemSaveAs.Enabled = false;
			this.ToolStripMenuItemSaveAs.Name = "ToolStripMenuItemSaveAs";
			this.ToolStripMenuItemSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
			this.ToolStripMenuItemSaveAs.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemSaveAs.Text = "Save &As...";
			this.ToolStripMenuItemSaveAs.ToolTipText = "Name and save CSV File";
			this.ToolStripMenuItemSaveAs.Click += new System.EventHandler(this.ToolStripMenuItemSaveAs_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(192, 6);
			// 
			// ToolStripMenuItemPrintPreview
			// 
			this.ToolStripMenuItemPrintPreview.Enabled = false;
			this.ToolStripMenuItemPrintPreview.Name = "ToolStripMenuItemPrintPreview";
			this.ToolStripMenuItemPrintPreview.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemPrintPreview.Text = "Print Pre&view...";
			this.ToolStripMenuItemPrintPreview.Click += new System.EventHandler(this.ToolStripMenuItemPrintPreview_Click);
			// 
			// ToolStripMenuItemPrint
			// 
			this.ToolStripMenuItemPrint.Enabled = false;
			this.ToolStripMenuItemPrint.Name = "ToolStripMenuItemPrint";
			this.ToolStripMenuItemPrint.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemPrint.Text = "&Print...";
			this.ToolStripMenuItemPrint.Click += new System.EventHandler(this.ToolStripMenuItemPrint_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(192, 6);
			// 
			// ToolStripMenuItemProperties
			// 
			this.ToolStripMenuItemProperties.Enabled = false;
			this.ToolStripMenuItemProperties.Name = "ToolStripMenuItemProperties";
			this.ToolStripMenuItemProperties.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemProperties.Text = "D4A Info...";
			this.ToolStripMenuItemProperties.Click += new System.EventHandler(this.ToolStripMenuItemProperties_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(192, 6);
			// 
			// ToolStripMenuItemRecentFiles
			// 
			this.ToolStripMenuItemRecentFiles.Enabled = false;
			this.ToolStripMenuItemRecentFiles.Name = "ToolStripMenuItemRecentFiles";
			this.ToolStripMenuItemRecentFiles.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemRecentFiles.Text = "Recent Files";
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
			// 
			// ToolStripMenuItemExit
			// 
			this.ToolStripMenuItemExit.Name = "ToolStripMenuItemExit";
			this.ToolStripMenuItemExit.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemExit.Text = "Exit";
			this.ToolStripMenuItemExit.ToolTipText = "Exit application";
			this.ToolStripMenuItemExit.Click += new System.EventHandler(this.ToolStripMenuItemExit_Click);
			// 
			// ToolStripMenuItemD4A
			// 
			this.ToolStripMenuItemD4A.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemWriteD4A,
            this.ToolStripMenuItemReadD4A,
            this.ToolStripMenuItemEditD4AOnline});
			this.ToolStripMenuItemD4A.Name = "ToolStripMenuItemD4A";
			this.ToolStripMenuItemD4A.Size = new System.Drawing.Size(41, 20);
			this.ToolStripMenuItemD4A.Text = "&D4A";
			this.ToolStripMenuItemD4A.ToolTipText = "D4A Menu";
			// 
			// ToolStripMenuItemWriteD4A
			// 
			this.ToolStripMenuItemWriteD4A.Enabled = false;
			this.ToolStripMenuItemWriteD4A.Name = "ToolStripMenuItemWriteD4A";
			this.ToolStripMenuItemWriteD4A.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.ToolStripMenuItemWriteD4A.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemWriteD4A.Text = "&Write to D4A";
			this.ToolStripMenuItemWriteD4A.ToolTipText = "Write Items to D4A";
			this.ToolStripMenuItemWriteD4A.Click += new System.EventHandler(this.ToolStripMenuItemWriteD4A_Click);
			// 
			// ToolStripMenuItemReadD4A
			// 
			this.ToolStripMenuItemReadD4A.Name = "ToolStripMenuItemReadD4A";
			this.ToolStripMenuItemReadD4A.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.ToolStripMenuItemReadD4A.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemReadD4A.Text = "&Read from D4A";
			this.ToolStripMenuItemReadD4A.ToolTipText = "Read Items from D4A";
			this.ToolStripMenuItemReadD4A.Click += new System.EventHandler(this.ToolStripMenuItemReadD4A_Click);
			// 
			// ToolStripMenuItemEditD4AOnline
			// 
			this.ToolStripMenuItemEditD4AOnline.Name = "ToolStripMenuItemEditD4AOnline";
			this.ToolStripMenuItemEditD4AOnline.Size = new System.Drawing.Size(195, 22);
			this.ToolStripMenuItemEditD4AOnline.Text = "Edit D4A &Online";
			this.ToolStripMenuItemEditD4AOnline.Click += new System.EventHandler(this.ToolStripMenuItemEditD4AOnline_Click);
			// 
			// ToolStripMenuItemTools
			// 
			this.ToolStripMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemSetupWizard,
            this.ToolStripMenuItemHistoryViewer,
            this.ToolStripMenuItemWireSchematic,
            this.ToolStripMenuItemSetSerialNumber,
            this.ToolStripMenuItemConvertVersion,
            this.ToolStripMenuItemCompareFiles});
			this.ToolStripMenuItemTools.Name = "ToolStripMenuItemTools";
			this.ToolStripMenuItemTools.Size = new System.Drawing.Size(48, 20);
			this.ToolStripMenuItemTools.Text = "&Tools";
			// 
			// ToolStripMenuItemSetupWizard
			// 
			this.ToolStripMenuItemSetupWizard.Name = "ToolStripMenuItemSetupWizard";
			this.ToolStripMenuItemSetupWizard.Size = new System.Drawing.Size(177, 22);
			this.ToolStripMenuItemSetupWizard.Text = "&Setup Wizard";
			this.ToolStripMenuItemSetupWizard.Click += new System.EventHandler(this.ToolStripMenuItemSetupWizard_Click);
			// 
			// ToolStripMenuItemHistoryViewer
			// 
			this.ToolStripMenuItemHistoryViewer.Name = "ToolStripMenuItemHistoryViewer";
			this.ToolStripMenuItemHistoryViewer.Size = new System.Drawing.Size(177, 22);
			this.ToolStripMenuItemHistoryViewer.Text = "&History";
			this.ToolStripMenuItemHistoryViewer.Click += new System.EventHandler(this.ToolStripMenuItemHistoryViewer_Click);
			// 
			// ToolStripMenuItemWireSchematic
			// 
			this.ToolStripMenuItemWireSchematic.Name = "ToolStripMenuItemWireSchematic";
			this.ToolStripMenuItemWireSchematic.Size = new System.Drawing.Size(177, 22);
			this.ToolStripMenuItemWireSchematic.Text = "Wire Schematic";
			this.ToolStripMenuItemWireSchematic.Click += new System.EventHandler(this.ToolStripMenuItemWireSchematic_Click);
			// 
			// ToolStripMenuItemSetSerialNumber
			// 
			this.ToolStripMenuItemSetSerialNumber.Enabled = false;
			this.ToolStripMenuItemSetSerialNumber.Name = "ToolStripMenuItemSetSerialNumber";
			this.ToolStripMenuItemSetSerialNumber.Size = new System.Drawing.Size(177, 22);
			this.ToolStripMenuItemSetSerialNumber.Text = "Set Serial &Number...";
			this.ToolStripMenuItemSetSerialNumber.Click += new System.EventHandler(this.ToolStripMenuItemSetSerialNumber_Click);
			// 
			// ToolStripMenuItemConvertVersion
			// 
			this.ToolStripMenuItemConvertVersion.Enabled = false;
			this.ToolStripMenuItemConvertVersion.Name = "ToolStripMenuItemConvertVersion";
			this.ToolStripMenuItemConvertVersion.Size = new System.Drawing.Size(177, 22);
			this.ToolStripMenuItemConvertVersion.Text = "Convert &Version...";
			this.ToolStripMenuItemConvertVersion.Click += new System.EventHandler(this.ToolStripMenuItemConvertVersion_Click);
			// 
			// ToolStripMenuItemCompareFiles
			// 
			this.ToolStripMenuItemCompareFiles.Enabled = false;
			this.ToolStripMenuItemCompareFiles.Name = "ToolStripMenuItemCompareFiles";
			this.ToolStripMenuItemCompareFiles.Size = new System.Drawing.Size(177, 22);
			this.ToolStripMenuItemCompareFiles.Text = "Co&mpare...";
			this.ToolStripMenuItemCompareFiles.Click += new System.EventHandler(this.ToolStripMenuItemCompareFiles_Click);
			// 
			// ToolStripMenuItemCommissioning
			// 
			this.ToolStripMenuItemCommissioning.Enabled = false;
			this.ToolStripMenuItemCommissioning.Name = "ToolStripMenuItemCommissioning";
			this.ToolStripMenuItemCommissioning.Size = new System.Drawing.Size(137, 20);
			this.ToolStripMenuItemCommissioning.Text = "&Commissioning Mode";
			this.ToolStripMenuItemCommissioning.ToolTipText = "Commissioning Mode Menu";
			this.ToolStripMenuItemCommissioning.Visible = false;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelCsv,
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelStatus,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabelUnits});
			this.statusStrip1.Location = new System.Drawing.Point(0, 540);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(907, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabelCsv
			// 
			this.toolStripStatusLabelCsv.Name = "toolStripStatusLabelCsv";
			this.toolStripStatusLabelCsv.Size = new System.Drawing.Size(56, 17);
			this.toolStripStatusLabelCsv.Text = "D4A File: ";
			this.toolStripStatusLabelCsv.ToolTipText = "Currently loaded CSV Item file";
			// 
			// toolStripStatusLabelVersion
			// 
			this.toolStripStatusLabelVersion.Margin = new System.Windows.Forms.Padding(30, 3, 0, 2);
			this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
			this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(74, 17);
			this.toolStripStatusLabelVersion.Text = "D4A Version:";
			this.toolStripStatusLabelVersion.ToolTipText = "Current D4A Parameter Version";
			// 
			// toolStripStatusLabelStatus
			// 
			this.toolStripStatusLabelStatus.Margin = new System.Windows.Forms.Padding(30, 3, 0, 2);
			this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
			this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(44, 17);
			this.toolStripStatusLabelStatus.Text = "  status";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(30, 3, 0, 2);
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(43, 17);
			this.toolStripStatusLabel1.Text = "Units : ";
			// 
			// toolStripStatusLabelUnits
			// 
			this.toolStripStatusLabelUnits.Name = "toolStripStatusLabelUnits";
			this.toolStripStatusLabelUnits.Size = new System.Drawing.Size(0, 17);
			// 
			// panelLeft
			// 
			this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.panelLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLeft.Controls.Add(this.treeViewGroups);
			this.panelLeft.Location = new System.Drawing.Point(6, 28);
			this.panelLeft.MinimumSize = new System.Drawing.Size(100, 200);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(250, 509);
			this.panelLeft.TabIndex = 2;
			// 
			// treeViewGroups
			// 
			this.treeViewGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewGroups.HideSelection = false;
			this.treeViewGroups.Location = new System.Drawing.Point(6, 5);
			this.treeViewGroups.Name = "treeViewGroups";
			this.treeViewGroups.Size = new System.Drawing.Size(239, 494);
			this.treeViewGroups.TabIndex = 1;
			this.treeViewGroups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewGroups_AfterSelect);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxSearch.Enabled = false;
			this.textBoxSearch.Location = new System.Drawing.Point(73, 9);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(484, 20);
			this.textBoxSearch.TabIndex = 4;
			this.toolTip1.SetToolTip(this.textBoxSearch, "Type desired Item to find");
			this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
			// 
			// labelItemSearch
			// 
			this.labelItemSearch.AutoSize = true;
			this.labelItemSearch.Location = new System.Drawing.Point(3, 11);
			this.labelItemSearch.Name = "labelItemSearch";
			this.labelItemSearch.Size = new System.Drawing.Size(64, 13);
			this.labelItemSearch.TabIndex = 3;
			this.labelItemSearch.Text = "Item &Search";
			// 
			// panelCenter
			// 
			this.panelCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCenter.Controls.Add(this.ItemsGridView);
			this.panelCenter.Controls.Add(this.buttonClearSearch);
			this.panelCenter.Controls.Add(this.textBoxSearch);
			this.panelCenter.Controls.Add(this.labelItemSearch);
			this.panelCenter.Location = new System.Drawing.Point(262, 28);
			this.panelCenter.MinimumSize = new System.Drawing.Size(300, 200);
			this.panelCenter.Name = "panelCenter";
			this.panelCenter.Size = new System.Drawing.Size(645, 285);
			this.panelCenter.TabIndex = 4;
			// 
			// ItemsGridView
			// 
			this.ItemsGridView.AllowUserToAddRows = false;
			this.ItemsGridView.AllowUserToDeleteRows = false;
			this.ItemsGridView.AllowUserToResizeRows = false;
			this.ItemsGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ItemsGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ItemsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.ItemsGridView.Enabled = false;
			this.ItemsGridView.GridColor = System.Drawing.SystemColors.Control;
			this.ItemsGridView.Location = new System.Drawing.Point(6, 35);
			this.ItemsGridView.MultiSelect = false;
			this.ItemsGridView.Name = "ItemsGridView";
			this.ItemsGridView.RowHeadersVisible = false;
			this.ItemsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.ItemsGridView.Size = new System.Drawing.Size(626, 245);
			this.ItemsGridView.TabIndex = 6;
			// 
			// buttonClearSearch
			// 
			this.buttonClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClearSearch.Location = new System.Drawing.Point(563, 5);
			this.buttonClearSearch.Name = "buttonClearSearch";
			this.buttonClearSearch.Size = new System.Drawing.Size(69, 24);
			this.buttonClearSearch.TabIndex = 5;
			this.buttonClearSearch.Text = "&Clear";
			this.buttonClearSearch.UseVisualStyleBackColor = true;
			this.buttonClearSearch.Click += new System.EventHandler(this.buttonClearSearch_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(795, 332);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "Stick Chart Editor";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			// 
			// D4APrintPreviewDialog
			// 
			this.D4APrintPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.D4APrintPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.D4APrintPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.D4APrintPreviewDialog.Enabled = true;
			this.D4APrintPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("D4APrintPreviewDialog.Icon")));
			this.D4APrintPreviewDialog.Name = "D4APrintPreviewDialog";
			this.D4APrintPreviewDialog.Visible = false;
			// 
			// D4APrintDocument
			// 
			this.D4APrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.D4APrintDocument_PrintPage);
			// 
			// D4APrintDialog
			// 
			this.D4APrintDialog.UseEXDialog = true;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(382, 332);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "Tank A";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(626, 396);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "Calculated Full Volume :";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(773, 396);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(13, 13);
			this.label3.TabIndex = 12;
			this.label3.Text = "0";
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(795, 505);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(100, 23);
			this.button2.TabIndex = 16;
			this.button2.Text = "Change Units";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Location = new System.Drawing.Point(269, 348);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(351, 136);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(907, 562);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.panelCenter);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(770, 400);
			this.Name = "MainForm";
			this.Text = "D4A Edit";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panelLeft.ResumeLayout(false);
			this.panelCenter.ResumeLayout(false);
			this.panelCenter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ItemsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Label labelItemSearch;
		private System.Windows.Forms.TreeView treeViewGroups;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCsv;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNew;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOpen;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSave;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSaveAs;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExit;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemD4A;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWriteD4A;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReadD4A;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemEditD4AOnline;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCommissioning;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
		private System.Windows.Forms.Button buttonClearSearch;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemTools;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWireSchematic;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemConvertVersion;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetSerialNumber;
		private System.Windows.Forms.DataGridView ItemsGridView;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHistoryViewer;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPrintPreview;
		private System.Windows.Forms.PrintPreviewDialog D4APrintPreviewDialog;
		private System.Drawing.Printing.PrintDocument D4APrintDocument;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPrint;
		private System.Windows.Forms.PrintDialog D4APrintDialog;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCompareFiles;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemProperties;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetupWizard;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRecentFiles;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelUnits;
	}
}
