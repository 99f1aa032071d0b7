using System;
using System.Collections.Generic;


namespace CalbeVik
{
    public class Helper
    {
        
        //	/******************************************************************
        //	**
        //	** the following method converts a ushort value into two bytes,
        //	** high byte first
        //	**
        //	******************************************************************/
        public static byte[] CvtUInt16ToByte2(ushort uNum)
        {
            byte[] yRet = new byte[2];
            yRet[1] = (byte)(uNum & 0xff);
            yRet[0] = (byte)((uNum >> 8) & 0xff);
            return yRet;
        }

        //	/******************************************************************
        //	**
        //	** the following method converts two bytes, high byte first,
        //	** into the equivalent ushort value
        //	**
        //	******************************************************************/
        public static ushort CvtByte2ToUInt16(byte[] yNum)
        {
            return (ushort)((yNum[0] * 0x100) + yNum[1]);
        }
        //	/******************************************************************
        //	**
        //	** the following method calculates the LRC character for a modbus
        //	** message.
        //	**
        //	******************************************************************/
        public static byte CalcLRC(byte[] yBuf)
        {
            // Modbus ASCII LRC: the two's complement of the low byte of the sum. For bytes 0x01
            // and 0x03 the sum is 4, giving 0xFC.
            int iSize = yBuf.Length;

            int dTemp = 0;
            for (int i = 0; i < iSize; i++)
            {
                dTemp += yBuf[i];
            }

            int dNegTemp = ~dTemp;
            dNegTemp += 1;

            return (byte)dNegTemp;
        }

        //	/******************************************************************
        //	**
        //	** the following method converts a byte into the equivalent ASCII HEX
        //	** representation(2 chars) returned in an array of size 2
        //	**
        //	******************************************************************/
        public static byte[] ByteToAcsiiHex(byte yByte)
        {
            byte[] yRet = new byte[2];

            byte yLow = (byte)(yByte & 0x0F);
            byte yHigh = (byte)((yByte >> 4) & 0x0F);

            yRet[0] = ToHex(yHigh);
            yRet[1] = ToHex(yLow);

            return yRet;
        }

        /// <summary>
        /// Expects 0 to 15 and produces uppercase letters, since 10 + 0x37 gives 0x41, which is
        /// 'A'.
        /// </summary>
        private static byte ToHex(byte yByte)
        {
            if ((yByte >= 0) && (yByte <= 9))
            {
                return (byte)(yByte + 0x30); //'0' - '9'
            }
            else
            {
                return (byte)(yByte + 0x37); //'A' - 'F'
            }
        }

        //	/******************************************************************
        //	**
        //	** the following method converts an ASCII HEX representation
        //	** (AscHex) into the equivalent byte value.
        //	**
        //	******************************************************************/
        public static byte AsciiHexToByte(string AscHex)
        {
            return byte.Parse(AscHex, System.Globalization.NumberStyles.AllowHexSpecifier);
        }

        //	/******************************************************************
        //	**
        //	** the following method converts the an array of bytes returned
        //	** from a read coils command into an array of ushort
        //	** representing the read coils values.
        //	**
        //	******************************************************************/
        public static ushort[] ConvertCoils(byte[] yCoils, int nNumCoils)
        {
            ushort[] vals = null;
            // there are 8 coils in a byte
            //We are going to convert them to a ushort from
            // a byte field.
            if (nNumCoils <= (yCoils.Length * 8))
            {
                vals = new ushort[nNumCoils];
                int byteoff = 0;
                int bit = 0;
                for (int i = 0; i < nNumCoils; i++)
                {
                    if (bit == 8)
                    {
                        bit = 0;
                        byteoff++;
                    }
                    byte mask = 1;
                    mask <<= bit;
                    if ((yCoils[byteoff] & mask) != 0)
                    {
                        vals[i] = 1;
                    }
                    else
                    {
                        vals[i] = 0;
                    }
                    bit++;
                }
            }
            else
            {
                throw new ArgumentException(String.Format("Tried to read {0} coil(s) from a response containing {1}", nNumCoils, yCoils.Length * 8));
            }
            return vals;
        }


        //	/******************************************************************
        //	**
        //	** the following method converts an array of ushorts which
        //	** represent coil values (0 = clear, 1 = set) into a byte array
        //	** of coil bit fields.
        //	**
        //	******************************************************************/
        public static byte[] ConvertToCoils(UInt16[] vals)
        {
            int bytes = vals.Length / 8;
            if ((vals.Length % 8) != 0)
            {
                bytes++;
            }

            byte[] ret = new byte[bytes];

            for (int i = 0; i < vals.Length; i++)
            {
                int byteoff = i / 8;
                int bitindex = i % 8;

                byte bitmask = (byte)(1 << bitindex);

                if (vals[i] != 0)
                {
                    ret[byteoff] |= bitmask;
                }
                else
                {
                    ret[byteoff] &= (byte)~bitmask;
                }
            }

            return ret;
        }


        /// <summary>
        /// Only 2 maps to eFixed. Any other value, including 0, gives eVariable.
        /// </summary>
        public static Common.eD4AHistorySel SwitchSettingToHistorySel(int Setting)
        {
            if (Setting == (int)Common.eSwitchSetting.eSetToFixed)
            {
                return Common.eD4AHistorySel.eFixed;
            }

            return Common.eD4AHistorySel.eVariable;
        }

        /// <summary>
        /// Clones each element but not what the elements refer to. A null element throws.
        /// </summary>
        public static T[] OneLevelDeepCopy<T>(T[] origA)
            where T : ICloneable
        {
            T[] retA = new T[origA.Length];

            for (int i = 0; i < origA.Length; i++)
            {
                retA[i] = (T)origA[i].Clone();
            }

            return retA;
        }

        //This function takes values from "From" dictionary and updates "To" dictionary
        //Values  not in "From" are not removed from "To"
        public static void UpdateDictionary<TKey, TVal>(Dictionary<TKey, TVal> To, Dictionary<TKey, TVal> From)
        {
            foreach (KeyValuePair<TKey, TVal> pair in From)
            {
                To[pair.Key] = From[pair.Key];
            }
        }

        public static void UpdateDictionary<TKey, TVal>(Dictionary<TKey, TVal> To, IEnumerable< KeyValuePair<TKey, TVal>> From)
        {
            foreach (KeyValuePair<TKey, TVal> pair in From)
            {
                To[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Both input lists are sorted in place as a side effect. Duplicates in l1 are kept.
        /// </summary>
        public static List<T> ListIntersection<T>(List<T> l1, List<T> l2)
        {
            l1.Sort();
            l2.Sort();

            List<T> result = new List<T>();

            foreach (T item in l1)
            {
                if (l2.BinarySearch(item) >= 0)
                {
                    result.Add(item);
                }
            }
            return result;
        }
        /// <summary>
        /// Items of l1 not found in l2. Both lists are sorted in place, which reorders the caller's
        /// lists.
        /// </summary>
        public static List<T> ListDifference<T>(List<T> l1, List<T> l2)
        {
            l1.Sort();
            l2.Sort();

            List<T> result = new List<T>();

            foreach (T item in l1)
            {
                if (l2.BinarySearch(item) < 0)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        public static string FormatRptString( string  sRpt )
        {
             DateTime dtNow = DateTime.Now;
             return (string.Format("{0}, {1} : {2}", dtNow.ToLongDateString(), dtNow.ToLongTimeString(), sRpt));
        }



     
    }
}
