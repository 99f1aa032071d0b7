/*
 * Shows the two wiring pages of a file, one per tab. Each page is a WireDrawing whose parent tab
 * carries the page number in its Tag ("0" inputs 1-6, "1" inputs 7-10 and outputs); the drawing
 * renders the page from the source on its first paint and saves the bitmap that printing reads.
 */
using System;
using System.Windows.Forms;

namespace CalbeVik
{
    public partial class WiringSchematicForm : Form
    {
        public WiringSchematicForm(D4AItemSource source)
        {
            InitializeComponent();
            // Each drawing takes the source once, before its first paint.
            wireDrawing1.setSource(source);
            wireDrawing2.setSource(source);
        }
    }
}
