// A calling program: listens to the stand-in receiver, then opens a Dongle and a Satellite on
// records it fills itself, as the receiver would.
unsafe
{
	// The receiver and device addresses differ only in their last byte, so the printed lines tell
	// them apart.
	RawAddress receiver = new RawAddress(0x02, 0x00, 0x00, 0x00, 0x00, 0x01);
	RawAddress device = new RawAddress(0x02, 0x00, 0x00, 0x00, 0x00, 0x02);
	// Constructing the listener registers its handler. Leaving the using block disposes it, so
	// only the two notifications below reach it.
	using (Listener listener = new Listener())
	{
		// Notification 0 is the receiver's arrival and carries no master. Notification 6 pairs the
		// device and passes the receiver as its master.
		NativeMethods.Notify(0, &receiver, null);
		NativeMethods.Notify(6, &device, &receiver);
	}
	// New returns zeroed memory, so any field left unset here, such as the satellite's handle,
	// starts at zero.
	NativeDongle* dongleRecord = NativeMethods.New<NativeDongle>();
	dongleRecord->address = receiver;
	dongleRecord->productId = 4660;
	NativeMethods.SetString(&dongleRecord->name, "USB Receiver");
	NativeMethods.SetString(&dongleRecord->firmwareVersion, "1.2.3");
	NativeSatellite* satelliteRecord = NativeMethods.New<NativeSatellite>();
	satelliteRecord->address = device;
	satelliteRecord->masterAddress = receiver;
	using (Calbelia.Doco.Wrapper.Dongle dongle = new Calbelia.Doco.Wrapper.Dongle(dongleRecord))
	using (Calbelia.Doco.Wrapper.Satellite satellite = new Calbelia.Doco.Wrapper.Satellite(satelliteRecord))
	{
		System.Console.WriteLine($"Dongle {dongle.Id}: vendor {dongle.VendorId}, product {dongle.ProductId}, {dongle.Name}, firmware {dongle.FirmwareVersion}");
		System.Console.WriteLine($"Satellite {satellite.Id}, master {satellite.MasterAddress}");
	}
}

class Listener : Calbelia.Doco.Wrapper.DeviceManager
{
	public override void OnDongleArrival (Calbelia.IO.Bluetooth.Address address)
	{
		System.Console.WriteLine("Receiver arrived: " + address);
	}
	public override void OnSatellitePaired (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
	{
		System.Console.WriteLine("Device " + address + " paired to " + masterAddress);
	}
}
