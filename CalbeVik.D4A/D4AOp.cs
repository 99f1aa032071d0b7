/*
 * Reads parameter sets from a connected device into item environments, converts an environment
 * from one item-definition version to another, compares environments and encodes serial numbers.
 * ConvertVersion starts from the target version's default environment. It then runs the conversion
 * functions that the old definition lists for that target; these fill items and report which names
 * they handled. Next it copies every remaining item whose name exists in both versions and builds
 * report messages. Serial numbers travel as eight hex digits: version 1 definitions spread them
 * over four one-byte items, and other versions keep one 32-bit item.
 */
using System;
using System.Collections.Generic;

namespace CalbeVik
{
	public class D4AOp
	{
		/// <summary>
		/// Passed wherever progress should not be reported; it ignores both counts.
		/// </summary>
		public static ProgressReportCallback NullProgressCallback = new ProgressReportCallback(delegate(int soFar, int Total) { return; });

		/// <summary>
		/// Version 1 serial number bytes, most significant first. GetSerialNumber and
		/// GetSerialNumberItemsV1 both rely on this order, so reordering it changes every encoded
		/// number.
		/// </summary>
		private static List<string> SerialNumberParamsV1 = new List<string>(new string[] { "pFinalTestMonth", "pFinalTestDay", "pFinalTestHour", "pFinalTestMinute" });


		/// <summary>
		/// With readAll, collects every persistent item that is unswitched or whose SwitchSetting
		/// text appears in AvailableSwitchStates, and reads them into a new environment. Otherwise
		/// only the history items are read, into Env.
		/// </summary>
		public static D4AItemEnvironment ReadPersistentEnvironmentFromD4A(D4AConnection conn, ProgressReportCallback callback,List<string> AvailableSwitchStates, bool readAll, D4AItemEnvironment Env)
		{
			if (readAll)
			{
				List<string> paramNames = new List<string>();
				foreach (D4AItem item in conn.ItemDef.GetAllItems())
				{
					if (item.Persistent)
					{
						if ( (! item.Switched) || AvailableSwitchStates.Contains(item.SwitchSetting.ToString()) )
						{
							paramNames.Add(item.Name);
						}
					}
				}
				
				return ReadEnvironmentFromD4A(paramNames, conn, callback);
			}
			else
			{
				return ReadHistoryFromD4A(conn, callback, Env);
			}

		}

		/// <summary>
		/// Builds a fixed list of 118 names: 8 week names, 56 day and delivery names, 50 alarm
		/// names and 4 single items. It fills env in place, so the caller's environment is changed
		/// and returned as the same object.
		/// </summary>
		public static D4AItemEnvironment ReadHistoryFromD4A(D4AConnection conn, ProgressReportCallback callback,D4AItemEnvironment env)
		{
			List<string> paramNames = new List<string>();

			for (int i = 1; i <= 4; i++)
			{
				paramNames.Add("eVdTANK1ConsumptionWeek" + i);
			}
			for (int i = 1; i <= 4; i++)
			{
				// For i = 1 this yields "eVdTANK2ConsumptionWeek1T1Week5".
				paramNames.Add("eVdTANK2ConsumptionWeek" + i + "T1Week" + (i + 4));
			}
			for (int i = 1; i <= 7; i++)
			{
				paramNames.Add("eVsConsumptionT1Day" + i);
			}
			for (int i = 1; i <= 7; i++)
			{
				paramNames.Add("eVsConsumptionT2Day" + i + "T1Day" + (i + 7));
			}
			for (int i = 1; i <= 7; i++)
			{
				paramNames.Add("eVsDeliveryTank1_" + i);
			}
			for (int i = 1; i <= 7; i++)
			{
				// For i = 1 this yields "eVsDeliveryTank1_8Tank2_1".
				paramNames.Add("eVsDeliveryTank1_" + (i + 7) + "Tank2_" + i);
			}
			for (int i = 1; i <= 7; i++)
			{
				paramNames.Add("eVsDelivery" + i + "HourMin");
			}
			for (int i = 1; i <= 7; i++)
			{
				paramNames.Add("eVsDelivery" + (i + 7) + "HourMin");
			}
			for (int i = 1; i <= 7; i++)
			{
				paramNames.Add("eVsDelivery" + i + "MonthDay");
			}
			for (int i = 1; i <= 7; i++)
			{
				paramNames.Add("eVsDelivery" + (i + 7) + "MonthDay");
			}
			// Five names for each of slots 1 to 10, so 50 in all.
			for (int i = 1; i <= 10; i++)
			{
				paramNames.Add("eVdAlarm" + i + "Data1");
				paramNames.Add("eVdAlarm" + i + "Data2");
				paramNames.Add("eVsAlarm" + i + "MessageID");
				paramNames.Add("eVsAlarm" + i + "HourMin");
				paramNames.Add("eVsAlarm" + i + "MonthDay");
			}
			paramNames.Add("eVsNumberOfTanks");
			paramNames.Add("eVsTANK1VolMultiplier");
			paramNames.Add("eVsTANK2VolMultiplier");
			paramNames.Add("eVsCurrentPassword");

			// The caller's callback reports progress of the device read; storing the items into
			// env reports nothing.
			env.PutItems(conn.GetItems(paramNames, callback), NullProgressCallback);
			
			return env;
		}

		

