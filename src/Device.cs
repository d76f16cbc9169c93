/*
 * Base for dongles and satellites, holding the Bluetooth address fixed at construction.
 */
namespace Calbelia.Doco { namespace Wrapper {

public class Device : Calbelia.Doco.Wrapper.Component
{
	protected Device (Calbelia.IO.Bluetooth.Address address)
	{
		bool init = true;
		try
		{
			m_address = address;
			init = false;
		}
		finally
		{
			// init is still true only if storing the address threw, and the object is then marked
			// disposed.
			if (init)
			{
				base.Dispose(true);
			}
		}
	}
	public Calbelia.IO.Bluetooth.Address Id
	{
		get
		{
			return m_address;
		}
	}
	private Calbelia.IO.Bluetooth.Address m_address;
}

}} // Calbelia.Doco.Wrapper
