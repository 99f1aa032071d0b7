/*
 * Evaluates and prints a two-operand node of the rule expression tree over 16-bit values. A static
 * table maps each operator symbol to a print priority and a function. The constructor picks the
 * entry once, and Eval applies its function to the children evaluated against the item source.
 * PrettyPrintInternal writes infix text, passing priorities down so each child decides its own
 * parentheses, and GetReferencedItems joins the children's item names.
 */
using System;
using System.Collections.Generic;

using System.Text;

namespace CalbeVik
{
    public class BinaryExpression : Rule
    {
        /// <summary>
        /// Table entry chosen once in the constructor; Eval and PrettyPrintInternal read its
        /// function, symbol and priority from here.
        /// </summary>
        OpInfo Info;
        Rule Left;
        Rule Right;

        delegate short BinOpFunc(short left, short right);

        /// <summary>
        /// A higher Priority binds tighter and is used only for printing, since evaluation order
        /// comes from the tree shape. Results are cast back to short, so in the default unchecked
        /// context 200 * 200 = 40000 wraps to -25536. Comparisons and logical operators return
        /// through Rule.BoolAsInt16.
        /// </summary>
        static OpInfo[] BinaryOps = new OpInfo[] {
            new OpInfo("*", 7, delegate (short left, short right) { return (short)(left * right); }),
            new OpInfo("/", 7, delegate (short left, short right) { return (short)(left / right); }),
            new OpInfo("%", 6, delegate (short left, short right) { return (short)(left % right); }),
            new OpInfo("<<",5, delegate (short left, short right) { return (short)(left << right); }),
            new OpInfo(">>",5, delegate (short left, short right) { return (short)(left >> right); }),
            new OpInfo("+", 4, delegate (short left, short right) { return (short)(left + right); }),
            new OpInfo("-", 4, delegate (short left, short right) { return (short)(left - right); }),
            new OpInfo("<=",3, delegate (short left, short right) { return Rule.BoolAsInt16(left <= right); }),
            new OpInfo(">=",3, delegate (short left, short right) { return Rule.BoolAsInt16(left >= right); }),
            new OpInfo("==",3, delegate (short left, short right) { return Rule.BoolAsInt16(left == right); }),
            new OpInfo("!=",3, delegate (short left, short right) { return Rule.BoolAsInt16(left != right); }),
            new OpInfo("<", 3, delegate (short left, short right) { return Rule.BoolAsInt16(left < right); }),
            new OpInfo(">", 3, delegate (short left, short right) { return Rule.BoolAsInt16(left > right); }),
            new OpInfo("^", 2, delegate (short left, short right) { return (short)(left ^ right); }),
            new OpInfo("|", 2, delegate (short left, short right) { return (short)(left | right); }),
            new OpInfo("&", 2, delegate (short left, short right) { return (short)(left & right); }),
            new OpInfo("&&",1, delegate (short left, short right) { return Rule.BoolAsInt16(Rule.Int16AsBool(left) && Rule.Int16AsBool(right)); }),
            new OpInfo("||",1, delegate (short left, short right) { return Rule.BoolAsInt16(Rule.Int16AsBool(left) || Rule.Int16AsBool(right)); }),
        };

        private class OpInfo {
            public OpInfo(string s, int p, BinOpFunc f) {
                Symbol = s;
                Priority = p;
                Func = f;
            }
            public string Symbol;
            public int Priority;
            public BinOpFunc Func;
        }

        public static bool IsBinaryOperator(string op) {
            return GetOpInfoIndex(op) >= 0;
        }

        /// <summary>
        /// Linear search that returns the first entry whose Symbol matches exactly, or -1 when none
        /// does.
        /// </summary>
        private static int GetOpInfoIndex(string op) {
            return Array.FindIndex(BinaryOps, delegate(OpInfo oi) { return oi.Symbol == op; });
        }

        public BinaryExpression(string op, Rule left, Rule right) {
            // An unknown symbol gives index -1, and the array access then throws
            // IndexOutOfRangeException.
            Info = BinaryOps[GetOpInfoIndex(op)];
            Left = left;
            Right = right;
        }

        public override short Eval(D4AItemSource env)
        {
            // Both children are evaluated, left first, before the operator runs. This means && and
            // || never skip their right side, and a missing item on either side still throws.
            return Info.Func(Left.Eval(env), Right.Eval(env));
        }

        public override void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb)
        {
            // Parentheses are added when this operator binds more loosely than its context. For (a
            // + b) * c, the + node receives 7 from *, and 4 < 7, so it prints in parentheses.
            bool bParens = Info.Priority < priority;
            if (bParens) sb.Append('(');
            Left.PrettyPrintInternal(env, Info.Priority, sb);
            sb.Append(" " + Info.Symbol + " ");
            // Infix text groups from the left, so the right side is parenthesised already at equal
            // priority: a - (b - c) keeps its parentheses, while (a - b) - c prints as a - b - c.
            Right.PrettyPrintInternal(env, Info.Priority + 1, sb);
            if (bParens) sb.Append(')');
        }

    /// <summary>
    /// Names from the left side come first, then the right; a name referenced twice is yielded
    /// twice.
    /// </summary>
    public override IEnumerable<string> GetReferencedItems()
    {
        foreach (string r in Left.GetReferencedItems())
            yield return r;
        foreach (string r2 in Right.GetReferencedItems())
            yield return r2;
    }
    }
}
