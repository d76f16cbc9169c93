// Stand-in for the native device library and the receiver behind it. Records live in unmanaged
// memory: a caller plays the hardware by allocating a record with New, filling it, and sending
// notifications with Notify.
namespace Calbelia { namespace Native {

public unsafe struct Exception
{
	public int code;
	public char* message;
}

public struct Win32Exception
{
	public Calbelia.Native.Exception exception;
	public uint errorCode;
}

}} // Calbelia.Native

public unsafe struct RawAddress
{
	public RawAddress (params byte[] bytes)
	{
		for (int i = 0; i < 6; i++)
			this.bytes[i] = bytes[i];
	}
	public fixed byte bytes[6];
}

/// <summary>
/// The addresses come first, 6 bytes each, as Marshal reads them; a master has at most 7 devices.
/// </summary>
public unsafe struct CBtAddresses
{
	public fixed byte addresses[7 * 6];
	public int count;
}

public unsafe struct NativeDongle
{
	public RawAddress address;
	public int productId;
	public char* name;
	public char* firmwareVersion;
}

public struct NativeSatellite
{
	public RawAddress address;
	public RawAddress masterAddress;
	public long handle;
}

public struct NativeDeviceManager
{
}

public static unsafe class NativeMethods
{
	public delegate void NotificationHandler (int notification, RawAddress* address, RawAddress* masterAddress);
	/// <summary>
	/// A zeroed record, freed by Delete.
	/// </summary>
	public static T* New<T> () where T : unmanaged
	{
		return (T*)System.Runtime.InteropServices.NativeMemory.AllocZeroed((nuint)sizeof(T));
	}
	public static void Delete (void* record)
	{
		System.Runtime.InteropServices.NativeMemory.Free(record);
	}
	public static void SetString (char** s, string value)
	{
		*s = (char*)System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value);
	}
	public static char* GetString (char** s)
	{
		return *s;
	}
	public static void DestroyDongle (NativeDongle* dongle)
	{
		System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)dongle->name);
		System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)dongle->firmwareVersion);
		dongle->name = null;
		dongle->firmwareVersion = null;
	}
	public static uint GetErrorCode (Calbelia.Native.Win32Exception* exception)
	{
		return exception->errorCode;
	}
	public static int GetCode (Calbelia.Native.Exception* exception)
	{
		return exception->code;
	}
	public static char* GetMessage (Calbelia.Native.Exception* exception)
	{
		return exception->message;
	}
	/// <summary>
	/// The handler is kept alive until DestroyDeviceManager.
	/// </summary>
	public static NativeDeviceManager* CreateDeviceManager (NotificationHandler handler)
	{
		NativeDeviceManager* manager = New<NativeDeviceManager>();
		lock (s_handlers)
			s_handlers.Add((System.IntPtr)manager, handler);
		return manager;
	}
	public static void DestroyDeviceManager (NativeDeviceManager* manager)
	{
		lock (s_handlers)
			s_handlers.Remove((System.IntPtr)manager);
	}
	/// <summary>
	/// Plays the receiver: sends the notification to every open manager.
	/// </summary>
	public static void Notify (int notification, RawAddress* address, RawAddress* masterAddress)
	{
		NotificationHandler[] handlers;
		lock (s_handlers)
			handlers = System.Linq.Enumerable.ToArray(s_handlers.Values);
		foreach (NotificationHandler handler in handlers)
			handler(notification, address, masterAddress);
	}
	private static System.Collections.Generic.Dictionary<System.IntPtr, NotificationHandler> s_handlers = new System.Collections.Generic.Dictionary<System.IntPtr, NotificationHandler>();
}
