/*
 * Builds the system settings object for a device by choosing a constructor from the device's name,
 * then sets TdrCableName from a StringManager entry.
 */
using System.Text;

namespace FentaTra.DataStructure
{
    public static class SystemSettingFactory
    {
        public static SidekickSystemSetting Create(SkPlusSystemInfo devInfo)
        {
            SidekickSystemSetting setting = null;
            // A null device info, or any name other than this one, uses the parameterless
            // constructor.
            if (devInfo != null && devInfo.Name == "SidekickPlus")
            {
                setting = new SidekickSystemSetting(8);
            }
            else
            {
                setting = new SidekickSystemSetting();
            }

            setting.TdrCableName = StringManager.GetString("IDS_SD_CUSTOM_CABLE");
            return setting;
        }
    }
}
