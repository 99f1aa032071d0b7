/*
 * Recent-files list shown inline: the entries "&1  path", "&2  path", ... are inserted into the
 * owning menu where the Recent Files placeholder item stands, and the placeholder is hidden while
 * there is at least one entry.
 */
using System;
using System.Windows.Forms;

namespace CalbeVik
{
    public class MruStripMenuInline : MruStripMenu
    {
        private ToolStripMenuItem owningMenu;
        private ToolStripMenuItem recentFileMenuItem;
        private ToolStripMenuItem[] entries = new ToolStripMenuItem[0];

        public MruStripMenuInline(ToolStripMenuItem owningMenu, ToolStripMenuItem recentFileMenuItem, ClickedHandler clickedHandler, string registryKeyName, int maxEntries)
            : base(clickedHandler, registryKeyName, maxEntries)
        {
            this.owningMenu = owningMenu;
            this.recentFileMenuItem = recentFileMenuItem;
        }

        protected override void RebuildMenu()
        {
            foreach (ToolStripMenuItem entry in entries)
                owningMenu.DropDownItems.Remove(entry);

            int index = owningMenu.DropDownItems.IndexOf(recentFileMenuItem);
            entries = new ToolStripMenuItem[files.Count];
            for (int i = 0; i < files.Count; i++)
            {
                entries[i] = new ToolStripMenuItem("&" + (i + 1) + "  " + files[i]);
                entries[i].Tag = i;
                entries[i].Click += new EventHandler(this.Entry_Click);
                owningMenu.DropDownItems.Insert(index + 1 + i, entries[i]);
            }
            recentFileMenuItem.Visible = files.Count == 0;
        }

        private void Entry_Click(object sender, EventArgs e)
        {
            int number = (int)((ToolStripMenuItem)sender).Tag;
            clickedHandler(number, files[number]);
        }
    }
}
