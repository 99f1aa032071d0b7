/*
 * Writes item values from a local item environment to a connected D4A and checks each write by
 * reading the same items back. Both public methods first require the environment's item definition
 * version to equal the connection's. WriteEnvironmentToD4A reads the device's persistent items as
 * a backup and finds the local items that differ. It checks rules on the merged result, writes
 * with readback, and then lets the user retry failures, undo the write by restoring the backup, or
 * ignore them. WriteHistoryToD4A writes a fixed list of history items in one readback pass. User
 * choices and phase labels go through the events, which the write path raises directly, so
 * handlers need to be attached first.
 */
using System;
using System.Collections.Generic;

namespace CalbeVik {
    public class D4AEnvironmentWriter {
        /// <summary>
        /// Handed on as the progress callback to connection reads and writes and to
        /// D4AOp.ReadEnvironmentFromD4A.
        /// </summary>
        public event ProgressReportCallback ProgressMade;
        /// <summary>
        /// Shows a title, a message and button labels; the code treats the returned int as the
        /// index of the chosen button, with 0 meaning the first.
        /// </summary>
        public event InteractionRequestCallback InteractionRequired;
        /// <summary>
        /// Raised with a short label before each phase, such as reading, writing, checking or
        /// restoring.
        /// </summary>
        public event StatusMessageCallback NewOperationName;

        /// <summary>
        /// The source of the values to write; its ItemDef version must match Connection's.
        /// </summary>
        public D4AItemEnvironment Environment;
        public D4AConnection Connection;

