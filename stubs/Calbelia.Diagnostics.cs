// Stand-in for the maker's Calbelia.Diagnostics library: the wrapper only creates a Log.
namespace Calbelia { namespace Diagnostics { namespace Log {

public class Log
{
}

}}} // Calbelia.Diagnostics.Log
