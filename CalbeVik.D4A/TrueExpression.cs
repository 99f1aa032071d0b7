/*
 * Rule leaf that always evaluates to 1, prints the fixed text "Always true" and references no
 * items.
 */
using System.Collections.Generic;

using System.Text;

namespace CalbeVik
{
    public class TrueExpression : Rule
    {
        public override short Eval(D4AItemSource env)
        {
            return 1;
        }

        public override void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb)
        {
            sb.Append("Always true");
        }

    public override IEnumerable<string> GetReferencedItems()
    {
        yield break;
    }
    }
}
