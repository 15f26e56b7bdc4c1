using System.Linq;
using System.Net.NetworkInformation;

namespace Lormezo.Utilities
{
	public static class Network
	{
		// True while a network interface other than the loopback is up.
		public static bool IsConnectedToInternet()
		{
			return NetworkInterface.GetIsNetworkAvailable() && NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
		}
	}
}