		/// <summary>
		/// The fresh environment is built on the connection's item definition, so it holds only the
		/// items read.
		/// </summary>
		public static D4AItemEnvironment ReadEnvironmentFromD4A(IEnumerable<string> names, D4AConnection conn, ProgressReportCallback callback)
		{
			D4AItemEnvironment env = new D4AItemEnvironment(conn.ItemDef);

			env.PutItems(conn.GetItems(names, callback), NullProgressCallback);

			return env;
		}

		private static List<string> ItemNames(List<D4AItem> items)
		{
			List<string> sl = new List<string>();
			foreach (D4AItem item in items)
			{
				sl.Add(item.Name);
			}
			return sl;
		}

		/// <summary>
		/// Maps the names listed in an item definition's ConversionFuncs to the methods below.
		/// ConvertVersion looks names up here, and a name that is not present throws
		/// KeyNotFoundException.
		/// </summary>
		static Dictionary<string, ConversionFunction> ConversionFunctions = BuildConversionFunctionDictionary();

		private static string[][] FGRVSDToAux2NameChanges = new string[][]
		{
			new string[] { "pFGRFanVSDOption", "pAux2HistoryOption" },
			new string[] { "pFGRVSDRampRate", "pAux2RampRate" },
			new string[] { "pFGRVSDFeedbackCorrection", "pAux2FeedbackCorrection" },
			new string[] { "pVSDFeedbackHzDeadband", "pFDVSDFeedbackHzDeadband" }
		};

		#region Conversion Functions
        //returns function names and their delegates
		private static Dictionary<string, ConversionFunction> BuildConversionFunctionDictionary()
		{
			Dictionary<string, ConversionFunction> d = new Dictionary<string, ConversionFunction>();

			d["SerialNumberMultiToSingle"] = new ConversionFunction(SerialNumberMultiToSingle);
			d["RemoveParamVersion"] = new ConversionFunction(RemoveParamVersion);
			d["AuxRelayFunctionMultiToArray"] = new ConversionFunction(AuxRelayFunctionMultiToArray);
			d["SerialNumberSingleToMulti"] = new ConversionFunction(SerialNumberSingleToMulti);
			d["CreateParamVersion"] = new ConversionFunction(CreateParamVersion);
			d["AuxRelayFunctionArrayToMulti"] = new ConversionFunction(AuxRelayFunctionArrayToMulti);

			return d;
		}

		/// <summary>
		/// Reads the serial number from oldenv in its own layout and writes it into newenv as the
		/// four version 1 byte items. pSerialNumber is marked handled so it is not reported as
		/// missing from the new version.
		/// </summary>
		private static ConversionResult SerialNumberSingleToMulti(
				D4AItemEnvironment oldenv, D4AItemEnvironment newenv,
				Dictionary<string, string> renameMap)
		{
			ConversionResult result = new ConversionResult();
			List<D4AItem> newitems = GetSerialNumberItemsV1(newenv, GetSerialNumber(oldenv));
			newenv.PutItems(newitems, NullProgressCallback);
			result.CreatedItems.AddRange(ItemNames(newitems));
			result.NoErrorItems.Add("pSerialNumber");
			return result;
		}

