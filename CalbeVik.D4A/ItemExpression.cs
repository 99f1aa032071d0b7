/*
 * Rule leaf that reads a named item from the source. Eval returns the item's 16-bit value at index
 * 0, and printing shows its quoted description or its name. Both lookups turn a missing key into
 * NoSuchVariableException, and the name is the only referenced item.
 */
using System;
using System.Collections.Generic;

using System.Text;

namespace CalbeVik
{
    public class ItemExpression : Rule
    {
        string ItemName;

        public ItemExpression(string name)
        {
            ItemName = name;
        }

        public override short Eval(D4AItemSource env)
        {
            D4AItem item;
            try
            {
                item = env.GetItem(ItemName);
            }
            catch (KeyNotFoundException)
            {
                // RulesEngine.CheckRules catches this exception type and treats the rule as
                // passed.
                throw new NoSuchVariableException(String.Format("The item {0} does not exist in the environment provided", ItemName));
            }
            if (item.IsArray)
                throw new ArgumentException("Array Items not allowed in rules");
            else
                return item.GetInt16Val(0);
        }


        public override void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb)
        {
            D4AItem item;
            try
            {
                item = env.GetItem(ItemName);
            }
            catch (KeyNotFoundException)
            {
                throw new NoSuchVariableException(String.Format("The item {0} does not exist in the environment provided", ItemName));
            }
            if (item.Description == "")
                sb.Append(item.Name);
            else
            {
                sb.Append('\"');
                sb.Append(item.Description);
                sb.Append('\"');
            }
        }

        public override IEnumerable<string> GetReferencedItems()
        {
            yield return ItemName;
        }


    }
}
