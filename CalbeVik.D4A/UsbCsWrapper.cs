/*
 * Implements the D4ASerial contract over USB through the native FTD2XX driver, called by platform
 * invoke. Static methods read the driver's device list, keep the entries whose ID equals D4A_ID
 * and return their serial numbers, which callers pass to the constructor. OpenPort must come
 * first: it opens the device by that serial, stores the handle in ftHandle and sets 38400 baud, 8
 * data bits, 1 stop bit, no parity, RTS/CTS flow and 1000 ms timeouts. WriteToPort, ReadFromPort
 * and ClosePort then use that handle, and reads return one LF-terminated line at a time.
 */
using System.Runtime.InteropServices;
using System.Text;
using System;
using System.Collections.Generic;

namespace CalbeVik
{
    public class UsbCsWrapper:D4ASerial
    {
        /// <summary>
        /// Status codes returned by the driver calls; FT_OK, meaning success, is the only one
        /// compared in this class.
        /// </summary>
        protected static UInt32 FT_OK = 0;
        protected static UInt32 FT_INVALID_HANDLE = 1;
        protected static UInt32 FT_DEVICE_NOT_FOUND = 2;
        protected static UInt32 FT_DEVICE_NOT_OPENED = 3;
        protected static UInt32 FT_IO_ERROR = 4;
        protected static UInt32 FT_INSUFFICIENT_RESOURCES = 5;
        protected static UInt32 FT_INVALID_PARAMETER = 6;
        protected static UInt32 FT_INVALID_BAUD_RATE = 7;
        protected static UInt32 FT_DEVICE_NOT_OPENED_FOR_ERASE = 8;
        protected static UInt32 FT_DEVICE_NOT_OPENED_FOR_WRITE = 9;
        protected static UInt32 FT_FAILED_TO_WRITE_DEVICE = 10;
        protected static UInt32 FT_EEPROM_READ_FAILED = 11;
        protected static UInt32 FT_EEPROM_WRITE_FAILED = 12;
        protected static UInt32 FT_EEPROM_ERASE_FAILED = 13;
        protected static UInt32 FT_EEPROM_NOT_PRESENT = 14;
        protected static UInt32 FT_EEPROM_NOT_PROGRAMMED = 15;
        protected static UInt32 FT_INVALID_ARGS = 16;
        protected static UInt32 FT_NOT_SUPPORTED = 17;
        protected static UInt32 FT_OTHER_ERROR = 18;

        /// <summary>
        /// Parity codes for FT_SetDataCharacteristics; OpenPort passes FT_PARITY_NONE.
        /// </summary>
        protected static byte FT_PARITY_NONE =0;
        protected static byte FT_PARITY_ODD =1;
        protected static byte FT_PARITY_EVEN =2;
        protected static byte FT_PARITY_MARK =3;
        protected static byte FT_PARITY_SPACE =4;

        /// <summary>
        /// Flow-control modes; OpenPort casts FT_FLOW_RTS_CTS to the ushort that FT_SetFlowControl
        /// takes.
        /// </summary>
        protected static UInt32 FT_FLOW_NONE =0x0000;
        protected static UInt32 FT_FLOW_RTS_CTS =0x0100;
        protected static UInt32 FT_FLOW_DTR_DSR =0x0200;
        protected static UInt32 FT_FLOW_XON_XOFF =0x0400;

        protected static UInt32 FT_PURGE_RX =1;
        protected static UInt32 FT_PURGE_TX =2;

        protected static UInt32 FT_LIST_NUMBER_ONLY =0x80000000;
        protected static UInt32 FT_LIST_BY_INDEX =0x40000000;
        protected static UInt32 FT_LIST_ALL =0x20000000;

        protected static UInt32 FT_OPEN_BY_SERIAL_NUMBER =1;
        protected static UInt32 FT_OPEN_BY_DESCRIPTION =2;

        /// <summary>
        /// Device ID that ListAttachedD4AsByUSBSN requires a listed device to report.
        /// </summary>
        protected static UInt32 D4A_ID = 0x4036001;

        [DllImport("FTD2XX.dll", EntryPoint = "FT_Open")]
        private static extern UInt32 FT_Open(Int16 uiPort, out UInt32 ftHandle);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_OpenEx")]
        private static extern UInt32 FT_OpenEx([MarshalAs(UnmanagedType.LPStr)] String pvArg1, UInt32 dwFlags, out UInt32 ftHandle);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_Close")]
        private static extern UInt32 FT_Close(UInt32 ftHandle);