		private static ConversionResult RemoveParamVersion(
				D4AItemEnvironment oldenv, D4AItemEnvironment newenv,
				Dictionary<string, string> renameMap)
		{
			// Only marks pParamVersion handled, so it is dropped without being listed as an
			// old-only item.
			ConversionResult result = new ConversionResult();
			result.NoErrorItems.Add("pParamVersion");
			return result;
		}

		//extracts fields from environment, returns an array Aux relay 
		private static ConversionResult AuxRelayFunctionMultiToArray(
				D4AItemEnvironment oldenv, D4AItemEnvironment newenv,
				Dictionary<string, string> renameMap)
		{
			// Copies element 0 of each of the five items pOptionRelay1Function to
			// pOptionRelay5Function into elements 0 to 4 of one new pOptionRelayFunction item.
			ConversionResult result = new ConversionResult();
			D4AItem NewItem = newenv.ItemDef.GetNewItem("pOptionRelayFunction");
			newenv.PutItem(NewItem);
			result.CreatedItems.Add(NewItem.Name);
			bool failing = false;
			for (int i = 0; i < 5; i++)
			{
				string OldName = "pOptionRelay" + (i + 1) + "Function";
				try
				{
					NewItem.SetStringValue(i, oldenv.GetItem(OldName).GetStringValue(0));
				}
				catch
				{
                    //record the combined item only once, on its first error
					if (!failing)
					{
						result.HadErrorItems.Add("pOptionRelayFunction");
						failing = true;
					}
				}
				// Each old name is marked handled even when its copy failed, so it never appears
				// in the old-only list; a failure shows only through pOptionRelayFunction.
				result.NoErrorItems.Add(OldName);
			}
			return result;
		}

		/// <summary>
		/// Inverse of SerialNumberSingleToMulti: combines the serial number into one pSerialNumber
		/// item and marks the four version 1 names handled.
		/// </summary>
		private static ConversionResult SerialNumberMultiToSingle(
				D4AItemEnvironment oldenv, D4AItemEnvironment newenv,
				Dictionary<string, string> renameMap)
		{
			ConversionResult result = new ConversionResult();
			List<D4AItem> newitems = GetSerialNumberItemsOtherVersions(newenv, GetSerialNumber(oldenv));
			newenv.PutItems(newitems, NullProgressCallback);
			result.CreatedItems.AddRange(ItemNames(newitems));
			result.NoErrorItems.AddRange(SerialNumberParamsV1);
			return result;
		}

		private static ConversionResult CreateParamVersion(
				D4AItemEnvironment oldenv, D4AItemEnvironment newenv,
				Dictionary<string, string> renameMap)
		{
			// Only marks pParamVersion handled, so the new item keeps its default value without
			// being listed as new.
			ConversionResult result = new ConversionResult();
			result.NoErrorItems.Add("pParamVersion");
			return result;
		}

