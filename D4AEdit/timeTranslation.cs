/*
 * Converts packed integers, held as decimal strings, into readable month/day, hour:minute and date
 * forms and back, by splitting their hexadecimal digits into fixed-width groups.
 * lastConsumdayConverter and setCurrentDate store a reference date in LCD. dateConverter and
 * lastSunday read that date through lcd, so one of the first two must run before them. Those two
 * methods take a small count from fixed character positions in an entry description, chosen by
 * GlobalVariables.NumberOfTanks, and subtract it as days or weeks. Their results use the current
 * culture's short date pattern.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CalbeVik
{
    class timeTranslation
    {
        /// <summary>
        /// Reference date shared by every caller. Until one of the setters runs it holds
        /// DateTime.MinValue, and moving that value backwards in dateConverter or lastSunday
        /// throws.
        /// </summary>
        static DateTime LCD;
        public static DateTime lcd { get { return LCD; } }

        //restore month and day to original input
        public static string monthDayConverter(string MonDay)
        {
            int value;
            string hexValue, mon, day;
            // Null and "0" are returned unchanged. Any other value below 0x100 leaves no month
            // digits, so Substring or int.Parse throws, and values above Int16.MaxValue overflow.
            if (MonDay != null && MonDay != "0")
            {
                // Example: "1029" is 0x405. The last two hex digits, 05, give the day and the
                // remaining 4 gives the month, so the result is "4/5".
                value = Convert.ToInt16(MonDay);
                hexValue = value.ToString("X");
                mon = hexValue.Substring(0, hexValue.Length - 2);
                day = hexValue.Substring(hexValue.Length - 2, 2);
                int i = int.Parse(mon, System.Globalization.NumberStyles.HexNumber);
                int j = int.Parse(day, System.Globalization.NumberStyles.HexNumber);
                MonDay = i.ToString() + "/" + j.ToString();
            }
            return MonDay;
        }

        /// <summary>
        /// Inverse of monthDayConverter: "4/5" becomes "4" + "05", which is parsed as 0x405 and
        /// returned as "1029". Strings without "/" come back as given, and a null argument throws
        /// at Contains.
        /// </summary>
        public static string monthDaybacktoHex(string MonDay)
        {
            int value;
            string hexValue, mon, day;
            if (MonDay.Contains("/"))
            {
                string[] temp = MonDay.Split('/');
                value = Convert.ToInt16(temp[0]);
                mon = value.ToString("X");
                value = Convert.ToInt16(temp[1]);
                day = value.ToString("X");
                // Padding keeps single-hex-digit days in the low two digits; without it "4/5"
                // would pack to 0x45.
                if(day.Length<2)
                {
                    day = "0" + day;
                }

                hexValue = mon + day;
                int i = int.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
                MonDay = i.ToString();
            }
                return MonDay;
        }

        //restore hour and minute to original input
        public static string hourMinConverter(string HourMin)
        {
            // Any parse failure is caught and reported as "0".
            try
            {
                int value;
                string hexValue, hour, min;
                if (HourMin != null && HourMin != "0")
                {
                    // Example: "2309" is 0x905, giving hour 9 and minute 5, which is padded to
                    // "9:05". At least three hex digits, so a value below 0x100 reads as hour 0.
                    value = Convert.ToInt16(HourMin);
                    hexValue = value.ToString("X3");
                    hour = hexValue.Substring(0, hexValue.Length - 2);
                    min = hexValue.Substring(hexValue.Length - 2, 2);
                    int i = int.Parse(hour, System.Globalization.NumberStyles.HexNumber);
                    int j = int.Parse(min, System.Globalization.NumberStyles.HexNumber);
                    string k = j.ToString();
                    if (k.Length == 1)
                    {
                        k = "0" + k;
                    }
                    HourMin = i.ToString() + ":" + k;
                }
                return HourMin;
            }   
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Inverse of hourMinConverter: "9:05" becomes "9" + "05", which is parsed as 0x905 and
        /// returned as "2309". Strings without ":" come back unchanged. Unlike the forward
        /// conversion, bad numbers here throw.
        /// </summary>
        public static string hourMinbacktoHex(string HourMin)
        {
            int value;
            string hexValue, hour, min;
            if (HourMin.Contains(":"))
            {
                string[] temp = HourMin.Split(':');
                value = Convert.ToInt16(temp[0]);
                hour = value.ToString("X");
                value = Convert.ToInt16(temp[1]);
                min = value.ToString("X");
                if (min.Length < 2)
                {
                    min = "0" + min;
                }

                hexValue = hour + min;
                int i = int.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
                HourMin = i.ToString();
            }
            return HourMin;
        }

        //restore year and the two following fields to a date
        public static DateTime lastConsumdayConverter(string lD)
        {
            // The hex digits are read as a year offset, then two digits of month, then two of
            // day. Fewer than five hex digits leave no year part, and Substring or int.Parse
            // throws.
            int value = Convert.ToInt32(lD);
            string hexValue = value.ToString("X");
            string year = hexValue.Substring(0, hexValue.Length - 4);
            string month = hexValue.Substring(hexValue.Length - 4, 2);
            string day = hexValue.Substring(hexValue.Length - 2, 2);

            // The year field counts from 2000, so a year part of 0x13 adds 19.
            int i = 2000 + int.Parse(year, System.Globalization.NumberStyles.HexNumber);
            int j = int.Parse(month, System.Globalization.NumberStyles.HexNumber);
            int k = int.Parse(day, System.Globalization.NumberStyles.HexNumber);
            // An out-of-range value throws here, before LCD is updated.
            DateTime newd = new DateTime(i,j,k);
            // Stored so that later dateConverter and lastSunday calls count back from this date.
            LCD = newd;
            return newd;
           
        }

        public static DateTime setCurrentDate()
        {
            // Unlike lastConsumdayConverter, this keeps the time of day; the consumers drop it
            // through .Date.
            DateTime newd = DateTime.Now;
            LCD = newd;
            return newd;
        }

        public static string dateConverter(string Desc)
        {
            int offset=0;
            // Testing pos > 0 rather than >= 0 sends a description that starts with "Consumption"
            // to the fixed-index branches, and it keeps Desc[pos - 1] in range.
            int pos = Desc.IndexOf("Consumption");
            if (pos > 0)
            {
                if (GlobalVariables.NumberOfTanks.Equals(2))
                { 
                    if ((Desc[pos - 1]) == '2') {
                        // The digit read sits four characters after the end of the 11-letter word,
                        // and both branches read the same position. Only one character is parsed,
                        // so a non-digit throws FormatException.
                        offset = Convert.ToInt16((Desc[pos + 15]).ToString());
                    } else{
                        offset = Convert.ToInt16((Desc[pos + 15]).ToString());
                    }
                } else {
                    // With any other tank count, the last character of Desc is taken as the offset
                    // digit.
                    offset = Convert.ToInt16((Desc[Desc.Length -1]).ToString());
                }
            } else if (GlobalVariables.NumberOfTanks.Equals(2))
            { 
                if ((Desc[12]) == '2') {
                    offset = Convert.ToInt16((Desc[16]).ToString());
                } else {
                    offset = Convert.ToInt16((Desc[16]).ToString());
                }
            } else if ((Desc[12]) == '2') {
                    // Here the offset is everything from index 22 to the end, so it may have
                    // several digits.
                    offset = Convert.ToInt16(Desc.Substring(22, Desc.Length - 22));
            } else {
                    offset = Convert.ToInt16((Desc[16]).ToString());
            }
            // Example: an offset of 3 gives the calendar day three days before lcd, with the time
            // dropped, as a short-date string.
            DateTime newd = lcd.AddDays(-offset).Date;

            return newd.ToString("d");
        }

        public static string lastSunday(string Desc)
        {
            // The switch steps back to the Sunday on or before lcd and drops the time. Each case
            // subtracts the weekday's number, from Monday 1 to Saturday 6.
            DateTime baseD = lcd;
            DateTime sundayd;
            switch (baseD.DayOfWeek.ToString())
            {
                case "Monday":
                    sundayd = baseD.AddDays(-1).Date;
                    break;
                case "Tuesday":
                    sundayd = baseD.AddDays(-2).Date;
                    break;
                case "Wednesday":
                    sundayd = baseD.AddDays(-3).Date;
                    break;
                case "Thursday":
                    sundayd = baseD.AddDays(-4).Date;
                    break;
                case "Friday":
                    sundayd = baseD.AddDays(-5).Date;
                    break;
                case "Saturday":
                    sundayd = baseD.AddDays(-6).Date;
                    break;
                case "Sunday":
                    sundayd = baseD.Date;
                    break;
                default:
                    sundayd = baseD.Date;
                    break;
            }
            // The offset is taken from the same character positions, with the same branches, as in
            // dateConverter.
            int offset = 0;
            int pos = Desc.IndexOf("Consumption");
            if (pos > 0)
            {
                if (GlobalVariables.NumberOfTanks.Equals(2))
                {
                    if ((Desc[pos - 1]) == '2') {
                        offset = Convert.ToInt16((Desc[pos + 15]).ToString());
                    } else{
                        offset = Convert.ToInt16((Desc[pos + 15]).ToString());
                    }
                } else {
                    offset = Convert.ToInt16((Desc[Desc.Length - 1]).ToString());
                }
            } else if (GlobalVariables.NumberOfTanks.Equals(2))
            {
                if ((Desc[12]) == '2') {
                    offset = Convert.ToInt16((Desc[16]).ToString());
                } else{
                    offset = Convert.ToInt16((Desc[16]).ToString());
                }
            } else if ((Desc[12]) == '2') {
                    offset = Convert.ToInt16(Desc.Substring(22, Desc.Length - 22));
            } else {
                    offset = Convert.ToInt16((Desc[16]).ToString());
            }
            // The offset counts weeks, with 1 meaning lcd's own week. Offset 1 keeps that Sunday,
            // offset 3 moves 14 days earlier, and offset 0 gives the following Sunday.
            sundayd = sundayd.AddDays(-((offset - 1) * 7));
            return sundayd.ToString("d");
        }
     }
}
