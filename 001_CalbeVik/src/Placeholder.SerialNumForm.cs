// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class SerialNumForm : Form { public SerialNumForm(D4AItemSource s, DataGridView g){} }
}