		//takes values of individual array elements creates a combined element
		private static ConversionResult AuxRelayFunctionArrayToMulti(
				D4AItemEnvironment oldenv, D4AItemEnvironment newenv,
				Dictionary<string, string> renameMap)
		{
			ConversionResult result = new ConversionResult();
			// Element i of the old combined item goes to element 0 of new item
			// pOptionRelay(i+1)Function. Each new item is added to newenv even when its copy
			// fails, and a failure is reported under that item's own name.
			D4AItem OldItem = oldenv.GetItem("pOptionRelayFunction");
			for (int i = 0; i < 5; i++)
			{
				string newName = "pOptionRelay" + (i + 1) + "Function";
				D4AItem NewItem = newenv.ItemDef.GetNewItem(newName);
				newenv.PutItem(NewItem);
				try
				{
					NewItem.SetStringValue(0, OldItem.GetStringValue(i));
				}
				catch
				{
					result.HadErrorItems.Add(newName);
				}
				result.CreatedItems.Add(NewItem.Name);
			}
			// Marks the combined old item handled so it is not reported as old-only.
			result.NoErrorItems.Add(OldItem.Name);
			return result;
		}
		#endregion
        //returns new environment containing all parameters values common with new version
		public static D4AItemEnvironment ConvertVersion(D4AItemEnvironment oldenv, int newversion, out List<string> messages)
		{
			// Any item not copied or produced by a conversion function keeps the default value of
			// the new version's persistent environment.
			int oldversion = oldenv.ItemDef.Version;
			string oldrelease = oldenv.ItemDef.ReleaseName;

            //get default environment for newversion
			D4AItemEnvironment newenv = D4AItemDef.GetItemDef(newversion).NewDefaultPersistentEnvironment();

			string newrelease = newenv.ItemDef.ReleaseName;

            //get parameter name lists for old and new environments
			List<string> OldNames = new List<string>(oldenv.GetItemNames());
			List<string> NewNames = new List<string>(newenv.GetItemNames());

            //will contain the generated parameter names after performing conversion
			List<string> ModOldNames = new List<string>();
			List<string> ModNewNames = new List<string>();

            //keep track of which parameters changed size, etc.
			List<string> ArrayLongInNew = new List<string>();
			List<string> ArrayShortInNew = new List<string>();

            //used to rename items
			Dictionary<string, string> oldToNewNames = new Dictionary<string, string>();
			Dictionary<string, string> newToOldNames = new Dictionary<string, string>();

            //keep tack of created items
			List<string> NewItemsCreated = new List<string>();

            //keep track of error parameters
			List<string> NoErrorItems = new List<string>();
			List<string> HadErrorItems = new List<string>();

			// Conversion functions are keyed by target version in the old definition. Without an
			// entry, only same-name copying happens.
			bool ConvertFunctionExists = oldenv.ItemDef.ConversionFuncs.ContainsKey(newversion);

			messages = new List<string>();

			if (ConvertFunctionExists)
			{
                //run conversion functions
				foreach (string convFuncName in oldenv.ItemDef.ConversionFuncs[newversion])
				{
					// Every function receives the same oldToNewNames map. Renames it returns are
					// merged into both maps after it finishes, so later functions see earlier
					// renames.
					ConversionResult result = ConversionFunctions[convFuncName](oldenv, newenv, oldToNewNames);
					NoErrorItems.AddRange(result.NoErrorItems);
					// Created items are also counted as handled, so they are neither reported as
					// new-only nor overwritten by the copy step.
					NoErrorItems.AddRange(result.CreatedItems);
					NewItemsCreated.AddRange(result.CreatedItems);
					HadErrorItems.AddRange(result.HadErrorItems);
					foreach (KeyValuePair<string, string> pair in result.RenameItems)
					{
						oldToNewNames[pair.Key] = pair.Value;
						newToOldNames[pair.Value] = pair.Key;
					}
				}
			}

            //generate remaining names and set up renaming dictionaries
			foreach (string NewName in NewNames)
			{
				// Each new name is mapped back to its old name, or to itself if not renamed. The
				// loop over OldNames does the same forward, so after both loops every name of
				// either version has an entry.
				if (newToOldNames.ContainsKey(NewName))
				{
					ModNewNames.Add(newToOldNames[NewName]);
				}
				else
				{
					newToOldNames[NewName] = NewName;
					ModNewNames.Add(NewName);
				}
			}
			foreach (string OldName in OldNames)
			{
				if (oldToNewNames.ContainsKey(OldName))
				{
					ModOldNames.Add(oldToNewNames[OldName]);
				}
				else
				{
					oldToNewNames[OldName] = OldName;
					ModOldNames.Add(OldName);
				}
			}

			
			
            //list of items that are not common or created by the conversion functions so far
			List<string> OldOnly = Helper.ListDifference<string>(OldNames, ModNewNames);
			// Same holds old names whose mapped new name exists; with no renames, these are the
			// names found in both definitions. ListDifference and ListIntersection sort their
			// argument lists in place, so these lists are sorted from here on.
			List<string> NewOnly = Helper.ListDifference<string>(NewNames, ModOldNames);
			List<string> Same = Helper.ListIntersection<string>(OldNames, ModNewNames);
            
            //removes items already converted by conversion functions
			if (ConvertFunctionExists)
			{
				// Items a function created keep the function's values instead of a same-name copy.
				// Names marked handled are left out of the old-only and new-only reports.
				Same = Helper.ListDifference<string>(Same, NewItemsCreated);
				NewOnly = Helper.ListDifference<string>(NewOnly, NoErrorItems);
				OldOnly = Helper.ListDifference<string>(OldOnly, NoErrorItems);
			}

			foreach (string SameName in Same)
			{
				D4AItem oldElem = oldenv.GetItem(SameName);
				D4AItem newElem = newenv.GetItem(oldToNewNames[SameName]);

                //copy values with names that match from old environment to new default environment
				string[] oldElems = oldElem.GetStringValues();
				string[] newElems = newElem.GetStringValues();
				// Only the shorter length is copied. For example, old length 5 and new length 8
				// copies five values and leaves three defaults, and the name is recorded in
				// ArrayLongInNew.
				for (int i = 0; i < Math.Min(oldElems.Length, newElems.Length); i++)
				{
					// When the target version is 116 or higher, the exact strings "TANK 1" and
					// "TANK 2" become "TANK A" and "TANK B" before copying; other values pass
					// unchanged.
					if (newenv.ItemDef.Version >= 116)
					{
						if (oldElems[i] == "TANK 1")
						{
							oldElems[i] = "TANK A";
						}
						if (oldElems[i] == "TANK 2")
						{
							oldElems[i] = "TANK B";
						}
					}
					newElems[i] = oldElems[i];
				}
				//records when array sizes do not match
				if (oldElems.Length < newElems.Length)
				{
					ArrayLongInNew.Add(newElem.Name);
				}
				if (oldElems.Length > newElems.Length)
				{
					ArrayShortInNew.Add(newElem.Name);
				}

				// A value the new item rejects is recorded under its old name, and the loop
				// continues with the next item.
				try
				{
					newElem.SetStringValues(newElems);
				}
				catch (Exception)
				{
					HadErrorItems.Add(SameName);
				}
			}

            //performs bound checking for all items
			ArrayLongInNew = Helper.ListDifference<string>(ArrayLongInNew, NoErrorItems);
			ArrayShortInNew = Helper.ListDifference<string>(ArrayShortInNew, NoErrorItems);

			// ForceParse runs on every item of the result, whether copied, created or default, and
			// each one that throws is added to HadErrorItems.
			foreach (D4AItem item in newenv.GetItems(newenv.GetItemNames(), NullProgressCallback))
			{
				try {
					item.ForceParse();
				} catch (Exception) {
					HadErrorItems.Add(item.Name);
				}
			}

			// Message groups come in this order: errors, longer arrays, shorter arrays, old-only
			// items, new-only items. Each group except the last ends with an empty line, and items
			// appear as their quoted description strings.
			if (HadErrorItems.Count > 0)
			{
				messages.Add("The following items encountered errors during conversion and have been reset to defaults:");
				foreach (string HadErrName in HadErrorItems)
				{
					messages.Add(newenv.GetItem(HadErrName).GetDescriptionDisplayStringQuoted());
				}
				messages.Add("");
			}

			if (ArrayLongInNew.Count > 0)
			{
				messages.Add(string.Format("The following arrays are longer in new version {0} and their additional " +
				                                   "elements have been initialized to default values:", newrelease));
				foreach (string longname in ArrayLongInNew)
				{
					messages.Add(newenv.GetItem(longname).GetDescriptionDisplayStringQuoted());
				}
				messages.Add("");
			}

			if (ArrayShortInNew.Count > 0)
			{
				messages.Add(string.Format("The following arrays are shorter in new version {0} and their extra " +
				                                   "elements have been discarded:", newrelease));
				foreach (string shortname in ArrayShortInNew)
				{
					messages.Add(newenv.GetItem(shortname).GetDescriptionDisplayStringQuoted());
				}
				messages.Add("");
			}

			if (OldOnly.Count > 0)
			{
				messages.Add(string.Format("The following items exist in old version {0} but not in new version {1}:", oldrelease, newrelease));
				foreach (string oldonlyname in OldOnly)
				{
					messages.Add(oldenv.GetItem(oldonlyname).GetDescriptionDisplayStringQuoted());
				}
				messages.Add("");
			}

			if (NewOnly.Count > 0)
			{
				// Only the new release name is inserted, because the format string uses
				// placeholder {1} alone.
				messages.Add(string.Format("The following items are new in version {1} and have " +
				                                   "been initialized to default values:", oldrelease, newrelease));
				foreach (string newonlyname in NewOnly)
				{
					messages.Add(newenv.GetItem(newonlyname).GetDescriptionDisplayStringQuoted());
				}
			}

			return newenv;
		}

