using System.Windows.Forms;
using Xunit;

namespace CalbeVik.Tests
{
    /// <summary>
    /// The stand-in's one D4A opens once at a time, so these tests run apart from all others.
    /// </summary>
    [CollectionDefinition("D4A device", DisableParallelization = true)]
    public class D4ADeviceCollection { }

    /// <summary>
    /// The device dialogs against the simulated D4A of the D2XX stand-in (USB serial D4A00001).
    /// Every register costs the Modbus code 0.5 s, so the tests touch few items.
    /// </summary>
    [Collection("D4A device")]
    public class DeviceFormsTests
    {
        private static D4AConnection Connect()
        {
            return new D4AConnection(new ModbusAscii(new UsbCsWrapper("D4A00001")));
        }

        /// <summary>
        /// Answers any dialog a form under test opens by closing it, so no test waits on one.
        /// </summary>
        private static Timer CloseDialogs(Form keep)
        {
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f != keep && f.Modal)
                    {
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void SelectFormConnectsToTheOnlyUsbD4AWithoutAsking()
        {
            D4ASelectForm select = new D4ASelectForm();
            using (CloseDialogs(select))
                Assert.Equal(DialogResult.OK, select.ShowDialogIfNeeded());
            Assert.Equal(116, select.SelectedConnection.ItemDef.Version);
            select.SelectedConnection.Close();
        }

        [Fact]
        public void CancelledReadWhileOnlineLeavesNoClosedConnection()
        {
            using (MainForm form = new MainForm(null, false))
            {
                ToolStripMenuItem online = CatalogsTests.Get<ToolStripMenuItem>(form, "ToolStripMenuItemEditD4AOnline");
                ToolStripMenuItem read = CatalogsTests.Get<ToolStripMenuItem>(form, "ToolStripMenuItemReadD4A");
                online.PerformClick();
                Assert.False(CatalogsTests.Source(form).Local);
                // The read dialog's Cancel; the "Cancelled Read" message that follows is closed too.
                AppDialogsTests.CloseDialogs(read.PerformClick, f => { if (f is ReadD4AForm) ((Button)f.Controls["button1"]).PerformClick(); });
                Assert.Null(CatalogsTests.Source(form));
                Assert.False(form.Controls.Find("treeViewGroups", true)[0].Enabled);
            }
        }

        [Fact]
        public void SelectFormReportsAnAbsentSerialNumber()
        {
            D4ASelectForm select = new D4ASelectForm();
            Assert.False(select.Connect("USB D4A D4A99999"));
            Assert.Null(select.SelectedConnection);
            Assert.Equal("Could not connect to a D4A on USB D4A D4A99999: Could not open USB device with serial number D4A99999",
                select.Controls["LabelStatus"].Text);
        }

        [Fact]
        public void SerialNumFormSetsANumberThatReadsBack()
        {
            D4AConnection conn = Connect();
            DataGridView grid = new DataGridView();
            D4ACatalogs.SetUpItemGrid(grid, conn);
            grid.Rows.Add();
            grid.Rows[0].Tag = new ItemTag("pSerialNumber", 0);
            try
            {
                SerialNumForm form = new SerialNumForm(conn, grid);
                form.Show();
                form.Controls["TextBoxNew"].Text = "C1826683";
                ((Button)form.Controls["ButtonSet"]).PerformClick();
                Assert.Equal("C1826683", form.Controls["TextBoxCurrent"].Text);
                Assert.Equal("Serial number written.", form.Controls["LabelStatus"].Text);
                form.Close();
                Assert.Equal("C1826683", D4AOp.GetSerialNumber(conn));
                Assert.Equal("3246548611", grid.Rows[0].Cells[MainForm._nValueCol].Value);
            }
            finally
            {
                conn.Close();
            }
        }

        [Fact]
        public void WriteFormWritesTheChangedItems()
        {
            // An environment of zeros, as the simulated device starts, so that only the changed
            // items differ from the device and are written.
            D4AItemDef def = D4AItemDef.GetItemDef(116);
            D4AItemEnvironment env = new D4AItemEnvironment(def);
            foreach (string name in def.GetItemNames())
            {
                D4AItem item = def.GetNewItem(name);
                item.SetWordArray(new ushort[item.MBCount]);
                env.PutItem(item);
            }
            env.GetItem("eVsTANK1Type").SetStringValue(0, "Linear Vertical Tank");
            env.GetItem("eVdTANK1Diameter").SetStringValue(0, "123.4");

            WriteD4AForm form = new WriteD4AForm(env, true);
            form.Shown += delegate { ((Button)form.Controls["ButtonWrite"]).PerformClick(); };
            using (CloseDialogs(form))
                Assert.Equal(DialogResult.OK, form.ShowDialog());

            D4AConnection conn = Connect();
            try
            {
                Assert.Equal("Linear Vertical Tank", conn.GetItem("eVsTANK1Type").GetValueDisplayString());
                Assert.Equal("123.4", conn.GetItem("eVdTANK1Diameter").GetValueDisplayString());
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
