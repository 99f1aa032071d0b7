/*
 * Edits the five file information fields of a local D4A file (sales order, job name, company,
 * contact name and phone). The caller sets the properties before ShowDialog and reads them back
 * after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeVik
{
    /// <summary>
    /// Holds each field in its own text box; OK and Cancel set DialogResult directly, with Enter
    /// and Escape bound to them, so no value is checked or trimmed before the caller reads it back.
    /// </summary>
    public class MetadataForm : Form
    {
        private Label labelSalesOrder;
        private TextBox textBoxSalesOrder;
        private Label labelJobName;
        private TextBox textBoxJobName;
        private Label labelCompany;
        private TextBox textBoxCompany;
        private Label labelContactName;
        private TextBox textBoxContactName;
        private Label labelContactPhone;
        private TextBox textBoxContactPhone;
        private Button buttonOK;
        private Button buttonCancel;

        public MetadataForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each property reads or writes its text box directly, so a value set before ShowDialog is
        /// what the user sees, and after Cancel the edited text is still returned; the caller
        /// decides by the dialog result whether to use it.
        /// </summary>
        public string SalesOrder
        {
            get { return textBoxSalesOrder.Text; }
            set { textBoxSalesOrder.Text = value; }
        }

        public string JobName
        {
            get { return textBoxJobName.Text; }
            set { textBoxJobName.Text = value; }
        }

        public string Company
        {
            get { return textBoxCompany.Text; }
            set { textBoxCompany.Text = value; }
        }

        public string ContactName
        {
            get { return textBoxContactName.Text; }
            set { textBoxContactName.Text = value; }
        }

        public string ContactPhone
        {
            get { return textBoxContactPhone.Text; }
            set { textBoxContactPhone.Text = value; }
        }

        private void InitializeComponent()
        {
            this.labelSalesOrder = new Label();
            this.textBoxSalesOrder = new TextBox();
            this.labelJobName = new Label();
            this.textBoxJobName = new TextBox();
            this.labelCompany = new Label();
            this.textBoxCompany = new TextBox();
            this.labelContactName = new Label();
            this.textBoxContactName = new TextBox();
            this.labelContactPhone = new Label();
            this.textBoxContactPhone = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // labelSalesOrder
            //
            this.labelSalesOrder.AutoSize = true;
            this.labelSalesOrder.Location = new Point(12, 15);
            this.labelSalesOrder.Name = "labelSalesOrder";
            this.labelSalesOrder.TabIndex = 0;
            this.labelSalesOrder.Text = "Sales Order:";
            //
            // textBoxSalesOrder
            //
            this.textBoxSalesOrder.Location = new Point(100, 12);
            this.textBoxSalesOrder.Name = "textBoxSalesOrder";
            this.textBoxSalesOrder.Size = new Size(260, 20);
            this.textBoxSalesOrder.TabIndex = 1;
            //
            // labelJobName
            //
            this.labelJobName.AutoSize = true;
            this.labelJobName.Location = new Point(12, 43);
            this.labelJobName.Name = "labelJobName";
            this.labelJobName.TabIndex = 2;
            this.labelJobName.Text = "Job Name:";
            //
            // textBoxJobName
            //
            this.textBoxJobName.Location = new Point(100, 40);
            this.textBoxJobName.Name = "textBoxJobName";
            this.textBoxJobName.Size = new Size(260, 20);
            this.textBoxJobName.TabIndex = 3;
            //
            // labelCompany
            //
            this.labelCompany.AutoSize = true;
            this.labelCompany.Location = new Point(12, 71);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.TabIndex = 4;
            this.labelCompany.Text = "Company:";
            //
            // textBoxCompany
            //
            this.textBoxCompany.Location = new Point(100, 68);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxCompany.Size = new Size(260, 20);
            this.textBoxCompany.TabIndex = 5;
            //
            // labelContactName
            //
            this.labelContactName.AutoSize = true;
            this.labelContactName.Location = new Point(12, 99);
            this.labelContactName.Name = "labelContactName";
            this.labelContactName.TabIndex = 6;
            this.labelContactName.Text = "Contact Name:";
            //
            // textBoxContactName
            //
            this.textBoxContactName.Location = new Point(100, 96);
            this.textBoxContactName.Name = "textBoxContactName";
            this.textBoxContactName.Size = new Size(260, 20);
            this.textBoxContactName.TabIndex = 7;
            //
            // labelContactPhone
            //
            this.labelContactPhone.AutoSize = true;
            this.labelContactPhone.Location = new Point(12, 127);
            this.labelContactPhone.Name = "labelContactPhone";
            this.labelContactPhone.TabIndex = 8;
            this.labelContactPhone.Text = "Contact Phone:";
            //
            // textBoxContactPhone
            //
            this.textBoxContactPhone.Location = new Point(100, 124);
            this.textBoxContactPhone.Name = "textBoxContactPhone";
            this.textBoxContactPhone.Size = new Size(260, 20);
            this.textBoxContactPhone.TabIndex = 9;
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(204, 156);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(285, 156);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // MetadataForm
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(372, 191);
            this.Controls.Add(this.labelSalesOrder);
            this.Controls.Add(this.textBoxSalesOrder);
            this.Controls.Add(this.labelJobName);
            this.Controls.Add(this.textBoxJobName);
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.textBoxCompany);
            this.Controls.Add(this.labelContactName);
            this.Controls.Add(this.textBoxContactName);
            this.Controls.Add(this.labelContactPhone);
            this.Controls.Add(this.textBoxContactPhone);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MetadataForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "D4A Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