		/// <summary>
		/// Returns the names of left items that are not Equal to the right item of the same name;
		/// items present only in right are not examined. Throws ApplicationException when the
		/// definition versions differ.
		/// </summary>
		public static List<string> CompareEnvironments(D4AItemEnvironment left, D4AItemEnvironment right)
		{
			List<string> DiffItems = new List<string>();
			
			if (left.ItemDef.Version != right.ItemDef.Version)
			{
				throw new ApplicationException("Versions to compare must be the same");
			}
			
			foreach (D4AItem leftItem in left.GetAllItems())
			{
				if (!leftItem.Equals(right.GetItem(leftItem.Name)))
				{
					DiffItems.Add(leftItem.Name);
				}
			}
			
			return DiffItems;
		}

		/// <summary>
		/// Version 1 shifts the four byte items into one value in list order, first byte highest;
		/// other versions read pSerialNumber directly. The result is always eight uppercase hex
		/// digits; for example, bytes 0x1B, 0x0F, 0x0E and 0x07 give "1B0F0E07".
		/// </summary>
		public static string GetSerialNumber(D4AItemSource source)
		{
			uint sn = 0;
			if (source.ItemDef.Version == 1)
			{
				foreach (D4AItem item in source.GetItems(SerialNumberParamsV1, NullProgressCallback))
				{
					D4AItemUINT8 val = (D4AItemUINT8)item;
					sn <<= 8;
					sn |= val.GetRawValue(0);
				}
			}
			else
			{
				D4AItemUINT32 val = (D4AItemUINT32)source.GetItem("pSerialNumber");
				sn = val.GetRawValue(0);
			}

			return String.Format("{0:X8}", sn);
		}

