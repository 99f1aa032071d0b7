/*
 * Rule node for a one-argument function call; it prints as name(argument) and passes on the
 * argument's item names, but cannot be evaluated.
 */
using System;
using System.Collections.Generic;

using System.Text;

namespace CalbeVik
{
    public class FunctionExpression : Rule
    {
        string Func;
        Rule Arg;

        public FunctionExpression(string func, Rule arg) {
            Func = func;
            Arg = arg;
        }

        public static bool IsFunction(string sFunc)
        {
            return sFunc.StartsWith("f");
        }

        public override short Eval(D4AItemSource env)
        {
            // Always throws; RulesEngine.CheckRules catches NoSuchFunctionException and counts
            // such a rule as passed.
            throw new NoSuchFunctionException(String.Format("The Rule function {0} is not implemented",Func));
        }

        public override void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb)
        {
            sb.Append(Func);
            sb.Append('(');
            // Priority 0 because the call's own parentheses already enclose the argument.
            Arg.PrettyPrintInternal(env, 0, sb);
            sb.Append(')');
        }

    public override IEnumerable<string> GetReferencedItems()
    {
        foreach (string r in Arg.GetReferencedItems())
            yield return r;
    }
    }
}
