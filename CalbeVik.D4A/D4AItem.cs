/*
 * An abstract device item: a named single value or array of values with an address and word count,
 * plus metadata such as persistence, security level, rule, groups and doc numbers. Subclasses
 * supply the storage, parsing, min/max checks and conversions to words, strings and integers. The
 * base builds display strings and array handling on top of ValueCount and
 * GetValueDisplayString(int).
 */
using System;
using System.Collections.Generic;

namespace CalbeVik {
    public abstract class D4AItem : ICloneable {

        /// <summary>
        /// Set by D4AItemEnvironment.PutItem to the environment that now holds the item.
        /// </summary>
        public D4AItemSource Environment;

        public string  Name,
                       Description;

        public int     MBAddress,
                       SecurityLevel;

        public bool    Persistent,
                       SafeStart,
                       Switched;

        public int     SwitchSetting;

        public string  StatusItemName;

        public Rule    Rule;

        public int     enumId;
        public List<string> EnumGroupName = new List<string>();

        public int     IndexOffset;

        public bool    NoDisplay,
                       NoWrite;

        public List<D4AItemGroup> Groups = new List<D4AItemGroup>();
        public List<D4AItemGroup> hisGroups = new List<D4AItemGroup>();
        public List<string> DocNum = new List<string>();
        public List<string> dependency = new List<string>();

        protected D4AItem() {
        }

        public abstract int ValueCount {
            get;
            set;
        }

        public abstract void ParseMin(string s);

        public abstract void ParseMax(string s);

        public virtual string GetValueDisplayString() {
            // An array shows a placeholder instead of its values; a single value shows index 0.
            if (this.IsArray) {
                return "...";
            } else {
                return this.GetValueDisplayString(0);
            }
        }

        public virtual string[] GetValueDisplayStrings() {
            // One entry per value in index order; a ValueCount of 0 gives an empty array.
            string[] retval = new string[this.ValueCount];
            for (int i = 0; i < this.ValueCount; i++) {
                retval[i] = this.GetValueDisplayString(i);
            }
            return retval;
        }

        public virtual string GetDescriptionDisplayStringQuoted() {
            // An empty Description falls back to Name without quotes; otherwise the description is
            // wrapped in double quotes.
            if (this.Description == "") {
                return this.Name;
            }
            return String.Format("\"{0}\"", this.Description);
        }

        public virtual string GetDescriptionDisplayString() {
            if (this.Description == "") {
                return this.Name;
            }
            return this.Description;
        }

        public abstract object Clone();

        /// <summary>
        /// Typed wrapper over the subclass Clone, used when backup items are kept.
        /// </summary>
        public D4AItem Copy() {
            return (D4AItem)this.Clone();
        }

        public abstract void SetWordArray(ushort[] arr);

        public abstract ushort[] GetWordArray();

        public abstract void SetStringValue(int idx, string val);

        public abstract void SetStringValues(string[] vals);

        public abstract string[] GetStringValues();

        public abstract string GetStringValue(int idx);

        public abstract D4AItem GetMin();

        public abstract D4AItem GetMax();

        public abstract void CheckMinMax(int idx);

        // Short, Short*, Int16, Int16*
        public abstract void SetInt16Vals(short[] vals);
        public abstract void SetInt16Val(int idx, short val);
        public abstract short GetInt16Val(int i);
        public abstract UInt32 GetUInt32Val(int i);
        public abstract int GetInt32Val(int i);
        public abstract short[] GetInt16Vals();

        public virtual void ForceParse() { }
        public virtual IEnumerable<string> ParseDependencyList {
            get {
                return new List<string>();
            }
        }

        public abstract string GetValueDisplayString(int idx);

        public bool IsArray {
            get {
                // Only more than one value counts as an array, so a ValueCount of 0 or 1 is
                // treated as a scalar.
                return (this.ValueCount > 1);
            }
        }

        public abstract int MBCount {
            get;
        }

        public virtual string GetDocNumString() {
            // Joins DocNum with a comma and a space, so A and B give "A, B"; an empty list gives
            // an empty string.
            string[] docNums = new string[this.DocNum.Count];
            for (int i = 0; i < docNums.Length; i++) {
                docNums[i] = this.DocNum[i];
            }
            return String.Join(", ", docNums);
        }
    }
}
