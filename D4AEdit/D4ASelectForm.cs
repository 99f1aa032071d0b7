/*
 * Picks the D4A to talk to and opens the connection to it. ShowDialogIfNeeded connects at once,
 * without showing the form, when exactly one D4A is attached over USB; otherwise the form lists the
 * USB D4As by serial number and the serial ports by name and the user picks one. A connection that
 * fails is reported in the form, which stays open. The connection handed out in
 * SelectedConnection belongs to the caller, who closes it.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace CalbeVik
{
    public class D4ASelectForm : Form
    {
        private const string UsbPrefix = "USB D4A ";
        private D4AConnection connection;

        private Label label1;
        private Label LabelStatus;
        private ListBox ListBoxDevices;
        private Button ButtonRefresh;
        private Button ButtonConnect;
        private Button ButtonCancel;

        public D4ASelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until a connection has been made.
        /// </summary>
        public D4AConnection SelectedConnection
        {
            get { return connection; }
        }

        public DialogResult ShowDialogIfNeeded()
        {
            string[] serials = ListUsbD4As();
            if (serials.Length == 1 && Connect(UsbPrefix + serials[0]))
                return DialogResult.OK;
            return ShowDialog();
        }

        /// <summary>
        /// Without the D2XX driver there are no USB D4As, only serial ports.
        /// </summary>
        private static string[] ListUsbD4As()
        {
            try
            {
                return UsbCsWrapper.ListAttachedD4AsByUSBSN();
            }
            catch (DllNotFoundException)
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Connects to a list entry: "USB D4A " and a USB serial number, or a serial port name.
        /// On failure the reason is shown in the form and false is returned.
        /// </summary>
        internal bool Connect(string entry)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                D4ASerial serial;
                if (entry.StartsWith(UsbPrefix))
                    serial = new UsbCsWrapper(entry.Substring(UsbPrefix.Length));
                else
                    serial = new VcpCsWrapper(entry);
                connection = new D4AConnection(new ModbusAscii(serial));
                return true;
            }
            catch (Exception x)
            {
                LabelStatus.Text = "Could not connect to a D4A on " + entry + ": " + x.Message;
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void FillList()
        {
            ListBoxDevices.Items.Clear();
            foreach (string serial in ListUsbD4As())
                ListBoxDevices.Items.Add(UsbPrefix + serial);
            ListBoxDevices.Items.AddRange(SerialPort.GetPortNames());
            if (ListBoxDevices.Items.Count > 0)
                ListBoxDevices.SelectedIndex = 0;
        }

        private void D4ASelectForm_Load(object sender, EventArgs e)
        {
            FillList();
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            FillList();
        }

        private void ButtonConnect_Click(object sender, EventArgs e)
        {
            if (ListBoxDevices.SelectedItem != null && Connect((string)ListBoxDevices.SelectedItem))
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.LabelStatus = new Label();
            this.ListBoxDevices = new ListBox();
            this.ButtonRefresh = new Button();
            this.ButtonConnect = new Button();
            this.ButtonCancel = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Select the D4A to connect to:";
            //
            // ListBoxDevices
            //
            this.ListBoxDevices.Location = new Point(12, 28);
            this.ListBoxDevices.Name = "ListBoxDevices";
            this.ListBoxDevices.Size = new Size(260, 134);
            this.ListBoxDevices.TabIndex = 0;
            //
            // LabelStatus
            //
            this.LabelStatus.Location = new Point(12, 168);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new Size(341, 42);
            //
            // ButtonRefresh
            //
            this.ButtonRefresh.Location = new Point(278, 28);
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new Size(75, 23);
            this.ButtonRefresh.TabIndex = 1;
            this.ButtonRefresh.Text = "&Refresh";
            this.ButtonRefresh.Click += new EventHandler(this.ButtonRefresh_Click);
            //
            // ButtonConnect
            //
            this.ButtonConnect.Location = new Point(197, 216);
            this.ButtonConnect.Name = "ButtonConnect";
            this.ButtonConnect.Size = new Size(75, 23);
            this.ButtonConnect.TabIndex = 2;
            this.ButtonConnect.Text = "&Connect";
            this.ButtonConnect.Click += new EventHandler(this.ButtonConnect_Click);
            //
            // ButtonCancel
            //
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(278, 216);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "Cancel";
            //
            // D4ASelectForm
            //
            this.AcceptButton = this.ButtonConnect;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(365, 251);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ListBoxDevices);
            this.Controls.Add(this.LabelStatus);
            this.Controls.Add(this.ButtonRefresh);
            this.Controls.Add(this.ButtonConnect);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D4ASelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select D4A";
            this.Load += new EventHandler(this.D4ASelectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
