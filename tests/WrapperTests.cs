namespace Calbelia.Doco { namespace Wrapper { namespace Tests {

public unsafe class WrapperTests
{
	[Xunit.Fact]
	public void DongleReadsItsRecordAndDisposesOnce ()
	{
		NativeDongle* native = NativeMethods.New<NativeDongle>();
		native->address = new RawAddress(0x02, 0x00, 0x00, 0x00, 0x00, 0x01);
		native->productId = 4660;
		NativeMethods.SetString(&native->name, "Receiver");
		NativeMethods.SetString(&native->firmwareVersion, "1.2.3");
		Calbelia.Doco.Wrapper.Dongle dongle = new Calbelia.Doco.Wrapper.Dongle(native);
		Xunit.Assert.Equal("02:00:00:00:00:01", dongle.Id.ToString());
		// The record has no vendor field, so 1133 is expected to come from the wrapper itself.
		Xunit.Assert.Equal(1133, dongle.VendorId);
		Xunit.Assert.Equal(4660, dongle.ProductId);
		Xunit.Assert.Equal("Receiver", dongle.Name);
		Xunit.Assert.Equal("1.2.3", dongle.FirmwareVersion);
		dongle.Dispose();
		// A second Dispose must not throw, and Disposed stays true afterwards.
		dongle.Dispose();
		Xunit.Assert.True(dongle.Disposed);
	}
	[Xunit.Fact]
	public void SatelliteReadsBothAddressesAndFreesItsHandleOnce ()
	{
		NativeSatellite* native = NativeMethods.New<NativeSatellite>();
		native->address = new RawAddress(1, 2, 3, 4, 5, 6);
		native->masterAddress = new RawAddress(0xA, 0xB, 0xC, 0xD, 0xE, 0xF);
		Calbelia.Doco.Wrapper.Satellite satellite = new Calbelia.Doco.Wrapper.Satellite(native);
		// The constructor is expected to write a GCHandle into the record's handle field, and that
		// handle's target is the wrapper itself.
		Xunit.Assert.Same(satellite, System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(native->handle)).Target);
		Xunit.Assert.Equal("01:02:03:04:05:06", satellite.Id.ToString());
		Xunit.Assert.Equal("0A:0B:0C:0D:0E:0F", satellite.MasterAddress.ToString());
		satellite.Dispose();
		satellite.Dispose();
		Xunit.Assert.True(satellite.Disposed);
	}
	/// <summary>
	/// Derives from Component only so that its static Throw helper can be called from Catch.
	/// </summary>
	private class Thrower : Calbelia.Doco.Wrapper.Component
	{
		public static System.Exception Catch (uint errorCode)
		{
			Calbelia.Native.Win32Exception* win32Exception = NativeMethods.New<Calbelia.Native.Win32Exception>();
			win32Exception->errorCode = errorCode;
			win32Exception->exception.code = -7;
			// The message pointer is valid only while the string is pinned, so Throw runs and the
			// record is freed inside this block. Record.Exception captures the throw, so Delete
			// still runs.
			fixed (char* message = "Gone")
			{
				win32Exception->exception.message = message;
				System.Exception thrown = Xunit.Record.Exception(() => Throw(win32Exception));
				NativeMethods.Delete(win32Exception);
				return thrown;
			}
		}
	}
	[Xunit.Fact]
	public void ThrowWrapsListedCodesAsNotAvailable ()
	{
		// Code 55 is expected to come back as a DeviceNotAvailableException with a fixed message,
		// while the native code and message stay in the inner exception. Code 5 yields the
		// DeviceException directly.
		System.Exception notAvailable = Xunit.Assert.IsType<Calbelia.IO.DeviceNotAvailableException>(Thrower.Catch(55u));
		Xunit.Assert.Equal("Device disconnected", notAvailable.Message);
		Calbelia.IO.DeviceException inner = Xunit.Assert.IsType<Calbelia.IO.DeviceException>(notAvailable.InnerException);
		Xunit.Assert.Equal(-7, inner.HResult);
		Xunit.Assert.Equal("Gone", inner.Message);
		Calbelia.IO.DeviceException other = Xunit.Assert.IsType<Calbelia.IO.DeviceException>(Thrower.Catch(5u));
		Xunit.Assert.Equal(-7, other.HResult);
		Xunit.Assert.Equal("Gone", other.Message);
	}
	[Xunit.Fact]
	public void MarshalConvertsStringsAndAddresses ()
	{
		// The explicit terminator marks where the narrow string ends.
		fixed (byte* ansi = "ansi\0"u8)
			Xunit.Assert.Equal("ansi", Calbelia.Doco.Wrapper.Marshal.ToManaged((sbyte*)ansi));
		fixed (char* utf16 = "utf-16 \u00e9")
			Xunit.Assert.Equal("utf-16 \u00e9", Calbelia.Doco.Wrapper.Marshal.ToManaged(utf16));
		// The address bytes are left unset, so with count 0 the conversion must read none of them.
		CBtAddresses list;
		list.count = 0;
		Xunit.Assert.Empty(Calbelia.Doco.Wrapper.Marshal.ToManaged(&list));
		// The two writes below cast the struct pointer and rely on the addresses being its first
		// bytes.
		list.count = 2;
		((RawAddress*)&list)[0] = new RawAddress(1, 1, 1, 1, 1, 1);
		((RawAddress*)&list)[1] = new RawAddress(2, 2, 2, 2, 2, 0xFF);
		Calbelia.IO.Bluetooth.Address[] addresses = Calbelia.Doco.Wrapper.Marshal.ToManaged(&list);
		Xunit.Assert.Equal(new[] { "01:01:01:01:01:01", "02:02:02:02:02:FF" }, System.Linq.Enumerable.Select(addresses, a => a.ToString()));
		RawAddress raw = new RawAddress(9, 8, 7, 6, 5, 4);
		Xunit.Assert.Equal("09:08:07:06:05:04", Calbelia.Doco.Wrapper.Marshal.ToManaged(&raw).ToString());
	}
	private class Recorder : Calbelia.Doco.Wrapper.DeviceManager
	{
		public System.Collections.Generic.List<string> Heard = new System.Collections.Generic.List<string>();
		public override void OnDongleArrival (Calbelia.IO.Bluetooth.Address address)
		{
			Heard.Add("arrival " + address);
		}
		public override void OnSatellitePaired (Calbelia.IO.Bluetooth.Address address, Calbelia.IO.Bluetooth.Address masterAddress)
		{
			Heard.Add("paired " + address + " to " + masterAddress);
		}
		public override void OnSatelliteRemoval (Calbelia.IO.Bluetooth.Address address)
		{
			Heard.Add("removal " + address);
		}
	}
	[Xunit.Fact]
	public void DeviceManagerHooksHearTheReceiverUntilDisposed ()
	{
		RawAddress receiver = new RawAddress(0xA, 0, 0, 0, 0, 1);
		RawAddress device = new RawAddress(0xB, 0, 0, 0, 0, 2);
		// Constructing the recorder registers its handler, so the three notifications below reach
		// its hooks.
		Recorder manager = new Recorder();
		NativeMethods.Notify(0, &receiver, null);
		NativeMethods.Notify(6, &device, &receiver);
		// Removal passes a null master, and OnNotification hands the removal hook only the device
		// address.
		NativeMethods.Notify(12, &device, null);
		manager.Dispose();
		// Sent after disposal, this arrival must not be recorded, as the expected list shows.
		NativeMethods.Notify(0, &receiver, null);
		Xunit.Assert.Equal(new[] { "arrival 0A:00:00:00:00:01", "paired 0B:00:00:00:00:02 to 0A:00:00:00:00:01", "removal 0B:00:00:00:00:02" }, manager.Heard);
		Xunit.Assert.True(manager.Disposed);
	}
}

}}} // Calbelia.Doco.Wrapper.Tests
