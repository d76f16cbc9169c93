namespace Calbelia.Doco { namespace Wrapper {

public unsafe class Marshal
{
	public static string ToManaged (sbyte* s)
	{
		System.IntPtr p;
		p = new System.IntPtr(s);
		return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(p);
	}
	public static string ToManaged (char* s)
	{
		System.IntPtr p;
		p = new System.IntPtr(s);
		return System.Runtime.InteropServices.Marshal.PtrToStringUni(p);
	}
	/// <summary>
	/// An empty list yields an empty array, never null. Each address is 6 bytes copied into its own
	/// array, so entry 2 starts 12 bytes in.
	/// </summary>
	public static Calbelia.IO.Bluetooth.Address[] ToManaged (CBtAddresses* addresses)
	{
		Calbelia.IO.Bluetooth.Address[] managed;
		int count = addresses->count;
		if (count == 0)
		{
			return new Calbelia.IO.Bluetooth.Address[0];
		}
		managed = new Calbelia.IO.Bluetooth.Address[count];
		for (int i = 0; i < count; i++)
		{
			byte* address = (byte*)addresses + i * 6;
			byte[] unmanagedBytes = new byte[6];
			System.IntPtr p;
			p = new System.IntPtr(address);
			System.Runtime.InteropServices.Marshal.Copy(p, unmanagedBytes, 0, 6);
			{
				managed[i] = new Calbelia.IO.Bluetooth.Address(unmanagedBytes);
			}
		}
		return managed;
	}
	/// <summary>
	/// The 6 bytes are copied, so the result does not refer to native memory.
	/// </summary>
	public static Calbelia.IO.Bluetooth.Address ToManaged (RawAddress* address)
	{
		byte[] unmanagedBytes = new byte[6];
		Calbelia.IO.Bluetooth.Address managed;
		System.IntPtr p;
		p = new System.IntPtr(address);
		System.Runtime.InteropServices.Marshal.Copy(p, unmanagedBytes, 0, 6);
		managed = new Calbelia.IO.Bluetooth.Address(unmanagedBytes);
		return managed;
	}

}

}} // Calbelia.Doco.Wrapper
