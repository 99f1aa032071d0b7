/*
 * Runs a modal dialog that, once loaded, has the user pick a connection and then starts the
 * environment read on a thread-pool thread through the delegate's BeginInvoke. Progress reports
 * and the completion callback both come back to the UI thread through Invoke. The Cancel button
 * only sets a flag, and the next progress report throws to stop the reader. On completion the
 * handler closes the connection, takes the result through EndInvoke, adds default persistent items
 * and sets DialogResult, which closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.Contracts;
using System.Diagnostics;
using System.Threading;
using System.Linq;

namespace CalbeVik
{
    public class ReadD4AForm : Form
    {
        /// <summary>
        /// Holds the result of the read and stays null if EndInvoke throws. PassbackEnvironment is
        /// the environment handed to the reader.
        /// </summary>
        public D4AItemEnvironment Environment;
        public D4AItemEnvironment PassbackEnvironment;
        private bool cancel;
        /// <summary>
        /// Blue-grey level for the progress bar's pulse, swinging between 80 and 112.
        /// </summary>
        private Byte howWhite = 80;
        private bool whitenessIncreasing = true;
        private bool ReadAll = true;

        private System.ComponentModel.IContainer components;
        private ProgressBar ProgressBarRead;
        private System.Windows.Forms.Timer ColorChangeTimer;
        private Button button1;

        public ReadD4AForm(D4AItemEnvironment environment,bool readAll)
        {
            ReadAll = readAll;
            PassbackEnvironment = environment;
            InitializeComponent();
        }

        private void UpdateProgressBar(int SoFar, int Total)
        {
            if (this.InvokeRequired == true)
            {
                Invoke(new ProgressReportCallback(UpdateProgressBar), new Object[] { SoFar, Total });
                return;
            }
            // Scales progress to the bar's 0..1000 range. For example, SoFar 25 of Total 100 gives
            // 1000 * 0.25 = 250.
            ProgressBarRead.Value = (int) (ProgressBarRead.Maximum * (((double)SoFar) / ((double)Total)));
            if (cancel == true)
            {
                // Control.Invoke rethrows this on the reader's thread, which ends the read. It
                // then comes back out of EndInvoke.
                throw new OperationCanceledException();
            }
        }

        private delegate D4AItemEnvironment ReadEnvDelegate(D4AConnection conn, ProgressReportCallback callback, List<String> AvailableSwitchStates, bool readAll,
            D4AItemEnvironment Env);
        /// <summary>
        /// Carries the connection and the delegate so the completion callback can close the one and
        /// call EndInvoke on the other.
        /// </summary>
        private class ReadThreadState
        {
            public D4AConnection Connection;
            public ReadD4AForm.ReadEnvDelegate Caller;

            public ReadThreadState(D4AConnection conn, ReadEnvDelegate caller)
            {
                Connection=conn;
                Caller = caller;
            }
        }
        private void ReadD4AForm_Load(object sender, EventArgs e)
        {
            D4ASelectForm ss = new D4ASelectForm();
            if (ss.ShowDialogIfNeeded() == DialogResult.OK)
            {
                D4AConnection conn = ss.SelectedConnection;
                List<String> AvailableSwitches = conn.GetAvailableSwitches();

                ReadEnvDelegate caller = new ReadEnvDelegate(D4AOp.ReadPersistentEnvironmentFromD4A);
                caller.BeginInvoke(conn, UpdateProgressBar, AvailableSwitches,
                    ReadAll, PassbackEnvironment,
                    new AsyncCallback(ReadEnvironmentCallback), new ReadThreadState(conn, caller));
                // The colour animation starts only once a read is actually running.
                ColorChangeTimer.Enabled = true;
            }
            else
            {
                // No connection was chosen, so no read starts. Setting DialogResult closes the
                // modal form at once.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void ReadEnvironmentCallback(IAsyncResult res)
        {
            if (this.InvokeRequired == true)
            {
                // The async callback runs on a pool thread, so it is re-run on the UI thread
                // before it touches the form.
                Invoke(new AsyncCallback(ReadEnvironmentCallback), new Object[] { res });
                return;
            }
            ReadThreadState state = (ReadThreadState)res.AsyncState;
            ColorChangeTimer.Enabled = false;
            // The connection is closed before EndInvoke, so it is released whether the read
            // succeeded or threw.
            state.Connection.Close();
                try
                {
                    Environment = state.Caller.EndInvoke(res);

                    // Looks up the item definitions for the version that was read. Only persistent
                    // items missing from the environment get a fresh default item.
                    D4AItemDef itemDef = D4AItemDef.GetItemDef(Environment.ItemDef.Version);
                    foreach (String itemname in itemDef.GetItemNames())
                    {
                        if ((Environment.HasItem(itemname) == false) && (itemDef.GetItem(itemname).Persistent==true))
                        {
                            Environment.PutItem(itemDef.GetNewItem(itemname));
                        }
                    }
                    DialogResult = DialogResult.OK;
                }
                catch (OperationCanceledException)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                catch (Exception ee)
                {
                    // Builds a diagnostic line: the version, or which object was null.
                    String ErrMessage = "Environment == NULL";
                    if (Environment != null)
                    {
                        if (Environment.ItemDef != null)
                        {
                            ErrMessage = Environment.ItemDef.Version.ToString();
                        }
                        else
                            ErrMessage = "Environment's ItemDef == NULL";
                    }

                    // A cancel that surfaces as some other exception type still gets the cancel
                    // message, not the error report.
                    if (cancel == true)
                    {
                        MessageBox.Show("Cancelled Read", "Cancelled Read", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show("Error reading from D4A: " + ee.Message + "\n" + ErrMessage + "\n" + ee.StackTrace, "Read Error", MessageBoxButtons.OK);
                    }

                    this.DialogResult = DialogResult.Cancel;
                }
        }

        private void ReadD4AForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks user-initiated closing while a read runs. Resetting the private CloseReason
            // keeps the later DialogResult close from reporting the stale UserClosing reason and
            // being cancelled too.
            if (e.CloseReason==CloseReason.UserClosing && ColorChangeTimer.Enabled)
                e.Cancel = true;
            typeof(Form).GetProperty("CloseReason", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(this, CloseReason.None, null);
        }

        private void ColorChangeTimer_Tick(object sender, EventArgs e)
        {
            // At 80 this gives (80,80,168), and at 112 it gives (112,112,184). With 32 steps at 25
            // ms, each half of the pulse lasts 0.8 s.
            ProgressBarRead.ForeColor = Color.FromArgb(howWhite, howWhite, 128+(howWhite / 2));
            if (whitenessIncreasing)
            {
                howWhite++;
                if (howWhite == 112)
                    whitenessIncreasing = false;
            }
            else
            {
                howWhite--;
                if (howWhite == 80)
                    whitenessIncreasing = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Cancels only at the reader's next progress report, not immediately.
            this.cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ProgressBarRead = new ProgressBar();
            this.ColorChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.button1 = new Button();
            this.SuspendLayout();
            //
            // ProgressBarRead
            //
            this.ProgressBarRead.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ProgressBarRead.Location = new Point(12, 13);
            this.ProgressBarRead.Maximum = 1000;
            this.ProgressBarRead.Name = "ProgressBarRead";
            this.ProgressBarRead.Size = new Size(533, 24);
            this.ProgressBarRead.Style = ProgressBarStyle.Continuous;
            this.ProgressBarRead.TabIndex = 0;
            this.ProgressBarRead.UseWaitCursor = true;
            //
            // ColorChangeTimer
            //
            this.ColorChangeTimer.Interval = 25;
            this.ColorChangeTimer.Tick += new EventHandler(this.ColorChangeTimer_Tick);
            //
            // button1
            //
            this.button1.Location = new Point(562, 13);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.UseWaitCursor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            //
            // ReadD4AForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(651, 49);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ProgressBarRead);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ReadD4AForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Reading from D4A";
            this.UseWaitCursor = true;
            this.FormClosing += new FormClosingEventHandler(this.ReadD4AForm_FormClosing);
            this.Load += new EventHandler(this.ReadD4AForm_Load);
            this.ResumeLayout(false);
        }
    }
}
