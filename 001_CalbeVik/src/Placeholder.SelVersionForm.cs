// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class SelVersionForm : Form { public int SelectedVersion { get { return 0; } } }
}
