using System;
using System.Collections.Generic;

namespace CalbeVik
{
	public class ModbusAscii
	{
        #region Constants
        // I/O MUST be done with uninterupted blocks of finite lenghts of data bytes.

        // Each Address is a literal address - it does not include a Modbus offset byte
        private const int _nCoilAddAdj			= -1;			// Coil address = Adjressed Address(minus 1)
        private const int _nRegAddAdj			=  -40001;		// Regester Address = typical addr + (-40001)

        // Modbus function codes
        private const byte _FuncReadCoils		= 0x01;
        private const byte _FuncReadRegs		= 0x03;
        private const byte _FuncWriteCoil		= 0x05;
        private const byte _FuncWriteReg		= 0x06;
        private const byte _FuncWriteCoils		= 0x0F;
        private const byte _FuncWriteRegs		= 0x10;

        private const int _nMinAdd				= 0;
        private const int _nMaxAdd				= 65535;

        public class ModBusPoll
        {
            public int Address;
            public int Size;

            public ModBusPoll(int addr, int size)
            {
                Address = addr;
                Size = size;
            }
        }

        public class ModBusWritePoll : ModBusPoll
        {
            public ushort[] Values;

            public ModBusWritePoll(int addr, int size, ushort[] vals) : base(addr, size)
            {
                Values = vals;
            }
        }
        private const int MinCoil = 1;
        private const int MaxCoil = 9999;
        private const int MinReg = 40001;
        private const int MaxReg = 49999;
        #endregion
		#region Member Variables
		D4ASerial SerialConnection;

        private byte deviceAddress = 1;
		#endregion

		#region Constructor/Destructor
		public ModbusAscii(D4ASerial serconn)
		{
			// Set local variables from parameters
			this.SerialConnection = serconn;
			
			// Open the port
			SerialConnection.OpenPort();
		}
		
		/// <summary>
		/// Closes the port and releases the connection
		/// </summary>
		public void Close()
		{
			// Close port and release object
			SerialConnection.ClosePort();
			SerialConnection = null;
		}
		#endregion

		#region Properties
        public byte DeviceAddress
        {
            get { return this.deviceAddress; }
            set { this.deviceAddress = value; }
        }
        #endregion

        #region Utilities
		/// <summary>
		/// Formats a ModBus RTU request PDU into the more wordy ASCII format
		/// </summary>
		/// <param name="yModbusReqBuf"></param>
		/// <returns></returns>
		private byte[] FmtIntoAscii(byte[] yModbusReqBuf)
		{
            byte[] ret = null;

			try
			{
				byte[] tmp = new byte[yModbusReqBuf.Length + 1];
				tmp[0] = this.deviceAddress;
				Buffer.BlockCopy(yModbusReqBuf, 0, tmp, 1, yModbusReqBuf.Length);
	
				byte[] adusToSend = CalcAndAppendLRC(tmp); // wAdu = tmp + calcLRC
	
				// NOTE: Minimum ASCII message is ':addr LRC CR LF' 3 (1+2+3-1)
				// every thing else is pure data
				ret = new byte[(adusToSend.Length * 2) + 3];
	
				// Convert the message to it's ASCII equivalent

                int i = 0;
                foreach (byte singleByte in adusToSend)
                {
                    byte[] bB = Helper.ByteToAcsiiHex(singleByte);
                    ret[++i] = bB[0];
                    ret[++i] = bB[1];
                }

				// MUST have a ':' to denote the beginning
				ret[0] = 0x3A; // ':'
	
				// MUST have the termination character
                ret[++i] = 0x0D; // <CR>
                ret[++i] = 0x0A; // <LF>
			}
			catch
			{
                ret = null;
			}

            return ret;
		}

        private byte[] ConvertFromAscii(byte[] ModbusRespBuf)
        {
            byte[] ret = null;

            if (ModbusRespBuf[0] != 0x3A)
            {
                throw new FormatException("ModBus ASCII frame must start with a ':' character");
            }

            byte[] ascBytes = new byte[ModbusRespBuf.Length - 3];

            Buffer.BlockCopy(ModbusRespBuf, 1, ascBytes, 0, ascBytes.Length); // copy the buffer w/o the start and end being copied

            byte[] resByteArr = new byte[ascBytes.Length / 2];
            int i = -1;
            for (int x = 0; x < ascBytes.Length; x += 2)
            {
               System.Text.StringBuilder asciiByte = new System.Text.StringBuilder();

               asciiByte.Append((char)ascBytes[x]);
               asciiByte.Append((char)ascBytes[x + 1]);

               resByteArr[++i] = Helper.AsciiHexToByte(asciiByte.ToString());
            }

            if (Helper.CalcLRC(resByteArr) != 0)
            {
                throw new FormatException("ModBus ASCII LRC failure");
            }

            // on success.
            ret = new byte[resByteArr.Length - 2]; // the -2 drops the device address and the LRC of the response

            // Finally copy the response w/o the device address and LRC so we can properly process it
            Buffer.BlockCopy(resByteArr, 1, ret, 0, ret.Length);

            return ret;
        }

