/*
 * Holds named integer values grouped under a group name. A group builds its values in order
 * through AppendEnum, and each value keeps a reference back to its group so it can form an
 * identifier from both names.
 */
using System;
using System.Collections.Generic;

namespace CalbeVik {
    public class D4AEnum {
        public D4AEnum(D4AEnumGroup group, string name, string desc, int val) {
            this.Value = val;
            this.Name = name;
            this.Description = desc;
            this.Group = group;
        }

        public int Value;

        public string Name;
        public string Description;

        public string Identifier {
            get {
                // Joins the letter e, the group name and the value name; for example, group Tank
                // and name Type give eTankType.
                return String.Format("e{0}{1}", this.Group.GroupName, this.Name);
            }
        }

        public string DisplayName {
            get {
                // Only a null Description falls back to Name.
                if (this.Description == null) {
                    return this.Name;
                } else {
                    return this.Description;
                }
            }
        }

        public D4AEnumGroup Group;
    }

    public class D4AEnumGroup {

        public D4AEnumGroup(string name) {
            this.GroupName = name;
        }

        public void AppendEnum(string name, string desc) {
            // The value is the list count before adding, so values run 0, 1, 2 in append order and
            // equal each entry's index for GetEnum(int).
            this.Enums.Add(new D4AEnum(this, name, desc, this.Enums.Count));
        }

        public D4AEnum GetEnum(string name) {
            foreach (D4AEnum e in this.Enums) {
                // Linear search that returns the first entry with a matching name, or null when
                // none matches.
                if (e.Name == name) return e;
            }
            return null;
        }
        public D4AEnum GetEnum(int i) {
            return this.Enums[i];
        }

        public string GroupName;
        public List<D4AEnum> Enums = new List<D4AEnum>();
    }

}
