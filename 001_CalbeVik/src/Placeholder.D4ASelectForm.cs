// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class D4ASelectForm : Form { public DialogResult ShowDialogIfNeeded(){ return DialogResult.Cancel; } public D4AConnection SelectedConnection { get { return null; } } }
}
