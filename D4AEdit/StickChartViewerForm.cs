/*
 * Edits the custom stick charts of tanks A and B. For each tank set to Custom Stick Chart, chart
 * point k pairs the depth MainForm.CreateStickChart put in StCh[k] (k = 0..numParams) with the
 * volume item eVsTANK{n}StickVol{k+1}. OK writes the changed volumes back into their items through
 * the source, which marks a local file dirty; Cancel leaves the items as they were.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalbeVik
{
    public partial class StickChartViewerForm : Form
    {
        private D4AItemSource Source;

        public StickChartViewerForm(D4AItemSource source, tank tankA, tank tankB)
        {
            InitializeComponent();
            Source = source;
            FillChart(tankA, 1, "Tank A", labelTankA, gridTankA);
            FillChart(tankB, 2, "Tank B", labelTankB, gridTankB);
        }

        /// <summary>
        /// A tank whose flag is not 0 is not a custom stick chart: its page only says so.
        /// Otherwise one row per chart point, its Tag holding the name of the volume item.
        /// </summary>
        private void FillChart(tank t, int n, string tankName, Label label, DataGridView grid)
        {
            if (t.flag != 0)
            {
                label.Text = tankName + " is not set to Custom Stick Chart";
                grid.Enabled = false;
                return;
            }
            string len = GlobalVariables.Units ? "in" : "cm";
            string vol = GlobalVariables.Units ? "gal" : "L";
            label.Text = String.Format("Full depth {0} {5}, volume at full depth {1} {6}\nInterval {2} {5}, specific gravity {3}, striker height {4} {5}",
                t.FDs, t.FVs, t.DIs, t.SGs, t.SHs, len, vol);
            grid.Columns[1].HeaderText = "Depth (" + len + ")";
            grid.Columns[2].HeaderText = "Volume (" + vol + ")";
            for (int k = 0; k <= t.numParams; k++)
            {
                string name = "eVsTANK" + n + "StickVol" + (k + 1);
                int row = grid.Rows.Add((k + 1).ToString(), t.StCh[k].ToString(), Source.GetItem(name).GetValueDisplayString());
                grid.Rows[row].Tag = name;
            }
        }

        /// <summary>
        /// Every changed volume is parsed and range-checked on a copy first; one bad value shows
        /// its message and keeps the dialog open with nothing written.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            List<D4AItem> changed = new List<D4AItem>();
            foreach (DataGridView grid in new DataGridView[] { gridTankA, gridTankB })
            {
                grid.EndEdit();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    D4AItem item = Source.GetItem((string)row.Tag);
                    string text = Convert.ToString(row.Cells[2].Value);
                    if (text == item.GetValueDisplayString())
                        continue;
                    D4AItem copy = item.Copy();
                    try
                    {
                        copy.SetStringValue(0, text);
                        copy.CheckMinMax(0);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Invalid stick chart volume", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    changed.Add(copy);
                }
            }
            foreach (D4AItem item in changed)
                Source.PutItem(item);
            // The main window's grid shows these items too; there is none when no main window runs.
            if (Program.MainForm != null)
                Program.MainForm.RebuildItemList();
            this.DialogResult = DialogResult.OK;
        }
    }
}
