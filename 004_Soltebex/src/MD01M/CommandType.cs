namespace Soltebex.MD01M
{
	/// <summary>
	/// Код команды в кадре обмена с монитором (см. Command.cs).
	/// </summary>
	internal enum CommandType : byte
	{
		RequestDeviceInfo = 0x01,
		ChangeConnectionSpeed = 0x02,
		InitializeRAM1Read = 0x10,
		ReadNextRAM1Block = 0x11,
		InitializeRAM1Write = 0x12,
		WriteRAM1Block = 0x13,
		FinalizeRAM1Write = 0x14,
		InitializeRAM2Read = 0x20,
		ReadNextRAM2Block = 0x21,
		InitializeRAM2Write = 0x22,
		WriteRAM2Block = 0x23,
		FinalizeRAM2Write = 0x24,
		EnableOrientDetect = 0x30,
		DisableOrientDetect = 0x31,
		EndExchange = 0x40,
		StopExchange = 0x41
	}
}
