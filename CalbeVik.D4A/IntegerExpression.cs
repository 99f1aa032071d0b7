/*
 * Rule leaf holding a fixed 16-bit constant that evaluates to itself, prints its digits and
 * references no items.
 */
using System;
using System.Collections.Generic;

using System.Text;

namespace CalbeVik
{
    public class IntegerExpression : Rule
    {
        short Int;

        public IntegerExpression(short i)
        {
            Int = i;
        }

        public static bool IsInteger(string i)
        {
            // Only the first character is examined, so "12x" passes, and an empty string throws
            // IndexOutOfRangeException.
            return Char.IsDigit(i[0]); // Actually matches any unicode 'Nd' Category, but only occurrence expected is ASCII.
        }

        public override short Eval(D4AItemSource env)
        {
            return Int;
        }

        public override void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb)
        {
            sb.Append(Int);
        }

    public override IEnumerable<string> GetReferencedItems()
    {
        yield break;
    }
    }
}
