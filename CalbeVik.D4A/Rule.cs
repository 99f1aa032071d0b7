/*
 * Parses whitespace-separated postfix rule text into a tree of Rule nodes that evaluate to 16-bit
 * values against a D4AItemSource. Parse classifies each token with ClassifyToken, builds a node
 * that pops its operands off a stack, and pushes the node back; the node left on top becomes the
 * root. Truth values travel as shorts: BoolAsInt16 maps true to 1, and Int16AsBool treats any
 * nonzero value as true. PrettyPrint starts PrettyPrintInternal at priority 0 with one shared
 * StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CalbeVik
{
    public class NoSuchFunctionException : ApplicationException
    {
        public NoSuchFunctionException(string s) : base(s) { }
    }

    public class NoSuchVariableException : ApplicationException
    {
        public NoSuchVariableException(string s) : base(s) { }
    }

    public abstract class Rule
    {
        private enum TokenType { Item, Enum, BinaryOp, UnaryOp, Func, Integer }

        public abstract short Eval(D4AItemSource env);

        public static short BoolAsInt16(bool b)
        {
            if (b) return 1;
            return 0;
        }

        public static bool Int16AsBool(short i)
        {
            return (i != 0);
        }

        public string PrettyPrint(D4AItemSource env)
        {
            StringBuilder sb = new StringBuilder();
            PrettyPrintInternal(env, 0, sb);
            return sb.ToString();
        }

        public abstract void PrettyPrintInternal(D4AItemSource env, int priority, StringBuilder sb);

        public abstract IEnumerable<string> GetReferencedItems();

        public static Rule Parse(string rule) 
        {
            // Null or empty text yields a TrueExpression instead of reaching the stack logic.
            if (rule == null || rule == "")
                return new TrueExpression();

            // Any run of spaces, tabs or line breaks separates tokens, and empty entries are
            // dropped, so "A  B" gives two tokens.
            string[] tokens = rule.Split(
                new string[] { " ", "\t", "\r", "\n" },
                StringSplitOptions.RemoveEmptyEntries );

            Stack<Rule> st = new Stack<Rule>();
            foreach (string tok in tokens)
            {
                TokenType type = ClassifyToken(tok);
                Rule obj;
                switch (type)
                {
                    case TokenType.Integer:
                        obj = new IntegerExpression(Int16.Parse(tok));
                        break;
                    case TokenType.Enum:
                        obj = new EnumExpression(tok);
                        break;
                    case TokenType.Func:
                        obj = new FunctionExpression(tok, st.Pop());
                        break;
                    case TokenType.Item:
                        obj = new ItemExpression(tok);
                        break;
                    case TokenType.UnaryOp:
                        obj = new UnaryExpression(tok, st.Pop());
                        break;
                    case TokenType.BinaryOp:
                        // Operands come off the stack in reverse: for "A B op", rhs is B and lhs
                        // is A, which keeps the written order.
                        Rule rhs = st.Pop();
                        Rule lhs = st.Pop();
                        obj = new BinaryExpression(tok, lhs, rhs);
                        break;
                    default:
                        throw new System.ArgumentException(String.Format("Unrecognized token: {0}", tok));
                }

                st.Push(obj);
            }

            // Only the top node is returned, and any extra nodes below it are discarded.
            // Whitespace-only text leaves the stack empty, so this Pop throws
            // InvalidOperationException.
            return st.Pop();
        }

        /// <summary>
        /// The test order settles overlaps: a token matching an operator is never read as a
        /// function, enum or integer, and anything unmatched becomes an Item.
        /// </summary>
        private static TokenType ClassifyToken(string tok)
        {
            if (UnaryExpression.IsUnaryOperator(tok))
            {
                return TokenType.UnaryOp;
            }
            else if (BinaryExpression.IsBinaryOperator(tok))
            {
                return TokenType.BinaryOp;
            }
            else if (FunctionExpression.IsFunction(tok))
            {
                return TokenType.Func;
            }
            else if (EnumExpression.IsEnumerationValue(tok))
            {
                return TokenType.Enum;
            }
            else if (IntegerExpression.IsInteger(tok))
            {
                return TokenType.Integer;
            }

            return TokenType.Item;
        }

    }
}
