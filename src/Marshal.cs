/*
 * Converts native strings and raw six-byte Bluetooth addresses into managed strings and Address
 * objects, copying the bytes so the results do not point into native memory.
 */
namespace Calbelia.Doco { namespace Wrapper {

public unsafe class Marshal
{
	/// <summary>
	/// Reads an ANSI string up to its null terminator; the char* overload below reads UTF-16.
	/// </summary>
	public static string ToManaged (sbyte* s)
	{
		return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(new System.IntPtr(s));
	}
	public static string ToManaged (char* s)
	{
		return System.Runtime.InteropServices.Marshal.PtrToStringUni(new System.IntPtr(s));
	}
	public static Calbelia.IO.Bluetooth.Address[] ToManaged (CBtAddresses* addresses)
	{
		int count = addresses->count;
		// A zero count returns an empty array without reading any address bytes.
		if (count == 0)
		{
			return new Calbelia.IO.Bluetooth.Address[0];
		}
		Calbelia.IO.Bluetooth.Address[] managed = new Calbelia.IO.Bluetooth.Address[count];
		for (int i = 0; i < count; i++)
		{
			// Each address takes six bytes, so entry i = 2 starts at byte offset 12.
			byte* address = (byte*)addresses + i * 6;
			byte[] unmanagedBytes = new byte[6];
			System.Runtime.InteropServices.Marshal.Copy(new System.IntPtr(address), unmanagedBytes, 0, 6);
			managed[i] = new Calbelia.IO.Bluetooth.Address(unmanagedBytes);
		}
		return managed;
	}
	public static Calbelia.IO.Bluetooth.Address ToManaged (RawAddress* address)
	{
		byte[] unmanagedBytes = new byte[6];
		System.Runtime.InteropServices.Marshal.Copy(new System.IntPtr(address), unmanagedBytes, 0, 6);
		return new Calbelia.IO.Bluetooth.Address(unmanagedBytes);
	}
}

}} // Calbelia.Doco.Wrapper