        /// <summary>
        /// Writes the fixed set of history items (weekly and daily consumption, deliveries, alarms)
        /// with readback. A write error is rethrown, and items that fail the readback are named in a
        /// D4AConnectionException, so the caller learns the history was not written.
        /// </summary>
        public void WriteHistoryToD4A () {
            D4AItemDef itemdef = this.Environment.ItemDef;

            // A version mismatch aborts before any item is looked up or written.
            if (itemdef.Version != this.Connection.ItemDef.Version) {
                throw new D4AConnectionException (String.Format ("Can't write items of version {0} to D4A version {1}", itemdef.ReleaseName, this.Connection.ItemDef.ReleaseName));
            }
            
            // Collects 114 items in a fixed order: 8 weekly, 14 daily consumption, 14 delivery
            // amounts, 14 delivery times, 14 delivery dates and 50 alarm fields. Any missing name
            // makes GetItem throw ItemNotFoundException here, before anything is written.
            List<D4AItem> itemList = new List<D4AItem>();

            for (int i = 1; i <= 4; i++) {
                D4AItem item = this.Environment.GetItem("eVdTANK1ConsumptionWeek" + i);
                itemList.Add(item);
            }
    
            for (int i = 1; i <= 4; i++) {
                // Each second-tank week shares one item with first-tank weeks 5 to 8; i = 1 gives
                // eVdTANK2ConsumptionWeek1T1Week5.
                D4AItem item = this.Environment.GetItem("eVdTANK2ConsumptionWeek" + i + "T1Week" + (i + 4));
                itemList.Add(item);
            }
            
            for (int i = 1; i <= 7; i++) {
                D4AItem item = this.Environment.GetItem("eVsConsumptionT1Day" + i);
                itemList.Add(item);
            }
            
            for (int i = 1; i <= 7; i++) {
                // Pairs second-tank days 1 to 7 with first-tank days 8 to 14; i = 1 gives
                // eVsConsumptionT2Day1T1Day8.
                D4AItem item = this.Environment.GetItem("eVsConsumptionT2Day" + i + "T1Day" + (i + 7));
                itemList.Add(item);
            }
            
            for (int i = 1; i <= 7; i++) {
                D4AItem item = this.Environment.GetItem("eVsDeliveryTank1_" + i);
                itemList.Add(item);
            }
            
            for (int i = 1; i <= 7; i++) {
                // Pairs first-tank deliveries 8 to 14 with second-tank deliveries 1 to 7; i = 1
                // gives eVsDeliveryTank1_8Tank2_1.
                D4AItem item = this.Environment.GetItem("eVsDeliveryTank1_" + (i+7) + "Tank2_" + i);
                itemList.Add(item);
            }

            for (int i = 1; i <= 7; i++) {
                D4AItem item = this.Environment.GetItem("eVsDelivery" + i + "HourMin");
                itemList.Add(item);
            }
    
            for (int i = 1; i <= 7; i++) {
                // Delivery slots 8 to 14 continue the numbering of the first seven; i = 7 gives
                // eVsDelivery14HourMin.
                D4AItem item = this.Environment.GetItem("eVsDelivery" + (i + 7) + "HourMin");
                itemList.Add(item);
            }
            
            for (int i = 1; i <= 7; i++) {
                D4AItem item = this.Environment.GetItem("eVsDelivery" + i + "MonthDay");
                itemList.Add(item);
            }

            for (int i = 1; i <= 7; i++) {
                D4AItem item = this.Environment.GetItem("eVsDelivery" + (i + 7) + "MonthDay");
                itemList.Add(item);
            }
            
            // Ten alarm slots with five items each, added slot by slot so that each alarm's fields
            // stay together.
            for (int i = 1; i <= 10; i++) {
                D4AItem itemData1 = this.Environment.GetItem("eVdAlarm" + i + "Data1");
                D4AItem itemData2 = this.Environment.GetItem("eVdAlarm" + i + "Data2");
                D4AItem itemMessageID = this.Environment.GetItem("eVsAlarm" + i + "MessageID");
                D4AItem itemHourMin = this.Environment.GetItem("eVsAlarm" + i + "HourMin");
                D4AItem itemMonthDay = this.Environment.GetItem("eVsAlarm" + i + "MonthDay");
                itemList.Add(itemData1);
                itemList.Add(itemData2);
                itemList.Add(itemMessageID);
                itemList.Add(itemHourMin);
                itemList.Add(itemMonthDay);
            }
            
            Exception exceptionMain = null;
            List<string> failedWriteNames = new List<string>();
            
            // A caught exception takes priority over readback mismatches; the mismatched names are
            // reported only when no exception occurred.
            this.WriteWithReadback(itemList, out exceptionMain, out failedWriteNames);
            if (exceptionMain != null) {
                throw exceptionMain;
            }
            if (failedWriteNames.Count > 0) {
                throw new D4AConnectionException("The following items failed to write successfully.\n" + String.Join("\n", failedWriteNames.ToArray()));
            }
        }

