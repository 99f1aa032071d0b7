/*
 * Drives MainForm through its first-use screen and its recent-files menu, and checks the time
 * converters on sample values, looking at what each leaves in the config file, the registry and
 * the menu. CloseDialogs is the shared tool: it runs an action and shuts any modal dialog that
 * action opens, letting onDialog act on it first, so tests can count and answer dialogs without a
 * user. Each test saves the outside state it touches and restores it in finally: the
 * XDG_CONFIG_HOME variable, the recent-files registry values or GlobalVariables.NumberOfTanks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalbeVik;
using Microsoft.Win32;
using Xunit;

// Runs alone: it points the config folder elsewhere through XDG_CONFIG_HOME, uses the program's recent-files
// registry key and sets GlobalVariables.NumberOfTanks.
[CollectionDefinition("AppDialogs", DisableParallelization = true)]
public class AppDialogsCollection { }

[Collection("AppDialogs")]
public class AppDialogsTests
{
	const string RecentFilesKey = @"SOFTWARE\WelneRio\BMU Edit\Recent Files";

	// Runs action and closes every modal dialog it opens (after onDialog has seen it); returns those dialogs.
	internal static List<Form> CloseDialogs(Action action, Action<Form> onDialog = null)
	{
		List<Form> dialogs = new List<Form>();
		// A Windows Forms timer ticks on the UI thread, so its ticks run inside the message loop a
		// modal dialog pumps while action waits in ShowDialog. If action opens no dialog, the test
		// relies on no tick running before the timer is disposed, so the returned list is empty.
		using (Timer timer = new Timer())
		{
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// ToList copies the query because closing a form changes Application.OpenForms;
				// the Contains check skips a dialog that is already closed but still listed, so
				// each dialog is handled and counted once.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !dialogs.Contains(f)).ToList())
				{
					dialogs.Add(f);
					if (onDialog != null)
						onDialog(f);
					f.Close();
				}
			};
			timer.Start();
			action();
		}
		return dialogs;
	}

	// The File menu's recent-file entries for files in dir.
	static List<ToolStripItem> RecentFiles(MainForm form, string dir)
	{
		// Takes the first item of the form's only MenuStrip as the File menu; filtering on dir
		// leaves out recent files from other use of the program.
		ToolStripMenuItem file = (ToolStripMenuItem)form.Controls.OfType<MenuStrip>().Single().Items[0];
		return file.DropDownItems.Cast<ToolStripItem>().Where(i => i.Text.Contains(dir)).ToList();
	}

	[Fact]
	public void FirstUseScreenShowsOnlyWhileConfigIsMissingOrSaysStartPref0()
	{
		string dir = Path.Combine(Path.GetTempPath(), "d4a-firstuse-" + Guid.NewGuid().ToString("N"));
		string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		// Redirects the application-data folder into the temporary directory; the StartsWith check
		// below stops the test if the redirection did not take effect.
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "cfg"));
		try
		{
			string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			Assert.StartsWith(dir, appdata);
			Directory.CreateDirectory(appdata);
			string config = appdata + "\\WelneRio\\config.txt";
			using (MainForm form = new MainForm(null, false))
			{
				// With no config file, the first-use screen opens once and Start_Pref=0 is written
				// as the first line.
				Assert.IsType<FirstUseForm>(Assert.Single(CloseDialogs(form.creatFirstuseForm)));
				Assert.Equal("Start_Pref=0", File.ReadAllLines(config)[0]);

				// Shown again; "do not show again" rewrites the preference, so the next start skips it.
				Assert.Single(CloseDialogs(form.creatFirstuseForm, f => ((CheckBox)f.Controls["checkBoxDontShow"]).Checked = true));
				Assert.Equal("Start_Pref=1", File.ReadAllLines(config)[0]);
				Assert.Empty(CloseDialogs(form.creatFirstuseForm));
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void RecentFileSurvivesRestartAndOneThatNoLongerOpensIsDropped()
	{
		string dir = Path.Combine(Path.GetTempPath(), "d4a-mru-" + Guid.NewGuid().ToString("N"));
		string kept = Path.Combine(dir, "kept.d4a");
		string gone = Path.Combine(dir, "gone.d4a");
		Dictionary<string, object> saved = null;
		bool welneRioExisted;
		// Whether the parent key existed decides, in finally, whether only Recent Files or the
		// whole parent key is deleted.
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\WelneRio"))
			welneRioExisted = key != null;
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RecentFilesKey))
			if (key != null)
				saved = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
		try
		{
			using (MainForm form = new MainForm(null, false))
			{
				// mruMenu is private, so it is read by reflection. AddFile puts the newest entry
				// first, so gone is listed as &1 once a new form reloads the list from the
				// registry.
				MruStripMenuInline mru = (MruStripMenuInline)typeof(MainForm).GetField("mruMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				mru.AddFile(kept);
				mru.AddFile(gone);
				mru.SaveToRegistry();
			}
			using (MainForm form = new MainForm(null, false))
			{
				List<ToolStripItem> recent = RecentFiles(form, dir);
				Assert.Equal(new[] { "&1  " + gone, "&2  " + kept }, recent.Select(i => i.Text));
				// gone was never created, so clicking it shows one dialog and drops it from the
				// list; the third form checks that the drop was saved.
				Assert.Single(CloseDialogs(recent[0].PerformClick));
				Assert.Equal(new[] { "&1  " + kept }, RecentFiles(form, dir).Select(i => i.Text));
			}
			using (MainForm form = new MainForm(null, false))
				Assert.Equal(new[] { "&1  " + kept }, RecentFiles(form, dir).Select(i => i.Text));

			// Picking a recent file asks first when the open file has unsaved changes; No keeps them.
			Directory.CreateDirectory(dir);
			D4ACsv.WriteCsv(kept, D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment());
			using (MainForm form = new MainForm(kept, false))
			{
				D4AItemSource open = CatalogsTests.Source(form);
				open.Dirty = true;
				Assert.Single(CloseDialogs(RecentFiles(form, dir)[0].PerformClick));
				Assert.Same(open, CatalogsTests.Source(form));
				Assert.True(open.Dirty);
			}
		}
		finally
		{
			if (Directory.Exists(dir))
				Directory.Delete(dir, true);
			Registry.CurrentUser.DeleteSubKeyTree(welneRioExisted ? RecentFilesKey : @"SOFTWARE\WelneRio", false);
			if (saved != null)
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RecentFilesKey))
					foreach (KeyValuePair<string, object> value in saved)
						key.SetValue(value.Key, value.Value);
		}
	}

	[Fact]
	public void TimeTranslationConvertersOnSampleValues()
	{
		int tanks = GlobalVariables.NumberOfTanks;
		try
		{
			Assert.Equal("4/5", timeTranslation.monthDayConverter("1029"));
			Assert.Equal("1029", timeTranslation.monthDaybacktoHex("4/5"));
			Assert.Equal("0", timeTranslation.monthDayConverter("0"));
			Assert.Equal("9:05", timeTranslation.hourMinConverter("2309"));
			Assert.Equal("2309", timeTranslation.hourMinbacktoHex("9:05"));
			Assert.Equal("0:05", timeTranslation.hourMinConverter(timeTranslation.hourMinbacktoHex("0:05")));

			// 0x130C1E: year 2000 + 0x13, then the month 0x0C, then the day 0x1E; later conversions count back from it.
			Assert.Equal(new DateTime(2019, 12, 30), timeTranslation.lastConsumdayConverter("1248286"));
			// Shared program state, set to one for the two tank-named conversions and put back in
			// finally.
			GlobalVariables.NumberOfTanks = 1;
			Assert.Equal(new DateTime(2019, 12, 27).ToString("d"), timeTranslation.dateConverter("Tank A Daily Consumption 3"));
			Assert.Equal(new DateTime(2019, 12, 22).ToString("d"), timeTranslation.lastSunday("Tank A Weekly Consumption 2"));
		}
		finally
		{
			GlobalVariables.NumberOfTanks = tanks;
		}
	}
}
