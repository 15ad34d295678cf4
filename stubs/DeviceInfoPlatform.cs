// Stand-in for the ad SDK's platform information base class, the base of DeviceInfoEditor.
namespace UnityEngine.Advertisements
{
	public abstract class DeviceInfoPlatform
	{
		public abstract string name ();
	}
}
