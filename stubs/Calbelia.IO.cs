// Stand-in for the maker's Calbelia.IO library: a Bluetooth address and the device exceptions.
namespace Calbelia { namespace IO {

public class DeviceException : System.Exception
{
	/// <summary>
	/// The native code is kept in HResult.
	/// </summary>
	public DeviceException (int code, string message)
		: base(message)
	{
		this.HResult = code;
	}
}

public class DeviceNotAvailableException : System.Exception
{
	public DeviceNotAvailableException (string message, System.Exception inner)
		: base(message, inner)
	{
	}
}

namespace Bluetooth {

public class Address
{
	public Address (byte[] bytes)
	{
		m_bytes = (byte[])bytes.Clone();
	}
	/// <summary>
	/// The 6 bytes as hex, separated by colons.
	/// </summary>
	public override string ToString ()
	{
		return System.BitConverter.ToString(m_bytes).Replace('-', ':');
	}
	private byte[] m_bytes;
}

} // Bluetooth

}} // Calbelia.IO
