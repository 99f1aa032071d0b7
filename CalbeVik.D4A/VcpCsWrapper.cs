/*
 * Implements the D4ASerial contract over a virtual COM port with System.IO.Ports.SerialPort. It
 * uses the same 38400 baud, 8N1, RTS/CTS settings as the USB wrapper, but with 500 ms timeouts.
 * OpenPort must run first because it creates the port object that the other methods use.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace CalbeVik
{
    public class VcpCsWrapper: D4ASerial
    {
        private SerialPort m_serialPort;
        private String PortName;

        public VcpCsWrapper(String Port)
        {
            PortName = Port;
        }

        public void OpenPort()
        {
            // A new SerialPort is created on every open.
            m_serialPort = new SerialPort(PortName);
            m_serialPort.BaudRate = 38400;
            m_serialPort.Parity = Parity.None;
            m_serialPort.DataBits = 8;
            m_serialPort.StopBits = StopBits.One;
            m_serialPort.Handshake = Handshake.RequestToSend;
            m_serialPort.ReadTimeout = 500;
            m_serialPort.WriteTimeout = 500;
            m_serialPort.Open();
        }

        public void ClosePort()
        {
            m_serialPort.Close();
        }

        public uint WriteToPort(byte[] yOut)
        {
            /* Write to the port */
            m_serialPort.Write(yOut, 0, yOut.Length);
            return (uint)yOut.Length;
        }

        /*
         * This method reads until a <LF> is received from the serial port.
         */
        public byte[] ReadFromPort()
        {
            List<byte> yIn = new List<byte>();

            byte yByte = 0;
            while (yByte != 0x0A)
            {
                // ReadByte blocks until a byte arrives, or throws TimeoutException after 500 ms.
                // The LF that ends the loop is kept in the result.
                yByte = (byte)m_serialPort.ReadByte();
                yIn.Add(yByte);
            }

            return yIn.ToArray();
        }
    }
}
