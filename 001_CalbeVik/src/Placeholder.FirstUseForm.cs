// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class FirstUseForm : Form { public event EventHandler StartWiz; void F(){ if (StartWiz!=null) StartWiz(this, EventArgs.Empty);} }
}
