// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class PrintSelectorForm : Form { public PrintSelectorForm(bool m, bool p, bool h, bool w){} public bool Metadata {get{return true;}} public bool Params {get{return true;}} public bool History {get{return true;}} public bool WireSchem {get{return true;}} }
}