        /// <summary>
        /// Single-byte overload, used by ReadFromPort. The array overload below fills a
        /// caller-allocated buffer whose size is given by dwBytesToRead.
        /// </summary>
        [DllImport("FTD2XX.dll", EntryPoint = "FT_Read")]
        private static extern UInt32 FT_Read(UInt32 ftHandle, out byte lpBuffer, UInt32 dwBytesToRead, out UInt32 lpdwBytesReturned);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_Read")]
        private static extern UInt32 FT_Read(UInt32 ftHandle, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] lpBuffer, UInt32 dwBytesToRead, ref UInt32 lpdwBytesReturned);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_Write")]
        private static extern UInt32 FT_Write(UInt32 ftHandle, byte[] lpBuffer, UInt32 dwBytesToRead, out UInt32 lpdwBytesWritten);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_SetBaudRate")]
        private static extern UInt32 FT_SetBaudRate(UInt32 ftHandle, UInt32 dwBaudRate);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_SetDataCharacteristics")]
        private static extern UInt32 FT_SetDataCharacteristics(UInt32 ftHandle, byte uWordLength, byte uStopBits, byte uParity);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_SetFlowControl")]
        private static extern UInt32 FT_SetFlowControl(UInt32 ftHandle, ushort usFlowControl, byte uXon, byte uXoff);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_Purge")]
        private static extern UInt32 FT_Purge(UInt32 ftHandle, UInt32 dwMask);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_SetTimeouts")]
        private static extern UInt32 FT_SetTimeouts(UInt32 ftHandle, UInt32 dwReadTimeout, UInt32 dwWriteTimeout);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_GetQueueStatus")]
        private static extern UInt32 FT_GetQueueStatus(UInt32 ftHandle, ref UInt32 lpdwAmountInRxQueue);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_GetStatus")]
        private static extern UInt32 FT_GetStatus(UInt32 ftHandle, ref UInt32 lpdwAmountInRxQueue, ref UInt32 lpdwAmountInTxQueue, ref UInt32 lpdwEventStatus);

        /// <summary>
        /// Declared unsafe because of the raw pointer argument, so the assembly must be compiled
        /// with unsafe code allowed.
        /// </summary>
        [DllImport("FTD2XX.dll", EntryPoint = "FT_SetEventNotification")]
        private unsafe static extern UInt32 FT_SetEventNotification(UInt32 ftHandle, UInt32 dwEventMask, void* pvArg);

        [DllImport("FTD2XX.dll", EntryPoint = "FT_ResetDevice")]
        private static extern UInt32 FT_ResetDevice(UInt32 ftHandle);

        /// <summary>
        /// Public so callers can query the device count. It also builds the list that
        /// FT_GetDeviceInfoDetail then reads by index.
        /// </summary>
        [DllImport("FTD2XX.dll", EntryPoint = "FT_CreateDeviceInfoList")]
        public static extern UInt32 FT_CreateDeviceInfoList(out UInt32 lpdwNumDevs);

        /// <summary>
        /// The two StringBuilders are marshalled as buffers that the driver writes the serial
        /// number and description into, so they must be preallocated.
        /// </summary>
        [DllImport("FTD2XX.dll", EntryPoint = "FT_GetDeviceInfoDetail")]
        private static extern UInt32 FT_GetDeviceInfoDetail(UInt32 dwIndex, out UInt32 lpdwFlags, out UInt32 lpdwType, out UInt32 lpdwID, out UInt32 lpdwLocId, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pcSerialNumber, [MarshalAs(UnmanagedType.LPStr)]StringBuilder pcDescription,  out UInt32 ftHandle);

        /// <summary>
        /// Details of one listed device; the capacities 16 and 64 are the buffer sizes handed to
        /// FT_GetDeviceInfoDetail.
        /// </summary>
        private class FtDeviceListInfoNode
        {
            public UInt32 Flags;
            public UInt32 Type;
            public UInt32 ID;
            public UInt32 LocId;
            public UInt32 ftHandle;
            public StringBuilder SerialNumber = new StringBuilder(16);
            public StringBuilder Description = new StringBuilder(64);

        };

