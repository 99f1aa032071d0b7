/*
 * Shows a device's history items in a grid, grouped by a tree of history categories, and lets the
 * user clear single entries or read and write the whole history again. Selecting a leaf in the
 * tree rebuilds the grid columns for alarms, deliveries or consumption. RebuildItemList then
 * fetches that node's items and turns each one into a row with its own Clear Row menu. The clear
 * handlers copy values from item to item to move every later entry of the same series up one slot,
 * zero the last slot, and rebuild the list. File and the D4ACatalogs state built from it are
 * shared. After a read, the tree, the grid setup and buildLists are redone in that order before
 * the rows are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace CalbeVik
{
    public partial class HistoryViewerForm : Form
    {
        /// <summary>
        /// The item source that every lookup in this form goes through. button2_Click replaces it
        /// with the environment returned by a successful read, so item references taken before a
        /// read belong to the old source.
        /// </summary>
        private D4AItemSource File;

        public HistoryViewerForm(D4AItemSource file)
        {
            InitializeComponent();
            File = file;
            // The tree is filled before the grid because RebuildItemList reads the selected node's
            // name. button2_Click later repeats these three calls in the same order with the new
            // File.
            LoadhisGroupTree();
            LoadhisItemView();
            D4ACatalogs.buildLists(file);
        }

        #region SetUp
        /// <summary>
        /// The tree is filled between BeginUpdate and EndUpdate so it redraws once. The control is
        /// passed by ref, so the helper may replace the HistoryTreeView field itself. Nodes[0]
        /// needs at least one root node, otherwise the indexer throws.
        /// </summary>
        private void LoadhisGroupTree()
        {

            HistoryTreeView.BeginUpdate();
            D4ACatalogs.PopulatehisGroupTree(File.ItemDef, ref HistoryTreeView);
            HistoryTreeView.ExpandAll();
            HistoryTreeView.Enabled = true;
            HistoryTreeView.EndUpdate();
            HistoryTreeView.SelectedNode = HistoryTreeView.Nodes[0];
        }

        /// <summary>
        /// Grid preparation is left to D4ACatalogs for the current File, and it runs again after
        /// every read.
        /// </summary>
        private void LoadhisItemView()
        {
                D4ACatalogs.SetUphisItemGrid(HistoryGridView, File);
        }

        /// <summary>
        /// Columns are rebuilt only for leaf nodes, chosen by node name, and both consumption nodes
        /// share one layout. Selecting a group node keeps whatever columns were there before but
        /// still rebuilds the rows.
        /// </summary>
        private void treeViewhisGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (HistoryTreeView.SelectedNode.Nodes.Count == 0)
            {
                foreach (DataGridViewRow oldRow in HistoryGridView.Rows)
                    oldRow.ContextMenuStrip.Dispose();
                HistoryGridView.Rows.Clear();
                HistoryGridView.Columns.Clear();

                // The default case gives any other leaf the alarm layout. That way a DocNum column
                // always exists, and the sort at the end of RebuildItemList looks that column up
                // by name.
                switch (HistoryTreeView.SelectedNode.Name)
                {
                    case "eScWeek":
                        CreateConsumptionColumns();
                        break;
                    case "eScDays":
                        CreateConsumptionColumns();
                        break;
                    case "eScDelivery":
                        CreateDeliveryColumns();
                        break;
                    case "eScAlarm":
                        CreateAlarmColumns();
                        break;
                    default:
                        CreateAlarmColumns();
                        break;
                }
            }

            RebuildItemList();
        }

        #endregion
 
        /// <summary>
        /// Fills the grid with one row per history item of the selected node. It makes three passes
        /// over the same items (alarms, deliveries, consumption) and then sorts by DocNum. The grid
        /// starts disabled in the designer and is enabled here on first use.
        /// </summary>
        private void RebuildItemList()
        {
            HistoryGridView.Enabled = true;
            // Rows are cleared on every call, because each Clear Row handler calls this method to
            // show the shifted values; their context menus go with them.
            foreach (DataGridViewRow oldRow in HistoryGridView.Rows)
                oldRow.ContextMenuStrip.Dispose();
            HistoryGridView.Rows.Clear();


            IEnumerable<string> item_name = D4ACatalogs.GeneratehisItemList(HistoryTreeView.SelectedNode.Name, "", File.ItemDef);
            IEnumerable<D4AItem> items;

            // Leaf nodes and local sources read items through File itself. Only a group node on a
            // non-local source reads from File.ItemDef. The same flag is passed to each row builder.
            bool local_mode = (File.Local || HistoryTreeView.SelectedNode.Nodes.Count == 0);

            if (local_mode)
            {
                items = File.GetItems(item_name, D4AOp.NullProgressCallback);
            }
            else
            {
                items = File.ItemDef.GetItems(item_name, D4AOp.NullProgressCallback);
            }

            foreach (var item in items)
            {

                // Alarm pass: the description must start with "Alarm". The length check keeps
                // Substring from throwing on shorter text.
                if ((item.Description.Length >= 5) && (item.Description.Substring(0,5)=="Alarm"))
                {

                    string index = null;
                    Dictionary<int, D4AItem> row = new Dictionary<int, D4AItem>();

                    // A description of seven or more characters is taken as alarm 10. Otherwise
                    // the one character at position 8 of the item name is the alarm number, so a
                    // name with '3' there gives eVsAlarm3MonthDay, eVsAlarm3HourMin,
                    // eVdAlarm3Data1 and eVdAlarm3Data2. Substring(8, 1) throws if the name has
                    // fewer than nine characters.
                    if (item.Description.Length >= 7)
                    {
                        index = "10";
                    }
                    else
                    {
                        index = item.Name.Substring(8, 1);
                    }

                    string MonthDayName = "eVsAlarm" + index + "MonthDay";
                    string HourMintName = "eVsAlarm" + index + "HourMin";
                    string Data1Name = "eVdAlarm" + index + "Data1";
                    string Data2Name = "eVdAlarm" + index + "Data2";

                    D4AItem MonthDay = this.File.GetItem(MonthDayName);
                    D4AItem HourMin = this.File.GetItem(HourMintName);
                    D4AItem Data1 = this.File.GetItem(Data1Name);
                    D4AItem Data2 = this.File.GetItem(Data2Name);

                    // The dictionary keys give each item its role for the row builder: 0 is the
                    // alarm item, 1 is month-day, 2 is hour-minute, and 3 and 4 are the two data
                    // items.
                    row.Add(0, item);
                    row.Add(1, MonthDay);
                    row.Add(2, HourMin);
                    row.Add(3, Data1);
                    row.Add(4, Data2);


                    DataGridViewRow viewRow = D4ACatalogs.ListViewAlarmHisItemForD4AItem(row, local_mode);



                    // Each row gets its own context menu whose one item carries the row in Tag.
                    // The click handler can then find which row was right-clicked without using
                    // the grid's selection.
                    ContextMenuStrip contextMenuGrid = new ContextMenuStrip();
                    ToolStripItem menuItemClearRowAlarm = new ToolStripMenuItem("Clear Row");
                    menuItemClearRowAlarm.Tag = viewRow;
                    menuItemClearRowAlarm.Click += new EventHandler(menuItemAlarmClearRow_Click);
                    contextMenuGrid.Items.Add(menuItemClearRowAlarm);
                    viewRow.ContextMenuStrip = contextMenuGrid;

                    HistoryGridView.Rows.Add(viewRow);
                }
            }

            foreach (var item in items)
            {

                // Delivery pass: the description must start with "DeliveryTank".
                if ((item.Description.Length >= 12) && (item.Description.Substring(0, 12) == "DeliveryTank"))
                {

                    string index = null;
                    Dictionary<int, D4AItem> row = new Dictionary<int, D4AItem>();

                    // The delivery number is read from the name at position 17: two characters
                    // when the name has 26 or more characters, otherwise one. For example, a
                    // 27-character name with "12" there gives eVsDelivery12MonthDay and
                    // eVsDelivery12HourMin.
                    if (item.Name.Length >= 26)
                    {
                        index = item.Name.Substring(17, 2);
                    }
                    else
                    {
                        index = item.Name.Substring(17, 1);
                    }

                    string MonthDayName = "eVsDelivery" + index + "MonthDay";
                    string HourMintName = "eVsDelivery" + index + "HourMin";
                    // The tank count and both tanks' volume multipliers go into every delivery
                    // row, at keys 3 to 5, next to the delivery item and its date parts.
                    string tankname = "eVsNumberOfTanks";
                    string multipname1 = "eVsTANK1VolMultiplier";
                    string multipname2 = "eVsTANK2VolMultiplier";

                    D4AItem MonthDay = this.File.GetItem(MonthDayName);
                    D4AItem HourMin = this.File.GetItem(HourMintName);
                    D4AItem tanksItem = this.File.GetItem(tankname);
                    D4AItem multip1 = this.File.GetItem(multipname1);
                    D4AItem multip2 = this.File.GetItem(multipname2);

                    row.Add(0, item);
                    row.Add(1, MonthDay);
                    row.Add(2, HourMin);
                    row.Add(3, tanksItem);
                    row.Add(4, multip1);
                    row.Add(5, multip2);


                    DataGridViewRow viewRow = D4ACatalogs.ListViewDelHisItemForD4AItem(row, local_mode);



                    ContextMenuStrip contextMenuGrid = new ContextMenuStrip();
                    ToolStripItem menuItemClearRow = new ToolStripMenuItem("Clear Row");
                    menuItemClearRow.Tag = viewRow;
                    menuItemClearRow.Click += new EventHandler(menuItemDeliveryClearRow_Click);
                    contextMenuGrid.Items.Add(menuItemClearRow);
                    viewRow.ContextMenuStrip = contextMenuGrid;

                    HistoryGridView.Rows.Add(viewRow);
                }
            }


            foreach (var item in items)
            {

                // Consumption pass: "Consumption" either starts the description or begins at
                // position 5. The 16-character minimum covers Substring(5, 11), so a description
                // that starts with "Consumption" but is shorter than 16 characters is skipped.
                if ((item.Description.Length >= 16) && ((item.Description.Substring(5, 11) == "Consumption") || (item.Description.Substring(0, 11) == "Consumption")))
                {

                    // Every consumption row shares the same four companion items. The entry's own
                    // position reaches the row builder only through item.IndexOffset.
                    string namebasevol = "eVdLastConsumptionDate";
                    string tankname = "eVsNumberOfTanks";
                    string multipname1 = "eVsTANK1VolMultiplier";
                    string multipname2 = "eVsTANK2VolMultiplier";


                    Dictionary<int, D4AItem> row = new Dictionary<int, D4AItem>();

   
                    D4AItem baseitem = this.File.GetItem(namebasevol);
                    D4AItem tanksItem = this.File.GetItem(tankname);
                    D4AItem multip1 = this.File.GetItem(multipname1);
                    D4AItem multip2 = this.File.GetItem(multipname2);

                    row.Add(0, item);
                    row.Add(1, baseitem);
                    row.Add(2, tanksItem);
                    row.Add(3, multip1);
                    row.Add(4, multip2);


                    DataGridViewRow viewRow = D4ACatalogs.ListViewConhisItemForD4AItem(row, local_mode, item.IndexOffset);


                    ContextMenuStrip contextMenuGrid = new ContextMenuStrip();
                    ToolStripItem menuItemClearRow = new ToolStripMenuItem("Clear Row");
                    menuItemClearRow.Tag = viewRow;
                    menuItemClearRow.Click += new EventHandler(menuItemConsumptionClearRow_Click);
                    contextMenuGrid.Items.Add(menuItemClearRow);
                    viewRow.ContextMenuStrip = contextMenuGrid;

                    HistoryGridView.Rows.Add(viewRow);

                }
            }

            // Rows are added in pass order, so this sort sets the final order. Columns["DocNum"]
            // returns null if the current layout has no such column.
            HistoryGridView.Sort(HistoryGridView.Columns["DocNum"], System.ComponentModel.ListSortDirection.Ascending);

            // Deleting rows is turned on only when GlobalVariables.AuthFlag is true. Nothing here
            // turns it off again, so once on it stays on for this form.
            if (GlobalVariables.AuthFlag.Equals(true))
            {
                HistoryGridView.AllowUserToDeleteRows = true;
            }

        }//RebuildItemList

        /// <summary>
        /// Clears one alarm by moving every later alarm up one number and zeroing alarm 10. The row
        /// comes from the menu item's Tag and the item name from the row's ItemTag. The alarm
        /// number is the description after its first five characters, so "Alarm4" gives 4.
        /// </summary>
        private void menuItemAlarmClearRow_Click(object sender, EventArgs e)
        {
            DataGridViewRow viewRow = (DataGridViewRow)((ToolStripItem)sender).Tag;

            ItemTag tag = (ItemTag)viewRow.Tag;

            D4AItem alarmItem = File.GetItem(tag.ItemName);

            // Only items whose name is longer than 15 characters are shifted. For others nothing
            // is changed and the list is just rebuilt.
            if (alarmItem.Name.Length > 15)
            {

                short sequence = Convert.ToInt16(alarmItem.Description.Substring(5, alarmItem.Description.Length - 5));


                D4AItem data1 = File.GetItem("eVdAlarm" + sequence + "Data1");
                D4AItem data2 = File.GetItem("eVdAlarm" + sequence + "Data2");
                D4AItem MID = File.GetItem("eVsAlarm" + sequence + "MessageID");
                D4AItem HourM = File.GetItem("eVsAlarm" + sequence + "HourMin");
                D4AItem MonthD = File.GetItem("eVsAlarm" + sequence + "MonthDay");


                // The data1 to MonthD references trail one number behind i. For sequence 4, the
                // passes copy alarm 4 onto itself, then 5 into 4, 6 into 5, up to 10 into 9. The
                // references end on alarm 10, which the lines below zero. Values are copied as
                // strings at index 0.
                for (int i = sequence; i <= 10; i++)
                {
                    D4AItem data1_S1 = File.GetItem("eVdAlarm" + i + "Data1");
                    D4AItem data2_S1 = File.GetItem("eVdAlarm" + i + "Data2");
                    D4AItem MID_S1 = File.GetItem("eVsAlarm" + i + "MessageID");
                    D4AItem HourM_S1 = File.GetItem("eVsAlarm" + i + "HourMin");
                    D4AItem MonthD_S1 = File.GetItem("eVsAlarm" + i + "MonthDay");
                    data1.SetStringValue(0, data1_S1.GetStringValue(0));
                    data2.SetStringValue(0, data2_S1.GetStringValue(0));
                    MID.SetStringValue(0, MID_S1.GetStringValue(0));
                    HourM.SetStringValue(0, HourM_S1.GetStringValue(0));
                    MonthD.SetStringValue(0, MonthD_S1.GetStringValue(0));

                    data1 = data1_S1;
                    data2 = data2_S1;
                    MID = MID_S1;
                    HourM = HourM_S1;
                    MonthD = MonthD_S1;
                }

                data1.SetStringValue(0, "0");
                data2.SetStringValue(0, "0");
                MID.SetStringValue(0, "0");
                HourM.SetStringValue(0, "0");
                MonthD.SetStringValue(0, "0");
            }

            RebuildItemList();
        }

        /// <summary>
        /// Clears one delivery by moving the later deliveries of the same series up one slot in
        /// D4ACatalogs' amount, hour-minute and month-day arrays, then zeroing the last slot.
        /// Nothing changes unless the description starts with "DeliveryTank".
        /// GlobalVariables.NumberOfTanks chooses between the two-tank and one-tank arrays.
        /// </summary>
        private void menuItemDeliveryClearRow_Click(object sender, EventArgs e)
        {
            string numberoftanks = File.GetItem("eVsNumberOfTanks").GetValueDisplayString();

            DataGridViewRow viewRow = (DataGridViewRow)((ToolStripItem)sender).Tag;

            ItemTag tag = (ItemTag)viewRow.Tag;

            D4AItem deliveryItem = File.GetItem(tag.ItemName);
            // aux_Delivery starts at the clicked item, while the hour-minute and month-day
            // references start at array index sequence-1. So the clicked item stands in for the
            // amount in that same slot.
            D4AItem aux_Delivery = deliveryItem;

            int index = deliveryItem.Description.IndexOf("DeliveryTank");

            if (index == 0)
            {
                if (GlobalVariables.NumberOfTanks.Equals(2))
                {
                    // With two tanks, a description longer than 15 characters uses the TwoTank2
                    // arrays, otherwise the TwoTank1 arrays. In both cases the slot number is only
                    // the last character of the description.
                    if (deliveryItem.Description.Length > 15)
                    {
                        Char numbertank = deliveryItem.Description[deliveryItem.Description.Length - 1];
                        short sequence = Convert.ToInt16(numbertank.ToString());


                        D4AItem deliveryHM = D4ACatalogs.DeliveryHMTwoTank2[sequence - 1];
                        D4AItem deliveryMD = D4ACatalogs.DeliveryMDTwoTank2[sequence - 1];


                        // For sequence 3, slot 2 gets slot 3's values, slot 3 gets slot 4's, and
                        // so on until slot 5 gets slot 6's; slot 6 is then zeroed. Each two-tank
                        // array therefore needs seven entries.
                        for (int i = sequence; i < 7; i++)
                        {
                            D4AItem deliveryItem_s1 = D4ACatalogs.DeliveryAmTwoTank2[i];
                            D4AItem deliveryHM_s1 = D4ACatalogs.DeliveryHMTwoTank2[i];
                            D4AItem deliveryMD_s1 = D4ACatalogs.DeliveryMDTwoTank2[i];

                            aux_Delivery.SetStringValue(0, deliveryItem_s1.GetStringValue(0));
                            deliveryHM.SetStringValue(0, deliveryHM_s1.GetStringValue(0));
                            deliveryMD.SetStringValue(0, deliveryMD_s1.GetStringValue(0));


                            aux_Delivery = deliveryItem_s1;
                            deliveryHM = deliveryHM_s1;
                            deliveryMD = deliveryMD_s1;

                        }
                        aux_Delivery.SetStringValue(0, "0");
                        deliveryHM.SetStringValue(0, "0");
                        deliveryMD.SetStringValue(0, "0");
                    }
                    else
                    {
                        Char numbertank = deliveryItem.Description[deliveryItem.Description.Length - 1];
                        short sequence = Convert.ToInt16(numbertank.ToString());


                        D4AItem deliveryHM = D4ACatalogs.DeliveryHMTwoTank1[sequence - 1];
                        D4AItem deliveryMD = D4ACatalogs.DeliveryMDTwoTank1[sequence - 1];


                        for (int i = sequence; i < 7; i++)
                        {
                            D4AItem deliveryItem_s1 = D4ACatalogs.DeliveryAmTwoTank1[i];
                            D4AItem deliveryHM_s1 = D4ACatalogs.DeliveryHMTwoTank1[i];
                            D4AItem deliveryMD_s1 = D4ACatalogs.DeliveryMDTwoTank1[i];

                            aux_Delivery.SetStringValue(0, deliveryItem_s1.GetStringValue(0));
                            deliveryHM.SetStringValue(0, deliveryHM_s1.GetStringValue(0));
                            deliveryMD.SetStringValue(0, deliveryMD_s1.GetStringValue(0));


                            aux_Delivery = deliveryItem_s1;
                            deliveryHM = deliveryHM_s1;
                            deliveryMD = deliveryMD_s1;

                        }
                        aux_Delivery.SetStringValue(0, "0");
                        deliveryHM.SetStringValue(0, "0");
                        deliveryMD.SetStringValue(0, "0");
                    }
                }
                else
                {
                    if (deliveryItem.Description.Length > 15)
                    {
                        // A 23-character description gives Substring(14, 2), so this form allows
                        // two-digit slot numbers.
                        short sequence = Convert.ToInt16(deliveryItem.Description.Substring(14, deliveryItem.Description.Length - (14 + 7)));

                        D4AItem deliveryHM = D4ACatalogs.DeliveryHMOneTank[sequence - 1];
                        D4AItem deliveryMD = D4ACatalogs.DeliveryMDOneTank[sequence - 1];


                        // Slots run up to index 13, so the one-tank arrays need 14 entries. The
                        // copy works the same way as in the two-tank loops.
                        for (int i = sequence; i < 14; i++)
                        {
                            D4AItem deliveryItem_s1 = D4ACatalogs.DeliveryAmOneTank[i];
                            D4AItem deliveryHM_s1 = D4ACatalogs.DeliveryHMOneTank[i];
                            D4AItem deliveryMD_s1 = D4ACatalogs.DeliveryMDOneTank[i];

                            aux_Delivery.SetStringValue(0, deliveryItem_s1.GetStringValue(0));
                            deliveryHM.SetStringValue(0, deliveryHM_s1.GetStringValue(0));
                            deliveryMD.SetStringValue(0, deliveryMD_s1.GetStringValue(0));


                            aux_Delivery = deliveryItem_s1;
                            deliveryHM = deliveryHM_s1;
                            deliveryMD = deliveryMD_s1;

                        }
                        aux_Delivery.SetStringValue(0, "0");
                        deliveryHM.SetStringValue(0, "0");
                        deliveryMD.SetStringValue(0, "0");
                    }
                    else
                    {
                        // Shorter one-tank descriptions give a one-digit slot number taken from
                        // the last character.
                        short sequence = Convert.ToInt16(deliveryItem.Description[deliveryItem.Description.Length - 1].ToString());


                        D4AItem deliveryHM = D4ACatalogs.DeliveryHMOneTank[sequence - 1];
                        D4AItem deliveryMD = D4ACatalogs.DeliveryMDOneTank[sequence - 1];


                        for (int i = sequence; i < 14; i++)
                        {
                            D4AItem deliveryItem_s1 = D4ACatalogs.DeliveryAmOneTank[i];
                            D4AItem deliveryHM_s1 = D4ACatalogs.DeliveryHMOneTank[i];
                            D4AItem deliveryMD_s1 = D4ACatalogs.DeliveryMDOneTank[i];

                            aux_Delivery.SetStringValue(0, deliveryItem_s1.GetStringValue(0));
                            deliveryHM.SetStringValue(0, deliveryHM_s1.GetStringValue(0));
                            deliveryMD.SetStringValue(0, deliveryMD_s1.GetStringValue(0));


                            aux_Delivery = deliveryItem_s1;
                            deliveryHM = deliveryHM_s1;
                            deliveryMD = deliveryMD_s1;

                        }
                        aux_Delivery.SetStringValue(0, "0");
                        deliveryHM.SetStringValue(0, "0");
                        deliveryMD.SetStringValue(0, "0");
                    }
                }
            }

            RebuildItemList();
        }

        /// <summary>
        /// Clears one consumption entry by moving the later entries of its series up one slot in
        /// D4ACatalogs' consumption arrays and zeroing the last one. Only the amount item is moved.
        /// Where "Consumption" sits in the description decides between the week and day arrays.
        /// </summary>
        private void menuItemConsumptionClearRow_Click(object sender, EventArgs e)
        {
            string numberoftanks = File.GetItem("eVsNumberOfTanks").GetValueDisplayString();

            DataGridViewRow viewRow = (DataGridViewRow)((ToolStripItem)sender).Tag;

            ItemTag tag = (ItemTag)viewRow.Tag;

            D4AItem ConsumptionItem = File.GetItem(tag.ItemName);

            // Aux_item starts at the clicked item and then steps to each array entry it has just
            // copied from.
            D4AItem Aux_item = ConsumptionItem;

            int index = ConsumptionItem.Description.IndexOf("Consumption");

            // Text before "Consumption" selects the week arrays. A description that starts with
            // it, or does not contain it (IndexOf gives -1), goes to the day arrays.
            if (index > 0)
            {
                if (GlobalVariables.NumberOfTanks.Equals(2))
                {
                    // With two tanks, a '2' just before "Consumption" picks tank 2's array. The
                    // slot digit sits 15 characters after the start of "Consumption".
                    if (ConsumptionItem.Description[index - 1] == '2')
                    {
                        Char position = ConsumptionItem.Description[index + 15];
                        short sequence = Convert.ToInt16(position.ToString());

                        // For slot 1, the clicked item gets entry 1, entry 1 gets entry 2, entry 2
                        // gets entry 3, and entry 3 is zeroed. Each two-tank week array needs four
                        // entries.
                        for (int i = sequence; i < 4; i++)
                        {
                            D4AItem consumptionItem_s1 = D4ACatalogs.ConsumptionWeekTwoTank2[i];

                            Aux_item.SetStringValue(0, consumptionItem_s1.GetStringValue(0));

                            Aux_item = consumptionItem_s1;
                        }

                        Aux_item.SetStringValue(0, "0");
                    }
                    else
                    {
                        Char position = ConsumptionItem.Description[index + 15];
                        short sequence = Convert.ToInt16(position.ToString());

                        for (int i = sequence; i < 4; i++)
                        {
                            D4AItem consumptionItem_s1 = D4ACatalogs.ConsumptionWeekTwoTank1[i];

                            Aux_item.SetStringValue(0, consumptionItem_s1.GetStringValue(0));

                            Aux_item = consumptionItem_s1;
                        }

                        Aux_item.SetStringValue(0, "0");
                    }
                }
                else
                {
                    // One tank: the slot digit is the last character, and the week array needs
                    // eight entries (0 to 7).
                    Char postion = ConsumptionItem.Description[ConsumptionItem.Description.Length - 1];
                    short sequence = Convert.ToInt16(postion.ToString());

                    for (int i = sequence; i < 8; i++)
                    {
                        D4AItem consumptionItem_s1 = D4ACatalogs.ConsumptionWeekOneTank[i];

                        Aux_item.SetStringValue(0, consumptionItem_s1.GetStringValue(0));

                        Aux_item = consumptionItem_s1;
                    }

                    Aux_item.SetStringValue(0, "0");
                }
            }
            else
            {
                if (GlobalVariables.NumberOfTanks.Equals(2))
                {
                    // Day series with two tanks: a '2' at position 12 picks tank 2. The slot digit
                    // is at position 16, and each array needs seven entries (0 to 6).
                    if (ConsumptionItem.Description[12] == '2')
                    {
                        Char position = ConsumptionItem.Description[16];
                        short sequence = Convert.ToInt16(position.ToString());

                        for (int i = sequence; i < 7; i++)
                        {
                            D4AItem consumptionItem_s1 = D4ACatalogs.ConsumptionDayTwoTank2[i];

                            Aux_item.SetStringValue(0, consumptionItem_s1.GetStringValue(0));

                            Aux_item = consumptionItem_s1;
                        }

                        Aux_item.SetStringValue(0, "0");
                    }
                    else
                    {
                        Char position = ConsumptionItem.Description[16];
                        short sequence = Convert.ToInt16(position.ToString());

                        for (int i = sequence; i < 7; i++)
                        {
                            D4AItem consumptionItem_s1 = D4ACatalogs.ConsumptionDayTwoTank1[i];

                            Aux_item.SetStringValue(0, consumptionItem_s1.GetStringValue(0));

                            Aux_item = consumptionItem_s1;
                        }

                        Aux_item.SetStringValue(0, "0");
                    }
                }
                else
                {
                    // One tank: when position 12 is '2', the slot is everything from position 22
                    // to the end, which allows two digits. For slot 12, the clicked item gets
                    // entry 12, entry 12 gets 13, and entry 13 is zeroed. Otherwise the one digit
                    // at position 16 is used. Both cases use ConsumptionDayOneTank, which needs 14
                    // entries.
                    if (ConsumptionItem.Description[12] == '2')
                    {
                        short sequence = Convert.ToInt16(ConsumptionItem.Description.Substring(22, ConsumptionItem.Description.Length - 22));


                        for (int i = sequence; i < 14; i++)
                        {
                            D4AItem consumptionItem_s1 = D4ACatalogs.ConsumptionDayOneTank[i];

                            Aux_item.SetStringValue(0, consumptionItem_s1.GetStringValue(0));

                            Aux_item = consumptionItem_s1;
                        }

                        Aux_item.SetStringValue(0, "0");
                    }
                    else
                    {
                        short sequence = Convert.ToInt16(ConsumptionItem.Description[16].ToString());

                        for (int i = sequence; i < 14; i++)
                        {
                            D4AItem consumptionItem_s1 = D4ACatalogs.ConsumptionDayOneTank[i];

                            Aux_item.SetStringValue(0, consumptionItem_s1.GetStringValue(0));

                            Aux_item = consumptionItem_s1;
                        }

                        Aux_item.SetStringValue(0, "0");
                    }
                }
            }
            // Rebuilding reads the moved values again so the grid shows the new order.
            RebuildItemList();
        }

        #region Create columns

        /// <summary>
        /// Column names and headers are kept in two parallel lists, so entries at the same index
        /// belong together. Other code finds columns by these names, for example DocNum for the
        /// sort.
        /// </summary>
        public void CreateConsumptionColumns()
        {
            List<string> ColumnHeaders = new List<string>();
            List<string> HeaderText = new List<string>();
            ColumnHeaders.Add("DocNum");
            HeaderText.Add("#");
            ColumnHeaders.Add("Desc");
            HeaderText.Add("Description");
            ColumnHeaders.Add("Usage");
            HeaderText.Add("Usage in Units");
            ColumnHeaders.Add("Date");
            HeaderText.Add("Date");

            int i;
            for (i = 0; i < ColumnHeaders.Count; i++)
            {
                HistoryGridView.Columns.Add(ColumnHeaders[i], HeaderText[i]);
            }
            
            HistoryGridView.Columns["DocNum"].Width = 40;
            HistoryGridView.Columns["Desc"].Width = 200;
            HistoryGridView.Columns["Usage"].Width = 120;
            HistoryGridView.Columns["Date"].Width = 200;
            
            // The last column (Date here) takes up any width left over. Its MinimumWidth is set to
            // the width just given, so filling never shrinks it below 200 pixels.
            DataGridViewColumn column = HistoryGridView.Columns[HistoryGridView.Columns.Count - 1];
            column.MinimumWidth = column.Width;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


        }

        /// <summary>
        /// Delivery layout. HMT is the last column, so it is the one that fills, with a 120-pixel
        /// minimum.
        /// </summary>
        public void CreateDeliveryColumns()
        {
            List<string> ColumnHeaders = new List<string>();
            List<string> HeaderText = new List<string>();
            ColumnHeaders.Add("DocNum");
            HeaderText.Add("#");
            ColumnHeaders.Add("Desc");
            HeaderText.Add("Description");
            ColumnHeaders.Add("dVol");
            HeaderText.Add("Delivered Volume");
            ColumnHeaders.Add("DMT");
            HeaderText.Add("Day-Month");
            ColumnHeaders.Add("HMT");
            HeaderText.Add("Hours-Minutes");

            int i;
            for (i = 0; i < ColumnHeaders.Count; i++)
            {
                HistoryGridView.Columns.Add(ColumnHeaders[i], HeaderText[i]);
            }                            

            HistoryGridView.Columns["DocNum"].Width = 40;
            HistoryGridView.Columns["Desc"].Width = 200;
            HistoryGridView.Columns["dVol"].Width = 120;
            HistoryGridView.Columns["DMT"].Width = 120;
            HistoryGridView.Columns["HMT"].Width = 120;

            DataGridViewColumn column = HistoryGridView.Columns[HistoryGridView.Columns.Count - 1];
            column.MinimumWidth = column.Width;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Alarm layout with seven columns. Data2 is last, so it fills with a 40-pixel minimum.
        /// </summary>
        public void CreateAlarmColumns()
        {
            List<string> ColumnHeaders = new List<string>();
            List<string> HeaderText = new List<string>();
            ColumnHeaders.Add("DocNum");
            HeaderText.Add("#");
            ColumnHeaders.Add("Desc");
            HeaderText.Add("Description");
            ColumnHeaders.Add("Mess");
            HeaderText.Add("Message");
            ColumnHeaders.Add("DMT");
            HeaderText.Add("Day-Month");
            ColumnHeaders.Add("HMT");
            HeaderText.Add("Hours-Minutes");
            ColumnHeaders.Add("Data1");
            HeaderText.Add("Data1");
            ColumnHeaders.Add("Data2");
            HeaderText.Add("Data2");

            int i;
            for (i = 0; i < ColumnHeaders.Count; i++)
            {
                HistoryGridView.Columns.Add(ColumnHeaders[i], HeaderText[i]);
            }                            

            HistoryGridView.Columns["DocNum"].Width = 40;
            HistoryGridView.Columns["Desc"].Width = 200;
            HistoryGridView.Columns["Mess"].Width = 120;
            HistoryGridView.Columns["DMT"].Width = 120;
            HistoryGridView.Columns["HMT"].Width = 120;
            HistoryGridView.Columns["Data1"].Width = 40;
            HistoryGridView.Columns["Data2"].Width = 40;

            DataGridViewColumn column = HistoryGridView.Columns[HistoryGridView.Columns.Count - 1];
            column.MinimumWidth = column.Width;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


        }
#endregion


        /// <summary>
        /// Opens the write dialog modally for the current source. File must be a D4AItemEnvironment
        /// or the cast throws. The grid is not rebuilt afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (File != null)
            {
                WriteD4AForm frm = new WriteD4AForm((D4AItemEnvironment)File, false);
                frm.ShowDialog();
                frm.Dispose();
            }

        }

        /// <summary>
        /// Reads the history into a new environment. File is replaced only when the dialog returns
        /// OK, but the tree, grid setup, D4ACatalogs lists and rows are rebuilt either way. They
        /// run in that order, so the rows are built against the refreshed tree and lists.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ReadD4AForm frm = new ReadD4AForm((D4AItemEnvironment)File, false);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                File = frm.Environment;
            }
            frm.Dispose();
            
            LoadhisGroupTree();
            LoadhisItemView();
            D4ACatalogs.buildLists(File);
            RebuildItemList();


        }


    }
}