		/// <summary>
		/// This Function calculates the LRC code for a frame and appends thats 
		/// to the original request prior to convertion to Ascii format
		/// </summary>
		///		
		///Pseudo Code:
		///Buffer[0] = Modbus SlaveAdd; <-- supplied to the function
		///Buffer[1] = Function; <-- supplied to the function
		///Buffer[2] = DataCount;
		///For (i = 0; i < DataCount; i++)
		///	Buffer[3 + i] = Data[i];
		///LRC = CalculateLRC (Buffer, 3 + DataCount);
		///Buffer[3 + DataCount] = LRC;
		///
		/// <param name="yBufIn">ModbusRespAdu</param>
		/// <returns></returns>
		private static byte[] CalcAndAppendLRC(byte[] yBufIn)
		{
            byte[] ret = new byte[yBufIn.Length + 1];
            Buffer.BlockCopy(yBufIn, 0, ret, 0, yBufIn.Length);

            ret[yBufIn.Length] = Helper.CalcLRC(yBufIn);

			return ret;
		}

        private List<ModBusPoll> BuildReadPollList(List<int> addrs, int pollSize)
        {
            List<ModBusPoll> ret = new List<ModBusPoll>();

            addrs.Sort();

            int i = 0;
            while (i < addrs.Count)
            {
                int start = addrs[i];
                int size = 0;

                while (i < addrs.Count && (addrs[i] - start) < pollSize)
                {
                    size = addrs[i] - start + 1;
                    i++;
                }

                ret.Add(new ModBusPoll(start, size));
            }

            return ret;
        }

        private List<ModBusWritePoll> BuildWritePollList(Dictionary<int, ushort> writes, int pollSize)
        {
            List<ModBusWritePoll> ret = new List<ModBusWritePoll>();

            var addrs = new List<int>(writes.Keys);

            addrs.Sort();

            int i = 0;
            while (i < addrs.Count)
            {
                int start = addrs[i++];
                int size = 1;

                while (i < addrs.Count && size < pollSize && addrs[i - 1] + 1 == addrs[i])
                {
                    size++;
                    i++;
                }

                ushort[] vals = new ushort[size];
                for (int j = 0; j < size; j++)
                {
                    vals[j] = writes[start + j];
                }

                ret.Add(new ModBusWritePoll(start, size, vals));
            }

            return ret;
        }

        private IEnumerable<KeyValuePair<int, ushort>> TryReadPoll(ModBusPoll poll)
        {
            ushort[] vals = null;
            bool ok = false;
            Exception err = null;

            int maxTries = 3;
            while (maxTries-- > 0 && !ok)
            {
                try
                {
                    if (IsRegAddr(poll.Address))
                    {
                        vals = this.ReadRegisters(poll.Address, poll.Size);
                    }
                    else
                    {
                        vals = this.ReadCoils(poll.Address, poll.Size);
                    }

                    ok = true;
                }
                catch (Exception e)
                {
                    err = e;
                    System.Threading.Thread.Sleep(1000);
                }
            }

            if (!ok)
            {
                throw err;
            }

            for (int i = 0; i < vals.Length; i++)
            {
                yield return new KeyValuePair<int, ushort>(poll.Address + i, vals[i]);
            }
        }

        private bool IsCoilAddr(int addr)
        {
            return (addr >= MinCoil && addr <= MaxCoil);
        }

        private bool IsRegAddr(int addr)
        {
            return (addr >= MinReg && addr <= MaxReg);
        }

        private void PartitionMBAddrs(List<int> addrs, out List<int> regs, out List<int> coils)
        {
            regs = new List<int>();
            coils = new List<int>();
            foreach(int addr in addrs)
            {
                if (IsCoilAddr(addr))
                {
                    coils.Add(addr);
                }
                else if (IsRegAddr(addr))
                {
                    regs.Add(addr);
                }
                else if (addr != 0 && addr != -1)
                {
                    throw new ArgumentException("Must provide a valid register or coil addresses", "addrs");
                }
            }
        }
        #endregion
        #region Modbus Functions