        /// <summary>
        /// Write and restore errors are turned into user prompts rather than thrown, and cancel,
        /// ignore or a rule refusal simply return; only the version check throws directly.
        /// </summary>
        public void WriteEnvironmentToD4A() {
            /*
             * This method attempts to write changes made in "this.Environment" to the attached D4A
             *
             * The general approach is:
             * - Confirm that the Connection and Environment are of compatible versions
             * - Get the list of items that changed from their on D4A value
             * - Do an overall rules check to see if this application will make the BMU unhappy
             */
            D4AItemDef itemdef = this.Environment.ItemDef;
            // Used as a set of names, so a name reached twice, as a persistent item and as a
            // reference, leaves one key.
            Dictionary<string, bool> persistentAndReferencedItems = new Dictionary<string, bool>();

            // 1)  Versions match ?
            if (itemdef.Version != this.Connection.ItemDef.Version) {
                throw new D4AConnectionException(String.Format("Can't write items of version {0} to D4A version {1}", itemdef.ReleaseName, this.Connection.ItemDef.ReleaseName));
            }

            // 2)  Calculate the set of persistent items and the set of items that persistent items reference.
            //     These are the items we need to read off the device and save a backup of.

            foreach (D4AItem item in itemdef.GetAllItems()) {
                // Non-persistent items are read from the device only when a persistent item's rule
                // references them.
                if (item.Persistent) {
                    // this guy is persistent, so he's interesting.
                    persistentAndReferencedItems[item.Name] = true;

                    // what does he reference ?
                    foreach (string childname in item.Rule.GetReferencedItems()) {
                        persistentAndReferencedItems[childname] = true;
                    }
                }
            }

            // 3)  Read the current state of the D4A for all interesting sensors
            this.NewOperationName("Reading current D4A data");
            // Reads only the collected names, so oldenv holds the device's persistent items plus
            // the items their rules need.
            D4AItemEnvironment oldenv = D4AOp.ReadEnvironmentFromD4A(persistentAndReferencedItems.Keys, this.Connection, this.ProgressMade);

            {
                // env becomes the backup used both for comparison and for undo; it holds Copy()
                // results of the persistent items only, while referenced non-persistent items stay
                // in oldenv alone.
                D4AItemEnvironment env = new D4AItemEnvironment(itemdef);
                foreach (D4AItem item in oldenv.GetAllItems()) {
                    if (item.Persistent) {
                        env.PutItem(item.Copy());
                    }
                }

                List<D4AItem> changedItems = new List<D4AItem>();
                foreach (D4AItem item in this.Environment.GetAllItems()) {
                    // An item is written when it is not marked NoWrite and D4AItem.Equals finds it
                    // different from the backup; a local value equal to the device's value is
                    // skipped.
                    if (!item.NoWrite && !item.Equals(env.GetItem(item.Name))) {
                        changedItems.Add(item);
                    }
                }
                
                List<D4AItem> notWriteable = new List<D4AItem>();
                List<D4AItem> toWrite = new List<D4AItem>();
                int retryauth;
                // Builds toWrite from changedItems, skipping names in deniedNames. The security
                // prompt runs only when notWriteable is non-empty: answer 0 returns without
                // writing, 1 repeats the loop, and any other answer keeps toWrite as built.
                do {
                    toWrite.Clear();
                    notWriteable.Clear();
                    retryauth = 0;
                    Dictionary<string, bool> deniedNames = new Dictionary<string, bool>();
                    foreach (D4AItem item in changedItems) {
                        if (!deniedNames.ContainsKey(item.Name)) {
                            toWrite.Add(item);
                        }
                    }
                    
                    if (notWriteable.Count > 0) {
                        List<string> itemDescriptions = new List<string>();
                        foreach(D4AItem item in notWriteable) {
                            itemDescriptions.Add(item.GetDescriptionDisplayString());
                        }
                        retryauth = this.InteractionRequired("Insufficient security level",
                            "The security level on the D4A is not high enough to write the following items.  They will not be written successfully.\n" +
                            String.Join("\n", itemDescriptions.ToArray()),
                            new string[]{ "&Cancel write attempt", "Check security level &again", "&Skip these items" }, 1);
                        if(retryauth == 0){
                            return;
                        }
                    }
                } while (retryauth == 1);
                
                // Merges the pending writes into the device snapshot, so the rules engine checks
                // the state the device would have after the write rather than its current state.
                oldenv.PutItems(toWrite, D4AOp.NullProgressCallback);
 
                 // Check there are no rules violation before writing anything                       
                                
                List<string> ruleRes;
                ruleRes = new List<string>(RulesEngine.CheckRules(oldenv.GetAllItems())) ;
                bool doubleInput;
                
                doubleInput = RulesEngine.inputCheck(oldenv);
                 
                // Answer 1 (No) returns before anything is written; 0 goes on to the next check.
                if (ruleRes.Count > 0) {
                    int DoWrite = this.InteractionRequired("Write violates rules",
                            "The write you are attempting to perform will violate some rules on the BMU.  If you proceed, "+
                            "the BMU will not be able to leave Standby.  Write anyway?\n\n"+
                            String.Join("\n", ruleRes.ToArray()),new string[] { "&Yes", "&No" }, 0);
                             if (DoWrite == 1) {
                        return;
                    }           
                }
                // Gives the same Yes/No choice when inputCheck returns true, which the message
                // describes as more than one primary or secondary sensor per tank.
                if (doubleInput) {
                    int DoWrite = this.InteractionRequired("Multiple Inputs set to Primary or Secondary",
                        "The write you are attempting to perform will assign more than one primary or secondary sensor per tank.\nIf you proceed, "+
                            "the D4A will only use the first primary and firstsecondary sensors in the input list.  Write anyway?\n\n"+
                            String.Join("\n", ruleRes.ToArray()),new string[] { "&Yes", "&No" }, 0);
                             if (DoWrite == 1) {
                        return;
                    }           
                }
        
                // Initialize values for the inner loop, which attempts to write the changed data
               
                Exception writeException = null;
                // mirroredWriteFailures comes from the second readback pass and drives the prompts
                // below; failedWrites from the first pass decides what that second pass writes.
                List<string> mirroredWriteFailures = new List<string>();

                Exception verifyException = null;
                List<string> failedWrites = new List<string>();

                // Both flags are set from the user's choice in each round: retry writing, or
                // restore the backup.
                bool doWriteRetry = false;
                bool doRestoreRetry = false;

                do {
                    do {
                        // 6)  Write to D4A
                        this.WriteWithReadback(toWrite, out writeException, out failedWrites);
                        System.Threading.Thread.Sleep(4000);
                        
                        // 8a)  Write to D4A
                        List<D4AItem> toWriteBack = new List<D4AItem>();
                        // Each name that failed the first readback is looked up in itemdef and
                        // written with readback again. When failedWrites is empty, this second
                        // pass writes an empty list.
                        foreach (string name in failedWrites) {
                            D4AItem item = itemdef.GetItem(name);
                            toWriteBack.Add(item);
                        }
                        
                        this.WriteWithReadback(toWriteBack, out verifyException, out mirroredWriteFailures);
                        System.Threading.Thread.Sleep(4000);
                        
                        // 9)  Act on any exceptions raised.
                        doWriteRetry = false;
                        doRestoreRetry = false;
                        // With no exception and no second-pass mismatch, both flags stay false, so
                        // the inner and outer loops end and the method returns.
                        if (writeException != null || verifyException != null || mirroredWriteFailures.Count > 0) {
                            // Defaults to 2 so that when every mismatch is filtered out below, no
                            // prompt appears and the final else returns as if Ignore had been
                            // chosen.
                            int retval = 2;
                            string[] buttonList = new string[]{ "Try Writing These Items &Again", "&Undo The Entire Write", "&Ignore And Continue" };
                            string[] errorButtonList = new string[]{ "OK" };
                            if (writeException != null || verifyException != null) {
                                // An exception outranks mismatches; the same three-button prompt
                                // appears without any item list.
                                retval = this.InteractionRequired("Error while writing", "An error was encounted while writing to the D4A.", buttonList, 0);
                            } else if (mirroredWriteFailures.Count > 0) {
                                // Special care case: if its a kind of variable (i.e."FULL_DEPHT")
                                List<string> problematicVariables = new List<string>();
                                foreach (string name in mirroredWriteFailures){
                                    // Inside this switch, continue moves to the next failed name
                                    // without listing it, while break drops to the Add below.
                                    // Full-depth items are listed only when checkRevisionnumber is
                                    // true and the item is displayed, and tank types only when it
                                    // is true; when it is false an OK notice appears instead. For
                                    // example, failures eVvdAINVolts and eVsNumberOfTanks leave
                                    // the list empty.
                                    switch (name){
                                        case "eVdTANK1FullDepth":
                                            if(D4AOp.checkRevisionnumber(oldenv)==false){
                                                this.InteractionRequired("Some items not written successfully",
                                                    "It seems you have attempted to write "+ itemdef.GetItem(name).GetDescriptionDisplayString()+
                                                    "\nWriting this item from CalbeVik is not possible on D4A gauges of version 1.09 and earlier.\n" +
                                                    "Please change these items to your preferred settings with the interface on the tank gauge.\n", 
                                                errorButtonList, 2 );
                                                continue;
                                            }
                                            if (this.Environment.GetItem(name).NoDisplay) {
                                                continue;
                                            }
                                           break;
                                        case "eVdTANK2FullDepth":
                                            if(D4AOp.checkRevisionnumber(oldenv)==false){
                                                this.InteractionRequired("Some items not written successfully",
                                                    "It seems you have attempted to write "+ itemdef.GetItem(name).GetDescriptionDisplayString()+
                                                    "\nWriting this item from CalbeVik is not possible on D4A gauges of version 1.09 and earlier.\n" +
                                                    "Please change these items to your preferred settings with the interface on the tank gauge.\n", 
                                                errorButtonList, 2 );
                                                continue;
                                            }
                                            if (this.Environment.GetItem(name).NoDisplay) {
                                                continue;
                                            }
                                           break;
                                        case "eVsTANK1Type":
                                            if(D4AOp.checkRevisionnumber(oldenv)==false){
                                                this.InteractionRequired("Some items not written successfully",
                                                    "It seems you have attempted to write "+ itemdef.GetItem(name).GetDescriptionDisplayString()+
                                                    "\nWriting this item from CalbeVik is not possible on D4A gauges of version 1.09 and earlier.\n" +
                                                    "Please change these items to your preferred settings with the interface on the tank gauge.\n", 
                                                errorButtonList, 2 );
                                                continue;
                                            }
                                           break;
                                        case "eVsTANK2Type":
                                            if(D4AOp.checkRevisionnumber(oldenv)==false){
                                                this.InteractionRequired("Some items not written successfully",
                                                    "It seems you have attempted to write "+ itemdef.GetItem(name).GetDescriptionDisplayString()+
                                                    "\nWriting this item from CalbeVik is not possible on D4A gauges of version 1.09 and earlier.\n" +
                                                    "Please change these items to your preferred settings with the interface on the tank gauge.\n", 
                                                errorButtonList, 2 );
                                                continue;
                                            }
                                           break;
                                        // A mismatch on any of these six names is never listed, so
                                        // they alone never cause a prompt.
                                        case "eVsDelivery11HourMin":
                                            continue;
                                        case "eVvdCodeVersion" :
                                            continue;
                                        case "eVvdAINVolts" :
                                            continue;
                                        case "eVvdVINVolts" :
                                            continue;
                                        case "eVdLastConsumptionDate":
                                            continue;
                                        case "eVsNumberOfTanks" :
                                            continue;
                                    }
                                    problematicVariables.Add(itemdef.GetItem(name).GetDescriptionDisplayString());
                                }                     
                                
                                if(problematicVariables.Count > 0) {
                                    retval = this.InteractionRequired("Some items not written successfully",
                                        "The following items failed to write successfully.\n" +
                                        String.Join("\n", problematicVariables.ToArray()), buttonList, 0);
                                }
                                
                            }

                            // Choice 0 retries: after an exception the same toWrite is written
                            // again; with mismatches only, toWrite narrows to the mismatched names
                            // as found in itemdef.
                            if (retval == 0) {
                                // try this one again
                                if (writeException == null && verifyException == null) {
                                    List<D4AItem> toWriteArray = new List<D4AItem>();
                                    foreach (string name in mirroredWriteFailures) {

                                        D4AItem item = itemdef.GetItem(name);
                                        toWriteArray.Add(item);
                                    }
                                    toWrite = toWriteArray;
                                }
                                doWriteRetry = true;
                            } else if (retval == 1) {
                                // undo the entire thing
                                doRestoreRetry = true;
                            } else {
                                // we're all done, nothing more to do.
                                return;
                            }
                        }
                        
                    } while (doWriteRetry);
                    
                    // Names in toWrite that are absent from the last first-pass failedWrites form
                    // the restore set; for example, toWrite A, B, C with failedWrites B gives A
                    // and C.
                    List<string> restoreFailures = new List<string>();
                    foreach (D4AItem item in toWrite) {
                        if (failedWrites.IndexOf(item.Name) == -1) {
                            restoreFailures.Add(item.Name);
                        }
                    }

                   while (doRestoreRetry) {
                        doRestoreRetry = false;
                        toWrite.Clear();
                        // Values come from the backup env, and GetItems throws
                        // ItemNotFoundException for a name env does not hold. On a retry,
                        // restoreFailures holds the names reported by the previous restore pass.
                        toWrite.AddRange(env.GetItems(restoreFailures, D4AOp.NullProgressCallback));
                        // Now restore the environment.
                        this.NewOperationName("Restoring original data");
                        this.WriteWithReadback(toWrite, out writeException, out restoreFailures);
                        if (writeException != null || restoreFailures.Count > 0) {
                            int retAns = 0;
                            string [] rButtonList = new string[]{ "&Yes" , "&No"};
                            if (writeException != null) {
                                retAns = this.InteractionRequired("Error while restoring", "An error was encountered while restoring the backup file.  Would you like to try again?", rButtonList, 0);
                            } else if (restoreFailures.Count > 0) {
                                retAns = this.InteractionRequired("Some items not restored successfully", "The following items failed to restore successfully.  Would you like to try again?\n"
                                        + String.Join("\n", restoreFailures.ToArray()), rButtonList, 0);
                            }
                            // Yes (0) repeats the restore; No leaves doRestoreRetry false, which
                            // also ends the outer loop.
                            if (retAns == 0) {
                                doRestoreRetry = true;
                            }
                        } else {
                            this.InteractionRequired("Restore complete", "Restore completed successfully", new string[]{ "&OK" }, 0);
                        }

                    }
                } while (doRestoreRetry);
            }
        }

