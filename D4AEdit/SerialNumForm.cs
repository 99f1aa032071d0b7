/*
 * Factory dialog for the serial number of the connected D4A. On load it reads the current serial
 * number and the firmware revision and proposes a number made from the current date and time. Set
 * writes the number entered, reads it back into the current-number box and refreshes the values of
 * the main window's grid from the device, the serial item's row among them. Errors are shown in the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeVik
{
    public class SerialNumForm : Form
    {
        /// <summary>
        /// The device connection and the grid come from the caller; the grid is refreshed from this
        /// source after each successful write.
        /// </summary>
        private D4AItemSource Source;
        private DataGridView Grid;

        private Label label1;
        private Label label2;
        private Label LabelFirmware;
        private Label LabelStatus;
        private TextBox TextBoxCurrent;
        private TextBox TextBoxNew;
        private Button ButtonSet;
        private Button ButtonClose;

        public SerialNumForm(D4AItemSource source, DataGridView grid)
        {
            InitializeComponent();
            Source = source;
            Grid = grid;
        }

        private void SerialNumForm_Load(object sender, EventArgs e)
        {
            try
            {
                // All three reads share one try, so the first failure skips the rest and disables
                // Set; a form that could not read the device cannot write to it.
                TextBoxCurrent.Text = D4AOp.GetSerialNumber(Source);
                LabelFirmware.Text = "Firmware " + D4AOp.getRevisionnumber(Source).ToString("0.00");
                // The proposed number depends on the definition's Version as well as on the
                // current time.
                TextBoxNew.Text = D4AOp.SerialNumberForDate(DateTime.Now, Source.ItemDef.Version);
            }
            catch (Exception x)
            {
                LabelStatus.Text = "Could not read the serial number: " + x.Message;
                ButtonSet.Enabled = false;
            }
        }

        private void ButtonSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The text goes out as typed; the box itself upper-cases it and caps it at 8
                // characters.
                D4AOp.SetSerialNumber(Source, TextBoxNew.Text);
                // The current-number box is reloaded from the device, so it shows what was stored
                // rather than what was typed; if the write throws, neither this read nor the grid
                // refresh runs.
                TextBoxCurrent.Text = D4AOp.GetSerialNumber(Source);
                D4ACatalogs.RefreshItemValues(Source, Grid);
                LabelStatus.Text = "Serial number written.";
            }
            catch (Exception x)
            {
                // Set stays enabled after a failed write, so the user can correct the number and
                // try again.
                LabelStatus.Text = "Could not set the serial number: " + x.Message;
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.LabelFirmware = new Label();
            this.LabelStatus = new Label();
            this.TextBoxCurrent = new TextBox();
            this.TextBoxNew = new TextBox();
            this.ButtonSet = new Button();
            this.ButtonClose = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Current serial number:";
            //
            // TextBoxCurrent
            //
            this.TextBoxCurrent.Location = new Point(140, 12);
            this.TextBoxCurrent.Name = "TextBoxCurrent";
            this.TextBoxCurrent.ReadOnly = true;
            this.TextBoxCurrent.Size = new Size(100, 20);
            this.TextBoxCurrent.TabStop = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "New serial number:";
            //
            // TextBoxNew
            //
            this.TextBoxNew.CharacterCasing = CharacterCasing.Upper;
            this.TextBoxNew.Location = new Point(140, 38);
            this.TextBoxNew.MaxLength = 8;
            this.TextBoxNew.Name = "TextBoxNew";
            this.TextBoxNew.Size = new Size(100, 20);
            this.TextBoxNew.TabIndex = 0;
            //
            // LabelFirmware
            //
            this.LabelFirmware.AutoSize = true;
            this.LabelFirmware.Location = new Point(12, 67);
            this.LabelFirmware.Name = "LabelFirmware";
            //
            // LabelStatus
            //
            this.LabelStatus.Location = new Point(12, 87);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new Size(310, 42);
            //
            // ButtonSet
            //
            this.ButtonSet.Location = new Point(166, 135);
            this.ButtonSet.Name = "ButtonSet";
            this.ButtonSet.Size = new Size(75, 23);
            this.ButtonSet.TabIndex = 1;
            this.ButtonSet.Text = "&Set";
            this.ButtonSet.Click += new EventHandler(this.ButtonSet_Click);
            //
            // ButtonClose
            //
            this.ButtonClose.DialogResult = DialogResult.Cancel;
            this.ButtonClose.Location = new Point(247, 135);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new Size(75, 23);
            this.ButtonClose.TabIndex = 2;
            this.ButtonClose.Text = "Close";
            //
            // SerialNumForm
            //
            this.AcceptButton = this.ButtonSet;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonClose;
            this.ClientSize = new Size(334, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TextBoxCurrent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TextBoxNew);
            this.Controls.Add(this.LabelFirmware);
            this.Controls.Add(this.LabelStatus);
            this.Controls.Add(this.ButtonSet);
            this.Controls.Add(this.ButtonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Set Serial Number";
            this.Load += new EventHandler(this.SerialNumForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
