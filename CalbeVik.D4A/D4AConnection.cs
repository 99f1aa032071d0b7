/*
 * Talks to a D4A over a ModbusAscii link. The constructor reads a version register to pick the
 * matching item definition, and items are then read and written by name through their Modbus
 * register ranges. Reads and writes both split items into unswitched ones and switched ones, and
 * switched ones are further grouped by their status item. Before a status group is touched, its
 * status item is read until its low two bits equal 1 for variable items or 2 for fixed ones.
 * Single-item writes first check rules against current device values in a scratch environment.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace CalbeVik
{
    /// <summary>
    /// Raised for version mismatches, rule failures on write and a status item that never reaches
    /// the expected value.
    /// </summary>
    public class D4AConnectionException : System.IO.IOException { public D4AConnectionException(string message) : base(message) { } }

    /// <summary>
    /// Connection to a real D4A through a Modbus interface.
    /// </summary>
	public class D4AConnection: D4AItemSource
	{
        /// <summary>
        /// Register read to identify the device; the value read here selects the D4AItemDef.
        /// </summary>
        const int _nD4AVersionAdd = 40011;
        const byte _yD4APublicAdd = 0x01;
        const byte _yD4APrivateAdd = 0x01;
        const int _nFixed = 1;
        /// <summary>
        /// SwitchSetting value that puts a switched item in the variable group; any other value
        /// puts it in the fixed group.
        /// </summary>
        const int _nVariable = 0;
        
        /// <summary>
        /// Set to null by Close or by a failed constructor, after which any method that uses the
        /// link throws.
        /// </summary>
        ModbusAscii MBConnection;

        D4AItemDef itemDef;
        public D4AItemDef ItemDef { get { return itemDef; } }

        /// <summary>
        /// Always false; assignments are ignored.
        /// </summary>
        public bool Dirty { get { return false; } set { } }

        public bool Local { get { return false; } }

        /// <summary>
        /// On any failure while reading the version or finding its item definition, the link is
        /// closed and the exception is rethrown, so no half-built connection reaches the caller.
        /// </summary>
        public D4AConnection(ModbusAscii mbconn) {
            try {
                MBConnection = mbconn;
                MBConnection.DeviceAddress = 0x01;
                itemDef = D4AItemDef.GetItemDef(ReadD4AVersion());
            }
            catch (Exception x) {
                MBConnection.Close();
                MBConnection = null;
                throw x;
            }
        }

		public IEnumerable<string> GetItemNames() {
			return ItemDef.GetItemNames();
		}
		
        /// <summary>
        /// The register is read twice and only the second result is returned; an exception from
        /// either read propagates.
        /// </summary>
        private int ReadD4AVersion() {
            // used to see if we are talking to a D4A

            MBConnection.ReadRegister(_nD4AVersionAdd);
            return MBConnection.ReadRegister(_nD4AVersionAdd);
        }

        public void Close() {
            MBConnection.Close();
            MBConnection = null;
        }

        /// <summary>
        /// Copying the lazy GetItems sequence into a List forces all its Modbus reads here,
        /// including the status waits if the item is switched.
        /// </summary>
        public D4AItem GetItem(string ItemName) {
            return new List<D4AItem>(GetItems(new List<string>(new string[] { ItemName }), D4AOp.NullProgressCallback))[0];
        }
        /// <summary>
        /// Lazy: each definition lookup runs only as the sequence is enumerated, so an unknown name
        /// surfaces when GetItems copies it into a List.
        /// </summary>
        private IEnumerable<D4AItem> AllocateNewItems(IEnumerable<string> names) {
            foreach (string name in names) {
               yield return ItemDef.GetNewItem(name);
            }
        }
        /// <summary>
        /// Splits items in input order into three lists: not switched, switched with SwitchSetting
        /// equal to _nVariable, and every other switched item.
        /// </summary>
        private void GroupSwitchedItems(IEnumerable<D4AItem> items, out List<D4AItem> unswitched, out List<D4AItem> switchedVariable, out List<D4AItem>  switchedFixed) 
        {
            unswitched = new List<D4AItem>();
            switchedVariable = new List<D4AItem>();
            switchedFixed = new List<D4AItem>();

            foreach (D4AItem item in items) {
                if (item.Switched) {
                    if (item.SwitchSetting == _nVariable) {
                        switchedVariable.Add(item);
                    }
                    else {
                        switchedFixed.Add(item);
                    }
                }
                else {
                    unswitched.Add(item);
                } 
            }                           
        }
        /// <summary>
        /// Sums register counts, e.g. items of 2 and 3 words give 5; this total is the denominator
        /// passed to the progress callback.
        /// </summary>
        private int CountModBusAddresses(IEnumerable<D4AItem> items) {
            // for the progress bar:
            int count = 0;
            foreach (D4AItem item in items) {
                count += item.MBCount;
            }    
            return count;
        }
        /// <summary>
        /// An iterator, so no register is read until the caller starts enumerating. Unswitched
        /// items are read together in one PollReadAny pass and yielded first. Then switched
        /// variable items, then switched fixed items, are read status group by status group and
        /// yielded.
        /// </summary>
        public IEnumerable<D4AItem> GetItems(IEnumerable<string> ItemNames, ProgressReportCallback callback) {
            List<D4AItem> allD4AItems, unswitchedItems, switchedVarItems, switchedFixedItems;
            List<int> allMBAddrs;
            allD4AItems = new List<D4AItem>(AllocateNewItems(ItemNames));
            // for progress tracking:
            int totalSize = CountModBusAddresses(allD4AItems);
            int progsofar = 0;

            GroupSwitchedItems(allD4AItems, out unswitchedItems, out switchedVarItems, out switchedFixedItems);
            allMBAddrs = GetAllModBusAddrs(unswitchedItems);

            // read all regular addresses
            var mbResults = new Dictionary<int, ushort>();

            // Progress advances by one per returned register value, matching the word total from
            // CountModBusAddresses.
            foreach (KeyValuePair<int, ushort> val in MBConnection.PollReadAny(allMBAddrs)) {
                mbResults[val.Key] = val.Value;
                callback(progsofar++, totalSize);
            }

            foreach (D4AItem item in unswitchedItems) {
                // The item with this name is yielded with the values GetNewItem gave it and
                // without its Environment being set.
                if (item.Name != "eVsFillAlrmEnum")
                    D4AItemValueFromModBus(item, mbResults);

                yield return item;
            }

            if (switchedVarItems.Count > 0 || switchedFixedItems.Count > 0) {
                // Each key is the value the status item's low two bits must show: 1 for variable
                // items, 2 for fixed ones.
                var itemGroupings = new KeyValuePair<int, IEnumerable<D4AItem>>[] {
                     new KeyValuePair<int, IEnumerable<D4AItem>>(1, switchedVarItems),
                     new KeyValuePair<int, IEnumerable<D4AItem>>(2, switchedFixedItems)

                };
                foreach (var itemGrouping in itemGroupings) {
                    var noSwitchVal = itemGrouping.Key;
                    var items = itemGrouping.Value;

                    // Different items switch differently.
                    Dictionary<string, List<D4AItem>> itemGroupSet = GroupByStatus(items);
                    // Cleared per grouping, not per status group, so every status group of one
                    // grouping adds into the same map before its items are filled.
                    mbResults = new Dictionary<int, ushort>();
                    foreach (var itemGroup in itemGroupSet) {
                        var switchRegName = itemGroup.Key;
                        var itemSet = itemGroup.Value;
                        // The status is checked both before and after the read; if it has moved,
                        // the second check waits again under the same limit.
                        WaitForHistoryStatusMatch(switchRegName, (ushort)noSwitchVal);
                        allMBAddrs = GetAllModBusAddrs(itemSet);

                        // read all regular addresses
                        foreach (KeyValuePair<int, ushort> val in MBConnection.PollReadAny(allMBAddrs)) {
                            mbResults[val.Key] = val.Value;
                            callback(progsofar++, totalSize);
                        }
                        WaitForHistoryStatusMatch(switchRegName, (ushort)noSwitchVal);
                    }

                    // Each item takes its words from the map; an address missing from it throws
                    // KeyNotFoundException in ExtractMBValues.
                    foreach (D4AItem item in items) {
                        D4AItemValueFromModBus(item, mbResults);
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a list of available switch values for any given machine.
        /// </summary>
        public List<string> GetAvailableSwitches()
        {
            // Always returns an empty list.
            return new List<string>();
        }

        /// <summary>
        /// E.g. start 40011, length 3 gives 40011, 40012, 40013; length 0 gives an empty list.
        /// </summary>
        private List<int> EnumerateAddresses(int start, int length) {
            List<int> list = new List<int>();
            for (int i = 0; i < length; ++i) {
                list.Add(start + i);
            }
            return list;
        }
        /// <summary>
        /// Reads count consecutive words starting at addr; any address missing from vals throws
        /// KeyNotFoundException from the dictionary indexer.
        /// </summary>
        private ushort[] ExtractMBValues(Dictionary<int, ushort> vals, int addr, int count) {
            List<ushort> list = new List<ushort>();
            for (int i = 0; i < count; ++i) {
                list.Add(vals[addr + i]);
            }
            return list.ToArray();
        }
        /// <summary>
        /// Addresses keep item order and may repeat when item ranges overlap.
        /// </summary>
        private List<int> GetAllModBusAddrs(List<D4AItem> items) {
            var allMBAddrs = new List<int>();
            foreach (D4AItem item in items) {
                allMBAddrs.AddRange(EnumerateAddresses(item.MBAddress, item.MBCount));
            }
            return allMBAddrs;
        }
        /// <summary>
        /// Also binds the item to this connection as its Environment.
        /// </summary>
        private void D4AItemValueFromModBus(D4AItem item, Dictionary<int, ushort> mbResults) {
            item.SetWordArray(ExtractMBValues(mbResults, item.MBAddress, item.MBCount));
            item.Environment = this;
        }
        /// <summary>
        /// Validates one item before writing it. Its rule-referenced items and parse dependencies,
        /// minus the item itself, are read from the device into a scratch environment built from
        /// the item's own definition. A copy of the new item is added and rules are checked on that
        /// copy, and only the first failed rule is reported. item.Environment must be non-null.
        /// </summary>
        public void PutItem(D4AItem item) {
            D4AItemEnvironment fakeEnvironment;
            List<string> failedrules;
            Dictionary<string, bool> dependencies = new Dictionary<string, bool>();
            fakeEnvironment = new D4AItemEnvironment(item.Environment.ItemDef); // DUMMY envirorment

            foreach (string reg in item.Rule.GetReferencedItems()) {
                // makes sure we dont add the item we are working on
                if (reg != item.Name) {
                    dependencies[reg] = true;
                }
            }

            foreach (string dep in item.ParseDependencyList) {
                // makes sure we dont add the item we are working on
                if (dep != item.Name) {
                    dependencies[dep] = true;
                }
            }

            // Dependencies go in first so that the copy's rules see current device values.
            fakeEnvironment.PutItems(GetItems(dependencies.Keys, D4AOp.NullProgressCallback), D4AOp.NullProgressCallback);
            fakeEnvironment.PutItem(item.Copy());

            failedrules = new List<string>(RulesEngine.CheckRules(new D4AItem[] { fakeEnvironment.GetItem(item.Name) }));

            // If a rule fails, we cannot write the value.
            if (failedrules.Count > 0) {
                throw new D4AConnectionException("Rule failure on item write: " + failedrules[0]);
            } else {
                this.PutItems(new D4AItem[] { item }, D4AOp.NullProgressCallback);
            }
        }
        /// <summary>
        /// The whole batch is refused before any write if an item bound to an environment has a
        /// different definition version; items with no environment skip the check.
        /// </summary>
        public void PutItems(IEnumerable<D4AItem> items, ProgressReportCallback callback) {
            var progressTotal = CountModBusAddresses(items);
            var progressDone = 0;

            foreach (var item in items) {
                if (item.Environment != null) {
                    var version = item.Environment.ItemDef.Version;
                    if (version != ItemDef.Version) {
                        throw new D4AConnectionException(string.Format("Can't write items of version {0} to D4A version {1}", 
                                                                        item.Environment.ItemDef.ReleaseName, ItemDef.ReleaseName));
                    }
                }
            }

            List<D4AItem> unswitchedItems, switchedVarItems, switchedFixedItems;
            GroupSwitchedItems(items, out unswitchedItems, out switchedVarItems, out switchedFixedItems);

            // Unswitched words are merged into one address map, which the connection splits into
            // polls.
            List<ModbusAscii.ModBusWritePoll> polls = MBConnection.PollsForAny(ModBusWritesForD4AItems(unswitchedItems));

            for (int i = 0; i < polls.Count; i++) {
                MBConnection.TryWritePoll(polls[i]);
                progressDone += polls[i].Size;
                callback(progressDone, progressTotal);
                // Pauses after every fourth poll: i = 3, 7, 11 and so on, so 9 polls pause twice.
                if (i % 4 == 3) { 
                    // need to sleep to let the BMU do its thing (3.5 seconds in this case)
                    Thread.Sleep(3500);
                }
            }

            // It may not be necessary to set history stuff if rules prevent it from being set.
            if (switchedVarItems.Count > 0 || switchedFixedItems.Count > 0) {
                var itemGroupings = new KeyValuePair<int, List<D4AItem>>[] {
                    new KeyValuePair<int, List<D4AItem>>(1, switchedVarItems), 
                    new KeyValuePair<int, List<D4AItem>>(2, switchedFixedItems)
                };
                foreach(var itemList in itemGroupings) {
                    var noSwitchVal = itemList.Key;
                    var itemset = itemList.Value;
                    var itemGroups = GroupByStatus(itemset);
                    foreach (var itemGroup in itemGroups) {
                        var switchRegName = itemGroup.Key;
                        var group = itemGroup.Value;

                        // Writes check the status only before each status group, where reads also
                        // check afterwards, and no pause is taken between these polls.
                        WaitForHistoryStatusMatch(switchRegName, (ushort)noSwitchVal);
                        var moreItemPolls = MBConnection.PollsForAny(ModBusWritesForD4AItems(group));
                        foreach (var writePoll in moreItemPolls) {
                            MBConnection.TryWritePoll(writePoll);
                            progressDone += writePoll.Size;
                            callback(progressDone, progressTotal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys by StatusItemName; items keep their input order within each list.
        /// </summary>
        private Dictionary<string, List<D4AItem>> GroupByStatus(IEnumerable<D4AItem> items) {
            var unOrganizedMess = new Dictionary<string, List<D4AItem>>();
	        foreach (var item in items)	{
	            if (!unOrganizedMess.ContainsKey(item.StatusItemName)) {
                    unOrganizedMess[item.StatusItemName] = new List<D4AItem>();
                }
                unOrganizedMess[item.StatusItemName].Add(item);
            }
            return unOrganizedMess;
        }

		/// <summary>
		/// Reads the status item through GetItem, which itself goes through GetItems over Modbus.
		/// With timeout 4 the status is read at most four times, and the fifth pass throws. Only
		/// the low two bits are compared, so a raw value of 0x0005 matches an expected 1.
		/// </summary>
		private void WaitForHistoryStatusMatch(string statRegName, ushort expectedVal)
		{
		    int timeout = 4;
		    ushort val;
            do
            {
                if (timeout-- == 0)
                { 
                    // time running out, maybe the BMU is not in standby
                    throw new D4AConnectionException("Could Not Access Curve Data. The BMU May not be in STANDBY.");
                }

                val = (ushort)GetItem(statRegName).GetInt16Val(0);
            } while ((val & 0x03) != expectedVal);
        }
		
        // convert the items to the kind of data the ModBusConnection wants, for efficiency
		private Dictionary<int, ushort> ModBusWritesForD4AItems(IEnumerable<D4AItem> items) {
		    // Keyed by register address, so when two items cover the same address the later item's
		    // word wins. An item at 100 with words {7, 9} adds 100→7 and 101→9.
		    var writes = new Dictionary<int, ushort>();
            int addr;
            ushort[] values;
            foreach (D4AItem item in items) {
                addr = item.MBAddress;
                values = item.GetWordArray();
                for (int i = 0; i < values.Length; i++) {
                    writes[addr + i] = values[i];
                }
            }

            return writes;
		}

    }
}
