/*
 * Loads and saves an item environment as a text file: a version header, '#key:value' metadata
 * lines and one 'name, value, value' line per item. Reading picks the item definition from the
 * header version and puts metadata both into the environment and into GlobalVariables. It then
 * collects the names it does not know, adds the persistent items the file lacks and forces every
 * item to parse. Writing produces the same format, stamps the current time as the date and escapes
 * backslash, newline and carriage return so each metadata value stays on one line.
 */
using System;
using System.Collections.Generic;

namespace CalbeVik
{
    /// <summary>
    /// A static class for encoding/decoding CSV files.
    /// </summary>
	public class D4ACsv
	{
        static public string _sCsvFolder = "Data";
    	static public D4AItemEnvironment ReadCsv(string filename, out List<string> unknownItems, out List<string> missingItems) 
        {            
            string wholeFile = FileIO.ReadFromTextFile(filename);
    		// Empty entries are removed, so CRLF endings and blank lines leave no empty strings
    		// and every remaining line has at least one character.
    		String[] lines = wholeFile.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries); // Tank Data End with '\n' Our Data ends with '\r' or a windows computer special '\n'
    		String fileDesignator = lines[0];
    		string[] strings = new string[lines.Length - 1];
    		Array.ConstrainedCopy(lines, 1, strings, 0, strings.Length);
    	   unknownItems = new List<string>();
    			
            if (!fileDesignator.StartsWith("##D4AFileVersion:"))
            {
                throw new System.IO.IOException("D4A File did not contain a version tag");
            }

            // The version is the text between the first and second colon; non-numeric text throws
            // FormatException.
            int version = int.Parse(fileDesignator.Split(new char[]{':'})[1]);
            D4AItemDef itemDef = D4AItemDef.GetItemDef(version);
            
    		D4AItemEnvironment env = new D4AItemEnvironment(itemDef);
    	
    		foreach (String readContents in strings) {
    			// For metadata lines, the key is the text between '#' and the first colon. Lines
    			// without a colon are skipped, and unknown keys are ignored.
    			if (readContents[0] == '#') {
                    int i = readContents.IndexOf(':');
                    if (i < 0)
                        continue;

                    string key = readContents.Substring(1, i - 1);
                    string val = readContents.Substring(i + 1); 
					
					// Restore the real values
					// One pass, so an escaped backslash before n or r stays a backslash.
					val = (new System.Text.RegularExpressions.Regex(@"\\(.)")).Replace(val, m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
					
					switch (key) {
                        case "sales order":
                            env.SalesOrder = val;
                            break;
                        case "job name":
                            env.JobName = val;
                            break;
                        case "company":
                            env.Company = val;
                            break;
                        case "contact name":
                            env.ContactName = val;
                            break;
                        case "contact phone":
                            env.ContactPhone = val;
                            break;
                        case "date":
                            env.Date = val;
                            break;
                        // These three keys set process-wide GlobalVariables rather than the
                        // environment, so loading a file changes state shared with the rest of the
                        // program.
                        case "numoftanks":
                            GlobalVariables.NumberOfTanks = Convert.ToInt16(val);
                            break;
                        case "units":					
                            GlobalVariables.Units = Convert.ToBoolean(val);
                            break;
                        case "d3upgrade":
                            GlobalVariables.D3Upgrade = Convert.ToBoolean(val);
                            break;
                    }
	                continue;
                }
				
                // On an item line the first field is the name and the rest are values, each
                // trimmed of the characters in Common().whiteSpace; 'Gain, 1, 2' gives name Gain
                // and values {1, 2}.
                string[] parts = readContents.Split(new char[] {','});
                for (int i = 0; i < parts.Length; ++i) {
                    parts[i] = parts[i].Trim(new Common().whiteSpace); // remove leading/trailing whitespace
                }
     
                string ItemName = parts[0];
                string[] values = new string[parts.Length - 1];
                Array.ConstrainedCopy(parts, 1, values, 0, values.Length);

               try {
                    // The item joins the environment before its values are set. Only
                    // ItemNotFoundException is caught, so any other error ends the read.
                    D4AItem item = itemDef.GetNewItem(ItemName);
                    env.PutItem(item);
                    item.SetStringValues(values); // inits dependants too
                }
                catch (ItemNotFoundException) {
                    unknownItems.Add(ItemName);
                }
            }
			
			//Append missing Items
			missingItems = new List<string>();
            // Persistent items absent from the file are added with the values GetNewItem gives
            // them and are reported in missingItems.
            foreach (string name in itemDef.GetItemNames()) {
                //Missing items.
                if (!env.HasItem(name) && itemDef.GetItem(name).Persistent) {
                    missingItems.Add(name);
                    env.PutItem(itemDef.GetNewItem(name));
                }
		
			}
			
			//Because of dynamic rules...
            foreach (D4AItem item in env.GetAllItems()) {
                // A failed parse is retried once right away; a second failure leaves ReadCsv with
                // that exception.
                try {
                    item.ForceParse();
                }
                catch {
                    item.ForceParse();
                }
            }
            
            return env;
    	}
     
    	static public void WriteCsv(string filename, D4AItemEnvironment env) 
        {	
            // This is the header ReadCsv requires. Lines are joined with '\n', and the file has no
            // trailing newline.
            string wholeFile = string.Format("##D4AFileVersion:{0}\n", env.ItemDef.Version);                     
            List<string> lines = new List<string>();
    		
    	    //update datetime
            string currentdate = DateTime.Now.ToString();
            // Saving sets env.Date to the current time, so the caller's environment changes too.
            env.Date = currentdate;
    		
    		// Process the tank info strings to be CSV compliant, escaping '\\' '\n' '\r'
    		string[] endFileTags = new string[] { "sales order", "job name", "company", "contact name", "contact phone", "date",  "numoftanks", "units", "d3upgrade" };
    		string[] endFileVars = new string[] { env.SalesOrder, env.JobName, env.Company, env.ContactName, env.ContactPhone, currentdate, GlobalVariables.NumberOfTanks.ToString(), GlobalVariables.Units.ToString(), GlobalVariables.D3Upgrade.ToString() };

    		for (int i = 0; i < endFileTags.Length; ++i) 
            {
    			string val = endFileVars[i];
    			// Backslashes are doubled first; in the reverse order, the backslash written for a
    			// newline would be doubled too and read back as a literal backslash followed by n.
    			val = (new System.Text.RegularExpressions.Regex(@"\\")).Replace(val, @"\\");
    			val = (new System.Text.RegularExpressions.Regex(@"\n")).Replace(val, @"\n");
                val = (new System.Text.RegularExpressions.Regex(@"\r")).Replace(val, @"\r");
                lines.Add(string.Format("#{0}:{1}", endFileTags[i], val)); // CSV Format
            }
    		
            foreach (D4AItem item in env.GetAllItems()) {
                // Only persistent items are written, the same items ReadCsv adds back when a file
                // lacks them.
                if (item.Persistent) {
    				string line = string.Format("{0}, ", item.Name);
    				
    				line += string.Join(", ", item.GetStringValues());
    				//Dont write ',' after the last item.
    								
    				lines.Add(line);
                }
            }

            wholeFile += string.Join("\n", lines.ToArray());
            FileIO.WriteToTextFile(filename, wholeFile);
        }
	}
}
