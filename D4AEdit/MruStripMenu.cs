/*
 * Recent-files list: the newest file first, at most maxEntries paths, kept under a key of
 * HKEY_CURRENT_USER as the values File1, File2, ... The derived class shows the list in a menu;
 * every change to the list rebuilds that menu.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace CalbeVik
{
    public class MruStripMenu
    {
        /// <summary>
        /// Raised when an entry is clicked; number is the entry's position in the list (0 = newest).
        /// </summary>
        public delegate void ClickedHandler(int number, string filename);

        protected ClickedHandler clickedHandler;
        protected string registryKeyName;
        protected int maxEntries;
        protected List<string> files = new List<string>();

        protected MruStripMenu(ClickedHandler clickedHandler, string registryKeyName, int maxEntries)
        {
            this.clickedHandler = clickedHandler;
            this.registryKeyName = registryKeyName;
            this.maxEntries = maxEntries;
        }

        /// <summary>
        /// Puts the file at the top; an entry with the same path moves there instead of appearing twice.
        /// </summary>
        public void AddFile(string filename)
        {
            files.Remove(filename);
            files.Insert(0, filename);
            if (files.Count > maxEntries)
                files.RemoveRange(maxEntries, files.Count - maxEntries);
            RebuildMenu();
        }

        public void RemoveFile(int number)
        {
            files.RemoveAt(number);
            RebuildMenu();
        }

        public void SetFirstFile(int number)
        {
            string filename = files[number];
            files.RemoveAt(number);
            files.Insert(0, filename);
            RebuildMenu();
        }

        public void LoadFromRegistry()
        {
            files.Clear();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName))
            {
                if (key != null)
                {
                    for (int i = 1; i <= maxEntries; i++)
                    {
                        string filename = key.GetValue("File" + i) as string;
                        if (filename == null)
                            break;
                        files.Add(filename);
                    }
                }
            }
            RebuildMenu();
        }

        /// <summary>
        /// Writes the list and deletes the values of entries it no longer has.
        /// </summary>
        public void SaveToRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKeyName))
            {
                for (int i = 1; i <= maxEntries; i++)
                {
                    if (i <= files.Count)
                        key.SetValue("File" + i, files[i - 1]);
                    else
                        key.DeleteValue("File" + i, false);
                }
            }
        }

        protected virtual void RebuildMenu()
        {
        }
    }
}
