/*
 * Reads a block of dataSize bytes from the serial port after the base Execute step, then one
 * checksum byte, and exposes the block through Data.
 */
namespace Soltebex.MD01M
{
  using System;
  using System.IO.Ports;

  internal class ReadNextRAM1BlockCommand : Command
  {
    private byte[] data;

    internal ReadNextRAM1BlockCommand()
      : base(CommandType.ReadNextRAM1Block, 0)
    {
    }

    public override void Execute(SerialPort port)
    {
      base.Execute(port);
      data = new byte[dataSize];
      for (int i = 0; i < dataSize; i++)
        data[i] = (byte)port.ReadByte();
      // A checksum mismatch throws, and Data still holds the bytes just read.
      byte checksum = (byte)port.ReadByte();
      if (CalculateCheckSum(data) != checksum)
        throw new Exception("Ivalid check summ");
    }

    /// <summary>
    /// Null until Execute runs.
    /// </summary>
    public byte[] Data
    {
      get
      {
        return data;
      }
    }
  }
}
