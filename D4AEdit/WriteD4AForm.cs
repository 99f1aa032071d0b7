/*
 * Runs a modal dialog that first asks the user to confirm the write. On Write it has the user pick
 * a connection and then runs D4AEnvironmentWriter on a thread-pool thread through the delegate's
 * BeginInvoke, as ReadD4AForm runs its read: the whole environment, or the history alone. The
 * writer's progress, step names and questions come back to the UI thread through Invoke; a
 * question is answered in a dialog with one button per choice. On completion the handler closes the
 * connection, takes the result through EndInvoke, reports success or the error and sets
 * DialogResult, which closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeVik
{
    public class WriteD4AForm : Form
    {
        private D4AItemEnvironment Environment;
        private bool WriteAll;
        /// <summary>
        /// True while the writer runs; the user cannot close the form then, since the writer has no
        /// way to stop.
        /// </summary>
        private bool writing;

        private Label LabelStatus;
        private ProgressBar ProgressBarWrite;
        private Button ButtonWrite;
        private Button ButtonCancel;

        public WriteD4AForm(D4AItemEnvironment environment, bool writeAll)
        {
            Environment = environment;
            WriteAll = writeAll;
            InitializeComponent();
            LabelStatus.Text = "Write " + (writeAll ? "all configuration" : "history") + " to the D4A? Values on the device will be overwritten.";
        }

        private void ButtonWrite_Click(object sender, EventArgs e)
        {
            D4ASelectForm ss = new D4ASelectForm();
            if (ss.ShowDialogIfNeeded() == DialogResult.OK)
            {
                StartWrite(ss.SelectedConnection);
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private delegate void WriteDelegate();

        /// <summary>
        /// Carries the connection and the delegate so the completion callback can close the one and
        /// call EndInvoke on the other.
        /// </summary>
        private class WriteThreadState
        {
            public D4AConnection Connection;
            public WriteDelegate Caller;

            public WriteThreadState(D4AConnection conn, WriteDelegate caller)
            {
                Connection = conn;
                Caller = caller;
            }
        }

        private void StartWrite(D4AConnection conn)
        {
            D4AEnvironmentWriter writer = new D4AEnvironmentWriter();
            writer.Environment = Environment;
            writer.Connection = conn;
            writer.ProgressMade += new ProgressReportCallback(UpdateProgressBar);
            writer.NewOperationName += new StatusMessageCallback(ShowOperation);
            writer.InteractionRequired += new InteractionRequestCallback(AskUser);

            writing = true;
            ButtonWrite.Enabled = false;
            ButtonCancel.Enabled = false;
            UseWaitCursor = true;
            WriteDelegate caller = WriteAll ? new WriteDelegate(writer.WriteEnvironmentToD4A) : new WriteDelegate(writer.WriteHistoryToD4A);
            caller.BeginInvoke(new AsyncCallback(WriteCallback), new WriteThreadState(conn, caller));
        }

        private void UpdateProgressBar(int SoFar, int Total)
        {
            if (this.InvokeRequired == true)
            {
                Invoke(new ProgressReportCallback(UpdateProgressBar), new Object[] { SoFar, Total });
                return;
            }
            ProgressBarWrite.Value = (int) (ProgressBarWrite.Maximum * (((double)SoFar) / ((double)Total)));
        }

        private void ShowOperation(string message)
        {
            if (this.InvokeRequired == true)
            {
                Invoke(new StatusMessageCallback(ShowOperation), new Object[] { message });
                return;
            }
            LabelStatus.Text = message;
        }

        /// <summary>
        /// Shows the writer's question with one button per choice and returns the index of the
        /// button clicked. The form has no close box, so a choice must be made; Enter picks the
        /// writer's default, which can lie past the last choice and is then held to it.
        /// </summary>
        private int AskUser(string caption, string message, string[] choices, int defaultChoice)
        {
            if (this.InvokeRequired == true)
            {
                return (int)Invoke(new InteractionRequestCallback(AskUser), new Object[] { caption, message, choices, defaultChoice });
            }
            using (Form ask = new Form())
            {
                TextBox text = new TextBox();
                text.Multiline = true;
                text.ReadOnly = true;
                text.ScrollBars = ScrollBars.Vertical;
                text.Text = message.Replace("\n", "\r\n");
                text.Dock = DockStyle.Fill;
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.AutoSize = true;
                buttons.Dock = DockStyle.Bottom;
                buttons.FlowDirection = FlowDirection.RightToLeft;
                for (int i = choices.Length - 1; i >= 0; i--)
                {
                    Button b = new Button();
                    b.AutoSize = true;
                    b.Text = choices[i];
                    b.Tag = i;
                    b.DialogResult = DialogResult.OK;
                    b.Click += delegate(object s, EventArgs a) { ask.Tag = ((Button)s).Tag; };
                    buttons.Controls.Add(b);
                }
                int def = Math.Min(Math.Max(defaultChoice, 0), choices.Length - 1);
                ask.AcceptButton = (Button)buttons.Controls[choices.Length - 1 - def];
                ask.Tag = def;
                ask.Text = caption;
                ask.ClientSize = new Size(480, 200);
                ask.Controls.Add(text);
                ask.Controls.Add(buttons);
                ask.ControlBox = false;
                ask.ShowIcon = false;
                ask.ShowInTaskbar = false;
                ask.StartPosition = FormStartPosition.CenterParent;
                ask.ShowDialog(this);
                return (int)ask.Tag;
            }
        }

        private void WriteCallback(IAsyncResult res)
        {
            if (this.InvokeRequired == true)
            {
                Invoke(new AsyncCallback(WriteCallback), new Object[] { res });
                return;
            }
            WriteThreadState state = (WriteThreadState)res.AsyncState;
            state.Connection.Close();
            writing = false;
            UseWaitCursor = false;
            try
            {
                state.Caller.EndInvoke(res);
                LabelStatus.Text = "Write finished";
                MessageBox.Show("Write to D4A finished", "Write to D4A", MessageBoxButtons.OK);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ee)
            {
                MessageBox.Show("Error writing to D4A: " + ee.Message, "Write Error", MessageBoxButtons.OK);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void WriteD4AForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (writing && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        private void InitializeComponent()
        {
            this.LabelStatus = new Label();
            this.ProgressBarWrite = new ProgressBar();
            this.ButtonWrite = new Button();
            this.ButtonCancel = new Button();
            this.SuspendLayout();
            //
            // LabelStatus
            //
            this.LabelStatus.AutoSize = true;
            this.LabelStatus.Location = new Point(12, 9);
            this.LabelStatus.Name = "LabelStatus";
            //
            // ProgressBarWrite
            //
            this.ProgressBarWrite.Location = new Point(12, 32);
            this.ProgressBarWrite.Maximum = 1000;
            this.ProgressBarWrite.Name = "ProgressBarWrite";
            this.ProgressBarWrite.Size = new Size(452, 24);
            this.ProgressBarWrite.Style = ProgressBarStyle.Continuous;
            this.ProgressBarWrite.TabIndex = 0;
            //
            // ButtonWrite
            //
            this.ButtonWrite.Location = new Point(481, 32);
            this.ButtonWrite.Name = "ButtonWrite";
            this.ButtonWrite.Size = new Size(75, 23);
            this.ButtonWrite.TabIndex = 1;
            this.ButtonWrite.Text = "&Write";
            this.ButtonWrite.Click += new EventHandler(this.ButtonWrite_Click);
            //
            // ButtonCancel
            //
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(562, 32);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(75, 23);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "Cancel";
            //
            // WriteD4AForm
            //
            this.AcceptButton = this.ButtonWrite;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(651, 68);
            this.ControlBox = false;
            this.Controls.Add(this.LabelStatus);
            this.Controls.Add(this.ProgressBarWrite);
            this.Controls.Add(this.ButtonWrite);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "WriteD4AForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Writing to D4A";
            this.FormClosing += new FormClosingEventHandler(this.WriteD4AForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
