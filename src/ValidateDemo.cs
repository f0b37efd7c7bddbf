/*
 * Enforces a 30-day evaluation period by keeping two dates, first and last access, in a file in
 * the system folder. IsValidDemo reads them, or starts both at today when the file is absent, then
 * decides validity. It always rewrites the file, moving the last-access date forward only when the
 * check passes.
 */
using System;
using System.IO;

namespace FentaTra
{
    class ValidateDemo
    {
        static string sysPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
        static int DemoValidDays = 30;
        static DateTime dtFirstAccess;
        static DateTime dtLastAccess;

        public static bool IsValidDemo()
        {
            bool bValid = true;
            FileStream fStream;
            String strPath = sysPath + "\\TrinityLongHorn.dll";
            FileInfo fInfo = new FileInfo(strPath);
            if (fInfo.Exists)
            {
                fStream = new FileStream(fInfo.FullName, FileMode.Open, FileAccess.Read);
                BinaryReader p = new BinaryReader(fStream);
                string sDate1 = p.ReadString();
                dtFirstAccess = Convert.ToDateTime(sDate1);
                string sDate2 = p.ReadString();
                dtLastAccess = Convert.ToDateTime(sDate2);
                p.Close();
                fStream.Close();
            }
            else
            {
                dtFirstAccess = DateTime.Today;
                dtLastAccess = DateTime.Today;
            }

            // calculate the first valid day
            TimeSpan TS = new TimeSpan(DemoValidDays, 0, 0, 0, 0);
            // Invalid when more than DemoValidDays have passed since first access, or when the
            // stored last access lies after today, as happens when the clock is set back.
            if (dtFirstAccess + TS < DateTime.Today)
                bValid = false;
            // add new detection code
            if (dtLastAccess > DateTime.Today)
                bValid = false;

            if (bValid)
                dtLastAccess = DateTime.Today;

            fStream = new FileStream(fInfo.FullName, FileMode.Create, FileAccess.Write);
            BinaryWriter w = new BinaryWriter(fStream);
            // Dates are written with ToShortDateString and read back with Convert.ToDateTime, both
            // using the current culture.
            w.Write(dtFirstAccess.ToShortDateString());
            w.Write(dtLastAccess.ToShortDateString());
            w.Close();
            fStream.Close();
            return bValid;
        }
    }
}