		/// <summary>
		/// sn must be hex that fits in 32 bits, or UInt32.Parse throws before anything is stored.
		/// </summary>
		public static void SetSerialNumber(D4AItemSource source, String sn)
		{
			source.PutItems(GetSerialNumberItems(source, sn), NullProgressCallback);
		}

        public static double getRevisionnumber(D4AItemSource source)
        {
            D4AItem item = source.GetItem("eVvdCodeVersion");
            return Convert.ToDouble(item.GetValueDisplayString());
        }

 
        /// <summary>
        /// True only for revisions above 1.09; for example, 1.09 gives false and 1.1 gives true.
        /// </summary>
        public static bool checkRevisionnumber(D4AItemSource source)
        {
            bool bVersion = false;
            double version = getRevisionnumber(source);
            if ( version<= 1.09){
                bVersion = false;
            }
            else
            {
                bVersion=true;
            }
            return bVersion;
        }



		
		/// <summary>
		/// Chooses the layout from source's definition version, as GetSerialNumber does, so the
		/// items match that definition.
		/// </summary>
		public static List<D4AItem> GetSerialNumberItems(D4AItemSource source, String sn)
		{
			UInt32 temp = UInt32.Parse(sn, System.Globalization.NumberStyles.HexNumber);
			List<D4AItem> items;
			if (source.ItemDef.Version == 1)
			{
				items = GetSerialNumberItemsV1(source, sn);
			}
			else
			{
				items = GetSerialNumberItemsOtherVersions(source, sn);
			}

			return items;
		}

		public static List<D4AItem> GetSerialNumberItemsV1(D4AItemSource source, String sn)
		{
			List<D4AItem> items = new List<D4AItem>();
			// Each pass takes the top byte and then shifts left by 8, so "1B0F0E07" yields 0x1B,
			// 0x0F, 0x0E and 0x07 in SerialNumberParamsV1 order.
			uint snuint = UInt32.Parse(sn, System.Globalization.NumberStyles.HexNumber);
			foreach (String name in SerialNumberParamsV1)
			{
				D4AItemUINT8 val = (D4AItemUINT8)source.ItemDef.GetNewItem(name);
				val.SetRawValue(0, (byte)((snuint & 0xff000000) >> 24));
				items.Add(val);
				snuint <<= 8;
			}
			return items;
		}

