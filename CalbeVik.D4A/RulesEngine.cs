/*
 * Checks configuration items against rules. inputCheck inspects the priority and tank selections
 * of six numbered inputs and reports a clash. CheckRules evaluates each item's Rule in that item's
 * own environment through EvaluateRule, and lazily yields a message for each rule that evaluates
 * false.
 */
using System;
using System.Collections.Generic;


namespace CalbeVik
{
    public class RulesEngine
    {
        /// <summary>
        /// Returns true when any priority and tank pairing is chosen by more than one input. "TANK
        /// A" and "TANK 1" count as the same tank, as do B and 2. Example: inputs 2 and 5 both
        /// showing PRIMARY and TANK 1 make primaryA 2, so the result is true. Display texts other
        /// than these exact strings are not counted.
        /// </summary>
        public static Boolean inputCheck(D4AItemEnvironment items)
        {
            Boolean inputCheck = false;
            List<D4AItem> inputCheckPriority = new List<D4AItem>();
            List<D4AItem> inputCheckChannelTank = new List<D4AItem>();
            int primaryA = 0;
            int primaryB = 0;
            int secondaryA = 0;
            int secondaryB = 0;

            for (int x = 1; x <= 6; x++)
            {
                D4AItem inputPri = items.GetItem("eVsAIN" + x + "PrioritySel");
                D4AItem inputChan = items.GetItem("eVsAIN" + x + "ChTankSel");
                inputCheckPriority.Add(inputPri);
                inputCheckChannelTank.Add(inputChan);
            }

            for (int y = 0; y < inputCheckPriority.Count; y++)
            {
                String iCPriority = inputCheckPriority[y].GetValueDisplayString();
                String iCChTank = inputCheckChannelTank[y].GetValueDisplayString();
                if (iCPriority == "PRIMARY" && iCChTank == "TANK A" || iCPriority == "PRIMARY" && iCChTank == "TANK 1")
                    primaryA = primaryA + 1;
                if (iCPriority == "PRIMARY" && iCChTank == "TANK B" || iCPriority == "PRIMARY" && iCChTank == "TANK 2")
                    primaryB = primaryB + 1;
                if (iCPriority == "SECONDARY" && iCChTank == "TANK A" || iCPriority == "SECONDARY" && iCChTank == "TANK 1")
                    secondaryA = secondaryA + 1;
                if (iCPriority == "SECONDARY" && iCChTank == "TANK B" || iCPriority == "SECONDARY" && iCChTank == "TANK 2")
                    secondaryB = secondaryB + 1;
            }
            if (primaryA > 1 || secondaryA > 1 || primaryB > 1 || secondaryB > 1)
            {
                inputCheck = true;
            }
            else
            {
                inputCheck = false;
            }

            return inputCheck;
        }
        /// <summary>
        /// Lazy iterator, so rules run only as the result is enumerated. Rules with missing items
        /// or functions count as passed, and any other exception escapes to the caller. Each
        /// message is the item description, a "---" line, then the pretty-printed rule.
        /// </summary>
        public static IEnumerable<String> CheckRules(IEnumerable<D4AItem> items)
        {
            foreach (D4AItem item in items)
            {
                String info = "";
                Boolean result;
                try
                {
                    result = EvaluateRule(item);
                }
                catch (NoSuchVariableException)
                {
                    result = true;
                }
                catch (NoSuchFunctionException)
                {
                    result = true;
                }
                if (!result)
                {
                    String problem = item.Description;
                    Rule rule = item.Rule;
                    info = rule.PrettyPrint(item.Environment);
                    yield return problem + "\n---\n" + info + "\n";
                }
            }
        }

        /// <summary>
        /// The 16-bit rule result is turned into a Boolean by Rule.Int16AsBool.
        /// </summary>
        public static Boolean EvaluateRule(D4AItem item)
        {
            return Rule.Int16AsBool(item.Rule.Eval(item.Environment));
        }
            
    }

    /// <summary>
    /// Exception that carries the item a rule error concerns.
    /// </summary>
    public class RuleException : Exception
    {
        public D4AItem Item;

        public RuleException(D4AItem item, String message)
            : base(message)
        {
            Item = item;
        }
    }
}
