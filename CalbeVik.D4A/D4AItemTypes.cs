/*
 * Holds configuration values as typed items of one or more slots, and converts each slot between
 * display text, raw typed values, and the 16-bit words that D4AItemDouble splits 32-bit values
 * into (high word first). The generic base keeps the Values array together with Min and Max
 * bounds, and each concrete subclass supplies the integer-to-T casts. Where an item has a list of
 * enum groups, slots can also be read and written by enum name. The decimal-point items keep
 * written text as a pending thunk and only scale it to an integer when the slot is next read. That
 * scaling uses a decimal position that is either a literal or slot 0 of another item looked up
 * through Environment, so the result depends on that item's value at read time.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Collections;

namespace CalbeVik
{
    /// <summary>
    /// T must be IComparable because Equals and CheckMinMax compare slots and bounds with CompareTo
    /// rather than with operators.
    /// </summary>
    public abstract class D4AItem<T> : D4AItem where T : IComparable
    {
        /// <summary>
        /// SetInt16Val goes through FromInt16 and SetWordArray goes through FromUInt16; each
        /// subclass decides whether these are truncating casts or range-checked Convert calls that
        /// throw.
        /// </summary>
        public abstract T FromInt16(short val);
        public abstract T FromUInt16(ushort val);
        public abstract T FromInt32(int val);
        public abstract T FromUInt32(uint val);

        /// <summary>
        /// Sized only by the ValueCount setter; every slot index used by the accessors must be
        /// below ValueCount.
        /// </summary>
        protected T[] Values;
        public T Min;
        public T Max;

        private int valueCount;
        public override int ValueCount
        {
            get { return valueCount; }
            // Setting the count always allocates a new array, so any values already held are lost;
            // GetMin and GetMax rely on this to shrink a copy to one slot before writing the bound
            // into it.
            set
            {
                valueCount = value;
                Values = new T[valueCount];
            }
        }

        /// <summary>
        /// Bounds are stored first and the array is allocated before the loop. The loop calls the
        /// virtual SetRawValue, so a subclass override runs here before the subclass constructor
        /// body; the decimal-point items depend on this to create their thunk array.
        /// </summary>
        public D4AItem(T init, int count, T min, T max)
        {
            Min = min; Max = max; ValueCount = count;
            for (int i = 0; i < count; i++)
            {
                SetRawValue(i, init);
            }
        }

        /// <summary>
        /// When the item has enum groups and the one selected by enumId is set, the slot is
        /// narrowed through GetInt16Val (range-checked, so values outside short throw) and shown as
        /// that enum's Name; otherwise the raw value's ToString is returned.
        /// </summary>
        public override string GetStringValue(int idx)
        {
            if (EnumGroupName.Count > 0)
            {
                if (EnumGroupName[enumId] == null)
                {
                    return GetRawValue(idx).ToString();
                }
                else
                {
                    return Environment.ItemDef.GetEnumGroup(EnumGroupName[enumId]).GetEnum(GetInt16Val(idx)).Name;
                }
            }
            else return GetRawValue(idx).ToString();
        }

        /// <summary>
        /// Same choice as GetStringValue but returns the enum's DisplayName; the fallback goes
        /// through the virtual GetStringValue, so decimal-point formatting still applies in
        /// subclasses.
        /// </summary>
        public override string GetValueDisplayString(int idx)
        {
            if (EnumGroupName.Count > 0)
            {
                if (EnumGroupName[enumId] == null)
                {
                    return GetStringValue(idx);
                }
                else
                {
                    return Environment.ItemDef.GetEnumGroup(EnumGroupName[enumId]).GetEnum(GetInt16Val(idx)).DisplayName;
                }
            }
            else return GetStringValue(idx);
        }

        public override string[] GetStringValues()
        {
            string[] arr = new string[ValueCount];
            for (int i = 0; i < ValueCount; i++)
                arr[i] = GetStringValue(i);
            return arr;
        }

        public override void SetStringValue(int idx, string val)
        {
            //Stupid hack, but we need to have the correct enum type chosen for when we try
            //to write an enum value.
            for (int ii = 0; ii < EnumGroupName.Count; ii++)
            {
                // Every group is scanned and the loop does not stop at a match, so when the same
                // name exists in several groups the last group wins; if no name matches, enumId
                // keeps its earlier value.
                for (int jj = 0; jj < Environment.ItemDef.GetEnumGroup(EnumGroupName[ii]).Enums.Count; jj++)
                {
                    if (val == Environment.ItemDef.GetEnumGroup(EnumGroupName[ii]).Enums[jj].Name)
                    {
                        enumId = ii;
                    }
                }
            }


            // The Count check comes first so that EnumGroupName is never indexed when the item has
            // no groups.
            if (EnumGroupName.Count == 0 || EnumGroupName[enumId] == null)
            {
                SetRawValue(idx, (T)Convert.ChangeType(val, typeof(T)));
            }
            else
            {
                // If the enum lookup throws, for example for numeric text such as "5" on an
                // enum-backed item, the text is parsed as a plain number instead.
                try
                {
                    SetInt16Val(idx, (short)Environment.ItemDef.GetEnum(EnumGroupName[enumId], val).Value);
                }
                catch
                {
                    SetRawValue(idx, (T)Convert.ChangeType(val, typeof(T)));
                }
            }

        }

        /// <summary>
        /// Writes exactly ValueCount slots, so vals must have at least that many entries; any extra
        /// entries are ignored.
        /// </summary>
        public override void SetStringValues(string[] vals)
        {
            for (int i = 0; i < ValueCount; i++)
                SetStringValue(i, vals[i]);
        }

        /// <summary>
        /// Builds a one-slot copy holding Min so the bound can be formatted the same way as the
        /// item itself, with its decimal point or enum name; CheckMinMax uses it for its message.
        /// </summary>
        public override D4AItem GetMin()
        {
            D4AItem<T> retval = (D4AItem<T>)this.Copy();
            retval.ValueCount = 1;
            retval.SetRawValue(0, Min);
            return retval;
        }

        public override D4AItem GetMax()
        {
            D4AItem<T> retval = (D4AItem<T>)this.Copy();
            retval.ValueCount = 1;
            retval.SetRawValue(0, Max);
            return retval;
        }

        /// <summary>
        /// True only for another D4AItem&lt;T&gt; with the same Name whose first ValueCount slots
        /// all compare equal. If the other item has fewer slots, the loop indexes past its end and
        /// throws. Reads go through GetRawValue, so pending text on both sides is forced first.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is D4AItem<T>)
            {
                D4AItem<T> itm = (D4AItem<T>)obj;
                if (this.Name != itm.Name) return false;
                bool retval = true;
                for (int i = 0; i < ValueCount; i++)
                    if (GetRawValue(i).CompareTo(itm.GetRawValue(i)) != 0) retval = false;
                return retval;
            }
            else
                return false;
        }

        /// <summary>
        /// Throws on every call, so putting an item into a Dictionary or HashSet fails at
        /// insertion.
        /// </summary>
        public override int GetHashCode() { throw new Exception("Can't use BmuItems as hash keys"); }

        /// <summary>
        /// Virtual so that the decimal-point subclasses can resolve pending text before any base
        /// method reads the slot.
        /// </summary>
        public virtual T GetRawValue(int idx) { return Values[idx]; }
        public virtual void SetRawValue(int idx, T v) { Values[idx] = v; }

        /// <summary>
        /// The check runs in T's own ordering. For example, with Min 0, Max 100 and a slot holding
        /// 150, it throws "150 not within Min 0 and Max 100", with all three values formatted by
        /// GetStringValue.
        /// </summary>
        public override void CheckMinMax(int idx)
        {
            T val = GetRawValue(idx);

            if (val.CompareTo(Min) < 0 || val.CompareTo(Max) > 0)
            {
                D4AItem min = this.GetMin();
                D4AItem max = this.GetMax();
                throw new Exception(string.Format("{0} not within Min {1} and Max {2}", GetStringValue(idx), min.GetStringValue(0), max.GetStringValue(0)));
            }
        }

        public override short[] GetInt16Vals()
        {
            short[] newarr = new short[ValueCount];
            for (int i = 0; i < ValueCount; i++)
                newarr[i] = GetInt16Val(i);
            return newarr;
        }
        /// <summary>
        /// Convert.ToInt16 is range-checked, so a uint slot holding 40000 throws OverflowException
        /// here, and so does every enum display path that calls this.
        /// </summary>
        public override short GetInt16Val(int i)
        {
            return Convert.ToInt16(GetRawValue(i));
        }
        public override int GetInt32Val(int i)
        {
            return Convert.ToInt32(GetRawValue(i));
        }

        public override uint GetUInt32Val(int i)
        {
            return Convert.ToUInt32(GetRawValue(i));
        }

        /// <summary>
        /// Goes through the subclass's FromInt16, so the byte items keep only the low 8 bits of
        /// val.
        /// </summary>
        public override void SetInt16Val(int idx, short val)
        {
            SetRawValue(idx, FromInt16(val));
        }

        /// <summary>
        /// Like SetStringValues, writes ValueCount slots and needs vals to be at least that long.
        /// </summary>
        public override void SetInt16Vals(short[] vals)
        {
            for (int i = 0; i < ValueCount; i++)
                SetInt16Val(i, vals[i]);
        }

        /// <summary>
        /// Number of 16-bit words the item occupies: one per value here and two per value in
        /// D4AItemDouble.
        /// </summary>
        public override int MBCount { get { return ValueCount; } }

        /// <summary>
        /// MemberwiseClone would leave both items sharing one Values array, so the array is cloned
        /// to let the copy change its slots independently.
        /// </summary>
        public override object Clone()
        {
            D4AItem<T> retval = (D4AItem<T>)this.MemberwiseClone();
            retval.Values = (T[])Values.Clone();
            return retval;
        }

        /// <summary>
        /// Null or empty text leaves the bound passed to the constructor in place; any other text
        /// that does not convert to T throws.
        /// </summary>
        public override void ParseMin(string s)
        {
            if (s != null && s != "")
                Min = (T)Convert.ChangeType(s, typeof(T));
        }

        public override void ParseMax(string s)
        {
            if (s != null && s != "")
                Max = (T)Convert.ChangeType(s, typeof(T));
        }

        /// <summary>
        /// One word per slot, produced by the virtual ToUInt16 so that signed types can supply
        /// their two's-complement bit pattern.
        /// </summary>
        public override ushort[] GetWordArray()
        {
            ushort[] retval = new ushort[ValueCount];
            for (int i = 0; i < ValueCount; i++)
                retval[i] = ToUInt16(GetRawValue(i));
            return retval;
        }

        /// <summary>
        /// Convert.ToUInt16 is range-checked and throws for negative values or values above 65535.
        /// Signed 8-bit and 16-bit items override this method.
        /// </summary>
        public virtual ushort ToUInt16(T val) { return Convert.ToUInt16(val); }

        public override void SetWordArray(ushort[] arr)
        {
            // Loops over arr.Length rather than ValueCount, so a longer array throws
            // IndexOutOfRange and a shorter one leaves the remaining slots unchanged.
            for (int i = 0; i < arr.Length; i++) this.SetRawValue(i, FromUInt16(arr[i]));
        }
    }

    // Used to represent data items that contain two words per value
    public abstract class D4AItemDouble<T> : D4AItem<T> where T : IComparable
    {
        public D4AItemDouble(T init, int count, T min, T max)
            : base(init, count, min, max)
        {
        }

        /// <summary>
        /// Each value takes two words, high word first. For example, 70000 becomes { 1, 4464 }, and
        /// -1 becomes { 0xFFFF, 0xFFFF }.
        /// </summary>
        public override ushort[] GetWordArray()
        {
            ushort[] retval = new ushort[ValueCount * 2];
            for (int i = 0, j = 0; i < ValueCount; i++, j += 2)
            {
                // Convert.ToInt64 widens both int and uint without overflow, and the unchecked
                // cast keeps the low 32 bits as the stored bit pattern.
                uint val = unchecked((uint)Convert.ToInt64(GetRawValue(i)));
                retval[j] = (ushort)(val >> 16);
                retval[j + 1] = (ushort)(val);
            }
            return retval;
        }

        public override void SetWordArray(ushort[] arr)
        {
            // Reads words in high-then-low pairs; a trailing odd word is ignored because of the
            // integer division. For example, {1, 4464} becomes 65536 + 4464 = 70000.
            for (int i = 0, j = 0; i < arr.Length / 2; i++, j += 2)
            {
                uint corrected = (((uint)arr[j]) << 16) + arr[j + 1];

                // For T = uint the combined value converts directly. For T = int it is first
                // reinterpreted unchecked, so {0xFFFF, 0xFFFF} gives 4294967295 and then -1
                // instead of overflowing Convert.ChangeType.
                if (corrected is T)
                    SetRawValue(i, (T)Convert.ChangeType(corrected, typeof(T)));
                else
                {
                    int corrected_int = unchecked((int)corrected);
                    SetRawValue(i, (T)Convert.ChangeType(corrected_int, typeof(T)));
                }
            }
        }

        /// <summary>
        /// Two words per slot, matching the layout used by GetWordArray and SetWordArray.
        /// </summary>
        public override int MBCount { get { return ValueCount * 2; } }
    }

    /// <summary>
    /// The casts keep only the low 8 bits in an unchecked context: FromInt16(258) gives 2 and
    /// FromInt16(-1) gives 255.
    /// </summary>
    public class D4AItemBit : D4AItem<byte>
    {
        public D4AItemBit(byte init, int count, byte min, byte max)
            : base(init, count, min, max)
        {
        }

        public override byte FromInt16(short val) { return (byte)val; }
        public override byte FromUInt16(ushort val) { return (byte)val; }
        public override byte FromInt32(int val) { return (byte)val; }
        public override byte FromUInt32(uint val) { return (byte)val; }
    }

    /// <summary>
    /// Behaves like D4AItemBit. The base ToUInt16 never throws here because a byte is always
    /// between 0 and 255.
    /// </summary>
    public class D4AItemUINT8 : D4AItem<byte>
    {
        public D4AItemUINT8(byte init, int count, byte min, byte max)
            : base(init, count, min, max)
        {
        }

        public override byte FromInt16(short val) { return (byte)val; }
        public override byte FromUInt16(ushort val) { return (byte)val; }
        public override byte FromInt32(int val) { return (byte)val; }
        public override byte FromUInt32(uint val) { return (byte)val; }
    }

    public class D4AItemSINT8 : D4AItem<sbyte>
    {
        public D4AItemSINT8(sbyte init, int count, sbyte min, sbyte max)
            : base(init, count, min, max)
        {
        }

        public override sbyte FromInt16(short val) { return (sbyte)val; }
        public override sbyte FromUInt16(ushort val) { return (sbyte)val; }
        /// <summary>
        /// Casting the sbyte straight to ushort sign-extends, so -1 becomes 65535, whereas
        /// Convert.ToUInt16 would throw. FromUInt16(65535) casts back to -1, so negative values
        /// round-trip through words.
        /// </summary>
        public override ushort ToUInt16(sbyte val) { return (ushort)val; }
        public override sbyte FromInt32(int val) { return (sbyte)val; }
        public override sbyte FromUInt32(uint val) { return (sbyte)val; }
    }

    public class D4AItemUINT16 : D4AItem<ushort>
    {
        public D4AItemUINT16(ushort init, int count, ushort min, ushort max)
            : base(init, count, min, max)
        {
        }

        /// <summary>
        /// Reinterprets the bits, so FromInt16(-1) gives 65535.
        /// </summary>
        public override ushort FromInt16(short val) { return (ushort)val; }
        public override ushort FromUInt16(ushort val) { return val; }
        public override ushort FromInt32(int val) { return (ushort)val; }
        public override ushort FromUInt32(uint val) { return (ushort)val; }
    }

    public class D4AItemSINT16 : D4AItem<short>
    {
        /// <summary>
        /// eLiteral takes the decimal position from DecPtLiteral. eItem reads it from slot 0 of the
        /// item named DecPtItem each time a value is parsed or formatted.
        /// </summary>
        public Common.eDecPtType DecPtType;
        public sbyte DecPtLiteral;
        public string DecPtItem;

        /// <summary>
        /// Pending parse of written text: sign, integer digits, fractional digits and the count of
        /// fractional digits. Forced defaults to true, which means the raw slot is already current.
        /// </summary>
        private class ValueThunk : ICloneable
        {
            public bool Negative;
            public int LeftOfDec;
            public int RightOfDec;
            public sbyte DecPos;
            public object Clone() { return this.MemberwiseClone(); }
            public bool Forced = true;
        }
        /// <summary>
        /// One entry per slot, created lazily by SetRawValue during the base constructor's init
        /// loop.
        /// </summary>
        private ValueThunk[] ValueThunks;

        /// <summary>
        /// base.Clone leaves ValueThunks pointing at the original's array through MemberwiseClone,
        /// so it is replaced with the copy returned by Helper.OneLevelDeepCopy.
        /// </summary>
        public override object Clone()
        {
            D4AItemSINT16 retval = (D4AItemSINT16)base.Clone();
            retval.ValueThunks = Helper.OneLevelDeepCopy<ValueThunk>(ValueThunks);
            return retval;
        }

        /// <summary>
        /// In item mode, ForceThunk and GetStringValue read the decimal-position item, so that item
        /// is reported as the only dependency of this item.
        /// </summary>
        public override IEnumerable<string> ParseDependencyList
        {
            get
            {
                if (DecPtType == Common.eDecPtType.eItem)
                    return new List<string>(new string[] { DecPtItem });
                else
                    return base.ParseDependencyList;
            }
        }

        /// <summary>
        /// The value is sign * (LeftOfDec * 10^dPos + RightOfDec * 10^(dPos - DecPos)). For
        /// example, "12.5" with position 2 gives 1200 + 5 * 10 = 1250, and "1.05" gives 100 + 5 =
        /// 105. Convert.ToInt16 rounds halves to even, so "1.25" with position 1 gives 12.5 and
        /// stores 12.
        /// </summary>
        private void ForceThunk(int idx)
        {
            if (!ValueThunks[idx].Forced)
            {
                sbyte dPos = GetDecPtPos();
                int sign = ValueThunks[idx].Negative ? -1 : 1;
                double val = (double)(sign * ValueThunks[idx].LeftOfDec) * Math.Pow(10, dPos);
                double decpt = (double)(sign * ValueThunks[idx].RightOfDec) * Math.Pow(10, dPos - ValueThunks[idx].DecPos);
                val = val + decpt;
                // Forced is set before converting, so a conversion that throws, for example a
                // result above 32767, propagates to the caller and is not retried by later reads.
                // A successful SetRawValue replaces the thunk with a fresh forced one.
                ValueThunks[idx].Forced = true;
                try
                {
                    SetRawValue(idx, Convert.ToInt16(val));
                }
                catch
                {
                    SetRawValue(idx, Convert.ToInt16(val));
                }                
            }
        }

        private void ForceAllThunks()
        {
            for (int i = 0; i < ValueCount; i++)
                ForceThunk(i);
        }

        /// <summary>
        /// Resolves all pending text at once and rethrows any failure as a D4AItemException whose
        /// message also carries this item's Description.
        /// </summary>
        public override void ForceParse()
        {
            try
            {
                ForceAllThunks();
            }
            catch (Exception e)
            {
                throw new D4AItemException(e.Message +" - "+ this.Description); 
            }
        }
        /// <summary>
        /// The cast to sbyte keeps only the low 8 bits of the other item's value.
        /// </summary>
        private sbyte GetDecPtPos()
        {
            if (DecPtType == Common.eDecPtType.eLiteral)
                return DecPtLiteral;
            else
                return (sbyte)Environment.GetItem(DecPtItem).GetInt16Val(0); 
        }

        /// <summary>
        /// When the global multiplier flag is on and this item's name is in MulDepItems, integer
        /// text is divided by 10 using integer division: "255" becomes "25" and "-37" becomes "-3".
        /// Any exception, such as from decimal text like "12.5" or a quotient outside short, is
        /// swallowed and the text is returned unchanged.
        /// </summary>
        internal static string multPreWriteHandling(D4AItem item, string newval)
        {
            string updated_value = newval;
            try
            {
                if (GlobalVariables.Multiplier.Equals(true))
                {
                    // Runs before MulDepItems is read, on every write where the multiplier flag is
                    // set.
                    D4AOp.multListsetup();
                    List<string> mult_dep_list = GlobalVariables.MulDepItems;
                    for (int i = 0; i < mult_dep_list.Count; i++)
                    {
                        if (item.Name == mult_dep_list[i])
                        {
                            int val = System.Convert.ToInt32(newval);
                            updated_value = System.Convert.ToInt16(val / 10).ToString();//division based on current multiplier.
                        }
                    }
                }
            }
            catch
            { 
            }
            return updated_value;
        }

        /// <summary>
        /// This is the reverse of multPreWriteHandling: the shown value is the stored value times
        /// 10, so 25 is shown as "250", and 3596 as "35960". If the text already holds a decimal
        /// point, the conversion throws and the text is shown unchanged.
        /// </summary>
        internal static string multPreDisplayHandling(D4AItem item, string prevalue)
        {
            string updated_value = prevalue;
            try
            {
                if (GlobalVariables.Multiplier.Equals(true))
                {
                    D4AOp.multListsetup();
                    List<string> mult_dep_list = GlobalVariables.MulDepItems;
                    for (int i = 0; i < mult_dep_list.Count; i++)
                    {

                        if (item.Name == mult_dep_list[i])
                        {
                            // Text outside the short range also throws here and is returned
                            // unchanged; val * 10 is computed as int, so it cannot overflow short.
                            short val = System.Convert.ToInt16(prevalue);
                            updated_value = (val * 10).ToString();
                        }
                    }
                }
            }
            catch
            { 
            }
            return updated_value;
        }


        /// <summary>
        /// Numeric text is not converted here. It is stored as an unforced thunk and scaled on the
        /// next read, so the decimal position in effect at read time decides the stored integer.
        /// For example, "-3.75" records Negative, LeftOfDec 3, RightOfDec 75 and DecPos 2.
        /// </summary>
        public override void SetStringValue(int idx, string val)
        {
            try
            {
                bool negative;
                //Before we convert, check and adjust for Multiple here!
                string temp = multPreWriteHandling(this, val);

                // Empty text throws IndexOutOfRange here, which sends it to the enum path in the
                // catch block.
                if (temp[0] == '-')
                {
                    negative = true;
                    temp = temp.Substring(1);
                }
                else
                    negative = false;
                // Parse the string
                string[] parts = temp.Split(new char[] { '.' }, 2);
                ValueThunk thunk = new ValueThunk();
                thunk.Forced = false;
                // A missing integer part counts as zero, so ".5" parses like "0.5".
                if (parts[0] == string.Empty)
                    thunk.LeftOfDec = 0;
                else
                    thunk.LeftOfDec = int.Parse(parts[0]);

                // Text with no fraction, or a trailing point such as "7.", contributes no
                // fractional digits.
                if (parts.Length == 1 || parts[1] == string.Empty)
                {
                    thunk.RightOfDec = 0;
                    thunk.DecPos = 0;
                }
                else
                {
                    thunk.RightOfDec = int.Parse(parts[1]);
                    // DecPos counts leading zeros, so in "1.05" the 5 is scaled as hundredths.
                    thunk.DecPos = (sbyte)parts[1].Length;
                }

                if (negative) 
                    thunk.Negative = true;

                // Only the thunk changes; the raw slot keeps its old number until ForceThunk runs.
                ValueThunks[idx] = thunk;
            }
            catch
            {
                //Stupid hack, but we need to have the correct enum type chosen for when we try
                //to write an enum value.
                for (int ii = 0; ii < EnumGroupName.Count; ii++)
                {

                    for (int jj = 0; jj < Environment.ItemDef.GetEnumGroup(EnumGroupName[ii]).Enums.Count; jj++)
                    {
                        if (val == Environment.ItemDef.GetEnumGroup(EnumGroupName[ii]).Enums[jj].Name)
                            enumId = ii;
                    }
                }

                // Text that is not numeric and does not name an enum in the selected group makes
                // the lookup throw. That exception is swallowed, so the slot keeps its previous
                // value.
                if (EnumGroupName.Count != 0)
                {
                    try
                    {
                        SetInt16Val(idx, (short)Environment.ItemDef.GetEnum(EnumGroupName[enumId], val).Value);
                    }
                    catch 
                    { 
                    }
                }
            }
        }

        /// <summary>
        /// Forcing first ensures that base methods such as Equals, CheckMinMax, GetWordArray and
        /// GetInt16Val see the parsed number and not a stale one.
        /// </summary>
        public override short GetRawValue(int idx)
        {
            ForceThunk(idx);
            return base.GetRawValue(idx);
        }

        public override void SetRawValue(int idx, short v)
        {
            // The array is allocated at the first call, which is the base constructor's init loop,
            // with the ValueCount in effect at that time.
            if (ValueThunks == null)
                ValueThunks = new ValueThunk[ValueCount];
            // A new thunk is already forced, so any pending text for this slot is discarded in
            // favour of v.
            ValueThunks[idx] = new ValueThunk();
            base.SetRawValue(idx, v);
        }

        /// <summary>
        /// Inserts the decimal point decpos digits from the right and left-pads with zeros so that
        /// at least one digit comes before it. For example, raw 5 at position 2 becomes "005" and
        /// then "0.05", and raw -1250 becomes "-12.50". The multiplier display step then leaves
        /// pointed text unchanged and multiplies plain integers.
        /// </summary>
        public override string GetStringValue(int idx)
        {
            ForceThunk(idx);

            string retval = base.GetStringValue(idx);
            sbyte decpos = GetDecPtPos();
            bool negative;

            if (retval[0] == '-')
            {
                negative = true;
                retval = retval.Substring(1);
            }
            else
                negative = false;

            if (decpos != 0)
            {
                if (retval.Length <= decpos)
                    retval = new string('0', decpos - retval.Length + 1) + retval;
                retval = retval.Substring(0, retval.Length - decpos) + '.' + retval.Substring(retval.Length - decpos);
            }

            if (negative) retval = '-' + retval;

            //Convert the GetStringValue value for presentation to its "multiplied value".
            return multPreDisplayHandling(this, retval);
        }

        /// <summary>
        /// Uses a fixed decimal position given by DecPt.
        /// </summary>
        public D4AItemSINT16(short init, int count, short min, short max, sbyte DecPt)
            : base(init, count, min, max)
        {
            DecPtType = Common.eDecPtType.eLiteral;
            DecPtLiteral = DecPt;
            DecPtItem = "";
        }

        /// <summary>
        /// Takes the decimal position from the item named by DecPt at conversion time.
        /// </summary>
        public D4AItemSINT16(short init, int count, short min, short max, string DecPt)
            : base(init, count, min, max)
        {
            DecPtType = Common.eDecPtType.eItem;
            DecPtItem = DecPt;
            DecPtLiteral = 0;
        }

        public override short FromInt16(short val) { return val; }
        /// <summary>
        /// Reinterprets the word, so 65535 becomes -1; together with the ToUInt16 override,
        /// negative values round-trip through SetWordArray and GetWordArray.
        /// </summary>
        public override short FromUInt16(ushort val) { return (short)val; }
        public override ushort ToUInt16(short val) { return (ushort)val; }
        public override short FromInt32(int val) { return (short)val; }
        /// <summary>
        /// Range-checked, so values above 32767 throw instead of wrapping.
        /// </summary>
        public override short FromUInt32(uint val) { return Convert.ToInt16(val); }

    }

    /// <summary>
    /// Uses the same pending-text and decimal-point scheme as the 16-bit signed item, stored as two
    /// words per value and without the multiplier handling.
    /// </summary>
    public class D4AItemUINT32 : D4AItemDouble<uint>
    {
        public Common.eDecPtType DecPtType;
        public sbyte DecPtLiteral;
        public string DecPtItem;

        private class ValueThunk : ICloneable
        {
            public bool Negative;
            /// <summary>
            /// A long, so the integer part can be parsed before the unsigned conversion decides
            /// whether it fits.
            /// </summary>
            public long LeftOfDec;
            public int RightOfDec;
            public sbyte DecPos;
            public object Clone() { return this.MemberwiseClone(); }
            public bool Forced = true;
        }
        private ValueThunk[] ValueThunks;

        public override object Clone()
        {
            D4AItemUINT32 retval = (D4AItemUINT32)base.Clone();
            retval.ValueThunks = Helper.OneLevelDeepCopy<ValueThunk>(ValueThunks);
            return retval;
        }

        public override IEnumerable<string> ParseDependencyList
        {
            get
            {
                if (DecPtType == Common.eDecPtType.eItem)
                    return new List<string>(new string[] { DecPtItem });
                else
                    return base.ParseDependencyList;
            }
        }

        /// <summary>
        /// Uses the same formula as the 16-bit version. Convert.ToUInt32 throws OverflowException
        /// for results below -0.5 or above the uint range, so "-1" fails here on read rather than
        /// at write time; ForceParse wraps that failure.
        /// </summary>
        private void ForceThunk(int idx)
        {
            if (!ValueThunks[idx].Forced)
            {
                sbyte dPos = GetDecPtPos();
                int sign = ValueThunks[idx].Negative ? -1 : 1;
                double val = (double)(sign * ValueThunks[idx].LeftOfDec) * Math.Pow(10, dPos);
                double decpt = (double)(sign * ValueThunks[idx].RightOfDec) * Math.Pow(10, dPos - ValueThunks[idx].DecPos);
                val = val + decpt;
                ValueThunks[idx].Forced = true;
                SetRawValue(idx, Convert.ToUInt32(val));
            }
        }

        private void ForceAllThunks()
        {
            for (int i = 0; i < ValueCount; i++)
                ForceThunk(i);
        }

        public override void ForceParse()
        {
            try
            {
                ForceAllThunks();
            }
            catch (Exception e)
            {
                throw new D4AItemException(e.Message + " - " + this.Description); 
            }
        }
        /// <summary>
        /// Reads the other item through the range-checked GetUInt32Val, so a negative value there
        /// throws; the result is then cast to sbyte.
        /// </summary>
        private sbyte GetDecPtPos()
        {
            if (DecPtType == Common.eDecPtType.eLiteral)
                return DecPtLiteral;
            else
                return (sbyte)Environment.GetItem(DecPtItem).GetUInt32Val(0);
        }

        /// <summary>
        /// Unlike the 16-bit version, there is no enum fallback here. Empty text throws from
        /// val[0], and text that is not numeric throws from long.Parse (the whole UINT32 range fits).
        /// </summary>
        public override void SetStringValue(int idx, string val)
        {
            bool negative;

            if (val[0] == '-')
            {
                negative = true;
                val = val.Substring(1);
            }
            else
                negative = false;

            // Parse the string
            string[] parts = val.Split(new char[] { '.' }, 2);
            ValueThunk thunk = new ValueThunk();
            thunk.Forced = false;
            // A missing integer part counts as zero, so ".5" parses like "0.5".
            if (parts[0] == string.Empty)
                thunk.LeftOfDec = 0;
            else
                thunk.LeftOfDec = long.Parse(parts[0]);



            if (parts.Length == 1 || parts[1] == string.Empty)
            {
                thunk.RightOfDec = 0;
                thunk.DecPos = 0;
            }
            else
            {
                // The fraction must fit in an int, which limits it to about nine digits before
                // int.Parse throws.
                thunk.RightOfDec = int.Parse(parts[1]);
                thunk.DecPos = (sbyte)parts[1].Length;
            }

            if (negative) thunk.Negative = true;

            // Only the thunk changes; the raw slot keeps its previous number until it is forced.
            ValueThunks[idx] = thunk;
        }

        /// <summary>
        /// Forces pending text so that base methods read the scaled number.
        /// </summary>
        public override uint GetRawValue(int idx)
        {
            ForceThunk(idx);
            return base.GetRawValue(idx);
        }

        public override void SetRawValue(int idx, uint v)
        {
            // Allocated lazily during the base constructor's init loop; a new, already forced
            // thunk drops any pending text for this slot.
            if (ValueThunks == null)
                ValueThunks = new ValueThunk[ValueCount];
            ValueThunks[idx] = new ValueThunk();
            base.SetRawValue(idx, v);
        }

        /// <summary>
        /// Formats like the 16-bit version, inserting the point decpos digits from the right with
        /// zero padding, but returns the text without multiplier adjustment.
        /// </summary>
        public override string GetStringValue(int idx)
        {
            ForceThunk(idx);


            string retval = base.GetStringValue(idx);
            sbyte decpos = GetDecPtPos();
            bool negative;

            if (retval[0] == '-')
            {
                negative = true;
                retval = retval.Substring(1);
            }
            else
                negative = false;

            if (decpos != 0)
            {
                if (retval.Length <= decpos)
                    retval = new string('0', decpos - retval.Length + 1) + retval;
                retval = retval.Substring(0, retval.Length - decpos) + '.' + retval.Substring(retval.Length - decpos);
            }

            if (negative) retval = '-' + retval;


            return retval;
        }

        public D4AItemUINT32(uint init, int count, uint min, uint max, sbyte DecPt)
            : base(init, count, min, max)
        {
            DecPtType = Common.eDecPtType.eLiteral;
            DecPtLiteral = DecPt;
            DecPtItem = "";
        }

        public D4AItemUINT32(uint init, int count, uint min, uint max, string DecPt)
            : base(init, count, min, max)
        {
            DecPtType = Common.eDecPtType.eItem;
            DecPtItem = DecPt;
            DecPtLiteral = 0;
        }

        /// <summary>
        /// Range-checked conversions: a negative short or int throws instead of wrapping, so
        /// SetInt16Val(-1) fails here. Word arrays bypass these through D4AItemDouble.SetWordArray.
        /// </summary>
        public override uint FromInt16(short val) { return Convert.ToUInt32(val); }
        public override uint FromUInt16(ushort val) { return Convert.ToUInt32(val); }
        public override uint FromInt32(int val) { return Convert.ToUInt32(val); }
        public override uint FromUInt32(uint val) { return val; }

    }

    /// <summary>
    /// Signed 32-bit version of the pending-text scheme, stored as two words per value.
    /// </summary>
    public class D4AItemSINT32 : D4AItemDouble<int>
    {
        public Common.eDecPtType DecPtType;
        public sbyte DecPtLiteral;
        public string DecPtItem;

        private class ValueThunk : ICloneable
        {
            public bool Negative;
            public int LeftOfDec;
            public int RightOfDec;
            public sbyte DecPos;
            public object Clone() { return this.MemberwiseClone(); }
            public bool Forced = true;
        }
        private ValueThunk[] ValueThunks;

        public override object Clone()
        {
            D4AItemSINT32 retval = (D4AItemSINT32)base.Clone();
            retval.ValueThunks = Helper.OneLevelDeepCopy<ValueThunk>(ValueThunks);
            return retval;
        }

        public override IEnumerable<string> ParseDependencyList
        {
            get
            {
                if (DecPtType == Common.eDecPtType.eItem)
                    return new List<string>(new string[] { DecPtItem });
                else
                    return base.ParseDependencyList;
            }
        }

        /// <summary>
        /// The sign is applied to both parts, so "-0.5" with position 1 gives -5. Convert.ToInt32
        /// rounds halves to even and throws outside the int range.
        /// </summary>
        private void ForceThunk(int idx)
        {
            if (!ValueThunks[idx].Forced)
            {
                sbyte dPos = GetDecPtPos();
                int sign = ValueThunks[idx].Negative ? -1 : 1;
                double val = (double)(sign * ValueThunks[idx].LeftOfDec) * Math.Pow(10, dPos);
                double decpt = (double)(sign * ValueThunks[idx].RightOfDec) * Math.Pow(10, dPos - ValueThunks[idx].DecPos);
                val = val + decpt;
                ValueThunks[idx].Forced = true;
                SetRawValue(idx, Convert.ToInt32(val));
            }
        }

        private void ForceAllThunks()
        {
            for (int i = 0; i < ValueCount; i++)
                ForceThunk(i);
        }

        public override void ForceParse()
        {
            try
            {
                ForceAllThunks();
            }
            catch (Exception e)
            {
                throw new D4AItemException(e.Message + " - " + this.Description); 
            }
        }
        /// <summary>
        /// The other item's slot 0 is read through the range-checked GetInt32Val and then truncated
        /// to sbyte.
        /// </summary>
        private sbyte GetDecPtPos()
        {
            if (DecPtType == Common.eDecPtType.eLiteral)
                return DecPtLiteral;
            else
                return (sbyte)Environment.GetItem(DecPtItem).GetInt32Val(0);
        }

        /// <summary>
        /// Parsing failures are not caught here: empty text, non-numeric text, or an integer part
        /// above int.MaxValue throws straight to the caller, and no enum lookup is tried.
        /// </summary>
        public override void SetStringValue(int idx, string val)
        {
            bool negative;

            if (val[0] == '-')
            {
                negative = true;
                val = val.Substring(1);
            }
            else
                negative = false;

            // Parse the string
            string[] parts = val.Split(new char[] { '.' }, 2);
            ValueThunk thunk = new ValueThunk();
            thunk.Forced = false;
            if (parts[0] == string.Empty)
                thunk.LeftOfDec = 0;
            else
                thunk.LeftOfDec = int.Parse(parts[0]);



            if (parts.Length == 1 || parts[1] == string.Empty)
            {
                thunk.RightOfDec = 0;
                thunk.DecPos = 0;
            }
            else
            {
                thunk.RightOfDec = int.Parse(parts[1]);
                thunk.DecPos = (sbyte)parts[1].Length;
            }

            if (negative) thunk.Negative = true;

            ValueThunks[idx] = thunk;
        }

        /// <summary>
        /// Forces pending text before the base read.
        /// </summary>
        public override int GetRawValue(int idx)
        {
            ForceThunk(idx);
            return base.GetRawValue(idx);
        }

        /// <summary>
        /// Allocates thunks lazily; the new thunk is forced, so any pending text for this slot is
        /// dropped.
        /// </summary>
        public override void SetRawValue(int idx, int v)
        {
            if (ValueThunks == null)
                ValueThunks = new ValueThunk[ValueCount];
            ValueThunks[idx] = new ValueThunk();
            base.SetRawValue(idx, v);
        }

        /// <summary>
        /// Same decimal-point insertion as the other two decimal items; for example, raw -7 at
        /// position 3 becomes "-0.007".
        /// </summary>
        public override string GetStringValue(int idx)
        {
            ForceThunk(idx);

            string retval = base.GetStringValue(idx);
            sbyte decpos = GetDecPtPos();
            bool negative;

            if (retval[0] == '-')
            {
                negative = true;
                retval = retval.Substring(1);
            }
            else
                negative = false;

            if (decpos != 0)
            {
                if (retval.Length <= decpos)
                    retval = new string('0', decpos - retval.Length + 1) + retval;
                retval = retval.Substring(0, retval.Length - decpos) + '.' + retval.Substring(retval.Length - decpos);
            }

            if (negative) retval = '-' + retval;
            return retval;
        }

        public D4AItemSINT32(int init, int count, int min, int max, sbyte DecPt) : base(init, count, min, max)
        {
            DecPtType = Common.eDecPtType.eLiteral;
            DecPtLiteral = DecPt;
            DecPtItem = "";
        }

        public D4AItemSINT32(int init, int count, int min, int max, string DecPt) : base(init, count, min, max)
        {
            DecPtType = Common.eDecPtType.eItem;
            DecPtItem = DecPt;
            DecPtLiteral = 0;
        }

        public override int FromInt16(short val) { return Convert.ToInt32(val); }
        public override int FromUInt16(ushort val) { return Convert.ToInt32(val); }
        public override int FromInt32(int val) { return val; }
        /// <summary>
        /// Range-checked, so a uint above int.MaxValue throws; word arrays use the unchecked
        /// reinterpretation in D4AItemDouble instead.
        /// </summary>
        public override int FromUInt32(uint val) { return Convert.ToInt32(val); }
    }



    /// <summary>
    /// Message always returns NewMessage. The base constructor used here is parameterless, so no
    /// inner exception is kept and the caught exception's stack is not attached.
    /// </summary>
    public class D4AItemException : Exception
    {
        public string NewMessage;
        public override string Message
        {
            get
            {
                return NewMessage;
            }
        }

        public D4AItemException(string NewMes)
        {
            NewMessage = NewMes;
        }
    }


}