		public static List<D4AItem> GetSerialNumberItemsOtherVersions(D4AItemSource source, String sn)
		{
			// Builds a new item from the definition only; nothing is stored until the caller
			// passes the list to PutItems.
			List<D4AItem> items = new List<D4AItem>();

			D4AItemUINT32 val = (D4AItemUINT32)source.ItemDef.GetNewItem("pSerialNumber");
			UInt32 snuint = UInt32.Parse(sn, System.Globalization.NumberStyles.HexNumber);
			val.SetRawValue(0, snuint);
			items.Add(val);
			
			return items;
		}

		/// <summary>
		/// Packs 10 to 99 as two BCD digits, e.g. 47 becomes 0x47 (71). Values below 10, negatives
		/// included, pass unchanged, and 100 or more give 0.
		/// </summary>
		static int bcd(int i)
		{
			int result;
			if (i < 10)
			{
				result = i;
			}
			else if (i < 100)
			{
				result = i / 10;
				result <<= 4;
				result += (i % 10);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Version 1 formats (year - 2006) * 12 + month, then day, hour and minute, each as two hex
		/// digits, so 15 March 2008 14:07 gives 27 and "1B0F0E07". Other versions write month as
		/// one hex digit, then BCD day, BCD two-digit year, minutes of day divided by 100 (at most
		/// 14, one digit) and the BCD remainder. The same date gives "31508847", since 847 minutes
		/// splits into 8 and 47.
		/// </summary>
		public static String SerialNumberForDate(DateTime date, double version)
		{
			string result;
			if (version == 1)
			{
				int rv = (date.Year - 2006) * 12 + date.Month;
				result = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", rv, date.Day, date.Hour, date.Minute);
			}
			else
			{
				int day = bcd(date.Day);
				int year = bcd(date.Year - 2000);
				int minutes = date.Hour * 60 + date.Minute;
				int minuteHundreds = minutes / 100;
				minutes = bcd(minutes % 100);
				result = string.Format("{0:X1}{1:X2}{2:X2}{3:X1}{4:X2}", date.Month, day, year, minuteHundreds, minutes);
			}

			return result;
		}

		/// <summary>
		/// Replaces GlobalVariables.MulDepItems with 58 names: eight tank setpoint names, then
		/// "eVsTANK1StickVol1" to "eVsTANK1StickVol50", because the outer loop runs only for i = 1.
		/// </summary>
		public static void multListsetup()
		{
			List<string> list = new List<string>();
			list.Add("eVsTANK1VolHighHighSP");
			list.Add("eVsTANK1VolHighSP");
			list.Add("eVsTANK1VolLowSP");
			list.Add("eVsTANK1VolLowLowSP");
			list.Add("eVsTANK2VolHighHighSP");
			list.Add("eVsTANK2VolHighSP");
			list.Add("eVsTANK2VolLowSP");
			list.Add("eVsTANK2VolLowLowSP");

			string template = "eVsTANK*StickVol.";
			for (int i = 1; i < 2; i++) {
				for (int j = 1; j <= 50; j++) {
					string first = template.Replace("*",i.ToString());  //tank number.
					string second = first.Replace(".",j.ToString());    //stick number.
					list.Add(second);
				}
			}
		 GlobalVariables.MulDepItems = list;
		}

		/// <summary>
		/// Output of one conversion function. CreatedItems are names placed in the new environment,
		/// NoErrorItems are names treated as handled, HadErrorItems are names whose values could
		/// not be set, and RenameItems are old-to-new pairs that ConvertVersion merges into its
		/// maps.
		/// </summary>
		private class ConversionResult
		{
			public List<string> CreatedItems = new List<string>();
			public List<string> NoErrorItems = new List<string>();
			public List<string> HadErrorItems = new List<string>();
			public List<KeyValuePair<string, string>> RenameItems = new List<KeyValuePair<string, string>>();
		}

		/// <summary>
		/// renameMap is ConvertVersion's current old-to-new map.
		/// </summary>
		private delegate ConversionResult ConversionFunction(D4AItemEnvironment olden, D4AItemEnvironment newenv, Dictionary<string, string> renameMap);
	}

}
