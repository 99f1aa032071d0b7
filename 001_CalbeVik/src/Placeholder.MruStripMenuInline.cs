// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class MruStripMenuInline : MruStripMenu {
    public MruStripMenuInline(ToolStripMenuItem owningMenu, ToolStripMenuItem recentFileMenuItem, ClickedHandler clickedHandler, string registryKeyName, int maxEntries) {}
    public void LoadFromRegistry(){} public void SaveToRegistry(){} public void AddFile(string f){} public void RemoveFile(int n){} public void SetFirstFile(int n){} }
}
