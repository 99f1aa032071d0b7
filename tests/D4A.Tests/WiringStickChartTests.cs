/*
 * Exercises StickChartViewerForm and WireDrawing on real WinForms controls. The editor loads tank
 * depths and volumes into grids and writes edited volumes into environment items on OK.
 * WireDrawing renders schematic pages to bitmap files under the application data folder. The tests
 * find controls by name, then compare or check those files to tell whether a render happened and
 * with which values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CalbeVik.Tests
{
    /// <summary>
    /// The stick chart editor and the wiring schematic form (need DISPLAY).
    /// </summary>
    public class WiringStickChartTests
    {
        // A tank as MainForm.button1_Click and CreateStickChart build it: full depth 96, interval 4 gives
        // 24 steps and 25 depths; any other tank type gives nulls and flag "1".
        static tank Tank(bool custom)
        {
            tank t = new tank(custom ? new List<string> { "96.0", "10000", "4.0", "0.850", "0.0", "0" }
                                     : new List<string> { null, null, null, null, null, "1" });
            if (custom)
            {
                t.numParams = 24;
                for (int k = 0; k <= 24; k++)
                    t.StCh[k] = 4 * k;
            }
            return t;
        }

        /// <summary>
        /// Searches child containers, takes the first control with that name and casts it to T.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void EditorWritesEditedVolumeIntoItsItem()
        {
            D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
            // The second tank argument feeds gridTankB and the first feeds gridTankA.
            using (StickChartViewerForm form = new StickChartViewerForm(env, Tank(false), Tank(true)))
            {
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "gridTankB");
                // There are 25 rows, one per depth from 0 to 96; column 1 shows the depth and
                // column 2 the volume.
                Assert.Equal(25, grid.Rows.Count);
                Assert.Equal("96", grid.Rows[24].Cells[1].Value);
                // Row 3 maps to eVsTANK2StickVol4, so rows count from 0 while the items count from
                // 1. OK writes the value back and marks the environment dirty.
                grid.Rows[3].Cells[2].Value = "330";
                Find<Button>(form, "buttonOK").PerformClick();
            }
            Assert.Equal("330", env.GetItem("eVsTANK2StickVol4").GetValueDisplayString());
            Assert.True(env.Dirty);
        }

        [Fact]
        public void TankThatIsNotCustomIsNotOffered()
        {
            D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
            using (StickChartViewerForm form = new StickChartViewerForm(env, Tank(false), Tank(true)))
            {
                DataGridView grid = Find<DataGridView>(form, "gridTankA");
                // A tank whose flag is not custom leaves its grid empty and disabled, and its
                // label says why.
                Assert.Empty(grid.Rows);
                Assert.False(grid.Enabled);
                Assert.Equal("Tank A is not set to Custom Stick Chart", Find<Label>(form, "labelTankA").Text);
            }
        }

        // Where setupWS saves a page (the name holds the backslashes literally off Windows).
        static string WiringPage(string name)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\WelneRio\\" + name;
        }

        [Fact]
        public void SecondSetSourceDrawsTheNewValues()
        {
            D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
            using (WireDrawing drawing = new WireDrawing())
            using (WireDrawing fresh = new WireDrawing())
            {
                // setSource is called twice on one drawing. The page it saves must match, byte for
                // byte, the page from a fresh drawing given only the changed environment, so the
                // second call replaces what the first one set.
                drawing.setSource(env);
                env.GetItem("eVsAIN1ChTankSel").SetStringValue(0, "TANK A");
                drawing.setSource(env);
                drawing.setupWS(0);
                byte[] redrawn = File.ReadAllBytes(WiringPage("wischem0a.bmp"));
                fresh.setSource(env);
                fresh.setupWS(0);
                Assert.Equal(File.ReadAllBytes(WiringPage("wischem0a.bmp")), redrawn);
            }
        }

        [Fact]
        public void PaintRendersAgainForAChangedSourceOrLayout()
        {
            D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
            using (Panel tab = new Panel())
            using (WireDrawing drawing = new WireDrawing())
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(825, 1034))
            {
                // The parent's Tag picks the page to render: "0" writes wischem0b.bmp here, and
                // "1" writes wischem1.bmp.
                tab.Tag = "0";
                tab.Controls.Add(drawing);
                drawing.setSource(env);
                drawing.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, 825, 1034));
                env.GetItem("eVsAIN1ChTankSel").SetStringValue(0, "TANK A");
                drawing.setSource(env);
                // Deleting the file first shows that the next paint renders again after setSource
                // with changed values, instead of reusing the earlier render.
                File.Delete(WiringPage("wischem0b.bmp"));
                drawing.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, 825, 1034));
                Assert.True(File.Exists(WiringPage("wischem0b.bmp")));

                tab.Tag = "1";
                File.Delete(WiringPage("wischem1.bmp"));
                drawing.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, 825, 1034));
                Assert.True(File.Exists(WiringPage("wischem1.bmp")));
            }
        }

        [Fact]
        public void WiringFormRendersBothPages()
        {
            D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
            using (WiringSchematicForm form = new WiringSchematicForm(env))
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(825, 1034))
            {
                // There is no assertion: rendering both drawings of the form must simply not
                // throw.
                Find<Control>(form, "wireDrawing1").DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, 825, 1034));
                Find<Control>(form, "wireDrawing2").DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, 825, 1034));
            }
        }
    }
}