        /// <summary>
        /// Set by OpenPort and used by every later port call.
        /// </summary>
        private UInt32 ftHandle;
        private String SerialNumber;

        public UsbCsWrapper(String serial)
        {
            SerialNumber = serial;
        }

        /// <summary>
        /// Returns an empty array if the list cannot be built. Devices whose detail query fails are
        /// skipped, so the result can be shorter than numDevs.
        /// </summary>
        private static FtDeviceListInfoNode[] GetDeviceInfoList()
        {
            UInt32 numDevs;

            List<FtDeviceListInfoNode> ret = new List<FtDeviceListInfoNode>();

            UInt32 result = FT_CreateDeviceInfoList(out numDevs);
            if (result == FT_OK)
            {
                for (UInt32 i = 0; i < numDevs; i++)
                {
                    FtDeviceListInfoNode temp = new FtDeviceListInfoNode();
                    result = FT_GetDeviceInfoDetail(i, out temp.Flags, out temp.Type, out temp.ID, out temp.LocId, temp.SerialNumber, temp.Description, out temp.ftHandle);
                    if (result == FT_OK)
                        ret.Add(temp);
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Re-enumerates the devices on every call.
        /// </summary>
        public static Boolean IsUsbDeviceAttached()
        {
            return (ListAttachedD4AsByUSBSN().Length>0);
        }

        public static String[] ListAttachedD4AsByUSBSN()
        {
            FtDeviceListInfoNode[] devs = GetDeviceInfoList();

            List<String> ret = new List<string>();

            foreach (FtDeviceListInfoNode node in devs)
                {
                    // Only devices reporting D4A_ID are kept, and their serial numbers are what
                    // the constructor expects.
                    if (node.ID == D4A_ID)
                        ret.Add(node.SerialNumber.ToString());
                }
            return ret.ToArray();
        }

        public void OpenPort()
        {
            UInt32 result;
            // Opening by serial number finds the same unit whatever order the driver lists devices
            // in.
            result = FT_OpenEx(SerialNumber, FT_OPEN_BY_SERIAL_NUMBER, out ftHandle);
            if (result == FT_OK)
            {
                // The status codes of these setup calls are not examined, so only a failed open
                // makes OpenPort throw. The 1000 ms read timeout is what lets ReadFromPort notice
                // a silent device.
                FT_SetTimeouts(ftHandle, 1000, 1000);
                FT_SetBaudRate(ftHandle, 38400);
                FT_SetDataCharacteristics(ftHandle, 8, 1, FT_PARITY_NONE);
                FT_SetFlowControl(ftHandle, (ushort)FT_FLOW_RTS_CTS, 0, 0);
                return;
            }
            else
                throw new System.IO.IOException("Could not open USB device with serial number " + SerialNumber);
        }

        public void ClosePort()
        {
            UInt32 result;
            result = FT_Close(ftHandle);
            // ftHandle keeps its value after closing; a failed close raises IOException.
            if (result != FT_OK)
                throw new System.IO.IOException("Could not close USB device with serial number " + SerialNumber);
        }

        public uint WriteToPort(byte[] yOut)
        {
            uint dwBytesWritten = 0;
            UInt32 result;
            /* Write to the port */
            result = FT_Write(ftHandle, yOut, (uint)yOut.Length, out dwBytesWritten);
            if (result != FT_OK)
                throw new System.IO.IOException("Could not write to D4A device");
            return dwBytesWritten;
        }

        /*
         * This method reads until a <LF> is received from the FTDI port.
         */
        public byte[] ReadFromPort()
        {
            List<byte> yIn = new List<byte>();
            uint dwBytesRead;
            // Starts at 0 so the loop runs at least once.
            byte yByte = 0;
            while (yByte != 0x0A)
            {
                // Reads one byte. If the 1000 ms timeout set in OpenPort passes with nothing
                // received, dwBytesRead is 0 and a TimeoutException is thrown.
                FT_Read(ftHandle, out yByte, 1, out dwBytesRead);
                if (dwBytesRead > 0)
                    yIn.Add(yByte);
                else
                    throw new System.TimeoutException("Timeout reading from D4A device");
            }
            // The terminating LF is kept, so receiving 'O', 'K', LF returns three bytes.
            return yIn.ToArray();
        }
    }
}
