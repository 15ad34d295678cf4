/*
 * Reports "editor" as the platform name used for device info.
 */
namespace UnityEngine.Advertisements
{
    internal class DeviceInfoEditor : DeviceInfoPlatform
    {
        public override string name()
        {
          return "editor";
        }
    }
}
