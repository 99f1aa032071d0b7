/*
 * Defines plain data holders: a tag that pairs a name with an index, a group of header path and
 * column strings, and a tank record parsed from text values.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CalbeVik
{
    internal class ItemTag
    {
        public string ItemName;
        public int Index;

        public ItemTag(string name, int idx)
        {
            ItemName = name;
            Index = idx;
        }

    }

    class GroupPrintData
    {
        public List<string> HeaderPath;
        public List<List<string>> Columns;
    }

    public class tank
    {
        public double[] StCh = new double[50];
        public double FDs, FVs, DIs, SGs, SHs;
        public short flag, numParams;


        /// <summary>
        /// Needs at least six entries in t, read in fixed order. Parsing uses the current culture,
        /// and text that is not a number throws FormatException.
        /// </summary>
        public tank(List<string> t)
        {
            FDs = Convert.ToDouble(t[0]);
            FVs = Convert.ToDouble(t[1]);
            DIs = Convert.ToDouble(t[2]);
            SGs = Convert.ToDouble(t[3]);
            SHs = Convert.ToDouble(t[4]);
            flag = Convert.ToInt16(t[5]);
        }
    }
}
