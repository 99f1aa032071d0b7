/*
 * Welcome screen MainForm.creatFirstuseForm shows at start-up while config.txt is missing or says
 * Start_Pref=0. "Start Setup Wizard" raises StartWiz, which MainForm routes to the Setup Wizard;
 * when the box "Do not show this screen again" is ticked on closing, config.txt is rewritten as
 * Start_Pref=1 so later starts skip the screen. On the first start MainForm still holds config.txt
 * open for writing while this form is shown, so the write is then retried on Application.Idle,
 * which comes after MainForm has closed the file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CalbeVik
{
    public class FirstUseForm : Form
    {
        public event EventHandler StartWiz;

        private Label labelWelcome;
        private CheckBox checkBoxDontShow;
        private Button buttonStartWizard;
        private Button buttonClose;

        public FirstUseForm()
        {
            InitializeComponent();
        }

        private void buttonStartWizard_Click(object sender, EventArgs e)
        {
            // Hidden first so the wizard's dialogs do not sit on top of this screen.
            this.Hide();
            if (StartWiz != null)
                StartWiz(this, EventArgs.Empty);
            this.Close();
        }

        private void FirstUseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (checkBoxDontShow.Checked)
                SavePreference();
        }

        private void SavePreference()
        {
            string appdataStr = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            try
            {
                using (StreamWriter sw = new StreamWriter(appdataStr + "\\WelneRio\\config.txt"))
                {
                    sw.WriteLine("Start_Pref=1");
                }
            }
            catch (IOException)
            {
                Application.Idle += new EventHandler(this.Application_Idle);
            }
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(this.Application_Idle);
            SavePreference();
        }

        private void InitializeComponent()
        {
            this.labelWelcome = new Label();
            this.checkBoxDontShow = new CheckBox();
            this.buttonStartWizard = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            //
            // labelWelcome
            //
            this.labelWelcome.Location = new Point(12, 12);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new Size(400, 80);
            this.labelWelcome.TabIndex = 0;
            this.labelWelcome.Text = "Welcome to D4A Edit.\n\nThe Setup Wizard builds a new D4A configuration step by step: tanks, inputs, outputs and fill alarm. You can also start it later from Tools > Setup Wizard.";
            //
            // checkBoxDontShow
            //
            this.checkBoxDontShow.AutoSize = true;
            this.checkBoxDontShow.Location = new Point(12, 104);
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            this.checkBoxDontShow.TabIndex = 1;
            this.checkBoxDontShow.Text = "Do not show this screen again";
            this.checkBoxDontShow.UseVisualStyleBackColor = true;
            //
            // buttonStartWizard
            //
            this.buttonStartWizard.Location = new Point(176, 134);
            this.buttonStartWizard.Name = "buttonStartWizard";
            this.buttonStartWizard.Size = new Size(130, 23);
            this.buttonStartWizard.TabIndex = 2;
            this.buttonStartWizard.Text = "Start Setup Wizard";
            this.buttonStartWizard.UseVisualStyleBackColor = true;
            this.buttonStartWizard.Click += new EventHandler(this.buttonStartWizard_Click);
            //
            // buttonClose
            //
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(312, 134);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(100, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            //
            // FirstUseForm
            //
            this.AcceptButton = this.buttonStartWizard;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(424, 169);
            this.Controls.Add(this.labelWelcome);
            this.Controls.Add(this.checkBoxDontShow);
            this.Controls.Add(this.buttonStartWizard);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstUseForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Welcome to D4A Edit";
            this.FormClosed += new FormClosedEventHandler(this.FirstUseForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
