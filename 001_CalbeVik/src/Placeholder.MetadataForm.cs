// TEMPORARY signature placeholder so the program compiles while the real class is written; deleted with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace CalbeVik {
  public class MetadataForm : Form { public string FileSaOr {get;set;} public string FileJoNa {get;set;} public string FileComp {get;set;} public string FileCoNa {get;set;} public string FileCoPh {get;set;} }
}