        /// <summary>
        /// Writes toWrite to the connection, then reads the same names back and compares each item
        /// with what was sent. Exceptions never escape: they come back in writeException, and
        /// failedWrites then holds only the mismatches found before the throw. Both outs are set
        /// first, so callers always get a non-null list.
        /// </summary>
        private void WriteWithReadback(List<D4AItem> toWrite, out Exception writeException, out List<string> failedWrites) {
            failedWrites = new List<string>();
            writeException = null;

            try {
                // 6)  Write to the BMU
                this.NewOperationName("Writing new data to D4A");
                this.Connection.PutItems(toWrite, this.ProgressMade);

                // 7)  Verify the write in the most naive way possible.  This
                //  relies on D4AItem equality semantics causing misread items to be flagged as unequal.
                //     Which means that all equality semantics better work...
                List<string> toWriteNames = new List<string>();
                // Keyed by name so that each readback item can find what was sent; with duplicate
                // names, the last item in toWrite is the one compared.
                Dictionary<string, D4AItem> originalWritesMap = new Dictionary<string, D4AItem>();
                foreach(D4AItem item in toWrite) {
                    toWriteNames.Add(item.Name);
                    originalWritesMap[item.Name] = item;
                }

                this.NewOperationName("Checking for successful write");
                IEnumerable<D4AItem> readbackWrites = this.Connection.GetItems(toWriteNames, this.ProgressMade);
                foreach (D4AItem readBack in readbackWrites) {
                    // A readback name missing from the map throws KeyNotFoundException, which the
                    // catch turns into writeException.
                    if (!readBack.Equals(originalWritesMap [readBack.Name])) {
                        failedWrites.Add(readBack.Name);
                    }
                }
            } catch(Exception e) {
                writeException = e;
            }
        }

        private Dictionary<int, RuleVariableOverrider> ruleOverrides = new Dictionary<int, RuleVariableOverrider>();

        private delegate List<D4AItem> RuleVariableOverrider(D4AItemEnvironment env);
    }
}
