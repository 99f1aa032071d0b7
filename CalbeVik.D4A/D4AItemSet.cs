/*
 * Stores items by name in a dictionary, so each name holds at most one item and a later put
 * replaces the earlier one. A lookup of a missing name throws ItemNotFoundException, a
 * KeyNotFoundException that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace CalbeVik {
    public class ItemNotFoundException : KeyNotFoundException {
        public ItemNotFoundException(string name, Exception InnerException) : base(String.Format("Item not found: {0}",name), InnerException) {
        }
    }

    public abstract class D4AItemSet
    {
        Dictionary <String, D4AItem> ItemMap = new Dictionary <String, D4AItem> ();

        public virtual void PutItem(D4AItem item) {
            this.ItemMap[item.Name] = item;
        }

        public virtual void PutItems(IEnumerable<D4AItem> items, ProgressReportCallback callback) {
            foreach (D4AItem item in items) {
                // Goes through the virtual PutItem, so a subclass override runs for each item.
                this.PutItem(item);
            }
        }

        public D4AItem GetItem(String name) {
            try {
                return this.ItemMap[name];
            } catch(KeyNotFoundException e) {
                throw new ItemNotFoundException(name, e);
            }
        }

        /// <summary>
        /// Returns a sorted copy of the names, whereas GetAllItems follows dictionary order.
        /// </summary>
        public IEnumerable<String> GetItemNames() {
            List<string> retval = new List<string>();
            foreach (string key in this.ItemMap.Keys) {
                retval.Add(key);
            }
            retval.Sort();
            return retval;
        }

        public IEnumerable<D4AItem> GetAllItems() {
            foreach (D4AItem item in this.ItemMap.Values) {
                yield return item;
            }
        }

        /// <summary>
        /// Lazy: a missing name throws only when enumeration reaches it, not when GetItems is
        /// called.
        /// </summary>
        public IEnumerable<D4AItem> GetItems(IEnumerable<String> names, ProgressReportCallback callback) {
            foreach (String name in names) {
                yield return this.GetItem(name);
            }
        }

        public bool HasItem(String name) {
            return this.ItemMap.ContainsKey(name);
        }
    }
}
