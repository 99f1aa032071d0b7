/*
 * Modeless window that shows report lines (comparison or conversion results) read-only; Text is
 * the title. The caller shows it with Show() and keeps no reference, so Close closes and disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeVik
{
    /// <summary>
    /// Shows the lines in a read-only monospaced text box with no wrapping and both scroll bars,
    /// anchored so it grows with the window.
    /// </summary>
    public class InformationalForm : Form
    {
        private TextBox textBoxInfo;
        private Button buttonClose;

        public InformationalForm()
        {
            InitializeComponent();
        }

        public string[] InfoLines
        {
            get { return textBoxInfo.Lines; }
            set { textBoxInfo.Lines = value; }
        }

        /// <summary>
        /// Also runs on Escape, since this button is the form's CancelButton.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.textBoxInfo = new TextBox();
            this.buttonClose = new Button();
            this.SuspendLayout();
            //
            // textBoxInfo
            //
            this.textBoxInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxInfo.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.textBoxInfo.Location = new Point(12, 12);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.ScrollBars = ScrollBars.Both;
            this.textBoxInfo.Size = new Size(576, 347);
            this.textBoxInfo.TabIndex = 1;
            this.textBoxInfo.WordWrap = false;
            //
            // buttonClose
            //
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.Location = new Point(513, 367);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            //
            // InformationalForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.textBoxInfo);
            this.Controls.Add(this.buttonClose);
            this.Name = "InformationalForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
