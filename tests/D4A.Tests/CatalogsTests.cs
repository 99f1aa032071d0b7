/*
 * Exercises MainForm, D4ACatalogs and the history viewer on one sample 1.16 file: Open writes a
 * default environment with a few set values to a temporary CSV and loads it as from the command
 * line. The tests reach the form's private tree, grid, search box and source through reflection.
 * They pick groups by node name and edit value cells, then check the displayed text, the value
 * stored in the source item, its Dirty flag and the GlobalVariables unit state. Changes to the
 * shared item definition or to globals are undone in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalbeVik;
using Xunit;

// Runs alone: D4ACatalogs and GlobalVariables hold one current source and unit state for the whole program.
[CollectionDefinition("Catalogs", DisableParallelization = true)]
public class CatalogsCollection { }

[Collection("Catalogs")]
public class CatalogsTests
{
	internal static T Get<T>(object form, string field)
	{
		// Looks up a private instance field on the runtime type of form, so it also serves for
		// HistoryViewerForm; a wrong name makes GetField return null and the call throw.
		return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	// A two-tank 1.16 file with some history, opened in MainForm as from the command line.
	static MainForm Open(Action<D4AItemEnvironment> change = null)
	{
		D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
		string[] values = { "eVsNumberOfTanks", "2", "eVsTANK2VolMultiplier", "2", "eVsAlarm1MessageID", "3", "eVsAlarm1MonthDay", "1029",
			"eVsAlarm1HourMin", "2309", "eVsAlarm2MessageID", "7", "eVsDeliveryTank1_1", "100", "eVsDeliveryTank1_2", "200",
			"eVsDelivery2MonthDay", "1030", "eVsDeliveryTank1_8Tank2_1", "300", "eVsAIN2ChTankSel", "TANK A" };
		// values holds names and values in turn, so i steps by two and each item's slot 0 gets its
		// text.
		for (int i = 0; i < values.Length; i += 2)
			env.GetItem(values[i]).SetStringValue(0, values[i + 1]);
		if (change != null)
			change(env);
		// Set to two, the tank count written into the file, before the form is built.
		GlobalVariables.NumberOfTanks = 2;
		string path = Path.GetTempFileName();
		D4ACsv.WriteCsv(path, env);
		MainForm form = new MainForm(path, false);
		// The temporary file is removed as soon as the form is built; the tests then work on the
		// loaded source through Source(form).
		File.Delete(path);
		return form;
	}

	internal static D4AItemSource Source(MainForm form)
	{
		return (D4AItemSource)typeof(MainForm).GetProperty("File", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form, null);
	}

	static void Select(TreeView tree, string name)
	{
		// Searches every level by node name; Single throws if the name is missing or found twice,
		// so a wrong group name fails the test.
		tree.SelectedNode = tree.Nodes.Find(name, true).Single();
	}

	static DataGridViewCell ValueCell(DataGridView grid, string item)
	{
		// Finds the row by the item name in its ItemTag, so every row must carry a tag; a grid
		// used with it cannot show its blank new row.
		return grid.Rows.Cast<DataGridViewRow>().Single(r => ((ItemTag)r.Tag).ItemName == item).Cells[MainForm._nValueCol];
	}

	[Fact]
	public void GroupTreeSearchAndJumpToGroup()
	{
		using (MainForm form = Open())
		{
			TreeView tree = Get<TreeView>(form, "treeViewGroups");
			DataGridView grid = Get<DataGridView>(form, "ItemsGridView");
			Assert.Equal(new[] { "eScSystem", "eScTanks", "eScInputs", "eScOutputs" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Name));
			Assert.Equal("Tank A Configure", tree.Nodes.Find("eScTANK1Configure", true).Single().Text);

			// A group node lists its children's items; the search keeps those whose text matches, in doc number order.
			Select(tree, "eScTanks");
			Get<TextBox>(form, "textBoxSearch").Text = "LENGTH";
			Assert.Equal(new[] { "eVdTANK1OverallLength", "eVdTANK1StraightLength", "eVdTANK2OverallLength", "eVdTANK2StraightLength" },
				grid.Rows.Cast<DataGridViewRow>().Select(r => ((ItemTag)r.Tag).ItemName));

			// Row 2 is eVdTANK2OverallLength; the first entry of its context menu selects that
			// item's group, so the grid then shows Tank B Configure.
			grid.Rows[2].ContextMenuStrip.Items[0].PerformClick();
			Assert.Equal("eScTANK2Configure", tree.SelectedNode.Name);
			Assert.Equal("Tank B Configure", grid.Rows[0].Cells[MainForm._nGrpCol].Value);

			// Opening a file that fails to read leaves the open one in the tree and grid.
			string bad = Path.GetTempFileName();
			File.WriteAllText(bad, "not a D4A file");
			AppDialogsTests.CloseDialogs(Get<ToolStripMenuItem>(form, "ToolStripMenuItemOpen").PerformClick, f =>
			{
				Button open = f.Controls.OfType<Button>().SingleOrDefault(b => b.Text == "Open");
				if (open == null)
					return;
				// The file dialog is the one form with an Open button, and its editable combo box
				// takes the file name; any other dialog, such as a read error, is only closed.
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = bad;
				open.PerformClick();
			});
			File.Delete(bad);
			Select(tree, "eScTANK1Configure");
			Assert.Equal("Tank A Configure", grid.Rows[0].Cells[MainForm._nGrpCol].Value);
		}
	}

	[Fact]
	public void EditedValuesGoIntoTheFileAndEnumTextsBackToTheirIds()
	{
		D4AEnum cm = D4AItemDef.GetItemDef(116).GetEnumGroup("Units").GetEnum("CM-LITER");
		// The Units enumeration belongs to the shared 1.16 definition, so the new description
		// appears in the combo box here and is put back in finally.
		cm.Description = "Centimetres / Litres";
		try
		{
			using (MainForm form = Open())
			{
				DataGridView grid = Get<DataGridView>(form, "ItemsGridView");
				Select(Get<TreeView>(form, "treeViewGroups"), "eScGeneral");
				D4AItemSource file = Source(form);
				DataGridViewComboBoxCell units = (DataGridViewComboBoxCell)ValueCell(grid, "eVsTANKUnits");
				Assert.Equal(new object[] { "IN-GALLON", "Centimetres / Litres" }, units.Items.Cast<object>());
				Assert.False(file.Dirty);

				units.Value = "Centimetres / Litres";
				// Choosing the description stores the enum name, turns GlobalVariables.Units off
				// and marks the source dirty.
				Assert.Equal("CM-LITER", file.GetItem("eVsTANKUnits").GetStringValue(0));
				Assert.False(GlobalVariables.Units);
				Assert.True(file.Dirty);

				// A number is stored at the item's decimals and shown back as stored.
				Select(Get<TreeView>(form, "treeViewGroups"), "eScTANK1Configure");
				ValueCell(grid, "eVdTANK1Diameter").Value = "100.55";
				// 100.55 is kept at the item's one decimal as 100.6, and the cell is rewritten
				// with the stored text.
				Assert.Equal("100.6", file.GetItem("eVdTANK1Diameter").GetStringValue(0));
				Assert.Equal("100.6", ValueCell(grid, "eVdTANK1Diameter").Value);

				// The fill alarm model is NoWrite but only the file holds it, so it is edited like any value.
				Select(Get<TreeView>(form, "treeViewGroups"), "eScFillAlarm");
				ValueCell(grid, "eVsFillAlrmEnum").Value = "FTA-DN";
				Assert.Equal("FTA-DN", file.GetItem("eVsFillAlrmEnum").GetStringValue(0));
				Select(Get<TreeView>(form, "treeViewGroups"), "eScGeneral");
				// By contrast, the code version cell stays read-only.
				Assert.True(ValueCell(grid, "eVvdCodeVersion").ReadOnly);
			}
		}
		finally
		{
			cm.Description = "CM-LITER";
			GlobalVariables.Units = true;
		}
	}

	[Fact]
	public void NumberOfTanksEditedInTheGridIsTheSavedHeader()
	{
		// Zeroed so the header count can only come from the value edited in the grid.
		GlobalVariables.NumberOfTanks = 0;
		using (MainForm form = new MainForm(null, false))
		{
			// As File > New 1.16 does.
			typeof(MainForm).GetProperty("File", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment(), null);
			Select(Get<TreeView>(form, "treeViewGroups"), "eScGeneral");
			ValueCell(Get<DataGridView>(form, "ItemsGridView"), "eVsNumberOfTanks").Value = "2";
			string path = Path.GetTempFileName();
			D4ACsv.WriteCsv(path, (D4AItemEnvironment)Source(form));
			string[] lines = File.ReadAllLines(path);
			File.Delete(path);
			// WriteCsv writes the tank count as a #numoftanks header line.
			Assert.Contains("#numoftanks:2", lines);
		}
	}

	[Fact]
	public void ValueOutOfLimitsIsRefusedAndReverted()
	{
		using (MainForm form = Open())
		{
			DataGridView grid = Get<DataGridView>(form, "ItemsGridView");
			Select(Get<TreeView>(form, "treeViewGroups"), "eScTANK1Configure");
			D4AItemSource file = Source(form);
			// 20 is beyond the item's limits, so one dialog is shown; the source and the cell both
			// keep 1 and Dirty stays false.
			Assert.Single(AppDialogsTests.CloseDialogs(() => ValueCell(grid, "eVsTANK1NumTanksInParallel").Value = "20"));
			Assert.Equal("1", file.GetItem("eVsTANK1NumTanksInParallel").GetStringValue(0));
			Assert.Equal("1", ValueCell(grid, "eVsTANK1NumTanksInParallel").Value);
			Assert.False(file.Dirty);
		}
	}

	[Fact]
	public void OnlineEditIsWrittenToTheD4A()
	{
		D4AConnection conn = new D4AConnection(new ModbusAscii(new UsbCsWrapper("D4A00001")));
		try
		{
			using (Form form = new Form())
			using (DataGridView grid = new DataGridView())
			{
				// Without the blank new row every row has an ItemTag, which ValueCell needs.
				grid.AllowUserToAddRows = false;
				form.Controls.Add(grid);
				D4ACatalogs.SetUpItemGrid(grid, conn);
				grid.Rows.Add(D4ACatalogs.ListViewItemForD4AItem(conn.GetItem("eVdTANK1Diameter"), true));
				ValueCell(grid, "eVdTANK1Diameter").Value = "88.5";
				// The one-decimal 88.5 is held by the device as the raw integer 885; editing the
				// cell writes it through the connection at once.
				Assert.Equal(885, conn.GetItem("eVdTANK1Diameter").GetInt32Val(0));
			}
		}
		finally
		{
			// Closed even when an assertion fails, so the next test can open the same USB device
			// again.
			conn.Close();
		}
	}

	[Fact]
	public void FullVolumeSetsTheMultiplierAndConvertUnitsConvertsBothWays()
	{
		using (MainForm form = Open())
		{
			DataGridView grid = Get<DataGridView>(form, "ItemsGridView");
			Select(Get<TreeView>(form, "treeViewGroups"), "eScTANK1Alarms");
			// The sample tank group shows 10000 in label3, and the multiplier starts off.
			Assert.Equal("10000", Get<Label>(form, "label3").Text);
			Assert.False(GlobalVariables.Multiplier);
			D4AItemSource file = Source(form);

			// 10000 gallons are 37854 litres, which turns the multiplier on: the set points are written under it.
			Assert.Empty(AppDialogsTests.CloseDialogs(() => D4ACatalogs.ConvertUnits(grid)));
			// 96.0 inches become 243.8 cm. Neither conversion opens a dialog, so both CloseDialogs
			// lists are empty.
			Assert.Equal("243.8", file.GetItem("eVdTANK1Diameter").GetStringValue(0));
			Assert.Equal("37854", file.GetItem("eVdTANK2VolumeAtFullDepth").GetStringValue(0));
			Assert.True(GlobalVariables.Multiplier);
			Assert.Equal("7570", ValueCell(grid, "eVsTANK1VolLowSP").Value);
			Assert.Equal("35960", ValueCell(grid, "eVsTANK1VolHighHighSP").Value);
			Assert.Equal("CM-LITER", file.GetItem("eVsTANKUnits").GetValueDisplayString());
			Assert.False(GlobalVariables.Units);
			Assert.True(file.Dirty);

			Assert.Empty(AppDialogsTests.CloseDialogs(() => D4ACatalogs.ConvertUnits(grid)));
			// Converting back restores the starting values: 96.0 inches, the 2000 and 9500 set
			// points, IN-GALLON units and the multiplier off.
			Assert.Equal("96.0", file.GetItem("eVdTANK1Diameter").GetStringValue(0));
			Assert.False(GlobalVariables.Multiplier);
			Assert.Equal("2000", ValueCell(grid, "eVsTANK1VolLowSP").Value);
			Assert.Equal("9500", ValueCell(grid, "eVsTANK1VolHighHighSP").Value);
			Assert.Equal("IN-GALLON", file.GetItem("eVsTANKUnits").GetValueDisplayString());
			Assert.True(GlobalVariables.Units);
		}
	}

	[Fact]
	public void PrintDataHasTheShapesPrintPageReads()
	{
		using (MainForm form = Open())
		{
			List<GroupPrintData> groups = D4ACatalogs.GetGroupsPrintData(Source(form));
			Assert.Equal(new[] { "System", "General" }, groups[0].HeaderPath);
			// Every print row is a pair of a label and a value.
			Assert.All(groups.SelectMany(g => g.Columns), row => Assert.Equal(2, row.Count));
			GroupPrintData input = groups.Single(g => g.HeaderPath.Last() == "Analog Input 2");
			Assert.Equal(new[] { "TANK SELECT", "SENSOR TYPE", "OPTIONS", "ZERO DEPTH", "20 MA CAL", "4 MA CAL" }, input.Columns.Select(r => r[0]));

			List<GroupPrintData> history = D4ACatalogs.GetHisGroupsPrintData(Source(form));
			// The four history groups, in print order, have 8, 14, 42 and 50 rows.
			Assert.Equal(new[] { 8, 14, 42, 50 }, history.Select(g => g.Columns.Count));
			// History print rows carry the stored text: alarm code 3 rather than its message, and
			// 1029 for the month and day rather than 4/5.
			Assert.Equal(new[] { "Alarm1", "3" }, history[3].Columns[0]);
			Assert.Equal("1029", history[3].Columns[10][1]);

			// The print handler reads both through every page of the parameter and history sections; on a page
			// 300 high the 42- and 50-row history groups do not fit whole, and the job still ends.
			typeof(MainForm).GetField("PrintWireSchem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, false);
			// The page handler is private, so it is called by reflection with a null sender.
			MethodInfo printPage = typeof(MainForm).GetMethod("D4APrintDocument_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (int height in new[] { 900, 300 })
			{
				bool more = true;
				// Pages are printed until HasMorePages turns false; the cap of 100 pages makes a
				// handler that never ends fail the assertion instead of hanging.
				for (int page = 0; page < 100 && more; page++)
				{
					using (Bitmap bitmap = new Bitmap(850, 1100))
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						// Margin bounds 650 wide and height high on an 850 by 1100 page, drawn
						// into a bitmap instead of a printer.
						PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, height), new Rectangle(0, 0, 850, 1100), null);
						printPage.Invoke(form, new object[] { null, e });
						more = e.HasMorePages;
					}
				}
				Assert.False(more);
			}
		}
	}

	[Fact]
	public void HistoryRowsAndClearRowShiftThroughTheLists()
	{
		using (MainForm form = Open())
		using (HistoryViewerForm viewer = new HistoryViewerForm(Source(form)))
		{
			// Shown so that the viewer builds its tree and grid.
			viewer.Show();
			D4AItemSource file = Source(form);
			TreeView tree = Get<TreeView>(viewer, "HistoryTreeView");
			DataGridView grid = Get<DataGridView>(viewer, "HistoryGridView");
			Assert.Equal(new[] { "eScWeek", "eScDays", "eScDelivery", "eScAlarm" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Name));
			// DeliveryAmOneTank is static and holds the open source's own item object, so edits
			// through it reach the file.
			Assert.Same(file.GetItem("eVsDeliveryTank1_8Tank2_1"), D4ACatalogs.DeliveryAmOneTank[7]);

			Select(tree, "eScAlarm");
			// The message is the enum display name that alarmCodeAnalyzer finds for code 3; 1029
			// and 2309 show as 4/5 and 9:05, as in the converter test.
			Assert.Equal(new object[] { 701, "Alarm1", "Tank A High-Volume Alarm", "4/5", "9:05", "0", "0" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

			// Tank 2's delivery is scaled by its multiplier of 2.
			Select(tree, "eScDelivery");
			// Row 7 is eVsDeliveryTank1_8Tank2_1: its stored 300 times tank 2's multiplier of 2.
			Assert.Equal("600", grid.Rows[7].Cells[2].Value);
			grid.Rows[0].ContextMenuStrip.Items[0].PerformClick();
			// Clearing row 0 shifts the later rows up: row 0 keeps its DeliveryTank1_1 label but
			// now shows Tank1_2's 200 and the 4/6 date taken from eVsDelivery2MonthDay.
			Assert.Equal(new object[] { 641, "DeliveryTank1_1", "200", "4/6", "0" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
			// The last item still holds 300: the grid shows it scaled, but the file keeps the
			// unscaled value.
			Assert.Equal("300", file.GetItem("eVsDeliveryTank1_8Tank2_1").GetStringValue(0));

			// Consumption dates count back from the last consumption date, 2020-01-01.
			Select(tree, "eScDays");
			// Row 0 of the daily list is one day before 2020-01-01.
			Assert.Equal(new DateTime(2019, 12, 31).ToString("d"), grid.Rows[0].Cells[3].Value);
			Select(tree, "eScWeek");
			Assert.Equal(new DateTime(2019, 12, 22).ToString("d"), grid.Rows[1].Cells[3].Value);
		}
	}
}
