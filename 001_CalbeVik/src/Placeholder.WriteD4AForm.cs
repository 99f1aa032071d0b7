// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class WriteD4AForm : Form { public WriteD4AForm(D4AItemEnvironment env, bool writeAll){} }
}
