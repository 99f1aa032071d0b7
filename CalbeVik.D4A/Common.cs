/*
 * Declares enums used across the program and, for each instance, an array of the four whitespace
 * characters: space, tab, carriage return and line feed.
 */
namespace CalbeVik
{
    public class Common
    {
        public enum eD4AHistorySel : int { eFixed = 0, eVariable=1 };
        public enum eItemContext : int { eNone = 0, eOffline = 1, eOnline = 2, eEditor = 3 };
        public enum eDecPtType : int { eLiteral = 0, eItem = 1 };
        public enum eSwitchSetting : int { eNotReq = 0, eSetToVariable = 1, eSetToFixed = 2 }


        public char[] whiteSpace;

        public Common()
        {
            whiteSpace = new char[] { ' ', '\t', '\r', '\n' };
        }
    }
}
