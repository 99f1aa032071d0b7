/*
 * Setup wizard: one form that shows the pages of PagesEnum one at a time, with Back, Next, Finish
 * and Cancel. It edits the source it is given in place. Step1 writes the tank count and the units
 * when Next leaves it; every page of items shows them in a grid built by D4ACatalogs, so a value
 * is written and checked there exactly as in the main window. Leak detection only goes from Step1
 * to the leak sensor inputs and then to the relays and the summary. When the form closes,
 * D4ACatalogs gets the main window's source back, the main window is refreshed, and the next
 * showing starts at the first page again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeVik
{
    public class SetupWizard : Form
    {
        /// <summary>
        /// Entry k is the title of the page whose enum value is k, so this array and Texts must
        /// keep the enum's order and length.
        /// </summary>
        private static readonly string[] Titles = {
            "Setup Wizard", "System Type and Units", "Leak Detection Only", "Tank A", "Tank B",
            "Analog Inputs 1-6", "Digital Inputs 7-10", "Fill Alarm", "Relays 1-6",
            "4-20 mA Outputs and Printer", "Summary" };
        /// <summary>
        /// Every text goes through String.Format with the release name, so a literal brace in any
        /// of them would need doubling.
        /// </summary>
        private static readonly string[] Texts = {
            "This wizard sets up a new D4A configuration: the system type and units, the tanks, the inputs, the fill alarm, the relays, the 4-20 mA outputs and the printer. Item definition in use: D4A version {0}.",
            "Choose a tank gauge for one or two tanks, or leak detection only, and the units.",
            "Select the tank of each input used as a leak sensor, its leak sensor type and its contact option. Leave the other inputs at DISABLE.",
            "Tank A: type, dimensions, full depth and its volume, striker height, specific gravity, tanks in parallel, stick interval and volume set points.",
            "Tank B: type, dimensions, full depth and its volume, striker height, specific gravity, tanks in parallel, stick interval and volume set points.",
            "For each analog input: the tank, the sensor type, the option and the calibration.",
            "For each digital input: the tank, the function and the contact option.",
            "The fill alarm station model, and whether the installation is a D3 upgrade.",
            "The function of each relay.",
            "What the two 4-20 mA outputs show, and what the printer prints.",
            "Check the settings and the warnings below, then press Finish." };

        /// <summary>
        /// The source being edited; each grid edit lands in it at once, not only on Finish.
        /// </summary>
        private D4AItemSource source;
        /// <summary>
        /// The main window's source, taken when the form is shown and restored when it closes.
        /// </summary>
        private D4AItemSource mainSource;
        private PagesEnum page;
        /// <summary>
        /// Pages left by Next, most recent on top; Back pops it, and Summary reads it to learn
        /// which pages were passed through.
        /// </summary>
        private Stack<PagesEnum> visited = new Stack<PagesEnum>();

        private Label labelTitle;
        private Label labelText;
        private Panel panelPage;
        private DataGridView gridItems;
        private GroupBox groupBoxSystem;
        private RadioButton radioButtonOneTank;
        private RadioButton radioButtonTwoTanks;
        private RadioButton radioButtonLeakOnly;
        private GroupBox groupBoxUnits;
        private RadioButton radioButtonInches;
        private RadioButton radioButtonCentimeters;
        private CheckBox checkBoxD3Upgrade;
        private TextBox textBoxSummary;
        private Panel panelButtons;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonFinish;
        private Button buttonCancel;

        public SetupWizard(D4AItemSource source)
        {
            InitializeComponent();
            this.source = source;
            // Showing the start page here sets the labels and button states before the first
            // showing; that page has no items, so no grid is built.
            ShowPage(PagesEnum.SetupWizardStart);
        }

        /// <summary>
        /// Read-only; the page changes only through ShowPage.
        /// </summary>
        internal PagesEnum Page
        {
            get { return page; }
        }

        /// <summary>
        /// The items a page shows in its grid, in the order shown; empty for the other pages.
        /// </summary>
        private static List<string> ItemNames(PagesEnum p)
        {
            List<string> names = new List<string>();
            switch (p)
            {
                // The leak-only page lists the first three items of each analog input, as Step4
                // does, and the items of the digital inputs, as Step5 does, without the
                // calibration items: 6 × 3 + 4 × 3 = 30 names, e.g. eVsAIN1ChTankSel,
                // eVsTANKAin1Func, eVsAIN1PrioritySel for input 1.
                case PagesEnum.SetupWizardLeakDetectionOnly:
                    for (int a = 1; a <= 6; a++)
                        names.AddRange(new string[] { "eVsAIN" + a + "ChTankSel", "eVsTANKAin" + a + "Func", "eVsAIN" + a + "PrioritySel" });
                    for (int d = 7; d <= 10; d++)
                        names.AddRange(new string[] { "eVsDIN" + d + "ChTankSel", "eVsTANKDin" + d + "Func", "eVsDIN" + d + "PrioritySel" });
                    break;
                case PagesEnum.SetupWizardStep2:
                case PagesEnum.SetupWizardStep3:
                    // Step2 edits tank 1 and Step3 edits tank 2: each pattern's {0} becomes TANK1
                    // or TANK2, so eVd{0}Diameter becomes eVdTANK1Diameter, 14 names per tank.
                    string t = p == PagesEnum.SetupWizardStep2 ? "TANK1" : "TANK2";
                    foreach (string s in new string[] { "eVs{0}Type", "eVd{0}Diameter", "eVd{0}OverallLength", "eVd{0}StraightLength",
                        "eVd{0}FullDepth", "eVd{0}VolumeAtFullDepth", "eVd{0}StrikerHeight", "eVd{0}SpecificGravity",
                        "eVs{0}NumTanksInParallel", "eVd{0}StickInchesDiff", "eVs{0}VolHighHighSP", "eVs{0}VolHighSP",
                        "eVs{0}VolLowSP", "eVs{0}VolLowLowSP" })
                        names.Add(String.Format(s, t));
                    break;
                case PagesEnum.SetupWizardStep4:
                    // Six names per analog input, 36 in all: the three selection items and then
                    // zero depth, the value at 20 mA and the value at 4 mA.
                    for (int a = 1; a <= 6; a++)
                        names.AddRange(new string[] { "eVsAIN" + a + "ChTankSel", "eVsTANKAin" + a + "Func", "eVsAIN" + a + "PrioritySel",
                            "eVdINPUT" + a + "ZeroDepth", "eVdINPUT" + a + "At20ma", "eVdINPUT" + a + "At4ma" });
                    break;
                case PagesEnum.SetupWizardStep5:
                    for (int d = 7; d <= 10; d++)
                        names.AddRange(new string[] { "eVsDIN" + d + "ChTankSel", "eVsTANKDin" + d + "Func", "eVsDIN" + d + "PrioritySel" });
                    break;
                case PagesEnum.SetupWizardStep6:
                    names.Add("eVsFillAlrmEnum");
                    break;
                case PagesEnum.SetupWizardStep7:
                    for (int r = 1; r <= 6; r++)
                        names.Add("eVsTANKRout" + r + "Func");
                    break;
                case PagesEnum.SetupWizardStep8:
                    names.AddRange(new string[] { "eVsTANK420maOutput1", "eVsTANK420maOutput2", "eVsTANKMidnightPrint",
                        "eVsTANKPrintDelivery", "eVsTANKPrintAlarm", "eVsTANKPrintSunday" });
                    break;
            }
            return names;
        }

        /// <summary>
        /// Items absent from the definition in use are left out.
        /// </summary>
        private List<D4AItem> PageItems(PagesEnum p)
        {
            List<D4AItem> items = new List<D4AItem>();
            foreach (string name in ItemNames(p))
            {
                try
                {
                    // Only ItemNotFoundException is swallowed, so a page shows fewer rows for a
                    // definition that lacks some names; any other failure from GetItem reaches the
                    // caller.
                    items.Add(source.GetItem(name));
                }
                catch (ItemNotFoundException)
                {
                }
            }
            return items;
        }

        private void ShowPage(PagesEnum p)
        {
            page = p;
            labelTitle.Text = Titles[(int)p];
            labelText.Text = String.Format(Texts[(int)p], source.ItemDef.ReleaseName);
            // Each page shows only its own extra controls: the system and units groups on Step1,
            // the D3 check box on Step6, and the summary box on Step9.
            groupBoxSystem.Visible = groupBoxUnits.Visible = p == PagesEnum.SetupWizardStep1;
            checkBoxD3Upgrade.Visible = p == PagesEnum.SetupWizardStep6;
            textBoxSummary.Visible = p == PagesEnum.SetupWizardStep9;

            List<D4AItem> items = PageItems(p);
            // A page without items hides the grid; for the others, rows are added only after
            // SetUpItemGrid has prepared the grid for this source, and values are read from the
            // source last, so a revisited page shows the edits made on it before.
            gridItems.Visible = items.Count > 0;
            if (items.Count > 0)
            {
                D4ACatalogs.SetUpItemGrid(gridItems, source);
                foreach (D4AItem item in items)
                    gridItems.Rows.Add(D4ACatalogs.ListViewItemForD4AItem(item, source.Local));
                // The value column is located by the main form's column index.
                D4ACatalogs.RefreshDropdownItems(gridItems, MainForm._nValueCol);
                D4ACatalogs.RefreshItemValues(source, gridItems);
            }

            if (p == PagesEnum.SetupWizardStep1)
            {
                // Two tanks is chosen only when the count displays as "2"; otherwise one tank is
                // chosen, unless leak-only is already checked from an earlier visit, since nothing
                // here reads leak-only from the source.
                radioButtonTwoTanks.Checked = source.GetItem("eVsNumberOfTanks").GetValueDisplayString() == "2";
                radioButtonOneTank.Checked = !radioButtonTwoTanks.Checked && !radioButtonLeakOnly.Checked;
                // Inches is chosen only when the units item shows IN-GALLON; any other value
                // selects centimeters.
                radioButtonInches.Checked = source.GetItem("eVsTANKUnits").GetValueDisplayString() == "IN-GALLON";
                radioButtonCentimeters.Checked = !radioButtonInches.Checked;
            }
            if (p == PagesEnum.SetupWizardStep6)
                checkBoxD3Upgrade.Checked = GlobalVariables.D3Upgrade;
            if (p == PagesEnum.SetupWizardStep9)
                textBoxSummary.Text = Summary();

            // Back is enabled only when there is a page to return to, so it is off on the start
            // page and after a reset.
            buttonBack.Enabled = visited.Count > 0;
            // Next and Finish are never enabled together: only the summary page can finish.
            buttonNext.Enabled = p != PagesEnum.SetupWizardStep9;
            buttonFinish.Enabled = p == PagesEnum.SetupWizardStep9;
        }

        /// <summary>
        /// The settings of the pages passed through, then the rule warnings.
        /// </summary>
        private string Summary()
        {
            List<string> lines = new List<string>();
            // A Stack enumerates from its top, so the copy is reversed to list the pages in the
            // order they were passed; pages without items, such as the start page, are skipped
            // below.
            List<PagesEnum> pages = new List<PagesEnum>(visited);
            pages.Reverse();
            foreach (PagesEnum p in pages)
            {
                // Step1 has no grid, so its two items are named here directly.
                List<D4AItem> items = p == PagesEnum.SetupWizardStep1
                    ? new List<D4AItem> { source.GetItem("eVsNumberOfTanks"), source.GetItem("eVsTANKUnits") } : PageItems(p);
                if (items.Count == 0)
                    continue;
                lines.Add(Titles[(int)p]);
                foreach (D4AItem item in items)
                {
                    // An item with at least one group gets the first group's description as a
                    // prefix, giving lines such as "    Group: Description = Value".
                    string group = item.Groups.Count > 0 ? item.Groups[0].Description + ": " : "";
                    lines.Add("    " + group + item.GetDescriptionDisplayString() + " = " + item.GetValueDisplayString());
                }
                if (p == PagesEnum.SetupWizardStep6)
                    lines.Add("    D3 upgrade = " + (GlobalVariables.D3Upgrade ? "Yes" : "No"));
            }
            lines.Add("");
            lines.Add("Warnings");
            // Marks where the warnings begin: if nothing is added after this point, "None." is
            // written.
            int count = lines.Count;
            // The source must also be a D4AItemEnvironment, since this cast sits outside the try
            // below.
            D4AItemEnvironment env = (D4AItemEnvironment)source;
            try
            {
                foreach (string warning in RulesEngine.CheckRules(env.GetAllItems()))
                    lines.Add(warning.Replace("\n", Environment.NewLine));
                if (RulesEngine.inputCheck(env))
                    lines.Add("More than one of analog inputs 1-6 is PRIMARY, or SECONDARY, for the same tank.");
            }
            catch (Exception ex)
            {
                // A failed rule check adds its message as a warning instead of stopping the
                // summary, so "None." is not shown in that case.
                lines.Add(ex.Message);
            }
            if (lines.Count == count)
                lines.Add("None.");
            return String.Join(Environment.NewLine, lines.ToArray());
        }

        private PagesEnum NextPage()
        {
            // Routing: leak-only goes from Step1 to the leak inputs, then Step7, then Step9; a
            // single tank skips Step3; every other page goes to the next enum value.
            switch (page)
            {
                case PagesEnum.SetupWizardStep1:
                    return radioButtonLeakOnly.Checked ? PagesEnum.SetupWizardLeakDetectionOnly : PagesEnum.SetupWizardStep2;
                case PagesEnum.SetupWizardLeakDetectionOnly:
                    return PagesEnum.SetupWizardStep7;
                case PagesEnum.SetupWizardStep2:
                    // NumberOfTanks was set from the radio buttons by GoNext when it left Step1.
                    return GlobalVariables.NumberOfTanks == 2 ? PagesEnum.SetupWizardStep3 : PagesEnum.SetupWizardStep4;
                case PagesEnum.SetupWizardStep7:
                    // Both paths reach Step7, so the leak-only choice is read again here to skip
                    // Step8.
                    return radioButtonLeakOnly.Checked ? PagesEnum.SetupWizardStep9 : PagesEnum.SetupWizardStep8;
                default:
                    return page + 1;
            }
        }

        /// <summary>
        /// Sets the value on the item, then PutItem stores the item back in the source.
        /// </summary>
        private void SetValue(string name, string value)
        {
            D4AItem item = source.GetItem(name);
            item.SetStringValue(0, value);
            source.PutItem(item);
        }

        /// <summary>
        /// Writes what the page holds outside its grid and moves on.
        /// </summary>
        internal void GoNext()
        {
            // Commits a cell still being edited before the grid is rebuilt for the next page.
            gridItems.EndEdit();
            if (page == PagesEnum.SetupWizardStep1)
            {
                // Leak-only counts as one tank.
                GlobalVariables.NumberOfTanks = radioButtonTwoTanks.Checked ? 2 : 1;
                // True means inches and gallons.
                GlobalVariables.Units = radioButtonInches.Checked;
                SetValue("eVsNumberOfTanks", GlobalVariables.NumberOfTanks.ToString());
                SetValue("eVsTANKUnits", GlobalVariables.Units ? "IN-GALLON" : "CM-LITER");
            }
            if (page == PagesEnum.SetupWizardStep6)
                GlobalVariables.D3Upgrade = checkBoxD3Upgrade.Checked;
            // The page is pushed before moving on, so Back returns to it; Next is disabled on
            // Step9, so nothing is pushed after the summary.
            visited.Push(page);
            ShowPage(NextPage());
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            GoNext();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            gridItems.EndEdit();
            // Back is disabled when the stack is empty, so Pop always finds a page; values written
            // on the page being left stay written.
            ShowPage(visited.Pop());
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, and FormClosed then restores and
            // refreshes the main window.
            source.Dirty = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The page grids make D4ACatalogs edit this wizard's source; the main grid's source is
        /// kept while the wizard is shown and given back when it closes.
        /// </summary>
        private void SetupWizard_VisibleChanged(object sender, EventArgs e)
        {
            // Only showing is handled; hiding leaves mainSource for FormClosed to give back.
            if (Visible)
                mainSource = D4ACatalogs.CurrentSource;
        }

        /// <summary>
        /// Values edited here are already in the source, so Cancel refreshes the main window too.
        /// </summary>
        private void SetupWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Commits any open cell edit before the reset rebuilds the page; Finish and Cancel
            // both come through here.
            gridItems.EndEdit();
            visited.Clear();
            ShowPage(PagesEnum.SetupWizardStart);
            // CurrentSource is given back before the two main-window calls that follow, so they
            // run with it restored.
            D4ACatalogs.CurrentSource = mainSource;
            Program.MainForm.RebuildItemList();
            Program.MainForm.unitDisplay();
        }

        /// <summary>
        /// Docking follows the add order: controls added later are docked first, so the buttons
        /// take the bottom, the title takes the top with the text below it, and panelPage fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelText = new Label();
            this.panelPage = new Panel();
            this.gridItems = new DataGridView();
            this.groupBoxSystem = new GroupBox();
            this.radioButtonOneTank = new RadioButton();
            this.radioButtonTwoTanks = new RadioButton();
            this.radioButtonLeakOnly = new RadioButton();
            this.groupBoxUnits = new GroupBox();
            this.radioButtonInches = new RadioButton();
            this.radioButtonCentimeters = new RadioButton();
            this.checkBoxD3Upgrade = new CheckBox();
            this.textBoxSummary = new TextBox();
            this.panelButtons = new Panel();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonFinish = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.panelPage.SuspendLayout();
            this.groupBoxSystem.SuspendLayout();
            this.groupBoxUnits.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new Padding(8, 8, 8, 0);
            this.labelTitle.Size = new Size(640, 34);
            // 
            // labelText
            // 
            this.labelText.Dock = DockStyle.Top;
            this.labelText.Name = "labelText";
            this.labelText.Padding = new Padding(8, 4, 8, 4);
            this.labelText.Size = new Size(640, 48);
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.gridItems);
            this.panelPage.Controls.Add(this.textBoxSummary);
            this.panelPage.Controls.Add(this.checkBoxD3Upgrade);
            this.panelPage.Controls.Add(this.groupBoxSystem);
            this.panelPage.Controls.Add(this.groupBoxUnits);
            this.panelPage.Dock = DockStyle.Fill;
            this.panelPage.Name = "panelPage";
            this.panelPage.Padding = new Padding(8, 0, 8, 0);
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.AllowUserToResizeRows = false;
            this.gridItems.BackgroundColor = SystemColors.Window;
            this.gridItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItems.Dock = DockStyle.Fill;
            this.gridItems.GridColor = SystemColors.Control;
            this.gridItems.MultiSelect = false;
            this.gridItems.Name = "gridItems";
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // textBoxSummary
            // 
            this.textBoxSummary.Dock = DockStyle.Fill;
            this.textBoxSummary.Multiline = true;
            this.textBoxSummary.Name = "textBoxSummary";
            this.textBoxSummary.ReadOnly = true;
            this.textBoxSummary.ScrollBars = ScrollBars.Vertical;
            // 
            // checkBoxD3Upgrade
            // 
            this.checkBoxD3Upgrade.Dock = DockStyle.Bottom;
            this.checkBoxD3Upgrade.Name = "checkBoxD3Upgrade";
            this.checkBoxD3Upgrade.Size = new Size(624, 32);
            this.checkBoxD3Upgrade.Text = "D3 upgrade (the fill alarm replaces a D3 system)";
            // 
            // groupBoxSystem
            // 
            this.groupBoxSystem.Controls.Add(this.radioButtonOneTank);
            this.groupBoxSystem.Controls.Add(this.radioButtonTwoTanks);
            this.groupBoxSystem.Controls.Add(this.radioButtonLeakOnly);
            this.groupBoxSystem.Location = new Point(12, 4);
            this.groupBoxSystem.Name = "groupBoxSystem";
            this.groupBoxSystem.Size = new Size(400, 104);
            this.groupBoxSystem.Text = "System";
            // 
            // radioButtonOneTank
            // 
            this.radioButtonOneTank.Location = new Point(16, 20);
            this.radioButtonOneTank.Name = "radioButtonOneTank";
            this.radioButtonOneTank.Size = new Size(360, 24);
            this.radioButtonOneTank.Text = "Tank gauge, one tank";
            // 
            // radioButtonTwoTanks
            // 
            this.radioButtonTwoTanks.Location = new Point(16, 46);
            this.radioButtonTwoTanks.Name = "radioButtonTwoTanks";
            this.radioButtonTwoTanks.Size = new Size(360, 24);
            this.radioButtonTwoTanks.Text = "Tank gauge, two tanks";
            // 
            // radioButtonLeakOnly
            // 
            this.radioButtonLeakOnly.Location = new Point(16, 72);
            this.radioButtonLeakOnly.Name = "radioButtonLeakOnly";
            this.radioButtonLeakOnly.Size = new Size(360, 24);
            this.radioButtonLeakOnly.Text = "Leak detection only";
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.radioButtonInches);
            this.groupBoxUnits.Controls.Add(this.radioButtonCentimeters);
            this.groupBoxUnits.Location = new Point(12, 116);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Size = new Size(400, 78);
            this.groupBoxUnits.Text = "Units";
            // 
            // radioButtonInches
            // 
            this.radioButtonInches.Location = new Point(16, 20);
            this.radioButtonInches.Name = "radioButtonInches";
            this.radioButtonInches.Size = new Size(360, 24);
            this.radioButtonInches.Text = "Inches / Gallons";
            // 
            // radioButtonCentimeters
            // 
            this.radioButtonCentimeters.Location = new Point(16, 46);
            this.radioButtonCentimeters.Name = "radioButtonCentimeters";
            this.radioButtonCentimeters.Size = new Size(360, 24);
            this.radioButtonCentimeters.Text = "Centimeters / Liters";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonBack);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.panelButtons.Controls.Add(this.buttonFinish);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(640, 44);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonBack.Location = new Point(280, 10);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(80, 24);
            this.buttonBack.Text = "< &Back";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNext.Location = new Point(366, 10);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(80, 24);
            this.buttonNext.Text = "&Next >";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonFinish.Location = new Point(452, 10);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new Size(80, 24);
            this.buttonFinish.Text = "&Finish";
            this.buttonFinish.Click += new EventHandler(this.buttonFinish_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(548, 10);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(80, 24);
            this.buttonCancel.Text = "Cancel";
            // 
            // SetupWizard
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(760, 540);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Setup Wizard";
            this.VisibleChanged += new EventHandler(this.SetupWizard_VisibleChanged);
            this.FormClosed += new FormClosedEventHandler(this.SetupWizard_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.panelPage.ResumeLayout(false);
            this.groupBoxSystem.ResumeLayout(false);
            this.groupBoxUnits.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
