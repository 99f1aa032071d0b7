/*
 * Lets the user pick one of the D4A versions in D4AItemDef.AvailableDefs, listed by release name
 * with the newest first and preselected. SelectedVersion is the picked definition's Version
 * (e.g. 116 for release 1.16); OK is enabled only while a version is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeVik
{
    public class SelVersionForm : Form
    {
        /// <summary>
        /// Filled and sorted on Load, so its indices match the list box rows one to one;
        /// SelectedVersion depends on that match, and the list is null until Load has run.
        /// </summary>
        private List<D4AItemDef> defs;

        private Label labelVersion;
        private ListBox listBoxVersions;
        private Button buttonOK;
        private Button buttonCancel;

        public SelVersionForm()
        {
            InitializeComponent();
        }

        public int SelectedVersion
        {
            // With no row selected, SelectedIndex is -1 and this throws; OK is enabled only while
            // a row is selected, so read it after the dialog returns OK.
            get { return defs[listBoxVersions.SelectedIndex].Version; }
        }

        private void SelVersionForm_Load(object sender, EventArgs e)
        {
            defs = new List<D4AItemDef>(D4AItemDef.AvailableDefs);
            // Compares b with a to sort descending: versions 110 and 116 come out as 116 then 110.
            defs.Sort(delegate(D4AItemDef a, D4AItemDef b) { return b.Version.CompareTo(a.Version); });
            foreach (D4AItemDef def in defs)
                listBoxVersions.Items.Add(def.ReleaseName);
            // Selecting row 0 raises SelectedIndexChanged, which enables OK; when there are no
            // definitions, OK stays disabled as InitializeComponent left it.
            if (defs.Count > 0)
                listBoxVersions.SelectedIndex = 0;
        }

        private void listBoxVersions_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listBoxVersions.SelectedIndex >= 0;
        }

        private void InitializeComponent()
        {
            this.labelVersion = new Label();
            this.listBoxVersions = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // labelVersion
            //
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(12, 9);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Select D4A version:";
            //
            // listBoxVersions
            //
            this.listBoxVersions.Location = new Point(12, 28);
            this.listBoxVersions.Name = "listBoxVersions";
            this.listBoxVersions.Size = new Size(200, 95);
            this.listBoxVersions.TabIndex = 1;
            this.listBoxVersions.SelectedIndexChanged += new EventHandler(this.listBoxVersions_SelectedIndexChanged);
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new Point(56, 134);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(137, 134);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // SelVersionForm
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(224, 169);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.listBoxVersions);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelVersionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select D4A Version";
            this.Load += new EventHandler(this.SelVersionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
