/*
 * Wraps a native satellite record, copying its own address and its master's address at
 * construction. A GCHandle to this object is stored in the record's handle field so code holding
 * the record can reach the managed wrapper, and disposal frees that handle and the record.
 */
namespace Calbelia.Doco { namespace Wrapper {

public class Satellite : Calbelia.Doco.Wrapper.Device
{
	public unsafe Satellite (NativeSatellite* native)
		: base(Calbelia.Doco.Wrapper.Marshal.ToManaged(&native->address))
	{
		m_masterAddress = Calbelia.Doco.Wrapper.Marshal.ToManaged(&native->masterAddress);
		m_native = native;
		native->handle = (long)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(this));
	}
	private unsafe void DestroyNative ()
	{
		NativeSatellite* native = m_native;
		m_native = null;
		if (native != null)
		{
			((System.Runtime.InteropServices.GCHandle)new System.IntPtr(native->handle)).Free();
			// Zeroed after Free so the record no longer refers to the released handle.
			native->handle = 0;
			NativeMethods.Delete(native);
		}
	}
	public Calbelia.IO.Bluetooth.Address MasterAddress
	{
		get
		{
			return m_masterAddress;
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
	private Calbelia.IO.Bluetooth.Address m_masterAddress;
	private unsafe NativeSatellite* m_native;
}

}} // Calbelia.Doco.Wrapper
