namespace Calbelia.Doco { namespace Wrapper {

public partial class DeviceManager
{
	public unsafe DeviceManager ()
	{
		m_native = NativeMethods.CreateDeviceManager(this.OnNotification);
	}
	/// <summary>
	/// Clears the field before destroying, so a second call does nothing and no notification
	/// reaches a disposed manager.
	/// </summary>
	private unsafe void DestroyNative ()
	{
		NativeDeviceManager* native = m_native;
		m_native = null;
		if (native != null)
		{
			NativeMethods.DestroyDeviceManager(native);
			NativeMethods.Delete(native);
		}
	}
	/// <summary>
	/// Notifications are numbered from 0 in the order the hooks are declared. Receiver events have no
	/// master address.
	/// </summary>
	private unsafe void OnNotification (int notification, RawAddress* address, RawAddress* masterAddress)
	{
		Calbelia.IO.Bluetooth.Address device = Calbelia.Doco.Wrapper.Marshal.ToManaged(address);
		Calbelia.IO.Bluetooth.Address master = masterAddress == null ? null : Calbelia.Doco.Wrapper.Marshal.ToManaged(masterAddress);
		switch (notification)
		{
			case 0: this.OnDongleArrival(device); break;
			case 1: this.OnDongleRemoval(device); break;
			case 2: this.OnDonglePairingFailed(device); break;
			case 3: this.OnDonglePairingCanceled(device); break;
			case 4: this.OnDongleFlashErased(device); break;
			case 5: this.OnDongleBusySeeking(device); break;
			case 6: this.OnSatellitePaired(device, master); break;
			case 7: this.OnSatelliteUnpaired(device, master); break;
			case 8: this.OnSatelliteAlreadyPaired(device, master); break;
			case 9: this.OnSatelliteConnectionFailed(device, master); break;
			case 10: this.OnSatelliteAlreadyConnected(device, master); break;
			case 11: this.OnSatelliteArrival(device, master); break;
			case 12: this.OnSatelliteRemoval(device); break;
		}
	}
}

}} // Calbelia.Doco.Wrapper
