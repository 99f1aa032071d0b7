namespace CalbeVik
{
    partial class StickChartViewerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageA = new System.Windows.Forms.TabPage();
            this.gridTankA = new System.Windows.Forms.DataGridView();
            this.labelTankA = new System.Windows.Forms.Label();
            this.tabPageB = new System.Windows.Forms.TabPage();
            this.gridTankB = new System.Windows.Forms.DataGridView();
            this.labelTankB = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTankA)).BeginInit();
            this.tabPageB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTankB)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageA);
            this.tabControl1.Controls.Add(this.tabPageB);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(396, 507);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageA
            // 
            this.tabPageA.Controls.Add(this.gridTankA);
            this.tabPageA.Controls.Add(this.labelTankA);
            this.tabPageA.Name = "tabPageA";
            this.tabPageA.Text = "Tank A";
            this.tabPageA.UseVisualStyleBackColor = true;
            // 
            // gridTankA
            // 
            this.InitializeGrid(this.gridTankA, "gridTankA");
            // 
            // labelTankA
            // 
            this.labelTankA.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTankA.Name = "labelTankA";
            this.labelTankA.Size = new System.Drawing.Size(388, 40);
            this.labelTankA.TabIndex = 0;
            // 
            // tabPageB
            // 
            this.tabPageB.Controls.Add(this.gridTankB);
            this.tabPageB.Controls.Add(this.labelTankB);
            this.tabPageB.Name = "tabPageB";
            this.tabPageB.Text = "Tank B";
            this.tabPageB.UseVisualStyleBackColor = true;
            // 
            // gridTankB
            // 
            this.InitializeGrid(this.gridTankB, "gridTankB");
            // 
            // labelTankB
            // 
            this.labelTankB.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTankB.Name = "labelTankB";
            this.labelTankB.Size = new System.Drawing.Size(388, 40);
            this.labelTankB.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(252, 525);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(333, 525);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // StickChartViewerForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(420, 560);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl1);
            this.Name = "StickChartViewerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stick Chart Editor";
            this.tabControl1.ResumeLayout(false);
            this.tabPageA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTankA)).EndInit();
            this.tabPageB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTankB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Both tank grids: "#" and "Depth" read-only, "Volume" editable, filling the page below the label.
        /// </summary>
        private void InitializeGrid(System.Windows.Forms.DataGridView grid, string name)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = System.Drawing.SystemColors.Window;
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.Add("Point", "#");
            grid.Columns.Add("Depth", "Depth");
            grid.Columns.Add("Volume", "Volume");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].ReadOnly = true;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.Name = name;
            grid.RowHeadersVisible = false;
            grid.TabIndex = 1;
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageA;
        private System.Windows.Forms.TabPage tabPageB;
        private System.Windows.Forms.DataGridView gridTankA;
        private System.Windows.Forms.DataGridView gridTankB;
        private System.Windows.Forms.Label labelTankA;
        private System.Windows.Forms.Label labelTankB;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
