/*
 * Receives dongle and satellite events through virtual hooks that do nothing here, so a subclass
 * overrides only the ones it needs; it also owns a native manager that is released on disposal.
 */
namespace Calbelia.Doco { namespace Wrapper {

public partial class DeviceManager : Calbelia.Doco.Wrapper.Component
{
	public virtual void OnDongleArrival (Calbelia.IO.Bluetooth.Address address)
	{}
	public virtual void OnDongleRemoval (Calbelia.IO.Bluetooth.Address address)
	{}
	public virtual void OnDonglePairingFailed (Calbelia.IO.Bluetooth.Address address)
	{}
	public virtual void OnDonglePairingCanceled (Calbelia.IO.Bluetooth.Address address)
	{}
	public virtual void OnDongleFlashErased (Calbelia.IO.Bluetooth.Address address)
	{}
	public virtual void OnDongleBusySeeking (Calbelia.IO.Bluetooth.Address address)
	{}
	/// <summary>
	/// Satellite hooks pass the satellite's address and its master's address; removal passes only
	/// the satellite's address.
	/// </summary>
	public virtual void OnSatellitePaired (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
	{}
	public virtual void OnSatelliteUnpaired (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
	{}
	public virtual void OnSatelliteAlreadyPaired (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
	{}
	public virtual void OnSatelliteConnectionFailed (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
	{}
	public virtual void OnSatelliteAlreadyConnected (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
	{}
	public virtual void OnSatelliteArrival (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
	{}
	public virtual void OnSatelliteRemoval (Calbelia.IO.Bluetooth.Address address)
	{}
	protected override void Dispose (bool disposing)
	{
		// Native teardown runs only when disposing is true, and the finally marks the object
		// disposed even if DestroyNative throws.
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
			// The finalizer path leaves native state untouched and only forwards to the base.
			base.Dispose(false);
		}
	}
	[System.NonSerialized]
	private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	private unsafe NativeDeviceManager* m_native;
}

}} // Calbelia.Doco.Wrapper
