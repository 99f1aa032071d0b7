/*
 * Rule leaf naming an enumeration value; its identifier is resolved through the source's item
 * definition on every Eval and print, and it references no items.
 */
using System;
using System.Collections.Generic;

using System.Text;

namespace CalbeVik
{
    public class EnumExpression : Rule
    {
        string Ident;

        public EnumExpression(string ident)
        {
            Ident = ident;
        }

        public override short Eval(D4AItemSource env)
        {
            return (short)env.ItemDef.GetEnumByIdentifier(Ident).Value;
        }

        public static bool IsEnumerationValue(string ev)
        {
            // Case-sensitive prefix test only: any string starting with lowercase 'e' counts.
            return ev.StartsWith("e");
        }

        public override void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb)
        {
            // Priority is ignored because a leaf never needs parentheses.
            D4AEnum x = env.ItemDef.GetEnumByIdentifier(Ident);
            if (x.Description != System.String.Empty)
            {
                sb.Append('\"');
                sb.Append(x.Description);
                sb.Append('\"');
            }
            else
                sb.Append(x.Name);
        }

    public override IEnumerable<string> GetReferencedItems()
    {
        yield break;
    }
    }
}
