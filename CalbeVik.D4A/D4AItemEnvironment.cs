/*
 * A keyed item set tied to one item definition and used as a local working copy. Adding an item
 * points it back to this environment and marks the set dirty. Free-text job details are carried
 * alongside the items.
 */
using System;

namespace CalbeVik
{
    public class D4AItemEnvironment : D4AItemSet, D4AItemSource
    {
        public D4AItemDef ItemDef
        {
            get
            {
                return this.itemDef;
            }
        }
        private D4AItemDef itemDef;

        private bool dirty;
        public bool Dirty
        {
            get
            {
                return this.dirty;
            }
            set
            {
                this.dirty = value;
            }
        }

        public bool Local
        {
            get
            {
                return true;
            }
        }

        public D4AItemEnvironment(D4AItemDef itemdef)
        {
            this.itemDef = itemdef;
        }

        public override void PutItem(D4AItem item)
        {
            // The base stores the item by name, replacing any item with the same name; the item
            // then points back here, and Dirty stays set until a caller clears it.
            base.PutItem(item);
            item.Environment = this;
            this.dirty = true;
        }

        public string SalesOrder = "";
        public string JobName = "";
        public string Company = "";
        public string ContactName = "";
        public string ContactPhone = "";
        public string Date = "";
    }
}
