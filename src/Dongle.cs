/*
 * Wraps a native dongle record. The address is copied once at construction, while product ID, name
 * and firmware version are read from the native record on each access. Disposal destroys and frees
 * that record.
 */
namespace Calbelia.Doco { namespace Wrapper {

public class Dongle : Calbelia.Doco.Wrapper.Device
{
	public unsafe Dongle (NativeDongle* native)
		: base(Calbelia.Doco.Wrapper.Marshal.ToManaged(&native->address))
	{
		m_native = native;
	}
	private unsafe void DestroyNative ()
	{
		NativeDongle* native = m_native;
		// The field is cleared before freeing, so a second call sees null and does nothing.
		m_native = null;
		if (native != null)
		{
			NativeMethods.DestroyDongle(native);
			NativeMethods.Delete(native);
		}
	}
	public int VendorId
	{
		get
		{
			// Fixed value, not read from the native record.
			return 1133;
		}
	}
	public unsafe int ProductId
	{
		get
		{
			return m_native->productId;
		}
	}
	public unsafe string Name
	{
		get
		{
			return Calbelia.Doco.Wrapper.Marshal.ToManaged(NativeMethods.GetString(&m_native->name));
		}
	}
	public unsafe string FirmwareVersion
	{
		get
		{
			return Calbelia.Doco.Wrapper.Marshal.ToManaged(NativeMethods.GetString(&m_native->firmwareVersion));
		}
	}
	protected override void Dispose (bool disposing)
	{
		if (disposing)
		{
			try
			{
				this.DestroyNative();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
	[System.NonSerialized]
	private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	private unsafe NativeDongle* m_native;
}

}} // Calbelia.Doco.Wrapper
