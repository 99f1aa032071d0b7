/*
 * Keeps one current item source, either a local file environment or an online device connection,
 * in the File property and drives the whole editor from it. Assigning File closes any earlier
 * online connection and runs OnFileLoad, which rebuilds the group tree, unit flag and menu states;
 * selecting a group node then fills the item grid through RebuildItemList. Commands for new, open,
 * save, compare, convert, device read and write, wizard, stick chart and unit change each replace
 * or edit File, and those that discard it first ask ConfirmFileClose. Printing is a state machine:
 * the PrintDocument raises D4APrintDocument_PrintPage once per page, page 0 sets up column widths
 * and the metadata header, and later pages move PrintSection forward through GetNextPrintSection
 * until it reaches eNone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Reflection;


namespace CalbeVik
{
	/// <summary>
	/// Main user interface class for the D4A configuration editor.
	/// </summary>
	public partial class MainForm : Form
	{
		#region Class Members

		/// <summary>
		/// Column positions in ItemsGridView; of these, _nValueCol is the one passed to the
		/// dropdown refresh helpers when a local source is shown.
		/// </summary>
		public const int _nNumCol = 0;
		public const int _nDesCol = 1;
		public const int _nValueCol = 2;
		public const int _nMinCol = 3;
		public const int _nMaxCol = 4;
		public const int _nGrpCol = 5;
		/// <summary>
		/// Help file name that the constructor joins with the startup folder to build the help
		/// provider namespace.
		/// </summary>
		private const string _sHelpFile = "BMUEdit.chm";
		/// <summary>
		/// Passed to MruStripMenuInline together with a limit of 16 entries; the recent-file list
		/// is loaded from it at startup and saved back after every open, save-as or recent-file
		/// pick.
		/// </summary>
		private const string RecentFilesRegKey = @"SOFTWARE\WelneRio\BMU Edit\Recent Files";

		/// <summary>
		/// Static so the FUF property can hand out the first-use form last shown by
		/// creatFirstuseForm; it stays null until that method shows one.
		/// </summary>
		private static FirstUseForm firstUseForm;

		/// <summary>
		/// Copied from the constructor argument; when false the Set Serial Number menu item is
		/// hidden for the life of the form, since later code toggles only its Enabled state.
		/// </summary>
		private bool FactoryMode;
		/// <summary>
		/// Assign through the File property, not this field, so an earlier online connection is
		/// closed and OnFileLoad runs.
		/// </summary>
		private D4AItemSource _file;					// The actual object that underlies the document property
		private string _fileName;						// The actual object that underlies the FileName property
		private string DRMSecret = "CalbeVik";
		private string AppName = "D4A Edit";

		/// <summary>
		/// Name of the item (eVsTANK1Type or eVsTANK2Type) whose display value PictureBox1_Paint
		/// reads to pick a tank drawing; it is null until one of the two tank configure groups has
		/// been selected.
		/// </summary>
		private string currentTankTypeItem;
		/// <summary>
		/// The wizard StartWizard last built, on the environment it made current.
		/// </summary>
		private static SetupWizard SetWiz;

		// printing stuff
		private int PrintPageNumber;
		/// <summary>
		/// Index of the next parameter group to print; it survives between PrintPage calls so a
		/// group that did not fit resumes at the top of the next page.
		/// </summary>
		private int PrintGroupNumber;
		/// <summary>
		/// Same resume index for the history groups in HisGroupsPrintData.
		/// </summary>
		private int PrintHisGroupNumber;
		/// <summary>
		/// Section the next page continues with; set from eStart on page 0 and moved on only
		/// through GetNextPrintSection.
		/// </summary>
		private PrintSectionEnum PrintSection;
		/// <summary>
		/// Body font for group rows, metadata rows, the page footer and all column-width
		/// measurements, so rows drawn with it line up with the widths measured with it.
		/// </summary>
		private Font PrintFont = new Font(FontFamily.GenericSansSerif, 10);
		private Font PrintHeaderFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
		private Font PrintFontSmall = new Font(FontFamily.GenericSansSerif, 8);
		private Font PrintHeaderFontSmall = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
		/// <summary>
		/// The four header fonts below are used only for the centred title lines printed above the
		/// metadata on the first page.
		/// </summary>
		private Font PrintDocHeaderProductFont = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold);
		private Font PrintDocHeaderFont = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
		private Font PrintDocHeaderCompanyFont = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
		private Font PrintDocHeaderURLFont = new Font(FontFamily.GenericSansSerif, 8);

		/// <summary>
		/// Last choices from PrintSelectorForm; they are passed back in as the dialog's defaults so
		/// the next print or preview starts with them.
		/// </summary>
		private bool PrintMetadata = true;
		private bool PrintParameters = true;
		private bool PrintHistory = true;
		private bool PrintWireSchem = true;
		/// <summary>
		/// Vertical position, in page units, where the next line is drawn; every print step
		/// advances it and each new page resets it to the top margin.
		/// </summary>
		private float PrintCursor;
		/// <summary>
		/// PrintGroupColumnWidths holds the widest cell of each column over all parameter groups,
		/// so columns align across pages; PrintGroupColumnWidthsD is recomputed for each rearranged
		/// history table.
		/// </summary>
		private List<float> PrintGroupColumnWidths, PrintGroupColumnWidthsD;
		private List<float> PrintHistoryColumnWidths;
		/// <summary>
		/// Refetched from D4ACatalogs at the start of every print job on page 0.
		/// </summary>
		private List<GroupPrintData> GroupsPrintData;
		private List<GroupPrintData> HisGroupsPrintData;

		// inline MRU
		private MruStripMenuInline mruMenu;
		#endregion

		#region Nested Types

		/// <summary>
		/// Result of a file dialog pick: FilePath is set whenever the user confirmed a name, while
		/// File is null when OpenAndCheckFile refused or failed to read it.
		/// </summary>
		private class OpenedFile
		{
			public D4AItemEnvironment File;
			public string FilePath;
		}

		/// <summary>
		/// Page sections in print order; eStart is used only as the input that asks
		/// GetNextPrintSection for the first section, and eNone ends the job.
		/// </summary>
		private enum PrintSectionEnum
		{
			eStart = 0,
			eParameters = 1,
			eHistory = 2,
			eWireSchem1 = 3,
			eWireSchem2 = 4,
			eWireSchem3 = 5,
			eNone = 6,
		}

		#endregion

		#region Properties

		/// <summary>
		/// Path of the currently open file, or null when untitled.
		/// </summary>
		private string FileName
		{
			get
			{
				return _fileName;
			}
			// Every assignment, even of the same value, rewrites the status label through
			// OnFileNameChanged; callers set it after File so that label sees the new source's
			// Local flag.
			set
			{
				_fileName = value;
				OnFileNameChanged(value);
			}
		}

		/// <summary>
		/// Name of the current document as shown to the user.
		/// </summary>
		private string DisplayName
		{
			// A set path shows only its last part, e.g. "C:\data\tank.d4a" gives "tank.d4a"; with
			// no path, a missing or local source reads "(Untitled)" and an online connection reads
			// "Online D4A".
			get
			{
				if (FileName == null)
				{
					if (File == null || File.Local)
						return "(Untitled)";
					return "Online D4A";
				}
				return Path.GetFileName(FileName);
			}
		}

		/// <summary>
		/// The currently open item source; closes an online connection when replaced.
		/// </summary>
		private D4AItemSource File
		{
			get
			{
				return _file;
			}
			// Only non-local sources are treated as connections and closed; a
			// NullReferenceException from Close is swallowed so the replacement still happens.
			// OnFileLoad runs for every assignment, including null, where it leaves the window
			// unchanged.
			set
			{
				if (_file != null && !_file.Local)
				{
					try
					{
						((D4AConnection)_file).Close();
					}
					catch (NullReferenceException)
					{
					}
				}
				_file = value;
				OnFileLoad(value);
			}
		}

		#endregion

		/// <summary>
		/// Construct the MainForm object.
		/// </summary>
		public MainForm(string filePath, bool factMode)
		{
			// The picture box paint handler is attached here in code, not in InitializeComponent,
			// and redraws the selected tank shape on every paint.
			InitializeComponent();
			pictureBox1.Paint += new PaintEventHandler(PictureBox1_Paint);
			FactoryMode = factMode;
			if (!FactoryMode)
			{
				ToolStripMenuItemSetSerialNumber.Visible = false;
			}
			this.Text += " v" + Assembly.GetExecutingAssembly().GetName().Version;

			//clear status string
			toolStripStatusLabelStatus.Text = "";

			// build URL and set to help provider
			string sUrl = String.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, _sHelpFile);
			// The form, the group tree and the search box all get the same help topic, so F1
			// anywhere on them opens the overview page of the help file beside the executable.
			helpProvider1.HelpNamespace = sUrl;
			string oURL = "overview.html";

			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			helpProvider1.SetHelpKeyword(this, oURL);
			
			helpProvider1.SetHelpNavigator(treeViewGroups, HelpNavigator.Topic);
			helpProvider1.SetHelpKeyword(treeViewGroups, oURL);

			helpProvider1.SetHelpNavigator(textBoxSearch, HelpNavigator.Topic);
			helpProvider1.SetHelpKeyword(textBoxSearch, oURL);

			// Disable controls until file data available
			EnablingPropStartup();

			// Open the d4a specified on the command line
			if (filePath != null)
			{
				// A command-line file is opened with acceptImperfectFile true, so unknown or
				// missing items are reported but the file still loads; OpenAndCheckFile returns
				// null when reading fails.
				File = OpenAndCheckFile(filePath, true);
				FileName = filePath;
			}

			// get rid of placeholder set up for no file
			// (can't be done in OnFileLoad b/c OnFileLoad is run in filename's
			// constructor before it's actually been initialized to anything)
			if (File == null) FileName = null;

			// Create MRU menu interface
			mruMenu = new MruStripMenuInline(this.toolStripMenuItemFile, this.ToolStripMenuItemRecentFiles, new MruStripMenu.ClickedHandler(this.OnMruFile), RecentFilesRegKey, 16);
			// Built after any command-line file is loaded; LoadFromRegistry fills the Recent Files
			// submenu from the saved list.
			mruMenu.LoadFromRegistry();

		}
		public static FirstUseForm FUF
		{
			get
			{
				return firstUseForm;
			}

		}
		/// <summary>
		/// Makes sure the app's folder under ApplicationData exists, then decides from config.txt
		/// whether to show the first-use form. The form is shown modally when the file's first line
		/// is exactly "Start_Pref=0", or when the file is missing, in which case the file is
		/// created with that line; any other first line skips it. The form's StartWiz event is
		/// routed to the setup wizard menu handler.
		/// </summary>
		public void creatFirstuseForm()
		{				
			//checks file to see if preferences have been given
			String appdataStr = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			String filePathStr = appdataStr + "\\WelneRio";
			bool exists = System.IO.Directory.Exists(filePathStr);

			if(!exists)
			{
				System.IO.Directory.CreateDirectory(filePathStr);
			}

			string fullPathStr = appdataStr + "\\WelneRio\\config.txt";
			bool exists2 = System.IO.File.Exists(fullPathStr);

				
			if (exists2)
			{
				string startPref;

				//reads first line of file for 1 or 0
				using (StreamReader sr = new StreamReader(fullPathStr))
				{
						// ReadLine returns null on an empty file, so the comparison below fails
						// and no form appears.
						startPref = sr.ReadLine();
				}

				//check the contents of file to find out
				if(startPref == "Start_Pref=0")
				{ 
					//show new instance of the form
					firstUseForm = new FirstUseForm();
					firstUseForm.StartWiz += new EventHandler(this.ToolStripMenuItemSetupWizard_Click);
					firstUseForm.ShowDialog();
				}
			} else {
				// The line written here is the same value that triggers the form, so the form
				// keeps appearing on each call while the file still holds it.
				using (StreamWriter sw = new StreamWriter(fullPathStr))
				{
					sw.WriteLine("Start_Pref=0");
						
						// The dialog runs inside the using block, so the writer stays open and the
						// line reaches disk only after the dialog closes.
						firstUseForm = new FirstUseForm();
						firstUseForm.StartWiz += new EventHandler(this.ToolStripMenuItemSetupWizard_Click);
						firstUseForm.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Set listview columns.
		/// </summary>
		private void OnFileLoad(D4AItemSource file)
		{
			// A null source leaves grid, tree and menus as they were.
			if (file != null)
			{
				// Authorisation is reset for every newly loaded source.
				GlobalVariables.AuthFlag = false;
				//Set headers for columns in listview
				D4ACatalogs.SetUpItemGrid(ItemsGridView, this.File);
				// The unit flag follows the file: "IN-GALLON" sets Units true (inches and
				// gallons), any other value sets it false.
				string unit = this.File.GetItem("eVsTANKUnits").GetValueDisplayString();
				if (unit == "IN-GALLON")
				{
					GlobalVariables.Units = true;
				}
				else GlobalVariables.Units = false;
				// The tank count follows eVsNumberOfTanks in the same way.
				GlobalVariables.NumberOfTanks = Convert.ToInt32(this.File.GetItem("eVsNumberOfTanks").GetValueDisplayString());
				// Selecting the first node inside LoadGroupTree raises AfterSelect, which calls
				// RebuildItemList, so the grid is filled during this call.
				LoadGroupTree();
				EnableItemSearch();

				// Local files allow every command; an online connection can be read and browsed
				// and can take a serial number, but cannot be saved, printed, compared, converted
				// or written back.
				if (file.Local)
				{
					// If editing local file, we can do anything
					this.ToolStripMenuItemSave.Enabled = true;
					this.ToolStripMenuItemSaveAs.Enabled = true;
					this.ToolStripMenuItemWriteD4A.Enabled = true;
					this.ToolStripMenuItemWireSchematic.Enabled = true;
					this.button1.Enabled = true;
					this.ToolStripMenuItemConvertVersion.Enabled = true;
					this.ToolStripMenuItemSetSerialNumber.Enabled = false;	// Only do this when we actually read D4A
	 				this.ToolStripMenuItemSetupWizard.Enabled = true;
					this.ToolStripMenuItemHistoryViewer.Enabled = true;
					this.ToolStripMenuItemPrintPreview.Enabled = true;
					this.ToolStripMenuItemPrint.Enabled = true;
					this.ToolStripMenuItemCompareFiles.Enabled = true;
					this.ToolStripMenuItemProperties.Enabled = true;
				}
				else
				{
					// else limit what user can do online
					this.ToolStripMenuItemSave.Enabled = false;
					this.ToolStripMenuItemSaveAs.Enabled = false;
					this.ToolStripMenuItemWriteD4A.Enabled = false;
					this.ToolStripMenuItemWireSchematic.Enabled = false;
					this.ToolStripMenuItemConvertVersion.Enabled = false;
					this.ToolStripMenuItemSetSerialNumber.Enabled = true;
					this.ToolStripMenuItemSetupWizard.Enabled = false;
					this.ToolStripMenuItemHistoryViewer.Enabled = true;
					this.ToolStripMenuItemPrintPreview.Enabled = false;
					this.ToolStripMenuItemPrint.Enabled = false;
					this.ToolStripMenuItemCompareFiles.Enabled = false;
					this.ToolStripMenuItemProperties.Enabled = false;
				}

				// Shows the release name of the item definition the source was built from.
				this.toolStripStatusLabelVersion.Text =  String.Format("D4A Version: {0}", file.ItemDef.ReleaseName);

				// Start out clean
				this.File.Dirty = false;
			}
		}

		/// <summary>
		/// Refresh window title when changed.
		/// </summary>
		/// <param name="name">Windows' new name.</param>
		private void OnFileNameChanged(String name)
		{
			// Reads DisplayName, so this runs after _fileName holds the new value; a source that
			// is not local shows a fixed online caption instead of a file name.
			if (this.File == null || this.File.Local)
			{
				this.toolStripStatusLabelCsv.Text = "D4A File: " + DisplayName;
			}
			else
			{
				this.toolStripStatusLabelCsv.Text = "Editing D4A Online";
			}
		}

		/// <summary>
		/// Verify close of unsaved changes.
		/// </summary>
		/// <returns>Yes or No.</returns>
		private bool ConfirmFileClose()
		{
			// Prompts only when a local source has unsaved changes; an online connection, a clean
			// file or no file returns true at once. Callers abandon their command on false.
			if (this.File != null && this.File.Dirty && this.File.Local)
			{
				DialogResult res = MessageBox.Show("This will close the currently open file, which has unsaved changes.  Continue?", "Confirm File Close", MessageBoxButtons.YesNo);
				return res == DialogResult.Yes;
			}
			else
				return true;
		}

		/// <summary>
		/// Called to start a new file
		/// </summary>
		private void ToolStripMenuItemNew_Click(object sender, EventArgs e)
		{
			// The version dialog is shown only after ConfirmFileClose agrees, because && stops at
			// a false first operand. The new source is a default environment built from the chosen
			// version's definition; because it is local, the grid's dropdowns and values and the
			// units label are refreshed.
			SelVersionForm versionSelect = new SelVersionForm();
			if (ConfirmFileClose() && versionSelect.ShowDialog() == DialogResult.OK)
			{
				FileName = null;
				File = D4AItemDef.GetItemDef(versionSelect.SelectedVersion).NewDefaultPersistentEnvironment();
				if (this.File.Local)
				{
					D4ACatalogs.RefreshDropdownItemValues(ItemsGridView, _nValueCol);
					D4ACatalogs.RefreshItemValues(File, ItemsGridView);
					unitDisplay();
				}
			}
		}

		/// <summary>
		/// Picks a second file with acceptImperfectFile false, so a file with unknown or missing
		/// items is refused and nothing is compared. CompareEnvironments returns the names of the
		/// differing items; each is listed under file B's description, prefixed by its first doc
		/// number if it has one, e.g. "(12)  Tank Type", followed by the values from both files
		/// joined with ", ".
		/// </summary>
		private void ToolStripMenuItemCompareFiles_Click(object sender, EventArgs e)
		{
			OpenedFile otherFile = QueryFileSelection(false);
			if (otherFile != null)
			{
				D4AItemEnvironment other = otherFile.File;
				// Runs only for a local open file and a second file that loaded; the open source
				// is cast to an environment for the comparison.
				if (File.Local && other != null)
				{
					try
					{
						List<string> results = D4AOp.CompareEnvironments((D4AItemEnvironment)File, other);

						if (results.Count > 0)
						{
							// some diff found and we have them in temp
							// report results to user
							List<string> lines = new List<string>();
							lines.Add("D4A File Comparison");
							lines.Add("");
							lines.Add(String.Format("File A (Open): {0}", DisplayName));
							lines.Add(String.Format("File B (Disk): {0}", Path.GetFileName(otherFile.FilePath)));
							lines.Add("");


							foreach (String mid in results)
							{
								D4AItem itemA = File.GetItem(mid);
								D4AItem itemB = other.GetItem(mid);
								if (itemB.DocNum.Count > 0)
									lines.Add("("+itemB.DocNum[0]+")  " + itemB.GetDescriptionDisplayString() );
								else
									lines.Add(itemB.GetDescriptionDisplayString());
								lines.Add("    File A: " + String.Join(", ", itemA.GetValueDisplayStrings()));
								lines.Add("    File B: " + String.Join(", ", itemB.GetValueDisplayStrings()));
								lines.Add("");
							}
							InformationalForm infoForm = new InformationalForm();
							infoForm.Text = "Comparison Results";
							infoForm.InfoLines = lines.ToArray();

							// Shown modeless, so the results can stay open while editing
							// continues.
							infoForm.Show();
						}
						else
						{
							MessageBox.Show("The files you compared are identical", "Files are Identical"); 
						}


					}
					catch (Exception ex)
					{
						// Any exception from the comparison or item lookups ends up in this
						// message box instead of leaving the handler.
						MessageBox.Show(ex.Message, "Compare Error");
					}
				}
			}
		}

		/// <summary>
		/// ReadCsv returns the environment plus two lists: unknown records it dropped and items it
		/// filled with defaults. With acceptImperfectFile false, a non-empty list makes the method
		/// warn and return null; otherwise each non-empty list is reported and the environment is
		/// kept. A read exception is reported and null is returned.
		/// </summary>
		private D4AItemEnvironment OpenAndCheckFile(string filePath, bool acceptImperfectFile)
		{
			D4AItemEnvironment file = null;
			try
			{
				List<string> unknownItemsThatWereIgnored, itemsInitialized;
                file = D4ACsv.ReadCsv(filePath, out unknownItemsThatWereIgnored, out itemsInitialized);
				if ((unknownItemsThatWereIgnored.Count > 0 || itemsInitialized.Count > 0) && !acceptImperfectFile)
				{
					MessageBox.Show(String.Format("{0} has errors.  Please open and re-save it to correct them, then try again.", Path.GetFileName(filePath)), "File has errors", MessageBoxButtons.OK);
					file = null;
				}
				else
				{
					if (unknownItemsThatWereIgnored.Count > 0)
					{
						MessageBox.Show(String.Format("{0} contained the following unknown item records, which have been removed:\n{1}", Path.GetFileName(filePath), String.Join("\n", unknownItemsThatWereIgnored.ToArray())), "Unknown item records", MessageBoxButtons.OK);
					}
					if (itemsInitialized.Count > 0)
					{
						List<string> desc = new List<string>();
						foreach (string mid in itemsInitialized)
							desc.Add((file.ItemDef.GetItem(mid)).GetDescriptionDisplayString());
						MessageBox.Show(String.Format("{0} did not contain the following items, which have been initialized to their default values:\n{1}", Path.GetFileName(filePath), String.Join("\n", desc.ToArray())), "Missing item records", MessageBoxButtons.OK);
						
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(String.Format("Couldn't open {0}: {1}", Path.GetFileName(filePath), ex.Message), "File Open Error", MessageBoxButtons.OK);
			}
			return file;
		}

		/// <summary>
		/// Returns null only when the dialog is cancelled; after OK it returns a result whose File
		/// may still be null. The shared dialog's settings are reapplied on every call because the
		/// Save As path uses a separate dialog.
		/// </summary>
		private OpenedFile QueryFileSelection(bool acceptImperfectFile)
		{

			// Configure open file dialog box
			openFileDialog1.Multiselect = false;
			openFileDialog1.Title = "Open D4A file";
			openFileDialog1.Filter = "D4A files (*.d4a)|*.d4a|All files (*.*)|*.*";
			openFileDialog1.RestoreDirectory = true;

			OpenedFile res = null;

			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				res = new OpenedFile();
				res.File = OpenAndCheckFile(this.openFileDialog1.FileName, acceptImperfectFile);
				res.FilePath = this.openFileDialog1.FileName;
			}
			return res;
		}

		//_____________________________________________________________________________________________________________
		//***************************************** Mapping Functions ***************************************************
		//_____________________________________________________________________________________________________________

		/// <summary>
		/// Command to read a CSV file from disk
		/// </summary>
		private void ToolStripMenuItemOpen_Click(object sender, EventArgs e)
		{
			// File is assigned before FileName so the status label is built from the new source.
			// The path is added to the recent list and saved to the registry at once. A file that
			// fails to read leaves the open document as it was.
			if (ConfirmFileClose())
			{
				OpenedFile otherFile = QueryFileSelection(true);
				if (otherFile != null && otherFile.File != null)
				{
					File = otherFile.File;
					FileName = otherFile.FilePath;
					mruMenu.AddFile(FileName);
					mruMenu.SaveToRegistry();
				}
			}
		}

		/// <summary>
		/// Called if user presses Save menu item and did not open the file from disk
		/// pops up dialog to allow save path/filename selection
		/// </summary>
		private void ToolStripMenuItemSave_Click(object sender, EventArgs e)
		{
			// With no path yet, Save As asks for one, sets FileName and calls back into this
			// method, which then writes the CSV and clears Dirty.
			if (this.File != null)
			{
				if (this.FileName == null)
					ToolStripMenuItemSaveAs_Click(sender, e);
				else
				{
					D4ACsv.WriteCsv(this.FileName, (D4AItemEnvironment)this.File);
					File.Dirty = false;
				}
			}
			else
			{
				// With nothing loaded, the command disables itself until OnFileLoad enables it
				// again.
				this.toolStripStatusLabelStatus.Text = "Nothing to save";
				this.ToolStripMenuItemSave.Enabled = false;
			}
		}

		/// <summary>
		/// Called if user presses Save As... menu item
		/// pops up dialog to allow save path/filename selection
		/// </summary>
		private void ToolStripMenuItemSaveAs_Click(object sender, EventArgs e)
		{
			// The dialog starts with the current path, or empty for an untitled file, and asks
			// before overwriting. After OK the path becomes FileName and Save writes to it, then
			// the path goes to the top of the recent list.
			if (this.File != null)
			{
				// Configure open file save as box
				saveFileDialog1.FileName = this.FileName;
				saveFileDialog1.Title = "Save D4A file";
				saveFileDialog1.Filter = "D4A files (*.d4a)|*.d4a|All files (*.*)|*.*";
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.OverwritePrompt = true;

				if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					this.FileName = this.saveFileDialog1.FileName;

					this.ToolStripMenuItemSave.Enabled = true;
					this.ToolStripMenuItemSave_Click(sender, e);

					mruMenu.AddFile(FileName);
					mruMenu.SaveToRegistry();
				}
			}
			else
			{
				this.toolStripStatusLabelStatus.Text = "Nothing to save";
				this.ToolStripMenuItemSaveAs.Enabled = false;
			}
		}	
	
		private void ToolStripMenuItemExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		//_____________________________________________________________________________________________________________
		//******************************************** D4A Functions ****************************************************
		//_____________________________________________________________________________________________________________
		/// <summary>
		/// Called to write out all items to a D4A device
		/// enables confirmation form before writing and Exits after success
		/// </summary>
		private void ToolStripMenuItemWriteD4A_Click(object sender, EventArgs e)
		{
			// The current source is cast to an environment and handed to WriteD4AForm as a modal
			// dialog.
			if (this.File != null)
			{
				WriteD4AForm writeD4Aform = new WriteD4AForm((D4AItemEnvironment)this.File, true);
				writeD4Aform.ShowDialog();
			}
			else
			{
				this.toolStripStatusLabelStatus.Text = "Nothing to write";
				this.ToolStripMenuItemWriteD4A.Enabled = false;
			}
		}

		/// <summary>
		/// Called to attempt to create a full file reading all items from a D4A device
		/// enables confirmation form before reading
		/// </summary>
		private void ToolStripMenuItemReadD4A_Click(object sender, EventArgs e)
		{
			//pops up Force close/eject existing D4A file?
			if (ConfirmFileClose())
			{
				// Closes the current source if it is a connection; the cast fails for a local
				// environment and Close fails for null, and both exceptions are swallowed.
				try
				{
					((D4AConnection)File).Close();
				}
				catch { }
		

				// pops up read item form
				ReadD4AForm readD4AForm = new ReadD4AForm(null, true);
				if (readD4AForm.ShowDialog() == DialogResult.OK)
				{
					// reads items from the D4A to the internal object
					File = readD4AForm.Environment;
					FileName = null;
					this.toolStripStatusLabelStatus.Text = "";
				}
				else if (File != null && !File.Local)
				{
					// The connection closed above is gone, so there is no source left to edit.
					File = null;
					FileName = null;
					EnablingPropStartup();
				}
			}
		}

		/// <summary>
		/// Check to see if we're on a known tree node, and set toolbar accordingly
		/// </summary>
		private void treeViewGroups_AfterSelect(object sender, TreeViewEventArgs e)
		{
			//Clear ItemSearch text
			textBoxSearch.Text = "";

			// When the search box held text, clearing it already raised TextChanged and rebuilt
			// the list; this call covers the case where it was empty.
			RebuildItemList();

			//sets image to be displayed

			if (treeViewGroups.SelectedNode.Name == "eScTANK1Configure")
			{
				// Only the two tank configure groups change the label and the tank picture; any
				// other group keeps the last tank shown.
				label1.Text = "Tank A";
				currentTankTypeItem = "eVsTANK1Type";
			}
			if (treeViewGroups.SelectedNode.Name == "eScTANK2Configure")
			{
				label1.Text = "Tank B";
				currentTankTypeItem = "eVsTANK2Type";
			}

			// Refresh forces PictureBox1_Paint to redraw with the new currentTankTypeItem.
			pictureBox1.Refresh();
			
			// The computed full volume is read from the grid and shown in label3. Convert.ToInt32
			// needs integer text here, and the Multiplier flag is set above 30000, e.g. "42000"
			// sets it and "30000" clears it.
			string computedVolume = D4ACatalogs.FindComputedFullVolumeGrid(ItemsGridView);
			label3.Text = computedVolume;
			int fullVolume = Convert.ToInt32(computedVolume);
			if (fullVolume > 30000)
			{
				GlobalVariables.Multiplier = true;
			}
			else
			{
				GlobalVariables.Multiplier = false;
			}
		}

		/// <summary>
		/// Builds a stream for each drawing on every paint, then picks one metafile by exact match
		/// on the selected tank's shape text and stretches it to the picture box size.
		/// </summary>
		void PictureBox1_Paint(object sender, PaintEventArgs e)
		{
			MemoryStream imageStreamFlatHoriz = new MemoryStream(Properties.Resources.Flat_Horz_Tank_Dimensions);
			MemoryStream imageStreamDishHoriz = new MemoryStream(Properties.Resources.Dish_Horz_Tank_Dimensions);
			MemoryStream imageStreamVObround = new MemoryStream(Properties.Resources.V_Obround_Tank_Dimensions);
			MemoryStream imageStreamHObround = new MemoryStream(Properties.Resources.H_Obround_Tank_Dimensions);
			MemoryStream imageStreamLinearV = new MemoryStream(Properties.Resources.Lin_Vert_Tank_Dimensions);

			Metafile imageFile;

			//get shape of selected tank from D4A
			string tankShapeStr = "";
			// Any exception here, such as no file loaded yet, leaves the shape unmatched so the
			// default drawing is used.
			try
			{
				tankShapeStr = File.GetItem(currentTankTypeItem).GetValueDisplayString();
			}
			catch
			{
			}
			// Any shape text not listed below, such as a custom stick chart, falls back to the
			// flat-end horizontal drawing.
			switch (tankShapeStr)
			{
				case "Flat End Horizontal Cylinder":
					imageFile = new Metafile(imageStreamFlatHoriz);						
					break;
				case "Dished End Horizontal Cylinder":
					imageFile = new Metafile(imageStreamDishHoriz);					
					break;
				case "Horizontal OBRound Tank":
					imageFile = new Metafile(imageStreamHObround);					
					break;
				case "Vertical OBRound Tank":
					imageFile = new Metafile(imageStreamVObround);					
					break;
				case "Linear Vertical Tank":
					imageFile = new Metafile(imageStreamLinearV);					
					break;
				default:
					imageFile = new Metafile(imageStreamFlatHoriz);
					break;
			}
			
			e.Graphics.DrawImage(imageFile, new Rectangle(Point.Empty, this.pictureBox1.Size));
			imageFile.Dispose();
			imageStreamFlatHoriz.Dispose();
			imageStreamDishHoriz.Dispose();
			imageStreamVObround.Dispose();
			imageStreamHObround.Dispose();
			imageStreamLinearV.Dispose();

		}
		
		/// <summary>
		/// Every keystroke rebuilds the grid for the selected group filtered by the new text.
		/// </summary>
		private void textBoxSearch_TextChanged(object sender, EventArgs e)
		{
			//Search feature
			RebuildItemList();
		}

		private void EnableTreeView()
		{
			this.treeViewGroups.Enabled = true;
		}

		private void DisableTreeView()
		{
			this.treeViewGroups.Enabled = false;
		}

		/// <summary>
		/// The label colour follows the enabled state so a disabled search box also looks disabled.
		/// </summary>
		private void EnableItemSearch()
		{
			this.textBoxSearch.Enabled = true;
			this.labelItemSearch.ForeColor = SystemColors.ControlText;
		}

		private void DisableItemSearch()
		{
			this.textBoxSearch.Enabled = false;
			this.labelItemSearch.ForeColor = SystemColors.GrayText;
		}

		//Make the tree view for the selected file
		private void LoadGroupTree()
		{
			// Updates are suspended while PopulateGroupTree refills the tree by ref. Afterwards
			// the first root is selected and expanded, which fills the grid, and the first child
			// of the top node is expanded too; Nodes[0] requires the definition to yield at least
			// one group.
			this.treeViewGroups.BeginUpdate();
			D4ACatalogs.PopulateGroupTree(File.ItemDef, ref this.treeViewGroups);
			this.treeViewGroups.CollapseAll();
			this.treeViewGroups.Enabled = true;
			this.treeViewGroups.EndUpdate();
			this.treeViewGroups.SelectedNode = this.treeViewGroups.Nodes[0];
			this.treeViewGroups.Nodes[0].Expand(); 
			if (this.treeViewGroups.TopNode != null)
			{
                this.treeViewGroups.TopNode.FirstNode.Expand();
			}

		}


		//Return a list of all the items in the selected file
		public void RebuildItemList()
		{
			// Rows are cleared and rebuilt from the item names that GenerateItemList returns for
			// the selected group name and search text.
			this.ItemsGridView.Enabled = true; 
			this.ItemsGridView.Rows.Clear();
			IEnumerable<string> itemNames = D4ACatalogs.GenerateItemList(this.treeViewGroups.SelectedNode.Name, this.textBoxSearch.Text, this.File.ItemDef);
			
			IEnumerable<D4AItem> items;
			// Item values come from the source when it is local or when the selected node is a
			// leaf. For an online connection on a group with child nodes, items come from the
			// definition instead, so no values are fetched from the device and rows are built as
			// not local.
			bool itemIsLocal = File.Local || treeViewGroups.SelectedNode.Nodes.Count == 0;
			if (itemIsLocal)
			{
				items = File.GetItems(itemNames, D4AOp.NullProgressCallback);
			}
			else
				items = File.ItemDef.GetItems(itemNames, D4AOp.NullProgressCallback);
			foreach (D4AItem item in items)
			{
				
				// Each row gets its own context menu whose Jump to Group entry keeps the row in
				// Tag, so the click handler can find the item behind the row.
				DataGridViewRow lvi = D4ACatalogs.ListViewItemForD4AItem(item, itemIsLocal);
				ContextMenuStrip contextMenu = new ContextMenuStrip();

				// add the Jump to group item
				ToolStripMenuItem jumpMenuItem = new ToolStripMenuItem("Jump to &Group");
				jumpMenuItem.Tag = lvi;
				jumpMenuItem.Click += new EventHandler(ItemContextMenuItemGroupJump_Click);
				contextMenu.Items.Add(jumpMenuItem);


				lvi.ContextMenuStrip = contextMenu;
				this.ItemsGridView.Rows.Add(lvi);
			}
			// Rows are sorted by the DocNum column that SetUpItemGrid created.
			ItemsGridView.Sort(ItemsGridView.Columns["DocNum"], System.ComponentModel.ListSortDirection.Ascending);

			// Dropdown choices and current values are refreshed into the grid for local sources
			// only.
			if (File.Local)
			{
				D4ACatalogs.RefreshDropdownItems(ItemsGridView, _nValueCol);
				D4ACatalogs.RefreshItemValues(File, ItemsGridView);
				unitDisplay();
			}

		}

		private void SetListViewHelpKeyWord(string sKeyWord)
		{
			object obj = new object();
			String sPath = "p" + sKeyWord + ".html";
		}

		/// <summary>
		/// Cancels closing when the user declines to drop unsaved local changes.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = false;
			if (!ConfirmFileClose())
				e.Cancel = true;
		}

		/// <summary>
		/// Disable bunch of buttons on startup
		/// </summary>
		private void EnablingPropStartup()
		{
			// Startup state before any source exists; OnFileLoad and LoadGroupTree turn the tree,
			// search box and file menus back on.
			DisableTreeView();
			this.ItemsGridView.Enabled = false;
			DisableItemSearch();
			
			this.ToolStripMenuItemCommissioning.Enabled = false;
			this.ToolStripMenuItemSave.Enabled = false;
			this.ToolStripMenuItemSaveAs.Enabled = false;
			this.ToolStripMenuItemWriteD4A.Enabled = false;
			this.ToolStripMenuItemWireSchematic.Enabled = false;
			this.ToolStripMenuItemSetSerialNumber.Enabled = false;
			this.button1.Enabled = false;
		}

		/// <summary>
		/// Clears Item searchbox
		/// </summary>
		private void buttonClearSearch_Click(object sender, EventArgs e)
		{
			// Clearing the text raises TextChanged, which rebuilds the unfiltered list.
			this.textBoxSearch.Text = "";
		}

		/// <summary>
		/// Passes the field directly, which holds the same object as the File property.
		/// </summary>
		private void ToolStripMenuItemWireSchematic_Click(object sender, EventArgs e)
		{
			//pops wiring diagram form
			new WiringSchematicForm(_file).ShowDialog();
		}

		/// <summary>
		/// ConvertVersion returns a new environment for the chosen version and fills info with
		/// messages. FileName is cleared so a later Save asks for a new path instead of overwriting
		/// the file that was converted. The messages are shown modeless with a closing line added.
		/// </summary>
		private void ToolStripMenuItemConvertVersion_Click(object sender, EventArgs e)
		{
			if (ConfirmFileClose())
			{
				SelVersionForm versionSelect = new SelVersionForm();
				List<string> info;
				if (versionSelect.ShowDialog() == DialogResult.OK)
				{
                    File = D4AOp.ConvertVersion((D4AItemEnvironment)this.File, versionSelect.SelectedVersion, out info);
					FileName = null;

					InformationalForm infoForm = new InformationalForm();
					infoForm.Text = "Conversion Results";
					info.Add("Conversion Complete!");
					infoForm.InfoLines = info.ToArray();

					infoForm.Show();
				}
			}
		}

		/// <summary>
		/// Call serial num setting form
		/// </summary>
		private void ToolStripMenuItemSetSerialNumber_Click(object sender, EventArgs e)
		{
			//pops up serial num form
			new SerialNumForm(this.File, this.ItemsGridView).ShowDialog();
		}
		
		/// <summary>
		/// ShowDialogIfNeeded supplies the connection; FileName is then cleared so the status label
		/// shows the online caption.
		/// </summary>
		private void ToolStripMenuItemEditD4AOnline_Click(object sender, EventArgs e)
		{
			if (ConfirmFileClose())
			{
				D4ASelectForm selectForm = new D4ASelectForm();
				if (selectForm.ShowDialogIfNeeded() == DialogResult.OK)
				{
					this.File = selectForm.SelectedConnection;
					FileName = null;
				}
			}
		}

		#region context menu event handlers
		/// <summary>
		/// Looks up the row's item by the name kept in its tag and selects the item's first group
		/// in the tree, which rebuilds the grid for that group.
		/// </summary>
		private void ItemContextMenuItemGroupJump_Click(object sender, EventArgs e)
		{
			// get the selected item
			DataGridViewRow lvi = (DataGridViewRow)((ToolStripMenuItem)sender).Tag;

			// retreive the item tag
			ItemTag tag = (ItemTag)lvi.Tag;
			D4AItem item = File.GetItem(tag.ItemName);
			SelectGroup(this.treeViewGroups, treeViewGroups.Nodes, item.Groups[0].Name);
		}

		/// <summary>
		/// Opens the keyword index of a help file named from the definition's release name in the
		/// CalbeVikHelp folder beside the executable, using a keyword of the item's first doc number
		/// and description, e.g. "12 - Tank Type"; the item needs at least one doc number.
		/// </summary>
		private void ItemContextMenuItemHelpLaunch_Click(object sender, EventArgs e)
		{

			string sEXEpath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

			string sHelpPath = String.Format("{0}\\{1}", sEXEpath, "CalbeVikHelp");
			string sHelpFile = string.Format("BMUHelp{0}.chm", File.ItemDef.ReleaseName);
			string sHelpFilePath = String.Format("{0}\\{1}", sHelpPath, sHelpFile);

			DataGridViewRow lvi = (DataGridViewRow)((ToolStripMenuItem)sender).Tag;

			// retreive the item tag
			ItemTag tag = (ItemTag)lvi.Tag;
			D4AItem item = File.GetItem(tag.ItemName);

			string sDocNum = item.DocNum[0];
			string sItemDesc = item.Description;
			string sItemKeyword = String.Format("{0} - {1}", sDocNum, sItemDesc);

			Help.ShowHelp(this, sHelpFilePath, HelpNavigator.KeywordIndex, sItemKeyword);
		}
		#endregion

		/// <summary>
		/// Depth-first search by node name. The break stops only the current level's loop after a
		/// direct match, so if names repeat, a later match at an outer level replaces a selection
		/// made inside an earlier subtree.
		/// </summary>
		private void SelectGroup(TreeView treeView, TreeNodeCollection nodes, string name)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Name == name)
				{
					treeView.SelectedNode = node;
					break;
				}
				else
				{
					SelectGroup(treeView, node.Nodes, name);
				}
			}
		}

		/// <summary>
		/// Opens the history viewer on the current source as a modal dialog.
		/// </summary>
		private void ToolStripMenuItemHistoryViewer_Click(object sender, EventArgs e)
		{
			//pops history form
			new HistoryViewerForm(File).ShowDialog();
		}

		private void ToolStripMenuItemSetupWizard_Click(object sender, EventArgs e)
		{
			StartWizard();
		}

		/// <summary>
		/// After the unsaved-changes check and a version pick, a default environment for the
		/// chosen version becomes the current File and a new wizard is shown on it.
		/// </summary>
		private void StartWizard()
		{
			SelVersionForm versionSelect = new SelVersionForm();
			if (ConfirmFileClose() && versionSelect.ShowDialog() == DialogResult.OK)
			{
				FileName = null;
				File = D4AItemDef.GetItemDef(versionSelect.SelectedVersion).NewDefaultPersistentEnvironment();
				SetWiz = new SetupWizard(File);
				SetWiz.ShowDialog();
			}
		}

		/// <summary>
		/// Static access to the shared wizard, null until StartWizard first creates one.
		/// </summary>
		public static SetupWizard SetupWiz
		{
			get
			{
				return SetWiz;
			}
		}

		/// <summary>
		/// Stores the section choices, then sizes the preview to the working area height minus a
		/// 25th, capped at 800, with width three quarters of that. E.g. a height of 1040 gives 999,
		/// capped to 800 by 600; a height of 700 gives 700 - 28 = 672 by 504.
		/// </summary>
		private void ToolStripMenuItemPrintPreview_Click(object sender, EventArgs e)
		{
			PrintSelectorForm psform = new PrintSelectorForm(PrintMetadata, PrintParameters, PrintHistory, PrintWireSchem);

			if (psform.ShowDialog() == DialogResult.OK)
			{
				PrintMetadata = psform.Metadata;
				PrintParameters = psform.Params;
				PrintHistory = psform.History;
				PrintWireSchem = psform.WireSchem;

				D4ACatalogs.GetGroupsPrintData(File);

				int screenHeight = SystemInformation.WorkingArea.Height;

				int height = screenHeight - screenHeight / 25;

				this.D4APrintPreviewDialog.Document = this.D4APrintDocument;
				D4APrintPreviewDialog.Height = height > 800 ? 800 : height;
				D4APrintPreviewDialog.Width = D4APrintPreviewDialog.Height * 3 / 4;

				D4APrintPreviewDialog.ShowDialog();
			}
		}

		/// <summary>
		/// One measured width per cell, in order, for the given font.
		/// </summary>
		private List<float> ColumnWidths(IEnumerable<string> row, Graphics g, Font font)
		{
			List<float> widths = new List<float>();
			foreach (string cell in row)
			{
				widths.Add(g.MeasureString(cell, font).Width);
			}
			return widths;
		}

		/// <summary>
		/// Keeps the widest value seen in each column, i.e. the smallest width that fits every
		/// cell. Rows may differ in length, and a longer row adds new columns: [[10,30],[25,5,8]]
		/// gives [25,30,8].
		/// </summary>
		private List<float> MinColumnWidths(List<List<float>> widths)
		{
			List<float> minColumnWidths = new List<float>();
			foreach (List<float> row in widths)
			{
				for(int i = 0; i < row.Count; i++)
				{
					if (minColumnWidths.Count <= i)
						minColumnWidths.Add(row[i]);
					else if (minColumnWidths[i] < row[i])
						minColumnWidths[i] = row[i];
				}
			}
			return minColumnWidths;
		}

		/// <summary>
		/// Draws one line with its left edge at left and top at PrintCursor.
		/// </summary>
		void PrintText(Graphics g, int left, string text, Font font)
		{
			g.DrawString(text, font, Brushes.Black, left, PrintCursor);

			// NOTE: We should use SizeF.Height here to increment the 
			// y-coordinate, but we can't precalculate the height of all
			// strings on the page like we do when we print a block, so 
			// we'll cheat here.

			PrintCursor += font.Height;
		}

        /// <summary>
        /// Left edge is bounds.Left plus half the spare width: bounds 100 to 750 and text width 250
        /// give 100 + (650 - 250) / 2 = 300.
        /// </summary>
        void PrintTextCentered(Graphics g, Rectangle bounds, string text, Font font)
        {
            SizeF WordSize = g.MeasureString(text, font);
        
            PrintText(g, (int)(bounds.Left + (bounds.Right - bounds.Left - WordSize.Width) / 2), text, font);
        }

		/// <summary>
		/// Wraps text to the width of bounds, draws it starting at PrintCursor and advances the
		/// cursor by the wrapped height measured at that width.
		/// </summary>
		void PrintBlock(Graphics g, Rectangle bounds, string text, Font font)
		{
			// this code is what makes the stack of parameter names and IDs go 
			// in their proper columns.  

			SizeF size = g.MeasureString(text, font, bounds.Right - bounds.Left);

			// The layout box keeps the bounds' left edge and width but starts at the cursor, with
			// height bounds.Height minus the cursor.
			Rectangle layoutRectangle = bounds;
			layoutRectangle.Location = new Point(layoutRectangle.Location.X, (int)this.PrintCursor);
			layoutRectangle.Height = bounds.Height - (int)this.PrintCursor;

			g.DrawString(text, font, Brushes.Black, layoutRectangle);

			PrintCursor += size.Height;
		}

		/// <summary>
		/// Called once per printed or previewed page. Page 0 resets all job state and prints the
		/// optional metadata header; every page then draws its footer and as much of the current
		/// section as fits. The job ends when PrintSection reaches eNone.
		/// </summary>
		private void D4APrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			
			// Gap in page units added after each column width.
			float colSpacer = 10;

			// Assume more pages; this is cleared only once the section state reaches eNone.
			e.HasMorePages = true;


			// Page 0 starts a new job: the print data is refetched, both group counters reset, the
			// first chosen section picked and the cursor placed at the top margin.
			if (PrintPageNumber == 0)
			{
				GroupsPrintData = D4ACatalogs.GetGroupsPrintData(File);
				HisGroupsPrintData = D4ACatalogs.GetHisGroupsPrintData(File);
				PrintGroupNumber = 0;
				PrintHisGroupNumber = 0;
				PrintSection = GetNextPrintSection(PrintSectionEnum.eStart);
				PrintCursor = e.MarginBounds.Top;

				// we need to calculate the width of all the columns so they line up right
				List<List<float>> allColumnWidths = new List<List<float>>();
				foreach (GroupPrintData groupData in GroupsPrintData)
				{
					foreach (List<string> row in groupData.Columns)
					{
						allColumnWidths.Add(ColumnWidths(row, g, PrintFont));
					}
				}
				// Widths are measured over every row of every parameter group up front so columns
				// line up on all pages.
				PrintGroupColumnWidths = MinColumnWidths(allColumnWidths);
				allColumnWidths.Clear();
				allColumnWidths.Add(ColumnWidths(new string[]{""}, g, PrintHeaderFontSmall));
				PrintHistoryColumnWidths = MinColumnWidths(allColumnWidths);
				allColumnWidths.Clear();

				// Metadata is printed on the first page only, above the first section, and is not
				// a section of its own.
				if (PrintMetadata)
				{
					List<List<string>> metadataRows = new List<List<string>>();
					D4AOp.getRevisionnumber(File);
					// Rows come from the local environment's metadata fields; an online source
					// prints the title lines with no metadata rows.
					if (this.File.Local == true)
					{
						                        
						D4AItemEnvironment Environment = (D4AItemEnvironment)File;

						metadataRows.Add(new List<string>(new string[] { "Sales Order :", Environment.SalesOrder }));
						metadataRows.Add(new List<string>(new string[] { "Job Name :", Environment.JobName }));
						metadataRows.Add(new List<string>(new string[] { "Company :", Environment.Company }));
						metadataRows.Add(new List<string>(new string[] { "Contact Name :", Environment.ContactName }));
						metadataRows.Add(new List<string>(new string[] { "Contact Phone :", Environment.ContactPhone }));
						// Shows the full path, unlike the page footer, which shows only the file
						// name.
						metadataRows.Add(new List<string>(new string[] { "File:", this.FileName == null ? "(Untitled)" : this.FileName }));
						
						//get date
						if (Environment.Date != "")
						{
							metadataRows.Add(new List<string>(new string[] { "Date Saved:", Environment.Date }));
						}
					}

					foreach (List<string> row in metadataRows)
					{
						allColumnWidths.Add(ColumnWidths(row, g, PrintFont));
					}
					// The first column is as wide as the widest label, so values line up: labels
					// 80 and 95 wide put every value at left + 95 + 10.
					List<float> metadataColumnWidths = MinColumnWidths(allColumnWidths);

					// Title lines are centred between the margins; the lines with no text advance
					// the cursor by one line of their font as spacers.
					PrintTextCentered(g, e.MarginBounds, "Fuel Sentry Tank Gauge", PrintDocHeaderProductFont);
                    PrintTextCentered(g, e.MarginBounds, "WelneRio, Example Town", PrintDocHeaderCompanyFont);
                    PrintTextCentered(g, e.MarginBounds, "welnerio.example", PrintDocHeaderURLFont);
					PrintTextCentered(g, e.MarginBounds, "", PrintDocHeaderURLFont);
					PrintTextCentered(g, e.MarginBounds, "Configuration Data", PrintDocHeaderFont);
					PrintTextCentered(g, e.MarginBounds, "", PrintHeaderFont);
					// print the metadata last to make sure we know its total height
					float prCellHeight = PrintFont.GetHeight(g);

					foreach (List<string> displayRow in metadataRows)
					{
						float nextX = e.MarginBounds.Left;
						float rowMaxHeight = prCellHeight;
						for (int displayIndex = 0; displayIndex < displayRow.Count; displayIndex++)
						{
							float maxWidth = e.MarginBounds.Right - nextX;
							SizeF cellSizeF = g.MeasureString(displayRow[displayIndex], PrintFont, (int)maxWidth);
							// A row grows only when a cell wraps to at least two lines: with a
							// 15-unit line, a 45-unit cell makes the row 45 while a 20-unit
							// measurement keeps it at 15.
							if (cellSizeF.Height >= prCellHeight * 2 && cellSizeF.Height > rowMaxHeight)
								rowMaxHeight = cellSizeF.Height;
							g.DrawString(displayRow[displayIndex], PrintFont, Brushes.Black, new RectangleF(nextX, PrintCursor, maxWidth, e.MarginBounds.Bottom - PrintCursor));
							// The next cell starts after this column's width plus the spacer,
							// whatever the drawn text needed.
							nextX += metadataColumnWidths[displayIndex] + colSpacer;
						}
						PrintCursor += rowMaxHeight;
					}

					// One blank line separates the metadata from the first section.
					PrintCursor += prCellHeight;
				}
			}

			string pageName = "";
			SizeF pageNameSize = g.MeasureString(DisplayName, PrintFont);
			g.DrawString(pageName, PrintFont, Brushes.Black, (e.PageBounds.Right - pageNameSize.Width) / 2, (e.MarginBounds.Top - pageNameSize.Height) / 2);

			// The footer reads "name: Page n" with n one above the zero-based counter and is
			// centred in the bottom margin: page bottom 1100, margin bottom 1000 and text height
			// 16 give y = 1000 + (100 - 16) / 2 = 1042.
			string pageNumber = DisplayName + ": Page " + (this.PrintPageNumber + 1);
			SizeF pageNumberSize = g.MeasureString(pageNumber, PrintFont);
			g.DrawString(pageNumber, PrintFont, Brushes.Black, (e.PageBounds.Right - pageNumberSize.Width) / 2, e.MarginBounds.Bottom + (e.PageBounds.Bottom - e.MarginBounds.Bottom - pageNumberSize.Height) / 2);

            // Each case prints what fits on this page and moves PrintSection on when its data is
            // used up; a section left unfinished continues on the next page.
            switch (this.PrintSection)
			{
                case PrintSectionEnum.eParameters:
                    while (PrintGroupNumber < this.GroupsPrintData.Count)
                    {
                        // A group prints whole where it fits; one taller than a page prints from
                        // the top of a page, so that page ends it and the job goes on.
                        if (e.MarginBounds.Bottom > PrintCursor + this.PrintFont.GetHeight(g) * (0.5 + this.GroupsPrintData[this.PrintGroupNumber].Columns.Count) + 1.5*this.PrintHeaderFont.GetHeight(g) || PrintCursor == e.MarginBounds.Top)
                        {
                            // print the head

                            string groupName = String.Join(" > ", this.GroupsPrintData[PrintGroupNumber].HeaderPath.ToArray());
                            SizeF groupNameSize = g.MeasureString(groupName, PrintHeaderFont);
                            g.DrawString(groupName, PrintHeaderFont, Brushes.Black, e.MarginBounds.Left, PrintCursor);

                            // Header spacing is the header height, a quarter height, a rule across
                            // the margins and another quarter height.
                            PrintCursor += groupNameSize.Height;
                            PrintCursor += groupNameSize.Height / 4;
                            g.DrawLine(Pens.Black, e.MarginBounds.Left, PrintCursor, e.MarginBounds.Right, PrintCursor);
                            PrintCursor += groupNameSize.Height / 4;

                            // colInt is the index of the current row in this group; it advances
                            // for every row, printed or skipped, so the look-backs below land on
                            // the right rows.
                            int colInt = 0;
                            foreach (List<string> row in this.GroupsPrintData[PrintGroupNumber].Columns)
                            {
                                // Rows are indented to one and a half times the left margin, e.g.
                                // a margin of 100 starts rows at 150.
                                float colLeft = e.MarginBounds.Left * 1.5f;

                                // The five sensor rows look back 1 to 5 rows respectively, which
                                // is the same row just before SENSOR TYPE as long as they follow
                                // it in this order. If that row's second cell is DISABLE, all five
                                // are left out: with the channel row at index 3, rows 4 to 8 are
                                // skipped.
                                if (row[0].Equals("SENSOR TYPE"))
                                {
                                    // A skipped row draws nothing and does not move the cursor.
                                    if (!(this.GroupsPrintData[this.PrintGroupNumber].Columns[colInt - 1][1].Equals("DISABLE")))
                                    {
                                        for (int cell = 0; cell < row.Count; cell++)
                                        {
                                            g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
                                            colLeft += this.PrintGroupColumnWidths[cell] + colSpacer;
                                        }
                                        PrintCursor += PrintFont.GetHeight(g);
                                    }
                                    colInt++;
                                }

                                else if (row[0].Equals("OPTIONS"))
                                {
                                    if (!(this.GroupsPrintData[this.PrintGroupNumber].Columns[colInt - 2][1].Equals("DISABLE")))
                                    {
                                        for (int cell = 0; cell < row.Count; cell++)
                                        {
                                            g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
                                            colLeft += this.PrintGroupColumnWidths[cell] + colSpacer;
                                        }
                                        PrintCursor += PrintFont.GetHeight(g);
                                    }
                                    colInt++;

                                }
                                else if (row[0].Equals("ZERO DEPTH"))
                                {
                                    if (!(this.GroupsPrintData[this.PrintGroupNumber].Columns[colInt - 3][1].Equals("DISABLE")))
                                    {
                                        for (int cell = 0; cell < row.Count; cell++)
                                        {
                                            g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
                                            colLeft += this.PrintGroupColumnWidths[cell] + colSpacer;
                                        }
                                        PrintCursor += PrintFont.GetHeight(g);
                                    }
                                    colInt++;
                                }
                                else if (row[0].Equals("20 MA CAL"))
                                {
                                    if (!(this.GroupsPrintData[this.PrintGroupNumber].Columns[colInt - 4][1].Equals("DISABLE")))
                                    {
                                        for (int cell = 0; cell < row.Count; cell++)
                                        {
                                            g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
                                            colLeft += this.PrintGroupColumnWidths[cell] + colSpacer;
                                        }
                                        PrintCursor += PrintFont.GetHeight(g);
                                    }
                                    colInt++;
                                }
                                else if (row[0].Equals("4 MA CAL"))
                                {
                                    if (!(this.GroupsPrintData[this.PrintGroupNumber].Columns[colInt - 5][1].Equals("DISABLE")))
                                    {
                                        for (int cell = 0; cell < row.Count; cell++)
                                        {
                                            g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
                                            colLeft += this.PrintGroupColumnWidths[cell] + colSpacer;
                                        }
                                        PrintCursor += PrintFont.GetHeight(g);
                                    }
                                    colInt++;
                                }
                                else
                                {
                                    // Any other row is always printed, using the page-0 widths.
                                    for (int cell = 0; cell < row.Count; cell++)
                                    {
                                        g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
                                        colLeft += this.PrintGroupColumnWidths[cell] + colSpacer;
                                    }
                                    colInt++;
                                    PrintCursor += PrintFont.GetHeight(g);
                                }
                            }
                            // Half a line separates one group from the next.
                            PrintGroupNumber++;
                            PrintCursor += PrintFont.GetHeight(g) / 2;
                        }
                        else
                        {
                            // go to the next page if there isn't room
                            break;
                        }
                    }

                    // The section moves on only after the last group; otherwise the next page
                    // resumes at PrintGroupNumber.
                    if (PrintGroupNumber >= this.GroupsPrintData.Count)
                        this.PrintSection = GetNextPrintSection(this.PrintSection);
                    break;
                case PrintSectionEnum.eHistory:
                    // History groups use the same fit test as the parameter groups, top of page included.
                    while (PrintHisGroupNumber < this.HisGroupsPrintData.Count)
                    {
						if (e.MarginBounds.Bottom > PrintCursor + this.PrintFont.GetHeight(g) * (0.5 + this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns.Count) + 1.5 * this.PrintHeaderFont.GetHeight(g) || PrintCursor == e.MarginBounds.Top)
                        {

							string groupName = String.Join(" > ", this.HisGroupsPrintData[PrintHisGroupNumber].HeaderPath.ToArray());
							SizeF groupNameSize = g.MeasureString(groupName, PrintHeaderFont);
							g.DrawString(groupName, PrintHeaderFont, Brushes.Black, e.MarginBounds.Left, PrintCursor);

							PrintCursor += groupNameSize.Height;
							PrintCursor += groupNameSize.Height / 4;
							g.DrawLine(Pens.Black, e.MarginBounds.Left, PrintCursor, e.MarginBounds.Right, PrintCursor);
							PrintCursor += groupNameSize.Height / 4;

							// The first two history groups are printed row by row with the
							// parameter column widths.
							if (this.PrintHisGroupNumber < 2)
							{
								foreach (List<string> row in this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns)
								{
									float colLeft = e.MarginBounds.Left * 1.5f;

									for (int cell = 0; cell < row.Count; cell++)
									{
										g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
										colLeft += this.PrintGroupColumnWidths[cell] + colSpacer;
									}
									PrintCursor += PrintFont.GetHeight(g);
								}
							}

							else if (this.PrintHisGroupNumber == 2)
							{
								// History group 2 holds three blocks of 14 rows: index values,
								// then times at +14, then dates at +28. They are regrouped into 14
								// printed rows of four cells, e.g. row 0 takes the label and value
								// of row 0, the value of row 14 and the value of row 28, so the
								// group needs at least 42 rows.
								List<List<string>> rearranged_Tank_Rows = new List<List<string>>();
								for (int j = 0; j < 14; j++)
								{
									List<string> temp = new List<string>();
									string description = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[j][0];
									string tankIndex = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[j][1];
									string time = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[j + 14][1];
									string date = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[j + 28][1];

									time = timeTranslation.hourMinConverter(time);
									date = timeTranslation.monthDayConverter(date);

									temp.Add(description);
									temp.Add(tankIndex);
									temp.Add(time);
									temp.Add(date);

									rearranged_Tank_Rows.Add(temp);

								}

								// find baseline columnwidths for all possible columns, we'll use this data for the rest of the rows to ensure they all line up
								// not exactly efficient but it works!
								List<List<float>> allColumnWidths = new List<List<float>>();
								foreach (List<string> row in rearranged_Tank_Rows)
								{
										allColumnWidths.Add(ColumnWidths(row, g, PrintFont));
								}
								// Widths are measured from the regrouped rows themselves, because
								// their cells differ from the parameter columns.
								PrintGroupColumnWidthsD = MinColumnWidths(allColumnWidths);
								allColumnWidths.Clear();

								foreach (List<string> row in rearranged_Tank_Rows)
								{
									float colLeft = e.MarginBounds.Left * 1.5f;

									for (int cell = 0; cell < row.Count; cell++)
									{
										g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
										colLeft += this.PrintGroupColumnWidthsD[cell] + colSpacer;
									}
									PrintCursor += PrintFont.GetHeight(g);
								}
							}

							else if (this.PrintHisGroupNumber == 3)
							{
								// History group 3 holds five blocks of 10 rows: alarm codes, dates
								// at +10, times at +20, start points at +30 and peak points at
								// +40. Row k takes the values of rows k, k+10, k+20, k+30 and
								// k+40, e.g. k = 2 reads rows 2, 12, 22, 32 and 42, so the group
								// needs at least 50 rows; time is printed before date.
								List<List<string>> rearranged_Alarm_Rows = new List<List<string>>();
								for (int k = 0; k < 10; k++)
								{
									List<string> temp = new List<string>();
									string description = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[k][0];
									string alarmCode = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[k][1];
									string date = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[k + 10][1];
									string time = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[k + 20][1];
									string alarmStartPoint = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[k + 30][1];
									string alarmPeakPoint = this.HisGroupsPrintData[this.PrintHisGroupNumber].Columns[k + 40][1];

									alarmCode = alarmCodes.alarmCodeAnalyzer(alarmCode);
									time = timeTranslation.hourMinConverter(time);
									date = timeTranslation.monthDayConverter(date);


									temp.Add(description);
									temp.Add(alarmCode);
									temp.Add(time);
									temp.Add(date);
									temp.Add(alarmStartPoint);
									temp.Add(alarmPeakPoint);

									rearranged_Alarm_Rows.Add(temp);

								}

								// find baseline columnwidths for all possible columns, we'll use this data for the rest of the rows to ensure they all line up
								// not exactly efficient but it works!
								List<List<float>> allColumnWidths = new List<List<float>>();
								foreach (List<string> row in rearranged_Alarm_Rows)
								{
										allColumnWidths.Add(ColumnWidths(row, g, PrintFont));
								}
								PrintGroupColumnWidthsD = MinColumnWidths(allColumnWidths);
								allColumnWidths.Clear();

								foreach (List<string> row in rearranged_Alarm_Rows)
								{
									float colLeft = e.MarginBounds.Left * 1.5f;

									for (int cell = 0; cell < row.Count; cell++)
									{
										g.DrawString(row[cell], PrintFont, Brushes.Black, colLeft, PrintCursor);
										colLeft += this.PrintGroupColumnWidthsD[cell] + colSpacer;
									}
									PrintCursor += PrintFont.GetHeight(g);
								}
							}

							// Groups after index 3 print just their header line.
							PrintHisGroupNumber++;
							PrintCursor += PrintFont.GetHeight(g) / 2;
                        }
                        else
                        {
                            // go to the next page if there isn't room
                            break;
                        }
                    }

					// History moves on to the next section only after its last group.
					if (PrintHisGroupNumber >= this.HisGroupsPrintData.Count)
						this.PrintSection = GetNextPrintSection(this.PrintSection);
					break;

				case PrintSectionEnum.eWireSchem1:
					// Wiring page 1 draws a bitmap from the app's ApplicationData folder at the
					// page's top-left corner, outside the margins, scaled to 1700 pixels narrower
					// and 2200 pixels shorter than the file. A 3300 × 4400 image prints at 1600 ×
					// 2200.
					WireDrawing wDraw = new WireDrawing();
					wDraw.setSource(File);
					wDraw.setupWS(0);
					String appdataStr = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					String filePathStr = appdataStr + "\\WelneRio\\wischem0b.bmp";

					Image pg1 = Image.FromFile(filePathStr);
					Point ulCorner = new Point(0, 0);
					Image imgC = new Bitmap(pg1, new Size(pg1.Width - 1700, pg1.Height - 2200));
					g.DrawImage(imgC, ulCorner);
					imgC.Dispose();
					pg1.Dispose();
					this.PrintSection = GetNextPrintSection(this.PrintSection);
					break;

				case PrintSectionEnum.eWireSchem2:
					// Page 2 repeats the steps of page 1 with setupWS(1) and the second bitmap
					// file.
					WireDrawing wDraw2 = new WireDrawing();
					wDraw2.setSource(File);
					wDraw2.setupWS(1);
					String appdataStr2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					String filePathStr2 = appdataStr2 + "\\WelneRio\\wischem1.bmp";

					Image pg12 = Image.FromFile(filePathStr2);
					Point ulCorner2 = new Point(0, 0);
					Image imgC2 = new Bitmap(pg12, new Size(pg12.Width - 1700, pg12.Height - 2200));
					g.DrawImage(imgC2, ulCorner2);
					imgC2.Dispose();
					pg12.Dispose();
					this.PrintSection = GetNextPrintSection(this.PrintSection);
					break;

				case PrintSectionEnum.eWireSchem3:
					
					// Notes page: part-number lines use a font 2 points smaller than the body
					// font, and each list's last line advances by the body line height.
					Font NotesFont = new Font(PrintFont.FontFamily, PrintFont.Size - 2, PrintFont.Style);

					Rectangle layoutRectangle = new Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height - 200);

					// The cursor was reset to the top margin at the end of the previous page; the
					// notes start 60 units above it and 60 units left of the left margin.
					this.PrintCursor -= 60;
					float leftMargin = e.MarginBounds.Left - 60;
					float lineHeight = PrintFont.GetHeight(g);
					float notesLineHeight = NotesFont.GetHeight(g);

					g.DrawString("DRAWING NOTES: ", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("1) THIS DRAWING IS INTENDED TO GIVE THE USER A BASIC I/O LAYOUT,", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("ALL CHANNELS NEED TO BE PROGRAMMED TO MATCH.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("2) THIS DRAWING ONLY COVERS BASIC INPUT AND OUTPUT CONFIGURATIONS, ", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("FOR TANK SIZE/DATA, AND ALARM SET-UP/SET POINTS PLEASE CONSULT THE FUEL SENTRY MANUAL.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;

					g.DrawString("FUEL SENTRY TANK GAUGE NOTES:  ", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("A) TERMINALS 50-66 ARE LOCATED IN THE INTRINSIC SAFE BOX IN THE REAR UPPER RIGHT WHEN ", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("LOOKING AT THE UNIT FROM BEHIND.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("B) DO NOT RUN DC WIRING IN THE SAME CONDUIT WITH AC WIRING.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("C) TERMINATE SHIELDS AS SHOWN. INSULATE OR TAPE OFF ALL OTHER EXPOSED SHIELDS.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("D) IN THE EVENT OF OUTDOOR INSTALLATION, ALL LEVEL AND LEAK SENSOR ASSEMBLY", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("WIRING TO BE CONNECTED AND POTTED IN EPOXY SPLICE KIT BY INSTALLING CONTRACTOR.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("E) WIRE FAULT TEST NETWORK (WFTN) IS NOT REQUIRED, BUT IS RECOMMENDED FOR USE ", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("WITH \"FLOAT\" STYLE SIMPLE SWITCHES SUCH AS BUT NOT LIMITED TO THE PLS-A, HLS,", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString(" PS-LDS, & RBS SWITCHES.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("F) THE BAROMETRIC COMPENSATOR (INCLUDED WITH HLT) SHOULD BE MOUNTED WHERE IT IS EXPOSED ", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("TO THE SAME AMBIENT AIR PRESSURE AS THE TANK VENT PIPE AND SHOULD BE MOUNTED ON A ", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("VERTICAL SURFACE.", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;

					g.DrawString("Fuel Sentry Reference Part Numbers / Compatible Components", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;

					g.DrawString("Fuel Sentry Tank Gauge Options:", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("TG-EL-D4A-00-0-0 = Tank Gauge, No enclosure or printer", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("TG-EL-D4A-E0-0-0 = Tank Gauge, With enclosure and no printer", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("TG-EL-D4A-EP-0-0 = Tank Gauge, With enclosure and printer", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;

					g.DrawString("Level Sensor Options:", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("TG-EL-WF-7-C = Wire float level sensor, 7' Max., 4-20mA Signal", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("TG-EL-WF-12-C = Wire float level sensor, 12' Max., 4-20mA Signal", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("TG-EL-HLT-7-C = Head level sensor, 7' Max., 4-20mA Signal (With barometric compensator)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("TG-EL-HLT-15-C = Head level sensor, 15' Max., 4-20mA Signal (With barometric compensator)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("TG-EL-ULT-18-C = Ultrasonic level sensor, 18' Max., 4-20mA Signal", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;

					g.DrawString("Leak Sensor Options:", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("HD-A2-C = Oil/Water discriminating leak sensor, 4-20mA", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("HD-HSG = Detector guard for HD-A2-C (For areas with ambient light)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("HLS-x = High level switch (Single float switch, standard length)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("PLS-xx-1 = Liquid level switch (Single float switch, custom length)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("RBS = Rupture basin leak detector switch", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("PS-LDS = Pump set leak detector switch", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;

					g.DrawString("Overfill Alarm Options:", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("FA-AV-1D3 = Overfill Alarm Station (Wall mount, single tank, no display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("FA-AV-1RD3 = Overfill Alarm Station (Wall mount, single tank, with display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("FA-AV-2D3 = Overfill Alarm Station (Wall mount, two tanks, no display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("FA-AV-2RD3 = Overfill Alarm Station (Wall mount, two tanks, with display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("FTA-DN = Fuel Delivery Alert (No Display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("FTA-DY = Fuel Delivery Alert (With Display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("2-xS-2-y-z = Model 2 horizontal spill container (Single tank, shipped loose bell, no display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("2-xS-3-y-z = Model 2 horizontal spill container (Single tank, explosion proof horn, no display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("2-xS-4-y-z = Model 2 horizontal spill container (Single tank, explosion proof horn and display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("3-3-y = Model 3 sidewalk spill container (Single tank, explosion proof horn, no display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("3-4-y = Model 3 sidewalk spill container (Single tank, explosion proof horn and display)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					PrintCursor += lineHeight;

					g.DrawString("Miscellaneous Components:", PrintFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += lineHeight;
					g.DrawString("JC-TGD-PRINTER = Printer for cabinet mount (For use with Fuel Sentry only!)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("92623 = Package of 9 rolls of printer paper for Fuel Sentry printer", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("92612 = 2 conductor shielded Cable, direct burial for level and leak sensors", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("26000 = 4 conductor shielded cable with vent tube,", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("Note: 26000 cable is required when using and “HLT” sensor. This cable goes from the HLT ", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("to the location of the barometric compensator. Please specify length of 26000 cable needed when ordering.", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("Note for overfill alarm options:", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("x = C for carbon steel, S for stainless steel", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("y = fill pipe/coupling size (1-1/2”, 2”, 3” for Model 2, 1-1/2”, 2”, 3”, 4” for Model 3)", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;
					g.DrawString("z = No suffix for flush mount, SM for surface mount, F for free standing", NotesFont, Brushes.Black, leftMargin, PrintCursor);
					PrintCursor += notesLineHeight;

					NotesFont.Dispose();

					// No section follows eWireSchem3, so GetNextPrintSection returns eNone and the
					// job ends with this page.
					this.PrintSection = GetNextPrintSection(this.PrintSection);
					break;
			}


			// eNone after any section, or straight from eStart when no section was chosen, makes
			// this the last page.
			if (PrintSection == PrintSectionEnum.eNone)
				e.HasMorePages = false;

			// More pages follow: count the page and put the cursor back at the top margin for the
			// next call.
			if (e.HasMorePages)
			{
				PrintPageNumber++;
				PrintCursor = e.MarginBounds.Top;
				return;
			}
			// Resetting the counter makes the next preview or print start again with the page-0
			// setup.
			PrintPageNumber = 0;
		}

		/// <summary>
		/// Sections run in the order Parameters, History, WireSchem1, WireSchem2, WireSchem3,
		/// skipping unchosen ones; any input without a case, such as eWireSchem3, gives eNone. With
		/// only History and wiring chosen: eStart → eHistory → eWireSchem1 → eWireSchem2 →
		/// eWireSchem3 → eNone.
		/// </summary>
		private PrintSectionEnum GetNextPrintSection(PrintSectionEnum CurrentSection)
		{
			PrintSectionEnum retVal = PrintSectionEnum.eNone;
			switch (CurrentSection)
			{
				case PrintSectionEnum.eStart:
					if (this.PrintParameters)
						retVal = PrintSectionEnum.eParameters;
					else if (this.PrintHistory)
						retVal = PrintSectionEnum.eHistory;
					else if (this.PrintWireSchem)
						retVal = PrintSectionEnum.eWireSchem1;
					break;

				case PrintSectionEnum.eParameters:
					if (this.PrintHistory)
						retVal = PrintSectionEnum.eHistory;
					else if (this.PrintWireSchem)
						retVal = PrintSectionEnum.eWireSchem1;
					break;

				case PrintSectionEnum.eHistory:
					if (this.PrintWireSchem)
						retVal = PrintSectionEnum.eWireSchem1;
					break;

				case PrintSectionEnum.eWireSchem1:
					if (this.PrintWireSchem)
						retVal = PrintSectionEnum.eWireSchem2;
					break;
				case PrintSectionEnum.eWireSchem2:
					if (this.PrintWireSchem)
						retVal = PrintSectionEnum.eWireSchem3;
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Same section choice as the preview; Print then raises PrintPage once per page until
		/// HasMorePages is false.
		/// </summary>
		private void ToolStripMenuItemPrint_Click(object sender, EventArgs e)
		{
			PrintSelectorForm psform = new PrintSelectorForm(PrintMetadata, PrintParameters, PrintHistory, PrintWireSchem);

			if (psform.ShowDialog() == DialogResult.OK)
			{
				PrintMetadata = psform.Metadata;
				PrintParameters = psform.Params;
				PrintHistory = psform.History;
				PrintWireSchem = psform.WireSchem;

				D4APrintDialog.Document = this.D4APrintDocument;

				if (D4APrintDialog.ShowDialog() == DialogResult.OK)
				{
					D4APrintDocument.Print();
				}
			}
		}

		/// <summary>
		/// Copies the five metadata fields into the form and copies them back only on OK; a source
		/// that is not local is not edited.
		/// </summary>
		private void ToolStripMenuItemProperties_Click(object sender, EventArgs e)
		{
			if (this.File.Local)
			{
				D4AItemEnvironment Environment = (D4AItemEnvironment)this.File;

				MetadataForm mdform = new MetadataForm();

				mdform.SalesOrder = Environment.SalesOrder;
				mdform.JobName = Environment.JobName;
				mdform.Company = Environment.Company;
				mdform.ContactName = Environment.ContactName;
				mdform.ContactPhone = Environment.ContactPhone;

				if (mdform.ShowDialog() == DialogResult.OK)
				{
					Environment.SalesOrder = mdform.SalesOrder;
					Environment.JobName = mdform.JobName;
					Environment.Company = mdform.Company;
					Environment.ContactName = mdform.ContactName;
					Environment.ContactPhone = mdform.ContactPhone;
				}

			}
		}

		/// <summary>
		/// Commits any grid cell edit still in progress when the menu strip deactivates.
		/// </summary>
		private void menuStrip1_MenuDeactivate(object sender, EventArgs e)
		{
			ItemsGridView.EndEdit();
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// For each tank whose type reads "Custom Stick Chart", collects five display values (full
		/// depth, volume at full depth, stick inch step, specific gravity, striker height) and an
		/// active flag of "0"; any other type gives five nulls and "1". The viewer opens only when
		/// at least one tank is custom and both CreateStickChart calls return more than 0.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{

			List<string> tank1Values = new List<string>();
			List<string> tank2Values = new List<string>();

			D4AItem tankSpg = File.GetItem("eVdTANK1SpecificGravity"); //specific gravity of first tank
			D4AItem tankSpg2 = File.GetItem("eVdTANK2SpecificGravity");//specific gravity of second tank
		
			D4AItem tankStrikerHeight = File.GetItem("eVdTANK1StrikerHeight");
			D4AItem tank2StrikerHeight = File.GetItem("eVdTANK2StrikerHeight");
			
			string fullDepth1, volumeAtFullDepth1, stickInchesDiff1, specificGravity1, strikerHeight1;
			string active;
			string fullDepth2, volumeAtFullDepth2, stickInchesDiff2, specificGravity2, strikerHeight2;
			string active2;

			if (File.GetItem("eVsTANK1Type").GetValueDisplayString() == "Custom Stick Chart")
			{
				active = "0";
				fullDepth1 = File.GetItem("eVdTANK1FullDepth").GetValueDisplayString();
				volumeAtFullDepth1 = File.GetItem("eVdTANK1VolumeAtFullDepth").GetValueDisplayString();
				stickInchesDiff1 = File.GetItem("eVdTANK1StickInchesDiff").GetValueDisplayString();

				//specific gravity
				specificGravity1 = tankSpg.GetValueDisplayString();			
				
				strikerHeight1 = tankStrikerHeight.GetValueDisplayString();
			}
			else
			{
				active = "1";
				fullDepth1 = null;
				volumeAtFullDepth1 = null;
				stickInchesDiff1 = null;
				specificGravity1 = null;
				strikerHeight1 = null;

			}
		
			if (File.GetItem("eVsTANK2Type").GetValueDisplayString() == "Custom Stick Chart")
			{
				active2 = "0";
				fullDepth2 = File.GetItem("eVdTANK2FullDepth").GetValueDisplayString();
				volumeAtFullDepth2 = File.GetItem("eVdTANK2VolumeAtFullDepth").GetValueDisplayString();
				stickInchesDiff2 = File.GetItem("eVdTANK2StickInchesDiff").GetValueDisplayString();

				//specific gravity
				specificGravity2 = tankSpg2.GetValueDisplayString();
				
				strikerHeight2 = tank2StrikerHeight.GetValueDisplayString();
			}
			else
			{
				active2 = "1";
				fullDepth2 = null;
				volumeAtFullDepth2 = null;
				stickInchesDiff2 = null;
				specificGravity2 = null;
				strikerHeight2 = null;
			}

			// The tank constructor receives these six entries by position, so their order must
			// stay as listed.
			tank1Values.Add(fullDepth1);
			tank1Values.Add(volumeAtFullDepth1);
			tank1Values.Add(stickInchesDiff1);
			tank1Values.Add(specificGravity1);
			tank1Values.Add(strikerHeight1);
			tank1Values.Add(active);
			tank2Values.Add(fullDepth2);
			tank2Values.Add(volumeAtFullDepth2);
			tank2Values.Add(stickInchesDiff2);
			tank2Values.Add(specificGravity2);
			tank2Values.Add(strikerHeight2);
			tank2Values.Add(active2);

            if (active == "0" || active2 == "0")
			{
				tank tank1 = new tank(tank1Values);
				tank tank2 = new tank(tank2Values);

				int pOut1 = CreateStickChart(tank1);
				int pOut2 = CreateStickChart(tank2);

				// CreateStickChart returns 0 only when a tank's chart would need more than 50
				// points.
				if (pOut1 > 0 && pOut2 > 0)
				{
					new StickChartViewerForm(File, tank1, tank2).ShowDialog();
				}
			}
		}

		/// <summary>
		/// When t.flag is 0, fills StCh with depths from 0 in steps of DIs up to numParams steps:
		/// FDs 96 and DIs 4 give 24 steps and the 25 depths 0, 4, ..., 96. A ratio that rounds to 50 or more is
		/// refused with a message and returns 0. For any other flag the chart is only cleared, and
		/// both paths return 1.
		/// </summary>
		private int CreateStickChart(tank t)
		{
			// this will clear any exiting errors and allow user to push 'calc table'
			if (t.flag == 0)
			{
				// Clears using the numParams left from the previous fill before the new count is
				// set below.
				ClearStickChart(t);

				double incremental;

                //number of measurements
				ushort i;
                //number of incremental divisions
				double number = t.FDs / t.DIs;
                // 50 steps already need 51 points, one more than the 50 volume items hold.
                if (Math.Round(number) >= 50)
                {
                    MessageBox.Show("The depth interval you have entered would require greater than 50 volume points on the chart. \nPlease alter your interval so that no more than 50 volume points are required", "Invalid stick chart data", MessageBoxButtons.OK);
                    return 0;
                }
				// Convert.ToInt16 rounds the ratio to the nearest whole number of steps.
				t.numParams = Convert.ToInt16(number);

				incremental = 0.0;
                //row capture
				for (i = 0; i <= t.numParams; i++)
				{
					// Points are written from StCh[0] up to StCh[numParams], one more entry than
					// numParams.
					t.StCh[i] = incremental;
					incremental = incremental + t.DIs;
				}
				
				return 1;
			}
			ClearStickChart(t);
			return 1;
		}

		
		/// <summary>
		/// Writes 32000 into StCh[0] through StCh[numParams - 1], using whatever numParams holds at
		/// the time; with numParams 0 nothing changes.
		/// </summary>
		private void ClearStickChart(tank t)
		{
			for (ushort i = 0; i < t.numParams; i++)
				t.StCh[i] = 32000;
		}

		#region MRU

		/// <summary>
		/// Called when user selects file from MRU menu.
		/// </summary>
		/// <param name="number">The file position in the list.</param>
		/// <param name="filename">FilePath to the MRU that was clicked.</param>
		private void OnMruFile(int number, String filename)
		{
			// Like Open, it first asks before unsaved changes are dropped, and does nothing on No.
			// Opens with acceptImperfectFile true. A file that fails to open is removed from the
			// recent list and the open document keeps its path; one that opens moves to the top
			// and becomes the current source, with File set before FileName. The list is saved to
			// the registry either way.
			if (!ConfirmFileClose())
				return;
			OpenedFile otherFile = new OpenedFile();
			otherFile.File = OpenAndCheckFile(filename, true);
			if (otherFile.File == null)
			{
				mruMenu.RemoveFile(number);
			}
			else
			{
				mruMenu.SetFirstFile(number);
				this.File = otherFile.File;
				this.FileName = filename;
			}
			mruMenu.SaveToRegistry();
		}

		#endregion

		private void button2_Click(object sender, EventArgs e)
		{
			DialogResult res = MessageBox.Show("Click \"Yes\" to change your units and attempt to convert all of your values. \nClick \"No\" to change your units without converting all of your values. \nClick \"Cancel\" to cancel any changes.", "Unit Change", MessageBoxButtons.YesNoCancel);
			
			// Yes hands the conversion of the shown values to ConvertUnits. No flips the Units
			// flag and toggles eVsTANKUnits between IN-GALLON and CM-LITER without changing other
			// values, e.g. IN-GALLON becomes CM-LITER and the label reads centimetres and litres.
			// Cancel changes nothing, and the label is refreshed in all three cases.
			if (res == DialogResult.Yes)
			{
				D4ACatalogs.ConvertUnits(ItemsGridView);
			}
			//'No' should change format only, 'Yes' should convert items with math
			if (res == DialogResult.No)
			{
				GlobalVariables.Units = !GlobalVariables.Units;

				D4AItem item = File.GetItem("eVsTANKUnits");
				if (item.GetValueDisplayString().Equals("IN-GALLON"))
					item.SetStringValue(0, "CM-LITER");
				else
					item.SetStringValue(0, "IN-GALLON");
			}
			unitDisplay();

		}

		//called to determine Unit display
		public void unitDisplay()
		{
			// The status label follows GlobalVariables.Units: true shows inches and gallons, false
			// shows centimetres and litres.
			if (GlobalVariables.Units.Equals(true))
			{
				this.toolStripStatusLabelUnits.Text = "Inches / Gallons";
			}
			else
			{
				this.toolStripStatusLabelUnits.Text = "Centimeters / Liters";
			}
		}

	}
}
