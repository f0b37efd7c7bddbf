
/*
 * Three small holders: SidekickInfo pairs a system-info object with per-category record counts,
 * DeviceFileInfo ties a group and display name to a file path, and TV220Utility corrects a
 * return-loss reading for cable attenuation over distance.
 */
namespace FentaTra
{
    public class SidekickInfo
    {
        private SkPlusSystemInfo sysInfo;
        private int atCnt;
        private int tdrCnt;
        private int impCnt;
        private int spcCnt;
        private int lclCnt;
        private int dslCnt;

        public SidekickInfo()
        {
            sysInfo = new SkPlusSystemInfo();
        }

        /// <summary>
        /// The counts can only be set together here, in the order autotest, TDR, impulse noise,
        /// spectral, load coil, DSL; their properties are read-only.
        /// </summary>
        public void SetValues( int a, int t, int i, int s, int l, int d )
        {
            atCnt = a;
            tdrCnt = t;
            impCnt = i;
            spcCnt = s;
            lclCnt = l;
            dslCnt = d;
        }

        public SkPlusSystemInfo SystemInfo
        {
            get { return sysInfo; }
            set { sysInfo = value; }
        }

        public int AutotestCount
        {
            get { return atCnt; }
        }

        public int TdrTraceCount
        {
            get { return tdrCnt; }
        }

        public int ImpulseNoiseCount
        {
            get { return impCnt; }
        }

        public int SpectralCount
        {
            get { return spcCnt; }
        }

        public int LoadCoilCount
        {
            get { return lclCnt; }
        }

        public int DslCount
        {
            get { return dslCnt; }
        }
    }

    public class DeviceFileInfo
    {
        private string groupName;
        private string name;
        private string filePath;

        public DeviceFileInfo( string g, string n, string p )
        {
            groupName = g;
            name = n;
            filePath = p;
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DeviceFilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
    }

    public static class TV220Utility
    {
        private const int DEFAULT_DIST = 100;

        public static float[] SqrtValue = new float[] { (float)0.31292135, (float)0.21908902, (float)0.15, (float)1 };

        /// <summary>
        /// Converts feet to metres first, then scales cableloss by distance over 100 and by
        /// SqrtValue[pw], and subtracts twice that from rl. pw must be 0 to 3 or the index throws.
        /// Example: rl 20, 200 m, cableloss 1 and pw 2 give cableattn 1 × 2 × 0.15 = 0.3 and a
        /// result of 19.4.
        /// </summary>
        public static float UserEventReturnLoss( float rl, float distance, int pw, float cableloss, LengthUnit unitofcable )
        {
            double dcalcdist = distance;

            if ( unitofcable == LengthUnit.Ft)
            {
                dcalcdist = SidekickDesktopSettings.ConvertFeetToMeter((double)distance);
            }
            double cableattn = cableloss * ( dcalcdist / DEFAULT_DIST) * SqrtValue[pw];

            return rl - ( float )( 2.00 * cableattn );
        }
    }
}
