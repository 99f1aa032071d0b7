/*
 * Builds what MainForm and HistoryViewerForm show of an item source: the group trees, the item
 * names of a group, the grid rows, the print data and the history lists that Clear Row shifts
 * through. The main grid is set up here, and so is its one commit path: an edited value cell is
 * written into its item (an enum's display text back to its id), checked against the item's
 * limits, refused and reverted when that fails, and put back into the source, which marks a file
 * dirty or writes to the D4A online. The source of the main grid and of the history grid are kept
 * between calls, because several members receive only the grid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace CalbeVik
{
	static class D4ACatalogs
	{
		/// <summary>
		/// Source of the main grid, set by SetUpItemGrid; alarmCodes reads its definition.
		/// </summary>
		internal static D4AItemSource CurrentSource;
		private static D4AItemSource HistorySource;
		/// <summary>
		/// Set while this class writes cells itself, so the commit handler ignores those writes.
		/// </summary>
		private static bool suppressEvents;
		/// <summary>
		/// Last full volume found, for online groups that show no volume row.
		/// </summary>
		private static string lastFullVolume = "0";

		/// <summary>
		/// History items in slot order, as HistoryViewerForm's Clear Row handlers index them; the
		/// one-tank lists are the two-tank lists of tank 1 and tank 2 joined, with the same items.
		/// </summary>
		public static List<D4AItem> DeliveryAmOneTank = new List<D4AItem>(), DeliveryHMOneTank = new List<D4AItem>(), DeliveryMDOneTank = new List<D4AItem>(),
			DeliveryAmTwoTank1 = new List<D4AItem>(), DeliveryHMTwoTank1 = new List<D4AItem>(), DeliveryMDTwoTank1 = new List<D4AItem>(),
			DeliveryAmTwoTank2 = new List<D4AItem>(), DeliveryHMTwoTank2 = new List<D4AItem>(), DeliveryMDTwoTank2 = new List<D4AItem>(),
			ConsumptionWeekOneTank = new List<D4AItem>(), ConsumptionWeekTwoTank1 = new List<D4AItem>(), ConsumptionWeekTwoTank2 = new List<D4AItem>(),
			ConsumptionDayOneTank = new List<D4AItem>(), ConsumptionDayTwoTank1 = new List<D4AItem>(), ConsumptionDayTwoTank2 = new List<D4AItem>();

		private const double CmPerInch = 2.54;
		private const double LitresPerGallon = 3.785411784;

		#region Main grid

		/// <summary>
		/// Commits any pending edit to the previous source, then gives the grid the six columns
		/// MainForm's column constants name and hooks the commit path.
		/// </summary>
		public static void SetUpItemGrid(DataGridView grid, D4AItemSource source)
		{
			grid.EndEdit();
			CurrentSource = source;
			lastFullVolume = "0";

			grid.Rows.Clear();
			grid.Columns.Clear();
			string[] names = { "DocNum", "Desc", "Value", "Min", "Max", "Group" };
			string[] headers = { "#", "Description", "Value", "Min", "Max", "Group" };
			int[] widths = { 40, 220, 200, 60, 60, 120 };
			for (int i = 0; i < names.Length; i++)
			{
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				column.Name = names[i];
				column.HeaderText = headers[i];
				column.Width = widths[i];
				column.ReadOnly = i != MainForm._nValueCol;
				grid.Columns.Add(column);
			}
			grid.Columns[MainForm._nGrpCol].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			// Runs on every file load, so each handler is removed before it is added.
			grid.CellValueChanged -= ItemsGrid_CellValueChanged;
			grid.CellValueChanged += ItemsGrid_CellValueChanged;
			grid.CurrentCellDirtyStateChanged -= ItemsGrid_CurrentCellDirtyStateChanged;
			grid.CurrentCellDirtyStateChanged += ItemsGrid_CurrentCellDirtyStateChanged;
			grid.DataError -= ItemsGrid_DataError;
			grid.DataError += ItemsGrid_DataError;
		}

		/// <summary>
		/// One row per item, tagged with its name. Values are read only when local; other rows are
		/// read-only and show no value. Enum values get a drop-down of their display names.
		/// </summary>
		public static DataGridViewRow ListViewItemForD4AItem(D4AItem item, bool local)
		{
			DataGridViewRow row = new DataGridViewRow();
			row.Tag = new ItemTag(item.Name, 0);
			row.Cells.Add(TextCell(DocNumber(item)));
			row.Cells.Add(TextCell(item.GetDescriptionDisplayString()));
			if (local && IsEnum(item) && !item.IsArray)
				row.Cells.Add(new DataGridViewComboBoxCell());
			else
				row.Cells.Add(TextCell(""));
			row.Cells.Add(TextCell(""));
			row.Cells.Add(TextCell(""));

			List<string> groups = new List<string>();
			foreach (D4AItemGroup group in item.Groups)
				groups.Add(group.Description == "" ? group.Name : group.Description);
			row.Cells.Add(TextCell(String.Join(", ", groups.ToArray())));

			if (local)
			{
				ShowItem(row, item, MainForm._nValueCol);
				// NoWrite values the D4A holds are shown, not edited; a NoWrite item with no register
				// (the fill alarm model) lives only in the file and stays editable.
				row.Cells[MainForm._nValueCol].ReadOnly = (item.NoWrite && item.MBAddress > 0) || item.IsArray;
			}
			else
				row.ReadOnly = true;
			return row;
		}

		/// <summary>
		/// Gives every enum row of the current source a drop-down of its choices, with the current
		/// value selected; other rows are left as they are.
		/// </summary>
		public static void RefreshDropdownItems(DataGridView grid, int valueColumn)
		{
			foreach (DataGridViewRow row in grid.Rows)
			{
				D4AItem item = ItemOfRow(CurrentSource, row);
				if (item == null || !IsEnum(item) || item.IsArray)
					continue;
				if (!(row.Cells[valueColumn] is DataGridViewComboBoxCell))
				{
					bool readOnly = row.Cells[valueColumn].ReadOnly;
					row.Cells[valueColumn] = new DataGridViewComboBoxCell();
					row.Cells[valueColumn].ReadOnly = readOnly;
				}
				ShowItem(row, item, valueColumn);
			}
		}

		/// <summary>
		/// Selects the current value in every drop-down, which RefreshDropdownItems does with the
		/// choices.
		/// </summary>
		public static void RefreshDropdownItemValues(DataGridView grid, int valueColumn)
		{
			RefreshDropdownItems(grid, valueColumn);
		}

		/// <summary>
		/// Rewrites the value, min and max of every row from the source; a row whose item the
		/// source lacks is left as it is.
		/// </summary>
		public static void RefreshItemValues(D4AItemSource source, DataGridView grid)
		{
			foreach (DataGridViewRow row in grid.Rows)
			{
				D4AItem item = ItemOfRow(source, row);
				if (item != null)
					ShowItem(row, item, MainForm._nValueCol);
			}
		}

		/// <summary>
		/// The commit path: the edited value is written into the item, checked against its limits
		/// and put into the source. A value that fails is refused with a message and reverted.
		/// </summary>
		private static void ItemsGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (suppressEvents || e.RowIndex < 0 || e.ColumnIndex != MainForm._nValueCol)
				return;
			DataGridViewRow row = grid.Rows[e.RowIndex];
			ItemTag tag = row.Tag as ItemTag;
			if (tag == null || row.Cells[e.ColumnIndex].ReadOnly)
				return;

			D4AItem item = ItemOfRow(CurrentSource, row);
			if (item == null)
				return;
			string old = item.GetStringValue(tag.Index);
			try
			{
				string text = Convert.ToString(row.Cells[e.ColumnIndex].Value);
				item.SetStringValue(tag.Index, IsEnum(item) ? EnumName(item, text) : text);
				item.CheckMinMax(tag.Index);
				CurrentSource.PutItem(item);
			}
			catch (Exception x)
			{
				item.SetStringValue(tag.Index, old);
				MessageBox.Show(String.Format("{0}: {1}", item.GetDescriptionDisplayString(), x.Message), "Value not accepted", MessageBoxButtons.OK);
			}
			ShowItem(row, item, e.ColumnIndex);

			// The tank count and the unit flag follow their items, as when a file is loaded.
			if (item.Name == "eVsNumberOfTanks")
				GlobalVariables.NumberOfTanks = Convert.ToInt32(item.GetValueDisplayString());
			if (item.Name == "eVsTANKUnits")
			{
				GlobalVariables.Units = item.GetValueDisplayString() == "IN-GALLON";
				MainForm form = grid.FindForm() as MainForm;
				if (form != null)
					form.unitDisplay();
			}
		}

		/// <summary>
		/// A pick from a drop-down is committed at once rather than when the cell is left.
		/// </summary>
		private static void ItemsGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewComboBoxCell)
				grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private static void ItemsGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
		}

		#endregion

		#region Groups and search

		public static void PopulateGroupTree(D4AItemDef itemDef, ref TreeView tree)
		{
			tree.Nodes.Clear();
			AddGroupNodes(tree.Nodes, itemDef.GetGroupRoots(), itemDef.GroupCatalog, itemDef.GetGroupDescription);
		}

		/// <summary>
		/// The item names of a group and of the groups below it that the current source holds,
		/// keeping those whose description, name or doc number contains the search text.
		/// </summary>
		public static IEnumerable<string> GenerateItemList(string groupName, string searchText, D4AItemDef itemDef)
		{
			return ItemNames(groupName, searchText, itemDef, itemDef.ItemCatalog, itemDef.GroupCatalog, CurrentSource);
		}

		/// <summary>
		/// The computed full volume as integer text: the larger of the two tanks' volume at full
		/// depth, from a local source, else from the rows shown; the last one found when none is
		/// shown.
		/// </summary>
		public static string FindComputedFullVolumeGrid(DataGridView grid)
		{
			string[] names = { "eVdTANK1VolumeAtFullDepth", "eVdTANK2VolumeAtFullDepth" };
			double volume = -1;
			if (CurrentSource != null && CurrentSource.Local)
			{
				foreach (string name in names)
				{
					try
					{
						volume = Math.Max(volume, Number(CurrentSource.GetItem(name).GetValueDisplayString(0)));
					}
					catch
					{
					}
				}
			}
			else
			{
				foreach (DataGridViewRow row in grid.Rows)
				{
					ItemTag tag = row.Tag as ItemTag;
					double value;
					if (tag != null && Array.IndexOf(names, tag.ItemName) >= 0
						&& Double.TryParse(Convert.ToString(row.Cells[MainForm._nValueCol].Value), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
						volume = Math.Max(volume, value);
				}
			}
			if (volume >= 0)
				lastFullVolume = ((long)Math.Truncate(volume)).ToString(CultureInfo.InvariantCulture);
			return lastFullVolume;
		}

		/// <summary>
		/// Converts every length between inches and centimetres and every volume between gallons
		/// and litres, then switches eVsTANKUnits and the unit flag. Items whose converted value
		/// is refused keep their value and are listed in one message.
		/// </summary>
		public static void ConvertUnits(DataGridView grid)
		{
			D4AItem units = CurrentSource.GetItem("eVsTANKUnits");
			bool toMetric = units.GetValueDisplayString() == "IN-GALLON";
			double length = toMetric ? CmPerInch : 1 / CmPerInch;
			double volume = toMetric ? LitresPerGallon : 1 / LitresPerGallon;
			List<string> lengths = new List<string>();
			List<string> volumes = new List<string>();
			for (int n = 1; n <= 2; n++)
			{
				foreach (string part in new string[] { "Diameter", "OverallLength", "StraightLength", "FullDepth", "StrikerHeight", "StickInchesDiff" })
					lengths.Add("eVdTANK" + n + part);
				foreach (string part in new string[] { "VolHighHighSP", "VolHighSP", "VolLowSP", "VolLowLowSP" })
					volumes.Add("eVsTANK" + n + part);
				volumes.AddRange(Names("eVsTANK" + n + "StickVol{0}", 50, 0));
			}
			for (int n = 1; n <= 6; n++)
			{
				foreach (string part in new string[] { "ZeroDepth", "At20ma", "At4ma" })
					lengths.Add("eVdINPUT" + n + part);
			}

			// Every value is read before any is written. The set points and stick volumes are
			// shown through the volume multiplier, which MainForm turns on above a full volume of
			// 30000; their new values are written under the one the converted full volume gives.
			List<string> failed = new List<string>();
			List<KeyValuePair<D4AItem, string>> fullVolumes = Converted(Names("eVdTANK{0}VolumeAtFullDepth", 2, 0), volume);
			List<KeyValuePair<D4AItem, string>> others = Converted(volumes, volume);
			others.AddRange(Converted(lengths, length));
			Write(fullVolumes, failed);
			GlobalVariables.Multiplier = Convert.ToInt32(FindComputedFullVolumeGrid(grid)) > 30000;
			Write(others, failed);

			units.SetStringValue(0, EnumName(units, toMetric ? "CM-LITER" : "IN-GALLON"));
			CurrentSource.PutItem(units);
			GlobalVariables.Units = !toMetric;
			CurrentSource.Dirty = true;
			RefreshItemValues(CurrentSource, grid);
			if (failed.Count > 0)
				MessageBox.Show("These values could not be converted and were left as they were:\n" + String.Join("\n", failed.ToArray()), "Unit Change", MessageBoxButtons.OK);
		}

		/// <summary>
		/// The source's items of these names with their value times factor, keeping the number of
		/// decimals each shows.
		/// </summary>
		private static List<KeyValuePair<D4AItem, string>> Converted(List<string> names, double factor)
		{
			List<KeyValuePair<D4AItem, string>> result = new List<KeyValuePair<D4AItem, string>>();
			foreach (string name in names)
			{
				D4AItem item = Item(CurrentSource, name);
				if (item == null)
					continue;
				string old = item.GetStringValue(0);
				int point = old.IndexOf('.');
				int decimals = point < 0 ? 0 : old.Length - point - 1;
				result.Add(new KeyValuePair<D4AItem, string>(item, (Number(old) * factor).ToString("F" + decimals, CultureInfo.InvariantCulture)));
			}
			return result;
		}

		private static void Write(List<KeyValuePair<D4AItem, string>> values, List<string> failed)
		{
			foreach (KeyValuePair<D4AItem, string> value in values)
			{
				D4AItem item = value.Key;
				ushort[] old = item.GetWordArray();
				try
				{
					item.SetStringValue(0, value.Value);
					item.CheckMinMax(0);
					CurrentSource.PutItem(item);
				}
				catch (Exception x)
				{
					item.SetWordArray(old);
					failed.Add(item.GetDescriptionDisplayString() + " (" + x.Message + ")");
				}
			}
		}

		#endregion

		#region Print data

		/// <summary>
		/// One entry per group with items of its own, in tree order; each row is the item's
		/// description and value, ordered by doc number.
		/// </summary>
		internal static List<GroupPrintData> GetGroupsPrintData(D4AItemSource source)
		{
			List<GroupPrintData> result = new List<GroupPrintData>();
			AddPrintGroups(result, new List<string>(), source.ItemDef.GetGroupRoots(), source);
			return result;
		}

		private static void AddPrintGroups(List<GroupPrintData> result, List<string> path, List<string> ids, D4AItemSource source)
		{
			D4AItemDef def = source.ItemDef;
			foreach (string id in ids)
			{
				List<string> header = new List<string>(path);
				header.Add(GroupText(id, def.GetGroupDescription));
				List<string> names;
				if (def.ItemCatalog.TryGetValue(id, out names))
				{
					List<D4AItem> items = new List<D4AItem>();
					foreach (string name in names)
					{
						D4AItem item = Item(source, name);
						if (item != null)
							items.Add(item);
					}
					items.Sort(delegate(D4AItem a, D4AItem b) { return DocNumber(a).CompareTo(DocNumber(b)); });
					GroupPrintData data = new GroupPrintData();
					data.HeaderPath = header;
					data.Columns = new List<List<string>>();
					foreach (D4AItem item in items)
					{
						string value;
						try
						{
							value = item.IsArray ? String.Join(", ", item.GetValueDisplayStrings()) : item.GetValueDisplayString();
						}
						catch
						{
							value = "";
						}
						data.Columns.Add(new List<string>(new string[] { item.GetDescriptionDisplayString(), value }));
					}
					if (data.Columns.Count > 0)
						result.Add(data);
				}
				List<string> children;
				if (def.GroupCatalog.TryGetValue(id, out children))
					AddPrintGroups(result, header, children, source);
			}
		}

		/// <summary>
		/// The four history tables in the order PrintPage expects: weekly and daily consumption,
		/// deliveries (amounts, then times, then dates) and alarms (codes, dates, times, start and
		/// peak points). Rows hold raw values, which PrintPage converts.
		/// </summary>
		internal static List<GroupPrintData> GetHisGroupsPrintData(D4AItemSource source)
		{
			List<List<string>> tables = new List<List<string>>();
			List<string> week = WeekNames(1);
			week.AddRange(WeekNames(2));
			tables.Add(week);
			List<string> days = DayNames(1);
			days.AddRange(DayNames(2));
			tables.Add(days);
			List<string> deliveries = new List<string>();
			foreach (string kind in new string[] { "Am", "HourMin", "MonthDay" })
			{
				deliveries.AddRange(DeliveryNames(kind, 1));
				deliveries.AddRange(DeliveryNames(kind, 2));
			}
			tables.Add(deliveries);
			List<string> alarms = new List<string>();
			foreach (string format in new string[] { "eVsAlarm{0}MessageID", "eVsAlarm{0}MonthDay", "eVsAlarm{0}HourMin", "eVdAlarm{0}Data1", "eVdAlarm{0}Data2" })
				alarms.AddRange(Names(format, 10, 0));
			tables.Add(alarms);

			string[] groups = { "eScWeek", "eScDays", "eScDelivery", "eScAlarm" };
			List<GroupPrintData> result = new List<GroupPrintData>();
			for (int i = 0; i < groups.Length; i++)
			{
				GroupPrintData data = new GroupPrintData();
				data.HeaderPath = new List<string>(new string[] { GroupText(groups[i], source.ItemDef.GethisGroupDescription) });
				data.Columns = new List<List<string>>();
				foreach (string name in tables[i])
				{
					D4AItem item = Item(source, name);
					data.Columns.Add(new List<string>(new string[] { item == null ? name : item.GetDescriptionDisplayString(), Raw(item) }));
				}
				result.Add(data);
			}
			return result;
		}

		#endregion

		#region History

		/// <summary>
		/// Keeps the source for the history lookups. Leaf selections build their own columns; the
		/// alarm layout, the widest, is given only to a grid that has none yet.
		/// </summary>
		public static void SetUphisItemGrid(DataGridView grid, D4AItemSource source)
		{
			HistorySource = source;
			if (grid.Columns.Count == 0)
			{
				string[] names = { "DocNum", "Desc", "Mess", "DMT", "HMT", "Data1", "Data2" };
				string[] headers = { "#", "Description", "Message", "Day-Month", "Hours-Minutes", "Data1", "Data2" };
				int[] widths = { 40, 200, 120, 120, 120, 40, 40 };
				for (int i = 0; i < names.Length; i++)
					grid.Columns.Add(names[i], headers[i]);
				for (int i = 0; i < names.Length; i++)
					grid.Columns[i].Width = widths[i];
				grid.Columns[names.Length - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
		}

		public static void PopulatehisGroupTree(D4AItemDef itemDef, ref TreeView tree)
		{
			tree.Nodes.Clear();
			AddGroupNodes(tree.Nodes, itemDef.GethisGroupRoots(), itemDef.hisGroupCatalog, itemDef.GethisGroupDescription);
		}

		public static IEnumerable<string> GeneratehisItemList(string hisGroupName, string searchText, D4AItemDef itemDef)
		{
			return ItemNames(hisGroupName, searchText, itemDef, itemDef.hisItemCatalog, itemDef.hisGroupCatalog, HistorySource);
		}

		/// <summary>
		/// Refills the fifteen lists with the source's own items, so the Clear Row handlers shift
		/// the values the grid shows; a missing item leaves null in its slot.
		/// </summary>
		public static void buildLists(D4AItemSource source)
		{
			Fill(ConsumptionWeekTwoTank1, source, WeekNames(1));
			Fill(ConsumptionWeekTwoTank2, source, WeekNames(2));
			Fill(ConsumptionDayTwoTank1, source, DayNames(1));
			Fill(ConsumptionDayTwoTank2, source, DayNames(2));
			Fill(DeliveryAmTwoTank1, source, DeliveryNames("Am", 1));
			Fill(DeliveryAmTwoTank2, source, DeliveryNames("Am", 2));
			Fill(DeliveryHMTwoTank1, source, DeliveryNames("HourMin", 1));
			Fill(DeliveryHMTwoTank2, source, DeliveryNames("HourMin", 2));
			Fill(DeliveryMDTwoTank1, source, DeliveryNames("MonthDay", 1));
			Fill(DeliveryMDTwoTank2, source, DeliveryNames("MonthDay", 2));
			Join(ConsumptionWeekOneTank, ConsumptionWeekTwoTank1, ConsumptionWeekTwoTank2);
			Join(ConsumptionDayOneTank, ConsumptionDayTwoTank1, ConsumptionDayTwoTank2);
			Join(DeliveryAmOneTank, DeliveryAmTwoTank1, DeliveryAmTwoTank2);
			Join(DeliveryHMOneTank, DeliveryHMTwoTank1, DeliveryHMTwoTank2);
			Join(DeliveryMDOneTank, DeliveryMDTwoTank1, DeliveryMDTwoTank2);
		}

		/// <summary>
		/// Alarm row: row[0] is the message item, then month-day, hour-minute and the two data
		/// items; the message goes through alarmCodes, date and time through timeTranslation.
		/// </summary>
		public static DataGridViewRow ListViewAlarmHisItemForD4AItem(Dictionary<int, D4AItem> row, bool local)
		{
			DataGridViewRow viewRow = HistoryRow(row[0], 0, 7);
			if (local)
			{
				viewRow.Cells[2].Value = alarmCodes.alarmCodeAnalyzer(Raw(row[0]));
				viewRow.Cells[3].Value = MonthDay(Raw(row[1]));
				viewRow.Cells[4].Value = timeTranslation.hourMinConverter(Raw(row[2]));
				viewRow.Cells[5].Value = Raw(row[3]);
				viewRow.Cells[6].Value = Raw(row[4]);
			}
			return viewRow;
		}

		/// <summary>
		/// Delivery row: row[0] is the amount, then month-day, hour-minute, the tank count and the
		/// volume multipliers of tank 1 and tank 2. The amount is scaled by its tank's multiplier.
		/// </summary>
		public static DataGridViewRow ListViewDelHisItemForD4AItem(Dictionary<int, D4AItem> row, bool local)
		{
			DataGridViewRow viewRow = HistoryRow(row[0], 0, 5);
			if (local)
			{
				bool tank2 = Raw(row[3]) == "2" && row[0].Name.Contains("Tank2_");
				viewRow.Cells[2].Value = Scaled(row[0], tank2 ? row[5] : row[4]);
				viewRow.Cells[3].Value = MonthDay(Raw(row[1]));
				viewRow.Cells[4].Value = timeTranslation.hourMinConverter(Raw(row[2]));
			}
			return viewRow;
		}

		/// <summary>
		/// Consumption row: row[0] is the entry, then the last consumption date, the tank count and
		/// the volume multipliers. The date counts back from the last consumption date (today when
		/// it cannot be read) by the days or weeks the description gives.
		/// </summary>
		public static DataGridViewRow ListViewConhisItemForD4AItem(Dictionary<int, D4AItem> row, bool local, int indexOffset)
		{
			DataGridViewRow viewRow = HistoryRow(row[0], indexOffset, 4);
			if (local)
			{
				bool tank2 = Raw(row[2]) == "2" && (row[0].Name.Contains("TANK2") || row[0].Name.Contains("T2Day"));
				viewRow.Cells[2].Value = Scaled(row[0], tank2 ? row[4] : row[3]);
				string desc = row[0].GetDescriptionDisplayString();
				try
				{
					try
					{
						timeTranslation.lastConsumdayConverter(Raw(row[1]));
					}
					catch
					{
						timeTranslation.setCurrentDate();
					}
					viewRow.Cells[3].Value = desc.IndexOf("Consumption") > 0 ? timeTranslation.lastSunday(desc) : timeTranslation.dateConverter(desc);
				}
				catch
				{
					viewRow.Cells[3].Value = "";
				}
			}
			return viewRow;
		}

		#endregion

		#region Helpers

		private static DataGridViewTextBoxCell TextCell(object value)
		{
			DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
			cell.Value = value;
			return cell;
		}

		/// <summary>
		/// The first doc number as an int, so the grids sort numerically; int.MaxValue when there
		/// is none.
		/// </summary>
		private static int DocNumber(D4AItem item)
		{
			int number;
			if (item.DocNum.Count > 0 && Int32.TryParse(item.DocNum[0], out number))
				return number;
			return Int32.MaxValue;
		}

		private static bool IsEnum(D4AItem item)
		{
			return item.EnumGroupName.Count > 0;
		}

		/// <summary>
		/// The display names of every enum in every group of the item, in order, once each.
		/// </summary>
		private static List<string> EnumDisplayNames(D4AItem item)
		{
			List<string> names = new List<string>();
			foreach (string group in item.EnumGroupName)
				foreach (D4AEnum e in item.Environment.ItemDef.GetEnumGroup(group).Enums)
					if (!names.Contains(e.DisplayName))
						names.Add(e.DisplayName);
			return names;
		}

		/// <summary>
		/// The enum id SetStringValue takes for a display name; text no enum shows is returned as
		/// it is.
		/// </summary>
		private static string EnumName(D4AItem item, string display)
		{
			foreach (string group in item.EnumGroupName)
				foreach (D4AEnum e in item.Environment.ItemDef.GetEnumGroup(group).Enums)
					if (e.DisplayName == display)
						return e.Name;
			return display;
		}

		/// <summary>
		/// The shown value, or the raw number when an enum value has no entry.
		/// </summary>
		private static string Display(D4AItem item, int idx)
		{
			try
			{
				return item.GetValueDisplayString(idx);
			}
			catch
			{
				return item.GetInt32Val(idx).ToString();
			}
		}

		/// <summary>
		/// Writes the item's value, with the drop-down's choices for a combo cell, and its limits
		/// into the row without raising the commit path.
		/// </summary>
		private static void ShowItem(DataGridViewRow row, D4AItem item, int valueColumn)
		{
			ItemTag tag = (ItemTag)row.Tag;
			suppressEvents = true;
			try
			{
				string value = item.IsArray ? "..." : Display(item, tag.Index);
				DataGridViewComboBoxCell combo = row.Cells[valueColumn] as DataGridViewComboBoxCell;
				if (combo != null)
				{
					combo.Items.Clear();
					combo.Items.AddRange(EnumDisplayNames(item).ToArray());
					if (!combo.Items.Contains(value))
						combo.Items.Add(value);
				}
				row.Cells[valueColumn].Value = value;
				if (!IsEnum(item))
				{
					row.Cells[MainForm._nMinCol].Value = Limit(item.GetMin());
					row.Cells[MainForm._nMaxCol].Value = Limit(item.GetMax());
				}
			}
			finally
			{
				suppressEvents = false;
			}
		}

		private static string Limit(D4AItem limit)
		{
			try
			{
				return limit.GetValueDisplayString(0);
			}
			catch
			{
				return "";
			}
		}

		private static D4AItem ItemOfRow(D4AItemSource source, DataGridViewRow row)
		{
			ItemTag tag = row.Tag as ItemTag;
			return tag == null || source == null ? null : Item(source, tag.ItemName);
		}

		/// <summary>
		/// The source's item, or null when it has none.
		/// </summary>
		private static D4AItem Item(D4AItemSource source, string name)
		{
			try
			{
				return source.GetItem(name);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The stored value as a plain number (an enum's number, not its text); "0" for a missing item.
		/// </summary>
		private static string Raw(D4AItem item)
		{
			try
			{
				return IsEnum(item) ? item.GetInt16Val(0).ToString() : item.GetStringValue(0);
			}
			catch
			{
				return "0";
			}
		}

		private static double Number(string text)
		{
			return Double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A history amount times its tank's volume multiplier (1 when that cannot be read).
		/// </summary>
		private static string Scaled(D4AItem amount, D4AItem multiplier)
		{
			double factor;
			if (!Double.TryParse(Raw(multiplier), NumberStyles.Float, CultureInfo.InvariantCulture, out factor))
				factor = 1;
			try
			{
				return (Number(Raw(amount)) * factor).ToString(CultureInfo.InvariantCulture);
			}
			catch
			{
				return Raw(amount);
			}
		}

		private static string MonthDay(string value)
		{
			try
			{
				return timeTranslation.monthDayConverter(value);
			}
			catch
			{
				return value;
			}
		}

		/// <summary>
		/// A read-only history row of the given width with doc number and description filled in
		/// and tagged with the entry's item.
		/// </summary>
		private static DataGridViewRow HistoryRow(D4AItem item, int index, int cells)
		{
			DataGridViewRow row = new DataGridViewRow();
			row.Tag = new ItemTag(item.Name, index);
			row.Cells.Add(TextCell(DocNumber(item)));
			row.Cells.Add(TextCell(item.GetDescriptionDisplayString()));
			for (int i = 2; i < cells; i++)
				row.Cells.Add(TextCell(""));
			row.ReadOnly = true;
			return row;
		}

		private static string GroupText(string id, Func<string, string> describe)
		{
			string text;
			try
			{
				text = describe(id);
			}
			catch (KeyNotFoundException)
			{
				text = "";
			}
			return text == "" ? id : text;
		}

		/// <summary>
		/// One node per group, named by its id and labelled with its description, with the groups
		/// below it as children.
		/// </summary>
		private static void AddGroupNodes(TreeNodeCollection nodes, List<string> ids, Dictionary<string, List<string>> children, Func<string, string> describe)
		{
			foreach (string id in ids)
			{
				TreeNode node = nodes.Add(id, GroupText(id, describe));
				node.Tag = id;
				List<string> below;
				if (children.TryGetValue(id, out below))
					AddGroupNodes(node.Nodes, below, children, describe);
			}
		}

		/// <summary>
		/// The items of a group and its descendants, once each, that the source can give and that
		/// match the search text.
		/// </summary>
		private static List<string> ItemNames(string groupName, string searchText, D4AItemDef def, Dictionary<string, List<string>> items, Dictionary<string, List<string>> children, D4AItemSource source)
		{
			List<string> result = new List<string>();
			List<string> groups = new List<string>();
			groups.Add(groupName);
			for (int g = 0; g < groups.Count; g++)
			{
				List<string> below;
				if (children.TryGetValue(groups[g], out below))
					groups.AddRange(below);
			}
			string search = (searchText ?? "").Trim().ToLowerInvariant();
			D4AItemSet set = source as D4AItemSet;
			foreach (string group in groups)
			{
				List<string> names;
				if (!items.TryGetValue(group, out names))
					continue;
				foreach (string name in names)
				{
					if (result.Contains(name) || (set != null && !set.HasItem(name)))
						continue;
					D4AItem item = def.GetItem(name);
					if (search == "" || (item.GetDescriptionDisplayString() + "\n" + name + "\n" + item.GetDocNumString()).ToLowerInvariant().Contains(search))
						result.Add(name);
				}
			}
			return result;
		}

		private static List<string> Names(string format, int count, int offset)
		{
			List<string> names = new List<string>();
			for (int i = 1; i <= count; i++)
				names.Add(String.Format(format, i, i + offset));
			return names;
		}

		private static List<string> WeekNames(int tank)
		{
			return tank == 1 ? Names("eVdTANK1ConsumptionWeek{0}", 4, 0) : Names("eVdTANK2ConsumptionWeek{0}T1Week{1}", 4, 4);
		}

		private static List<string> DayNames(int tank)
		{
			return tank == 1 ? Names("eVsConsumptionT1Day{0}", 7, 0) : Names("eVsConsumptionT2Day{0}T1Day{1}", 7, 7);
		}

		/// <summary>
		/// Delivery slots 1 to 7 belong to tank 1 and 8 to 14 to tank 2 (or to tank 1 alone);
		/// kind is "Am" for the amounts, else "HourMin" or "MonthDay".
		/// </summary>
		private static List<string> DeliveryNames(string kind, int tank)
		{
			if (kind == "Am")
				return tank == 1 ? Names("eVsDeliveryTank1_{0}", 7, 0) : Names("eVsDeliveryTank1_{1}Tank2_{0}", 7, 7);
			return Names("eVsDelivery{" + (tank == 1 ? 0 : 1) + "}" + kind, 7, 7);
		}

		private static void Fill(List<D4AItem> list, D4AItemSource source, List<string> names)
		{
			list.Clear();
			foreach (string name in names)
				list.Add(Item(source, name));
		}

		private static void Join(List<D4AItem> list, List<D4AItem> tank1, List<D4AItem> tank2)
		{
			list.Clear();
			list.AddRange(tank1);
			list.AddRange(tank2);
		}

		#endregion
	}
}
