// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  class alarmCodes { public static string alarmCodeAnalyzer(string c){ return c; } }
}
