// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  static class D4ACatalogs {
    internal static D4AItemSource CurrentSource;
    public static List<D4AItem> DeliveryAmOneTank = new List<D4AItem>(), DeliveryHMOneTank = new List<D4AItem>(), DeliveryMDOneTank = new List<D4AItem>(),
      DeliveryAmTwoTank1 = new List<D4AItem>(), DeliveryHMTwoTank1 = new List<D4AItem>(), DeliveryMDTwoTank1 = new List<D4AItem>(),
      DeliveryAmTwoTank2 = new List<D4AItem>(), DeliveryHMTwoTank2 = new List<D4AItem>(), DeliveryMDTwoTank2 = new List<D4AItem>(),
      ConsumptionWeekOneTank = new List<D4AItem>(), ConsumptionWeekTwoTank1 = new List<D4AItem>(), ConsumptionWeekTwoTank2 = new List<D4AItem>(),
      ConsumptionDayOneTank = new List<D4AItem>(), ConsumptionDayTwoTank1 = new List<D4AItem>(), ConsumptionDayTwoTank2 = new List<D4AItem>();
    public static void SetUpItemGrid(DataGridView grid, D4AItemSource source) {}
    public static DataGridViewRow ListViewItemForD4AItem(D4AItem item, bool local) { return null; }
    public static void RefreshDropdownItems(DataGridView grid, int valueColumn) {}
    public static void RefreshDropdownItemValues(DataGridView grid, int valueColumn) {}
    public static void RefreshItemValues(D4AItemSource source, DataGridView grid) {}
    public static void PopulateGroupTree(D4AItemDef itemDef, ref TreeView tree) {}
    public static IEnumerable<string> GenerateItemList(string groupName, string searchText, D4AItemDef itemDef) { return null; }
    public static string FindComputedFullVolumeGrid(DataGridView grid) { return "0"; }
    public static void ConvertUnits(DataGridView grid) {}
    internal static List<GroupPrintData> GetGroupsPrintData(D4AItemSource source) { return null; }
    internal static List<GroupPrintData> GetHisGroupsPrintData(D4AItemSource source) { return null; }
    public static void SetUphisItemGrid(DataGridView grid, D4AItemSource source) {}
    public static void PopulatehisGroupTree(D4AItemDef itemDef, ref TreeView tree) {}
    public static IEnumerable<string> GeneratehisItemList(string hisGroupName, string searchText, D4AItemDef itemDef) { return null; }
    public static void buildLists(D4AItemSource source) {}
    public static DataGridViewRow ListViewAlarmHisItemForD4AItem(Dictionary<int,D4AItem> row, bool local) { return null; }
    public static DataGridViewRow ListViewDelHisItemForD4AItem(Dictionary<int,D4AItem> row, bool local) { return null; }
    public static DataGridViewRow ListViewConhisItemForD4AItem(Dictionary<int,D4AItem> row, bool local, int indexOffset) { return null; }
  }

}
