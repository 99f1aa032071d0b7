namespace CalbeVik
{
    partial class WiringSchematicForm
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
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.wireDrawing1 = new CalbeVik.WireDrawing();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.wireDrawing2 = new CalbeVik.WireDrawing();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(856, 666);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.wireDrawing1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Tag = "0";
            this.tabPage1.Text = "Page 1 - Inputs 1-6";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // wireDrawing1
            // 
            this.wireDrawing1.Location = new System.Drawing.Point(0, 0);
            this.wireDrawing1.Name = "wireDrawing1";
            this.wireDrawing1.Size = new System.Drawing.Size(825, 1034);
            this.wireDrawing1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.wireDrawing2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Tag = "1";
            this.tabPage2.Text = "Page 2 - Inputs 7-10 / Outputs";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // wireDrawing2
            // 
            this.wireDrawing2.Location = new System.Drawing.Point(0, 0);
            this.wireDrawing2.Name = "wireDrawing2";
            this.wireDrawing2.Size = new System.Drawing.Size(825, 1034);
            this.wireDrawing2.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(793, 685);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // WiringSchematicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(880, 720);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.tabControl1);
            this.Name = "WiringSchematicForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wire Schematic";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private WireDrawing wireDrawing1;
        private WireDrawing wireDrawing2;
        private System.Windows.Forms.Button buttonClose;
    }
}
