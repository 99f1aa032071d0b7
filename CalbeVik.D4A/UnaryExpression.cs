/*
 * Evaluates and prints a one-operand node of the rule tree over 16-bit values, using a static
 * table entry chosen once in the constructor. Eval applies the entry's function to the evaluated
 * argument. Printing puts the symbol before the argument's text.
 */
using System;
using System.Collections.Generic;

using System.Text;

namespace CalbeVik
{
    public class UnaryExpression : Rule
    {
        OpInfo Info;
        Rule Arg;

        delegate short UnOp(short arg);

        /// <summary>
        /// All three share priority 8, above every binary operator, so a binary argument prints in
        /// parentheses, as in -(a + b). "_" is the table symbol for negation and prints as '-'.
        /// Negating -32768 wraps back to -32768 in the default unchecked context.
        /// </summary>
        static OpInfo[] UnaryOps = new OpInfo[] { 
            new OpInfo("_", 8, delegate (short arg) { return (short)-arg; }),
            new OpInfo("!", 8, delegate (short arg) { return Rule.BoolAsInt16(!Rule.Int16AsBool(arg)); }),
            new OpInfo("~", 8, delegate (short arg) { return (short)(~arg); })
        };

        private class OpInfo
        {
            public OpInfo(string s, int p, UnOp f)
            {
                Symbol = s;
                Priority = p;
                Func = f;
            }
            public string Symbol;
            public int Priority;
            public UnOp Func;
        }

        public UnaryExpression(string op, Rule arg)
        {
            // An unknown symbol gives -1, and the array access throws IndexOutOfRangeException.
            Info = UnaryOps[GetOpInfoIndex(op)];
            Arg = arg;
        }

        public static bool IsUnaryOperator(string op)
        {
            return GetOpInfoIndex(op) >= 0;
        }

        private static int GetOpInfoIndex(string op)
        {
            return Array.FindIndex(UnaryOps, delegate(OpInfo oi) { return oi.Symbol == op; });
        }

        public override short Eval(D4AItemSource env)
        {
            return Info.Func(Arg.Eval(env));
        }

        public override void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb)
        {
            bool bParens = Info.Priority < priority;
            if (bParens) sb.Append('(');
            if (Info.Symbol == "_")
                sb.Append('-');
            else
                sb.Append(Info.Symbol);
            // Passing the same priority lets a nested unary print without parentheses, as in --a.
            Arg.PrettyPrintInternal(env, Info.Priority, sb);

            if (bParens) sb.Append(')');
        }

    public override IEnumerable<string> GetReferencedItems()
    {
        foreach (string r in Arg.GetReferencedItems())
            yield return r;
    }

    }
}
