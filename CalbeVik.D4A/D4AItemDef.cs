/*
 * Loads versioned XML definition files from an ItemDefs folder beside the executable into
 * read-only D4AItemDef objects, one per file whose name has the prefix and ends in "A". The static
 * AvailableDefs initializer drives this on first use of the class. Each constructor reads the A
 * file (enumerations and item definitions), then the B file if present (groups, history groups,
 * edit and history info, key values, release name and conversions), and then builds
 * parent-to-child and group-to-item catalogs. After every def exists, DependencyGenerator attaches
 * fixed name lists to matching items. Callers find a def with GetItemDef and take copies of items
 * through GetNewItem or NewDefaultPersistentEnvironment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

namespace CalbeVik
{
	/// <summary>
	/// D4AItemDef wraps the XML encoded DRIMSAT4A description of controller configuration items
	/// Each object corresponds to a specific DRIMSAT4A configuration file ("ItemDefs\d4adefXXX")
	/// Strictly a read only object, use GetNewItem() to create a copy of a configuration item
	/// (D4AItem).
	/// </summary>
	public class D4AItemDef : D4AItemSet
	{
		/// <summary>
		/// File names are this prefix, then the numeric version, then "A" for the required file or
		/// "B" for the optional one.
		/// </summary>
		private const String _sItemDefPrefix = "d4adef";
		private const String _sItemDefFolder = "ItemDefs";
        /// <summary>
        /// Runs in two passes: every def is constructed first, and only then does each get its
        /// dependency lists attached.
        /// </summary>
        private static List<D4AItemDef> LoadD4ADefs()
        {
            List<D4AItemDef> defList = new List<D4AItemDef>();
            //Build up a collection iD4A definitions we can use
            foreach (String version in GetAvailableD4AVersions())
            {
                // The version text between the prefix and the trailing "A" is parsed here, so a
                // file named "d4adef109A" yields version 109. Text that is not a number throws,
                // and because this runs from a static initializer the exception reaches callers
                // wrapped in a TypeInitializationException.
                defList.Add(new D4AItemDef(Int16.Parse(version)));
            }

            foreach (D4AItemDef def in defList)
            {
                DependencyGenerator(def);
            }

            return defList;
        }

        /// <summary>
        /// Builds a fixed table of two-name lists and, for each item in the def whose name equals a
        /// list's first entry, assigns that whole list, first entry included, to item.dependency.
        /// Items matching no first entry keep their current dependency. The table holds 6×5 + 4×2 +
        /// 2×9 = 56 lists.
        /// </summary>
        public static void DependencyGenerator(D4AItemDef def)
        {
            List<List<String>> items = new List<List<String>>();
          
            int a;
            int b;

            // Indices 1 to 6 give five lists each; for a = 3 the first list is "eVsTANKAin3Func"
            // followed by "eVsAIN3ChTankSel".
            for (a = 1; a <= 6; a++ )
            {
                List<String> mylist = new List<String>();
                List<String> mylist2 = new List<String>();
                List<String> mylist3 = new List<String>();
                List<String> mylist4 = new List<String>();
                List<String> mylist5 = new List<String>();

                mylist.Add("eVsTANKAin" + a + "Func");
                mylist.Add("eVsAIN" + a + "ChTankSel");

                mylist2.Add("eVsAIN" + a + "PrioritySel");
                mylist2.Add("eVsTANKAin" + a + "Func");

                mylist3.Add("eVdINPUT" + a + "ZeroDepth");
                mylist3.Add("eVsTANKAin" + a + "Func");
                mylist4.Add("eVdINPUT" + a + "At20ma");
                mylist4.Add("eVsTANKAin" + a + "Func");
                mylist5.Add("eVdINPUT" + a + "At4ma");
                mylist5.Add("eVsTANKAin" + a + "Func");


                items.Add(mylist);
                items.Add(mylist2);
                items.Add(mylist3);
                items.Add(mylist4);
                items.Add(mylist5);
                    
            }

            // Indices 7 to 10 give two lists each, built from the Din and DIN names.
            for (a = 7; a <= 10; a++)
            {
                List<String> mylist = new List<String>();
                List<String> mylist2 = new List<String>();


                mylist.Add("eVsTANKDin"+a+"Func");
                mylist.Add("eVsDIN"+a+"ChTankSel");

                mylist2.Add("eVsDIN"+a+"PrioritySel");
                mylist2.Add("eVsDIN"+a+"ChTankSel");

                items.Add(mylist);
                items.Add(mylist2);

                   
            }


            // Indices 1 and 2 give nine lists each, and every one has "eVsTANK{a}Type" as its
            // second entry, for example "eVdTANK2Diameter" then "eVsTANK2Type".
            for (a = 1; a <= 2; a++)
            {
                List<String> mylist = new List<String>();
                List<String> mylist2 = new List<String>();
                List<String> mylist3 = new List<String>();
                List<String> mylist4 = new List<String>();
                List<String> mylist5 = new List<String>();
                List<String> mylist6 = new List<String>();
                List<String> mylist7 = new List<String>();
                List<String> mylist8 = new List<String>();
                List<String> mylist9 = new List<String>();



                mylist.Add("eVdTANK" + a + "Diameter");
                mylist.Add("eVsTANK" + a + "Type");

                mylist2.Add("eVdTANK" + a + "OverallLength");
                mylist2.Add("eVsTANK" + a + "Type");

                mylist3.Add("eVdTANK" + a + "StraightLength");
                mylist3.Add("eVsTANK" + a + "Type");

                mylist4.Add("eVdTANK" + a + "FullDepth");
                mylist4.Add("eVsTANK" + a + "Type");

                mylist5.Add("eVdTANK" + a + "VolumeAtFullDepth");
                mylist5.Add("eVsTANK" + a + "Type");

                mylist6.Add("eVdTANK" + a + "StrikerHeight");
                mylist6.Add("eVsTANK" + a + "Type");

                mylist7.Add("eVsTANK" + a + "NumTanksInParallel");
                mylist7.Add("eVsTANK" + a + "Type");

                mylist8.Add("eVdTANK" + a + "SpecificGravity");
                mylist8.Add("eVsTANK" + a + "Type");

                mylist9.Add("eVdTANK" + a + "StickInchesDiff");
                mylist9.Add("eVsTANK" + a + "Type");

                items.Add(mylist);
                items.Add(mylist2);
                items.Add(mylist3);
                items.Add(mylist4);
                items.Add(mylist5);
                items.Add(mylist6);
                items.Add(mylist7);
                items.Add(mylist8);
                items.Add(mylist9);  
            }
            
            // Every item is compared against all 56 lists. The match is an exact, case-sensitive
            // string comparison. If two lists shared a first name, the later one would overwrite
            // the earlier.
            foreach (String name in def.GetItemNames())
            {
                D4AItem item = def.GetItem(name);
                for (b = 0; b < items.Count; b++)
                {
                    if (items[b][0] == item.Name)
                    {
                        item.dependency = items[b];
                    }             
                }
            }        
            
        }

		/// <summary>
		/// Returns the D4AItemDef for a given version of D4A.  Attempts to find the corresponding D4AItemDef object in the list
		/// of AvailableDefs, if not found an exception is thrown.
		/// </summary>
		/// <param name="ver">A representation of the Drimsat4A software version (ie v1.09 is represented by 109)</param>
		public static D4AItemDef GetItemDef(int ver)
		{
			// Linear search over the loaded defs. The first def whose Version equals ver is
			// returned.
			foreach (D4AItemDef d in AvailableDefs)
			{
				if (d.Version == ver)
				{
					return d;
				}
			}
            
            String stringver = ver.ToString();
            // Turns the integer into dotted form for the message by inserting a point before the
            // last two digits, so 109 becomes "1.09" and 1203 becomes "12.03".
            stringver = stringver.Insert(stringver.Length - 2, ".");

            // Versions below 106 get a fixed message.
            if (ver < 106)
            {
                // Versions below 106 always get this fixed message. Versions from 106 up that have
                // no loaded def get the formatted message below.
                throw new Exception("D4A Edit does not support D4A version 1.05 or lower");      
            }
            else
			{
				throw new Exception(String.Format("This Version of D4A Edit does not support D4A version {0}. You must upgrade D4A Edit to Read / Write to this controller.", stringver));              
			}
		}

		/// <summary>
		/// Returns a list of available ItemDef files by returning a list
		/// of file names available in EXEPATH\ItemDefs with prefix "d4adef"
		/// </summary>
		/// <returns></returns>
		private static List<String> GetAvailableD4AVersions()
		{
			// Only the A files are listed here. The constructor opens the matching B file itself.
			// Directory.GetFiles throws if the ItemDefs folder does not exist. The list keeps the
			// order GetFiles returns, which is not sorted here.
			List<String> versions = new List<String>();
			String exePath = Path.GetDirectoryName(Application.ExecutablePath);
			String defFolder = Path.Combine(exePath, _sItemDefFolder);
			String[] versionFiles = Directory.GetFiles(defFolder);
			foreach (String file in versionFiles)
			{
				String filename = Path.GetFileName(file);
				// The prefix and suffix tests are case-sensitive, so a file ending in "B" or in a
				// lowercase "a" is not treated as a version.
				if (filename.StartsWith(_sItemDefPrefix) && filename.EndsWith("A"))
				{
					// Drops the prefix and the single trailing character. For "d4adef109A" (length
					// 10) that is Substring(6, 10 - 1 - 6) = Substring(6, 3) = "109".
					String version = filename.Substring(_sItemDefPrefix.Length, filename.Length - 1 - _sItemDefPrefix.Length);
					versions.Add(version);
				}
			}
			return versions;
		}

		/// <summary>
		/// Group id to group, filled from Group elements of the B file. EditInfo lookups and
		/// MakeGroupCatalog read from it.
		/// </summary>
		private Dictionary<String, D4AItemGroup> m_groupMap = new Dictionary<String, D4AItemGroup>();
        /// <summary>
        /// The same role for History elements, read by HisInfo lookups and MakehisGroupCatalog.
        /// </summary>
        private Dictionary<String, D4AItemGroup> m_hisgroupMap = new Dictionary<String, D4AItemGroup>();
        /// <summary>
        /// Ids of groups whose parent attribute is empty or absent, in the order they appear in the
        /// file.
        /// </summary>
        private List<String> groupRoots = new List<String>();
        private List<String> hisgroupRoots = new List<String>();
        private List<String> histories = new List<String>();
		private String m_sFileA = "";
		private String m_sFileB = "";

		/// <summary>
		/// Conversion function lists keyed by the integer version attribute of each Conversion
		/// element, which is widened to a double key. A repeated version replaces the earlier list.
		/// </summary>
		public Dictionary<Double, List<String>> ConversionFuncs = new Dictionary<Double, List<string>>();
		private Dictionary<String, D4AEnumGroup> EnumGroupMap = new Dictionary<string, D4AEnumGroup>();
		/// <summary>
		/// One flat map across all enumeration groups. An identifier that appears in two groups
		/// resolves to whichever group was added last.
		/// </summary>
		private Dictionary<String, D4AEnum> EnumIdentifierMap = new Dictionary<String, D4AEnum>();

		/// <summary>
		/// Initializes D4AItemDef with a given version, builds a catalog of groups and a catalog
		/// of items based on D4AItem info stored in the ItemDef XML
		/// </summary>
		/// <param name="Version">The D4A version used to determine which ItemDef file to use</param>
		private D4AItemDef(int Version)
		{
			// m_common has to exist before loading, because every text value read from the XML is
			// trimmed with m_common.whiteSpace.
			m_common = new Common();
			String exePath = Path.GetDirectoryName(Application.ExecutablePath);
			// The path has no suffix. LoadItemDefFile appends "A" and "B" to it.
			String loadFile = Path.Combine(exePath, _sItemDefFolder, _sItemDefPrefix + Version);
			this.DefVersion = Version;
			LoadItemDefFile(loadFile);
			// The catalogs are built only after both files are read, because they depend on the
			// group maps and on item.Groups and item.hisGroups, which the B file fills.
			m_groupCatalog = MakeGroupCatalog();
            m_hisgroupCatalog = MakehisGroupCatalog();
			m_itemCatalog = MakeItemCatalog();
            m_hisitemCatalog = MakehisItemCatalog();
		}

		/// <summary>
		/// Will throw an exception if the item specified by name is not defined
		/// Returns a NEW copy of the associated D4AItem
		/// </summary>
		/// <param name="name">Name of the item to get a copy for</param>
		public D4AItem GetNewItem(String name)
		{
			// Returns what Copy produces from the definition's item rather than the stored
			// instance. A KeyNotFoundException for an unknown name is rethrown as
			// ItemNotFoundException, carrying the name and the original exception.
			try
			{
				return GetItem(name).Copy();
			}
			catch (KeyNotFoundException nfe)
			{
				throw new ItemNotFoundException(name, nfe);
			}
		}

		/// <summary>
		/// Creates a new D4AItemEnvironment containing "new" persistent D4AItems for the controller configuration
		/// </summary>
		public D4AItemEnvironment NewDefaultPersistentEnvironment()
		{
			// Only items whose Persistent flag is set go into the environment. Persistent is true
			// unless the item's XML has persistent="false".
			D4AItemEnvironment env = new D4AItemEnvironment(this);
			foreach (String name in GetItemNames())
			{
				D4AItem item = GetNewItem(name);
				if (item.Persistent)
				{
					env.PutItem(item);
				}
			}
			return env;
		}

		private void LoadItemDefFile(String ItemDefFileName)
		{
			//Get Group and Item Info
			//Open Item and Group Info of Current Version
			m_sFileA = ItemDefFileName + "A";
			// The A file is required; XPathDocument throws if it cannot be read, and construction
			// fails.
			m_xmlDocA = new XPathDocument(m_sFileA);
			m_navA = m_xmlDocA.CreateNavigator();
			// Moves from the root node to the first top-level node, normally the document element.
			// IterateA then steps into that node's children.
			m_navA.MoveToFirstChild();
			IterateA();

			//Get History and Edit Info
			//Open Used by Edit Listing if B exists(not a drimsat4A file thing)
			m_sFileB = ItemDefFileName + "B";
			// The B file is optional. Without it there are no groups, catalogs stay empty, and the
			// password and release name stay null.
			if (File.Exists(m_sFileB))
			{
				m_xmlDocB = new XPathDocument(m_sFileB);
				m_navB = m_xmlDocB.CreateNavigator();
				m_navB.MoveToFirstChild();
				IterateB();
			}
		}

		/// <summary>
		/// Quick method to iterate through nodes of the first XML file and any corresponding children
		/// </summary>
		private void IterateA()
		{
			XPathNavigator navNewA;
			// If the document element has no children, MoveToFirstChild fails and the navigator
			// stays on the element itself, so the loop below examines only that element once.
			m_navA.MoveToFirstChild();
			do
			{
				// Top-level elements other than Enumeration and BmuItem, and all non-element
				// nodes, are skipped.
				if (m_navA.NodeType == XPathNodeType.Element)
				{
					switch (m_navA.LocalName)
					{
						case "Enumeration":
							// Each handler gets a clone, so it can move into child nodes without
							// disturbing this loop's sibling position.
							navNewA = m_navA.Clone();
							ProcessEnumeration(navNewA);
							break;
						case "BmuItem":
							navNewA = m_navA.Clone();
							ProcessD4AItem(navNewA);
							break;
					}
				}
			}
			while (m_navA.MoveToNext());
		}

		private void ProcessEnumeration(XPathNavigator EnumNav)
		{
			// An absent id attribute gives an empty group name, since GetAttribute returns "" for
			// a missing attribute.
			String GroupName = EnumNav.GetAttribute("id", "");
			D4AEnumGroup Group = new D4AEnumGroup(GroupName);
			XPathNodeIterator iterator = EnumNav.Select("./Enum");
			while (iterator.MoveNext())
			{
				String identifier = iterator.Current.GetAttribute("id", "");
				String description;
				try
				{
					// When an Enum has no text node, SelectSingleNode returns null and the
					// resulting exception is caught, so the description becomes "".
					description = iterator.Current.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
				}
				catch
				{
					description = "";
				}
				Group.AppendEnum(identifier, description);
			}
			// The group is registered under its name and each of its identifiers is added to the
			// flat identifier map.
			AddEnumGroup(Group);
		}

		private void ProcessD4AItem(XPathNavigator ItemNav)
		{
			String sName = "";
			// These locals hold the values used when a child element is absent: persistent, no
			// address (-1), security 0, count 1, default "0", literal decimal point "0", and no
			// switch.
			Boolean Persistent = true;
			String statusItemName = "";
			sName = ItemNav.GetAttribute("id", "");
			String persistent = ItemNav.GetAttribute("persistent", "");
			// The comparison ignores case, so "False" and "FALSE" also clear the flag. Any other
			// value, including none, leaves the item persistent.
			if (persistent.ToLower() == "false")
			{
				Persistent = false;
			}
			statusItemName = ItemNav.GetAttribute("status", "");
			String sDescription = "";
			int MBAddr = -1;
			int nSecurity = 0;
			int Count = 1;
			String sMin = "";
			String sMax = "";
			String sDefault = "0";
			Common.eDecPtType type = Common.eDecPtType.eLiteral;
			String rule = null;
			List<String> enumList = new List<String>();
			String sDecPt = "0";
			Boolean safeStart = false;
			String vType = "";
			Boolean switched = false;
			int switchsetting = 0;

			// The item's child elements are read in document order; a repeated element overwrites
			// the earlier value, except EnumType, which accumulates.
			if (ItemNav.MoveToFirstChild())
			{
				do
				{
					if (ItemNav.NodeType == XPathNodeType.Element)
					{
						switch (ItemNav.LocalName)
						{
							case "Description":
								sDescription = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								break;
							case "SecurityLevel":
								String sSecurity = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								// Convert.ToInt32 throws a FormatException on non-numeric text,
								// and nothing here catches it.
								nSecurity = Convert.ToInt32(sSecurity);
								break;
							case "D4ARule":
								rule = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								break;
							case "ValueType":
								vType = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								break;
							case "EnumType":
								enumList.Add(ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace));
								break;
							case "Address":
								String sAddress = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								MBAddr = Convert.ToInt32(sAddress);
								// Any attribute on Address is taken to mean a switch setting is
								// present. The switch attribute is parsed as an int and the item
								// is marked Switched.
								if (ItemNav.HasAttributes)
								{
									String setting = ItemNav.GetAttribute("switch", "");
									switchsetting = int.Parse(setting);
									switched = true;
								}
								
								break;
							case "Count":
								String sCount = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								Count = Convert.ToInt32(sCount);
								break;
							case "Limits":
								// Only the raw strings are kept here. They are parsed against the
								// item's type after construction.
								sMin = ItemNav.GetAttribute("min", "");
								sMax = ItemNav.GetAttribute("max", "");
								break;
							case "Default":
								sDefault = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								break;
							case "DecimalPoint":
								sDecPt = ItemNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
								// type="parameter" switches to eItem. The SINT16, UINT32 and
								// SINT32 constructors then receive sDecPt as a string rather than
								// a parsed SByte.
								if (ItemNav.HasAttributes && ItemNav.GetAttribute("type", "") == "parameter")
								{
									type = Common.eDecPtType.eItem;
								}
								break;
							case "SecurityFlags":
								if (ItemNav.HasAttributes)
								{
									if (ItemNav.GetAttribute("safestart", "") == "true")
									{
										safeStart = true;
									}
								}
								break;
						}
					}
				} while (ItemNav.MoveToNext());
			}

			//Try and parse up the MAX and MIN values if any 
			D4AItem item1 = null;
			// Each value type is built with its default parsed to the matching .NET type and the
			// full range of that type as bounds, for example UINT8 gets 0 and 255. A default
			// outside that range makes Parse throw.
			switch (vType)
			{
				case "Bit":
					// Bit items always get bounds 0 and 1, and their Limits are never parsed
					// below.
					item1 = new D4AItemBit(byte.Parse(sDefault), Count, 0, 1);
					break;
				case "UINT8":
					item1 = new D4AItemUINT8(Byte.Parse(sDefault), Count, 0, 255);
					break;
				case "SINT8":
					item1 = new D4AItemSINT8(SByte.Parse(sDefault), Count, -128, 127);
					break;
				case "UINT16":
					item1 = new D4AItemUINT16(UInt16.Parse(sDefault), Count, 0, 65535);
					break;
				case "SINT16":
					if (type == Common.eDecPtType.eLiteral)
					{
						item1 = new D4AItemSINT16(Int16.Parse(sDefault), Count, Int16.MinValue, Int16.MaxValue, SByte.Parse(sDecPt));
					}
					else
					{
						item1 = new D4AItemSINT16(Int16.Parse(sDefault), Count, Int16.MinValue, Int16.MaxValue, sDecPt);
					}
					break;
				case "UINT32":
					if (type == Common.eDecPtType.eLiteral)
					{
						item1 = new D4AItemUINT32(UInt32.Parse(sDefault), Count, 0, UInt32.MaxValue, SByte.Parse(sDecPt));
					}
					else
					{
						item1 = new D4AItemUINT32(UInt32.Parse(sDefault), Count, 0, UInt32.MaxValue, sDecPt);
					}
					break;
				case "SINT32":
					if (type == Common.eDecPtType.eLiteral)
					{
						item1 = new D4AItemSINT32(Int32.Parse(sDefault), Count, Int32.MinValue, Int32.MaxValue, SByte.Parse(sDecPt));
					}
					else
					{
						item1 = new D4AItemSINT32(Int32.Parse(sDefault), Count, Int32.MinValue, Int32.MaxValue, sDecPt);
					}
					break;
				default:
					break;
			}

			item1.Name = sName;
			// Names whose first four characters are "eVvd" are always marked NoWrite, whether or
			// not EditInfo also says so.
			if (sName.Substring(0, 4) == "eVvd")
				item1.NoWrite = true;
			item1.MBAddress = MBAddr;
			item1.SecurityLevel = nSecurity;
			item1.Persistent = Persistent;
			item1.Switched = switched;
			item1.SwitchSetting = switchsetting;
			item1.StatusItemName = statusItemName;
			item1.Description = sDescription;
			item1.SafeStart = safeStart;
			item1.Rule = Rule.Parse(rule);
			// Failures parsing Limits are swallowed and the item keeps the bounds set by its
			// constructor. If ParseMin succeeds and ParseMax throws, the new minimum stays.
			try
			{
				if (vType != "Bit")
				{
					item1.ParseMin(sMin);
					item1.ParseMax(sMax);
				}
			}
			catch
			{
				//ignore
			}
			finally
			{
				// Runs in finally, so enum group names are attached and the item is stored even
				// when min or max parsing failed. The names are not checked against EnumGroupMap
				// here.
				foreach (String groupName in enumList)
				{
					item1.EnumGroupName.Add(groupName);
				}
				PutItem(item1);
			}

		}

		/// <summary>
		/// Quick method to iterate through nodes of the second XML file and any corresponding children
		/// </summary>
		private void IterateB()
		{
			XPathNavigator navNewB;
			// Same traversal as IterateA. Elements are handled in document order, so Group and
			// History elements must come before any EditInfo or HisInfo that names them.
			m_navB.MoveToFirstChild();
			do
			{
				if (m_navB.NodeType == XPathNodeType.Element)
				{
					switch (m_navB.LocalName)
					{
						case "Group":
							navNewB = m_navB.Clone();
							ProcessGroup(navNewB);
							break;
                        case "History":
                            navNewB = m_navB.Clone();
                            ProcessHistory(navNewB);
                            break;
						case "EditInfo":
							navNewB = m_navB.Clone();
							ProcessEditInfo(navNewB);
							break;
                        case "HisInfo":
                            navNewB = m_navB.Clone();
                            ProcessHisInfo(navNewB);
                            break;
						case "KeyValues":
							navNewB = m_navB.Clone();
							ProcessKeyValues(navNewB);
							break;
						case "ReleaseName":
							navNewB = m_navB.Clone();
							ProcessReleaseName(navNewB);
							break;
						case "Conversion":
							navNewB = m_navB.Clone();
							ProcessConversion(navNewB);
							break;
					}
				}
			} while (m_navB.MoveToNext());
		}

		private void ProcessGroup(XPathNavigator GroupNav)
		{
			// A repeated group id makes Dictionary.Add throw an ArgumentException, which ends
			// loading of this def.
			String sGroup = GroupNav.GetAttribute("id", "");
			String parent = "";
			String description = "";
			parent = GroupNav.GetAttribute("parent", "");
			try
			{
				// A Group without text gets an empty description through the caught
				// NullReferenceException.
				description = GroupNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
			}
			catch (NullReferenceException)
			{
				description = "";
			}

			D4AItemGroup group = new D4AItemGroup(sGroup);
			group.Parent = parent;
			group.Description = description;
			m_groupMap.Add(sGroup, group);
			// An empty or absent parent makes this a root. The parent name itself is never checked
			// against other groups.
			if (parent == String.Empty)
			{
				groupRoots.Add(sGroup);
            }
		}

        private void ProcessHistory(XPathNavigator HistoryNav)
        {
            // Mirrors ProcessGroup but fills the history group map and roots.
            String hisGroup = HistoryNav.GetAttribute("id", "");
            String his_parent = "";
            String his_description = "";
            his_parent = HistoryNav.GetAttribute("parent", "");
            try
            {
                his_description = HistoryNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
            }
            catch (NullReferenceException)
            {
                his_description = "";
            }

            D4AItemGroup his_group = new D4AItemGroup(hisGroup);
            his_group.Parent = his_parent;
            his_group.Description = his_description;
            // Also throws ArgumentException on a repeated id.
            m_hisgroupMap.Add(hisGroup, his_group);
            if (his_parent == String.Empty)
            {
                hisgroupRoots.Add(hisGroup);
            }
            
        }

		/// <summary>
		/// Handles password
		/// </summary>
		private void ProcessKeyValues(XPathNavigator InfoNav)
		{
			// Only Value children whose name attribute is "D4APassword" are used. Other Value
			// names and other child elements are ignored. If several match, the last one wins.
			if (InfoNav.MoveToFirstChild())
			{
				do
				{
					if (InfoNav.NodeType == XPathNodeType.Element)
					{
						switch (InfoNav.LocalName)
						{
							case "Value":
								String ValueName = InfoNav.GetAttribute("name", "");
								switch (ValueName)
								{
									case "D4APassword":
										D4APassword = InfoNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
										break;
								}
								break;
						}
					}
				} while (InfoNav.MoveToNext());
			}
		}

		private void ProcessConversion(XPathNavigator ConvNav)
		{
			// A missing or non-numeric version attribute makes Int32.Parse throw.
			Int32 version = Int32.Parse(ConvNav.GetAttribute("version",""));
			List<String> funcList = new List<String>();
			if (ConvNav.MoveToFirstChild())
			{
				do
				{
					// Function texts are kept in the order they appear. Non-ConversionFunc
					// children are ignored, and an empty Conversion stores an empty list.
					if (ConvNav.NodeType == XPathNodeType.Element && ConvNav.LocalName == "ConversionFunc")
					{						
						funcList.Add(ConvNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace));
					}
				}
				while (ConvNav.MoveToNext());
			}
			ConversionFuncs[version] = funcList;
		}

        /// <summary>
        /// Works through EditInfo, assigning group labels to items so they can be configured
        /// </summary>
        private void ProcessEditInfo(XPathNavigator InfoNav)
        {
            // The item must already exist, which holds because the A file is processed fully
            // before the B file is opened.
            String sItemName = InfoNav.GetAttribute("item", "");
            try
            {
                D4AItem item = GetItem(sItemName);
                if (InfoNav.MoveToFirstChild())
                {
                    do
                    {
                        if (InfoNav.NodeType == XPathNodeType.Element)
                        {
                            switch (InfoNav.LocalName)
                            {
                                case "ItemGroup":
                                    String sGroupName =
                                        InfoNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
                                    // The group must already be in m_groupMap. An unknown name
                                    // throws KeyNotFoundException, which this method's catch does
                                    // not handle.
                                    item.Groups.Add(m_groupMap[sGroupName]);
                                    break;
                                case "DocNumber":
                                    String sDoc = InfoNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
                                    item.DocNum.Add(sDoc);
                                    break;
                                case "IndexOffset":
                                    String offset = InfoNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
                                    // IndexOffset text is converted with Convert.ToInt32, so
                                    // non-numeric text throws.
                                    item.IndexOffset = Convert.ToInt32(offset);
                                    break;
                                case "NoWrite":
                                    // The presence of a NoWrite element is enough; its content is
                                    // not read.
                                    item.NoWrite = true;
                                    break;
                            }
                        }
                    } while (InfoNav.MoveToNext());
                }
            }
            catch (ItemNotFoundException x)
            {
                // Only ItemNotFoundException is caught. It is written to the console, the rest of
                // this EditInfo is skipped, and loading continues.
                Console.WriteLine("{0}\n{1}", x.Message, x.InnerException.Message);
            }
        }
        /// <summary>
        /// Works through HisInfo, assigning group labels to history so they can be configured on history names
        /// </summary>
        private void ProcessHisInfo(XPathNavigator InfoNav)
        {
            // Same flow as ProcessEditInfo, but HisGroup names are looked up in the history group
            // map and added to item.hisGroups.
            String sItemName = InfoNav.GetAttribute("item", "");
            try
            {
                D4AItem item = GetItem(sItemName);
                if (InfoNav.MoveToFirstChild())
                {
                    do
                    {
                        if (InfoNav.NodeType == XPathNodeType.Element)
                        {
                            switch (InfoNav.LocalName)
                            {
                                case "HisGroup":
                                    String sGroupName =
                                        InfoNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
                                    // An undefined history group name throws KeyNotFoundException
                                    // out of this method.
                                    item.hisGroups.Add(m_hisgroupMap[sGroupName]);
                                    break;
                                case "DocNumber":
                                    String sDoc = InfoNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
                                    item.DocNum.Add(sDoc);
                                    break;

                            }
                        }
                    } while (InfoNav.MoveToNext());
                }
            }
            catch (ItemNotFoundException x)
            {
                // Reports and skips this HisInfo the same way ProcessEditInfo does.
                Console.WriteLine("{0}\n{1}", x.Message, x.InnerException.Message);
            }
        }

		private void ProcessReleaseName(XPathNavigator InfoNav)
		{
			// A ReleaseName element without text throws through the null node. Without any
			// ReleaseName element, ReleaseName returns null.
			VersionString = InfoNav.SelectSingleNode("./text()").Value.Trim(m_common.whiteSpace);
		}

        /// <summary>
        /// Initialized once, when the class is first used, by loading every definition file.
        /// Because it is a public static field, a caller could replace or modify the list for the
        /// whole program.
        /// </summary>
        public static List<D4AItemDef> AvailableDefs = LoadD4ADefs();

		public int Version
		{
			get { return DefVersion; }
		}

		/// <summary>
		/// Adds an Enumeration Group to the this ItemDef such that the D4AItems that are defined
		/// may reference groups of enums
		/// </summary>
		/// <param name="group"></param>
		public void AddEnumGroup(D4AEnumGroup group)
		{
			// A group added under an existing name replaces the earlier group.
			EnumGroupMap[group.GroupName] = group;
			foreach (D4AEnum e in group.Enums)
			{
				EnumIdentifierMap[e.Identifier] = e;
			}
		}

		public D4AEnum GetEnumByIdentifier(String id)
		{
			// Throws KeyNotFoundException if no enumeration defines the identifier.
			return EnumIdentifierMap[id];
		}

		/// <summary>
		/// Gets a D4AEnumGroup from a name, or throws an exception if there is an error
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public D4AEnumGroup GetEnumGroup(String name)
		{
			return EnumGroupMap[name];
		}

		/// <summary>
		/// Gets a D4AEnum from the D4AEnumGroup and Name for that Enum or throws and exception if there is an error
		/// this is the unique identifier of a an enum in a group
		/// </summary>
		/// <param name="GroupName"></param>
		/// <param name="Name"></param>
		/// <returns></returns>
		public D4AEnum GetEnum(String GroupName, String Name)
		{
			// The group lookup throws KeyNotFoundException for an unknown group. Resolving the
			// name inside the group is left to D4AEnumGroup.GetEnum.
			return EnumGroupMap[GroupName].GetEnum(Name);
		}

		public List<String> GetGroupRoots()
		{
			// Returns the internal list itself, so changes made by a caller affect this def.
			return groupRoots;
        }

        public List<String> GethisGroupRoots()
        {
            return hisgroupRoots;
        }

		public String GetGroupDescription(String sGroup)
		{
			// Throws KeyNotFoundException for a group id that was not in the B file.
			return m_groupMap[sGroup].Description;
        }

        public String GethisGroupDescription(String sGroup)
        {
            return m_hisgroupMap[sGroup].Description;
        }

		/// <summary>
		/// Constructs a dictionary indexed by a group's Name and containing
		/// all of the child D4AItemGroups for a particular D4AItemGroup
		/// </summary>
		/// <returns></returns>
		private Dictionary<String, List<String>> MakeGroupCatalog()
		{
			// Maps each parent name to the ids of its direct children. For groups A (root), B and
			// C (both with parent A), the result is {"A": ["B", "C"]}. Groups without children
			// never appear as keys, and the order within a list follows dictionary enumeration.
			Dictionary<String, List<String>> mCatalog = new Dictionary<string, List<string>>();

			foreach (String name in m_groupMap.Keys)
			{
				String parent = m_groupMap[name].Parent;
				if (parent != "")
				{
					if (!mCatalog.ContainsKey(parent))
						mCatalog[parent] = new List<string>();
					mCatalog[parent].Add(name);
				}
			}
			return mCatalog;
		}

        private Dictionary<String, List<String>> MakehisGroupCatalog()
        {
            // The same construction for history groups.
            Dictionary<String, List<String>> mhisCatalog = new Dictionary<string, List<string>>();

            foreach (String hisName in m_hisgroupMap.Keys)
            {
                String parent = m_hisgroupMap[hisName].Parent;
                if (parent != "")
                {
                    if (!mhisCatalog.ContainsKey(parent))
                        mhisCatalog[parent] = new List<string>();
                    mhisCatalog[parent].Add(hisName);
                }
            }
            return mhisCatalog;
        }

		public Dictionary<String, List<String>> GroupCatalog
		{
			get { return m_groupCatalog; }
        }

        public Dictionary<String, List<String>> hisGroupCatalog
        {
            get { return m_hisgroupCatalog; }
        }

        private Dictionary<String, List<String>> MakeItemCatalog()
        {
            // Maps each group name to the items that EditInfo placed in it. An item in two groups
            // is listed under both. Groups with no items have no entry.
            Dictionary<String, List<String>> mCatalog = new Dictionary<string, List<string>>();

            foreach (String name in GetItemNames())
            {

                D4AItem item = GetItem(name);
                foreach (D4AItemGroup g in item.Groups)
                {
                    String group = g.Name;
                    // Groups are created only with the id attribute, so an empty name here comes
                    // from a Group element with no id.
                    if (group != "")
                    {
                        if (!mCatalog.ContainsKey(group))
                            mCatalog.Add(group, new List<string>());
                        mCatalog[group].Add(item.Name);
                    }
                }
            }

            return mCatalog;
        }

        private Dictionary<String, List<String>> MakehisItemCatalog()
        {
            // The same construction from each item's hisGroups.
            Dictionary<String, List<String>> mhisCatalog = new Dictionary<string, List<string>>();

            foreach (String name in GetItemNames())
            {

                D4AItem item = GetItem(name);
                foreach (D4AItemGroup h in item.hisGroups)
                {
                    String hisgroup = h.Name;
                    if (hisgroup != "")
                    {
                        if (!mhisCatalog.ContainsKey(hisgroup))
                            mhisCatalog.Add(hisgroup, new List<string>());
                        mhisCatalog[hisgroup].Add(item.Name);
                    }
                }
            }

            return mhisCatalog;
        }

        public Dictionary<String, List<String>> ItemCatalog
        {
            get { return m_itemCatalog; }
        }

        public Dictionary<String, List<String>> hisItemCatalog
        {
            get { return m_hisitemCatalog; }
        }

		public String Password
		{
			// Null unless the B file contains a D4APassword value.
			get { return D4APassword; }
		}

        public List<String> HistoryNames
        {
            get { return histories; }
        }

		public String ReleaseName
		{
			get { return VersionString; }
		}

		private XPathDocument m_xmlDocA;
		private XPathDocument m_xmlDocB;
		/// <summary>
		/// Kept as fields so that IterateA and IterateB can walk the document elements that
		/// LoadItemDefFile positioned them on.
		/// </summary>
		private XPathNavigator m_navA;
		private XPathNavigator m_navB;
		//Things to help with parsing down text in the configuration file
		private Common m_common;
		private Dictionary<String, List<String>> m_groupCatalog;
        private Dictionary<String, List<String>> m_hisgroupCatalog;
		private Dictionary<String, List<String>> m_itemCatalog;
        private Dictionary<String, List<String>> m_hisitemCatalog;
		private String D4APassword;
		/// <summary>
		/// Set once in the constructor from the version parsed from the file name, and returned by
		/// Version.
		/// </summary>
		private int DefVersion;
		private String VersionString;
	}
}