        #region generic functions
        public IEnumerable<KeyValuePair<int, ushort>> PollReadAny(List<int> addrs)
        {
            Dictionary<int, bool> addrLookup = new Dictionary<int,bool>();

            foreach (int i in addrs)
            {
                addrLookup[i] = true;
            }

            List<int> regs, coils;

            PartitionMBAddrs(addrs, out regs, out coils);

            List<ModBusPoll> polls = BuildReadPollList(regs, 1);

            polls.AddRange(BuildReadPollList(coils, 1));

            foreach (ModBusPoll poll in polls)
            {
                foreach (var v in TryReadPoll(poll))
                {
                    if (addrLookup.ContainsKey(v.Key))
                    {
                        yield return v;
                    }

                    System.Threading.Thread.Sleep(500);
                }
            }
        }

        public UInt16 PollReadSingle(int addr)
        {
			foreach (var v in PollReadAny(new List<int> { addr }))
			{
                if (v.Key == addr)
                {
	                return v.Value;
                }
            }

            throw new KeyNotFoundException();
        }

        public void TryWritePoll(ModBusWritePoll poll)
        {
            bool ok = false;
            Exception err = null;

            int maxTries = 3;
            while (maxTries-- > 0 && !ok)
            {
	            try
	            {
                    if (IsRegAddr(poll.Address))
                    {
                        this.SetRegister(poll.Address, poll.Values[0]);

                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        this.SetCoil(poll.Address, poll.Values);

                        System.Threading.Thread.Sleep(500);
                    }

                    ok = true;
                }
                catch (Exception e)
                {
                    err = e;
                    System.Threading.Thread.Sleep(1000);
                }
            }

            if (!ok)
            {
                throw err;
            }
        }

        public List<ModBusWritePoll> PollsForAny(Dictionary<int, ushort> writes)
        {
            Dictionary<int, ushort> regs = new Dictionary<int,ushort>();
            Dictionary<int, ushort> coils = new Dictionary<int,ushort>();

            List<int> regsList;
            List<int> coilsList;

            PartitionMBAddrs(new List<int>(writes.Keys), out regsList, out coilsList);

            foreach (var reg in regsList)
            {
                regs[reg] = writes[reg];
            }

            foreach (var coil in coilsList)
            {
                coils[coil] = writes[coil];
            }

            var polls = BuildWritePollList(regs, 1);

            polls.AddRange(BuildWritePollList(coils, 1));

            return polls;
        }

        public void PollWriteAny(Dictionary<int, ushort> writes)
        {
            var polls = this.PollsForAny(writes);

            foreach (ModBusWritePoll poll in polls)
            {
                this.TryWritePoll(poll);
                System.Threading.Thread.Sleep(500);
            }
        }
        
        public void PollWriteSingle(int addr, ushort val)
        {
            var dict = new Dictionary<int, ushort>();
            dict[addr] = val;
            this.PollWriteAny(dict);
        }
        #endregion

        #region Coils
        /// <summary>
		/// Reads the boolean status of a coil in the slave device
		/// </summary>
		/// <param name="nCoilAdd">Address of the coil to read</param>
		/// <returns>State of the coil, either 0x0000 or 0xFF00</returns>
		public UInt16 ReadCoil(int nCoilAdd)
		{
			return ReadCoils(nCoilAdd,1)[0];
		}

		/// <summary>
		/// Read the status of one or more coils in the slave device
		/// </summary>
		/// <param name="addr">Address of the first coil to read</param>
		/// <param name="count">Number of coils to read</param>
		/// <returns>Each boolean bit in the array is the status of a coil in the response</returns>
		public UInt16[] ReadCoils(int addr, int count)
		{
			byte[] Rsp = new byte[0];
			addr +=	_nCoilAddAdj; // this sets up for the API function that need a dataaddress where 0x000D is coil with dataaddress 0x000C (Address - 1 --> to get dataAddress) so 13 - 1 = 12(firstCoil:Addr) in dec
			
			if (count <= 0)
				throw new ArgumentOutOfRangeException("count", "Count must be a positive integer");
				
			if (addr < _nMinAdd || addr > (_nMaxAdd))
				throw new ArgumentOutOfRangeException("addr", "Address must be a within the legal range for ModBus addresses");
            
            byte[] FormattedReq;
            List<Byte> convertedReq = new List<Byte>();
            convertedReq.Add(_FuncReadCoils);
            convertedReq.AddRange(Helper.CvtUInt16ToByte2((UInt16)addr));
            convertedReq.AddRange(Helper.CvtUInt16ToByte2((UInt16)count));
			
			FormattedReq = FmtIntoAscii(convertedReq.ToArray()); // convert to ascii and add LRC
            
            SerialConnection.WriteToPort(FormattedReq);
            
			byte[] ModbusRsp = SerialConnection.ReadFromPort();
            
			byte[] inp = ConvertFromAscii(ModbusRsp); // on success converts from ascii to Binary and removes LRC. On fail throws. 
			
			if (inp[0] > 128)
				throw new ModBusException(inp[1]);
				
			Rsp = new byte[inp.Length - 2];
			Array.ConstrainedCopy(inp, 2, Rsp, 0, Rsp.Length);

			return Helper.ConvertCoils(Rsp, count);	
		}

