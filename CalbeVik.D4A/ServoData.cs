using System;
using System.Collections.Generic;
using CalbeVik;

namespace CalbeVik
{
    /// <summary>
    /// Holds a table of 10 trim rows: the first column is the trim index, and each following column
    /// holds one parameter's value at that trim.
    /// </summary>
    public class ServoData
    {
        /// <summary>
        /// Description to label the grid displayed for these data
        /// </summary>
        public String Description = "Servo Data";

        /// <summary>
        /// A list of names of models of the Items for each row. row data must correspond (definition-wise) to these Items.
        /// </summary>
        public List<String> ServoParameters = new List<String>(8);

        /// <summary>
        /// A list of header strings for columns in the display. If this list is empty a default numbered series wil be created.
        /// If not empty, must be one extra at the start of the display, for the trim index.
        /// E.G. to have 2 servos the index list should be ["trim","0","1"]
        /// </summary>
        public List<String> ServoColumnHeaders = new List<String>(9);



        /// <summary>
        /// A list of a list of data definitions. each row is a separate parameter. All must be same length.
        /// Each entry will hold a magnitude, for display convenience, and be able to supply an ItemModel, if one exists
        /// Each array item must correspond to an entry in the ServoParameters list.
        /// </summary>
        public List<List<String>> Values = new List<List<String>>();

        /// <summary>
        /// Rebuilds Values from the file. Every named parameter must exist and supply display
        /// strings for indexes 0 to 9.
        /// </summary>
        public void GetServoData(D4AItemSource file)
        {
            Values.Clear();

            // The row count is fixed at 10 trims and does not depend on the items' lengths.
            for (int trim = 0; trim < 10; trim++)
            {
                List<String> row = new List<string>();
                // The index column data:
                row.Add(trim.ToString());
                foreach (String p in this.ServoParameters)
                {
                    row.Add(file.GetItem(p).GetValueDisplayString(trim));
                }

                // Add this row to the display list
                this.Values.Add(row);

            }
        }

    }
}
