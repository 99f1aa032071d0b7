/*
 * Chooses the sections a print or print preview includes: file information, parameters, history
 * and the wiring schematic. The constructor takes the current choices; the properties give the
 * new ones after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeVik
{
    /// <summary>
    /// The four properties read the check boxes directly, so they report whatever the boxes show,
    /// whichever button closed the dialog; a caller that wants only accepted choices must check the
    /// DialogResult.
    /// </summary>
    public class PrintSelectorForm : Form
    {
        private CheckBox checkBoxMetadata;
        private CheckBox checkBoxParams;
        private CheckBox checkBoxHistory;
        private CheckBox checkBoxWireSchem;
        private Button buttonOK;
        private Button buttonCancel;

        public PrintSelectorForm(bool metadata, bool parameters, bool history, bool wireSchem)
        {
            // InitializeComponent must run first, because it creates the check boxes; setting
            // Checked before it would hit null fields and throw.
            InitializeComponent();
            checkBoxMetadata.Checked = metadata;
            checkBoxParams.Checked = parameters;
            checkBoxHistory.Checked = history;
            checkBoxWireSchem.Checked = wireSchem;
        }

        public bool Metadata
        {
            get { return checkBoxMetadata.Checked; }
        }

        public bool Params
        {
            get { return checkBoxParams.Checked; }
        }

        public bool History
        {
            get { return checkBoxHistory.Checked; }
        }

        public bool WireSchem
        {
            get { return checkBoxWireSchem.Checked; }
        }

        /// <summary>
        /// OK and Cancel set DialogResult and are the form's Accept and Cancel buttons, so Enter
        /// and Escape also close the dialog with those results.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxMetadata = new CheckBox();
            this.checkBoxParams = new CheckBox();
            this.checkBoxHistory = new CheckBox();
            this.checkBoxWireSchem = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // checkBoxMetadata
            //
            this.checkBoxMetadata.AutoSize = true;
            this.checkBoxMetadata.Location = new Point(12, 12);
            this.checkBoxMetadata.Name = "checkBoxMetadata";
            this.checkBoxMetadata.TabIndex = 0;
            this.checkBoxMetadata.Text = "File information";
            this.checkBoxMetadata.UseVisualStyleBackColor = true;
            //
            // checkBoxParams
            //
            this.checkBoxParams.AutoSize = true;
            this.checkBoxParams.Location = new Point(12, 35);
            this.checkBoxParams.Name = "checkBoxParams";
            this.checkBoxParams.TabIndex = 1;
            this.checkBoxParams.Text = "Parameters";
            this.checkBoxParams.UseVisualStyleBackColor = true;
            //
            // checkBoxHistory
            //
            this.checkBoxHistory.AutoSize = true;
            this.checkBoxHistory.Location = new Point(12, 58);
            this.checkBoxHistory.Name = "checkBoxHistory";
            this.checkBoxHistory.TabIndex = 2;
            this.checkBoxHistory.Text = "History";
            this.checkBoxHistory.UseVisualStyleBackColor = true;
            //
            // checkBoxWireSchem
            //
            this.checkBoxWireSchem.AutoSize = true;
            this.checkBoxWireSchem.Location = new Point(12, 81);
            this.checkBoxWireSchem.Name = "checkBoxWireSchem";
            this.checkBoxWireSchem.TabIndex = 3;
            this.checkBoxWireSchem.Text = "Wiring schematic";
            this.checkBoxWireSchem.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(12, 110);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(93, 110);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // PrintSelectorForm
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(180, 145);
            this.Controls.Add(this.checkBoxMetadata);
            this.Controls.Add(this.checkBoxParams);
            this.Controls.Add(this.checkBoxHistory);
            this.Controls.Add(this.checkBoxWireSchem);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintSelectorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Print";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