		/// <summary>
		/// Sets the status of a single output coil
		/// </summary>
		/// <param name="addr">Address of the coil to set</param>
		/// <param name="coils">The state value in the first element, 0 is forced low, 1 is forced high</param>
		/// <returns>Returns the number of coils set by the device(generally 0 or 1)</returns>
		public int SetCoil(int addr, UInt16[] coils)
		{
			addr += _nCoilAddAdj; // this sets up for the API function that need a dataaddress where 0x000D is coil with dataaddress 0x000C (Address - 1 --> to get dataAddress) so 13 - 1 = 12(firstCoil:Addr) in dec

			if (addr < _nMinAdd || addr > (_nMaxAdd))
				throw new ArgumentOutOfRangeException("addr", "Address must be a within the legal range for ModBus addresses");
			
            List<Byte> FuncArray = new List<Byte>();
            FuncArray.Add(_FuncWriteCoil);
            FuncArray.AddRange(Helper.CvtUInt16ToByte2((UInt16)addr));
				
			if (coils[0] == 0x0001) // you must put Data2 Value of 0xFF00 if the Data2 bit of Data[0] is high other wise put 0x0000
			{
                FuncArray.AddRange(new byte[] { 0xFF, 0x00 });
			}
			else if (coils[0] == 0x0000)
			{
                FuncArray.AddRange(new byte[] { 0x00, 0x00 });
			}
			else
			{
                FuncArray.AddRange(new byte[] {0x00, 0x00});
			}

			byte[] FormattedReq = FmtIntoAscii(FuncArray.ToArray());
            
			SerialConnection.WriteToPort(FormattedReq);
            
			byte[] ModbusRsp = SerialConnection.ReadFromPort();
            
			byte[] inp = ConvertFromAscii(ModbusRsp);

			if (inp[0] > 128)
				throw new ModBusException(inp[1]);
				
			return 1;	
		}
		
		/// <summary>
		/// Sets the state of one or more coils in a connected device
		/// </summary>
		/// <param name="addr">The address of the first output to change</param>
		/// <param name="coils">Array containing the state of each coil to set</param>
		/// <returns>The number of coils affected</returns>
		public int SetCoils(int addr, UInt16[] coils)
		{
			int nRetCoilSet = 0;
            int count = coils.Length;
            byte[] newCoil = Helper.ConvertToCoils(coils);

            addr += _nCoilAddAdj; // this sets up for the API function that need a dataaddress where 0x000D is coil with dataaddress 0x000C (Address - 1 --> to get dataAddress) so 13 - 1 = 12(firstCoil:Addr) in dec

			if (count <= 0)
				throw new ArgumentOutOfRangeException("count", "Count must be a positive integer");
				
			if (addr < _nMinAdd || addr > (_nMaxAdd))
				throw new ArgumentOutOfRangeException("addr", "Address must be a within the legal range for ModBus addresses");

            List<Byte> FuncArray = new List<Byte>();

            FuncArray.Add(_FuncWriteCoils);
            FuncArray.AddRange(Helper.CvtUInt16ToByte2((UInt16)addr));
            FuncArray.AddRange(Helper.CvtUInt16ToByte2((UInt16)count));
            FuncArray.Add((byte)newCoil.Length);
            FuncArray.AddRange(newCoil);

			byte[] FormattedReq = FmtIntoAscii(FuncArray.ToArray());
            
			SerialConnection.WriteToPort(FormattedReq);
            
			byte[] ModbusRsp = SerialConnection.ReadFromPort();
            
			byte[] inp = ConvertFromAscii(ModbusRsp);

			if (inp[0] > 128)
				throw new ModBusException(inp[1]);
				
			nRetCoilSet = inp[4];
				
			if (nRetCoilSet != count)
			    throw new System.IO.IOException("Server set fewer than the requested number of coils");

            return nRetCoilSet;
		}
        #endregion
        
        #region Registers
        
        /// <summary>
		/// Reads the value of one 4x register. Because of the byte order in a 16bit integer
		/// it will be returned little endian 
		/// </summary>
		/// <param name="addr"></param>
		/// <returns></returns>
		public UInt16 ReadRegister(int addr)
		{
			return ReadRegisters(addr,1)[0];
		}
		
