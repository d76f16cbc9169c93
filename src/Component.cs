/*
 * Base for the wrapper types: it tracks disposal in an int flag and turns native Win32 error
 * records into managed device exceptions. Dispose() runs the virtual Dispose(true), which
 * subclasses override to release native memory before calling back here to set the flag.
 */
namespace Calbelia.Doco { namespace Wrapper {

public class Component : System.IDisposable
{
	protected Component ()
	{
		m_disposed = 0;
	}
	private void MarkDisposed ()
	{
		System.Threading.Interlocked.CompareExchange(ref m_disposed, 1, 0);
	}
	public bool Disposed
	{
		get
		{
			return m_disposed != 0;
		}
	}
	/// <summary>
	/// Always throws. The listed error codes become a DeviceNotAvailableException wrapping a
	/// DeviceException, and any other code becomes a plain DeviceException; the message text is
	/// copied into a managed string.
	/// </summary>
	protected static unsafe void Throw (Calbelia.Native.Win32Exception* win32Exception)
	{
		switch (NativeMethods.GetErrorCode(win32Exception))
		{
			case 1167u:
			case 55u:
			case 21u:
			case 170u:
			case 29u:
			{
				throw new Calbelia.IO.DeviceNotAvailableException("Device disconnected", new Calbelia.IO.DeviceException(NativeMethods.GetCode((Calbelia.Native.Exception*)win32Exception), new string(NativeMethods.GetMessage((Calbelia.Native.Exception*)win32Exception))));
			}
			default:
			{
				throw new Calbelia.IO.DeviceException(NativeMethods.GetCode((Calbelia.Native.Exception*)win32Exception), new string(NativeMethods.GetMessage((Calbelia.Native.Exception*)win32Exception)));
			}
		}
	}
	protected virtual void Dispose (bool disposing)
	{
		if (disposing)
			System.Threading.Interlocked.CompareExchange(ref m_disposed, 1, 0);
	}
	public void Dispose ()
	{
		this.Dispose(true);
		System.GC.SuppressFinalize(this);
	}
	[System.NonSerialized]
	private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	private int m_disposed;
}

}} // Calbelia.Doco.Wrapper
