/*
 * Turns the code held by an alarm message history item (eVsAlarm{n}MessageID) into its readable
 * message. The messages are the enumeration the item definition of the open file gives the alarm
 * message items, looked up by enum value. "0" marks an empty alarm slot and is returned unchanged,
 * as are text that is not a number and codes the definition gives no message for.
 */
using System;

namespace CalbeVik
{
    class alarmCodes
    {
        public static string alarmCodeAnalyzer(string alarmCode)
        {
            int code;
            if (alarmCode == "0" || !Int32.TryParse(alarmCode, out code) || D4ACatalogs.CurrentSource == null)
            {
                return alarmCode;
            }
            try
            {
                D4AItemDef def = D4ACatalogs.CurrentSource.ItemDef;
                foreach (string group in def.GetItem("eVsAlarm1MessageID").EnumGroupName)
                {
                    foreach (D4AEnum e in def.GetEnumGroup(group).Enums)
                    {
                        if (e.Value == code)
                        {
                            return e.DisplayName;
                        }
                    }
                }
            }
            catch
            {
                // A definition without the item or its enumeration leaves the code as it is.
            }
            return alarmCode;
        }
    }
}
