/*
 * A bindable record of test details: date, test id, script name, version and module serial number.
 * Its setters raise PropertyChanged through ViewModelBase so bound views refresh. Two static
 * helpers turn a test state or a month number into display text, the month through StringManager.
 */
using System;


namespace FentaTra.Fed
{
    public class DeviceInformation : ViewModelBase
    {
        /// <summary>
        /// The id strings start empty rather than null; the date, version and serial number start
        /// at their type defaults.
        /// </summary>
        private string testId = "";
        private string scriptName = "";
        private DateTime dt;
        private int version;
        private string serNum;

        public DateTime TestDate
        {
            get
            {
                return dt;
            }
            // The notification is raised on every set, even when the value is unchanged.
            set
            {
                dt = value;                
                RaisePropertyChangedEvent("TestDate");
            }
        }

        public string TestId
        {
            get
            {
                return this.testId;
            }
            set
            {
                this.testId = value;                
                RaisePropertyChangedEvent("TestId");
            }
        }

        public string ScriptName
        {
            get
            {
                return this.scriptName;
            }
            // Unlike the other setters, this one raises no PropertyChanged, so a bound view shows
            // a new script name only when it reads the property again.
            set
            {
                this.scriptName = value;
            }
        }

        public int Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;                
                RaisePropertyChangedEvent("Version");
            }
        }

        public string ModuleSerialNumber
        {
            get
            {
                return serNum;
            }
            set
            {
                serNum = value;
                RaisePropertyChangedEvent("ModuleSerialNumber");
            }
        }

        #region Static
        public static string GetStatusString(AutoTestState p)
        {
            return Utility.AutoTestStateText(p);
        }

        /// <summary>
        /// Maps 1 through 12 to the month resource keys. Any other number, such as 0 or 13, returns
        /// the IDS_SD_INVALID string.
        /// </summary>
        public static string GetMonthOfYear(int month)
        {
            switch (month)
            {
                case 1:
                    return StringManager.GetString("IDS_SD_MONTH_1");
                case 2:
                    return StringManager.GetString("IDS_SD_MONTH_2");
                case 3:
                    return StringManager.GetString("IDS_SD_MONTH_3");
                case 4:
                    return StringManager.GetString("IDS_SD_MONTH_4");
                case 5:
                    return StringManager.GetString("IDS_SD_MONTH_5");
                case 6:
                    return StringManager.GetString("IDS_SD_MONTH_6");
                case 7:
                    return StringManager.GetString("IDS_SD_MONTH_7");
                case 8:
                    return StringManager.GetString("IDS_SD_MONTH_8");
                case 9:
                    return StringManager.GetString("IDS_SD_MONTH_9");
                case 10:
                    return StringManager.GetString("IDS_SD_MONTH_10");
                case 11:
                    return StringManager.GetString("IDS_SD_MONTH_11");
                case 12:
                    return StringManager.GetString("IDS_SD_MONTH_12");
                default:
                    return StringManager.GetString("IDS_SD_INVALID");
            }
        }
        #endregion Static
    }
}