		/// <summary>
		/// Read the status of one or more 4x registers in the server device
		/// </summary>
		/// <param name="addr">Address of the first register</param>
		/// <param name="count"> Number of registers to read</param>
		/// <returns>Value of the requested registers, little endian</returns>
		public UInt16[] ReadRegisters(int addr, int count)
		{
			UInt16[] rsp = new UInt16[count];
			addr += _nRegAddAdj;
			
			if (count <= 0)
				throw new ArgumentOutOfRangeException("count", "Count must be a positive integer");
				
			if (addr < _nMinAdd || addr > (_nMaxAdd))
				throw new ArgumentOutOfRangeException("addr", "Address must be a within the legal range for ModBus addresses");
	
			List<Byte> u8AduAsc = new List<Byte>();
			u8AduAsc.Add(_FuncReadRegs);
			u8AduAsc.AddRange(Helper.CvtUInt16ToByte2((UInt16)addr));
			u8AduAsc.AddRange(Helper.CvtUInt16ToByte2((UInt16)count));
			byte[] req = FmtIntoAscii(u8AduAsc.ToArray());
			
			byte[] u8RespAduAscii;
			byte[] u8RespAduBin = null;
            
            SerialConnection.WriteToPort(req);
            
            u8RespAduAscii = SerialConnection.ReadFromPort();
            
            u8RespAduBin = ConvertFromAscii(u8RespAduAscii); // on success converts from ascii to Binary and removes LRC. On fail throws. 
            
			if (u8RespAduBin[0] > 128)
				throw new ModBusException(u8RespAduBin[1]);
			
			if (u8RespAduBin.Length < 4)
				throw new System.IO.IOException("Server responded with a truncated message");	

			byte[] conv = new byte[2];
            for (int i = 0; i < count; i++)
            {
                conv[0] = u8RespAduBin[2+(i*2)];
                conv[1] = u8RespAduBin[2+(i*2)+1];
                rsp[i] = Helper.CvtByte2ToUInt16(conv);
            }

            return rsp;
        }
		
		public int SetRegister(int addr, UInt16 reg)
		{
			int nRetRegSet = 0;
			addr += _nRegAddAdj;
			
			if (addr < _nMinAdd || addr > (_nMaxAdd))
				throw new ArgumentOutOfRangeException("addr", "Address must be a within the legal range for ModBus addresses");
            
            List<Byte> FuncArray = new List<Byte>();
            FuncArray.Add(_FuncWriteReg);
            FuncArray.AddRange(Helper.CvtUInt16ToByte2((UInt16)addr));
            FuncArray.AddRange(Helper.CvtUInt16ToByte2(reg));

			byte[] FormattedReq = FmtIntoAscii(FuncArray.ToArray());
            
			SerialConnection.WriteToPort(FormattedReq);
            
			byte[] ModbusRsp = SerialConnection.ReadFromPort();
            
			byte[] inp = ConvertFromAscii(ModbusRsp);
			if (inp[0] > 128)
				throw new ModBusException(inp[1]);
		
			if (	inp[3] == FuncArray[3]
				&& 	inp[4] == FuncArray[4])
				nRetRegSet++;
	
			return nRetRegSet;
		}
		
		public void SetRegisters (int addr, UInt16[] regs)
		{
            int count = regs.Length;
            addr += _nRegAddAdj;
			
			if (addr < _nMinAdd || addr > (_nMaxAdd))
				throw new ArgumentOutOfRangeException("addr", "Address must be a within the legal range for ModBus addresses");

            List<Byte> FuncArray = new List<Byte>();
            FuncArray.Add(_FuncWriteRegs);
            FuncArray.AddRange(Helper.CvtUInt16ToByte2((UInt16)addr));
            FuncArray.AddRange(Helper.CvtUInt16ToByte2((UInt16)count));
            FuncArray.Add((byte)(count*2));
			for (int i = 0; i < count; i++)
                FuncArray.AddRange(Helper.CvtUInt16ToByte2(regs[i]));

			byte[] FormattedReq = FmtIntoAscii(FuncArray.ToArray());
            
			SerialConnection.WriteToPort(FormattedReq);
            
			byte[] ModbusRsp = SerialConnection.ReadFromPort();

			byte[] inp = ConvertFromAscii(ModbusRsp);
			if (inp[0] > 128)
				throw new ModBusException(inp[1]);
		
			for (int i = 0; i < 5; i++)
			{
				if (inp[i] != FuncArray[i])
					throw new System.IO.IOException("Server returned unexpected response");
			}
		}
        #endregion
        #endregion
		
    }





}
