/*
 * Keeps the tester's defaults for language, length unit, temperature unit, velocity-of-propagation
 * unit, dB unit and telco pair type in static fields, stores them in settings.xml under
 * Utility.GetSettingsDir, and converts measured values between a given unit and the current
 * default. Each of the six value getters, though not the Prev getters, first calls Load, which
 * reads the file at most once per process and after that leaves the fields to the setters. Every
 * setter copies the old value into a matching Prev field, so callers can compare the previous
 * choice with the new one. Save writes the fields back in the fixed element order that Load
 * expects. The conversion helpers read the defaults through those getters, so the first conversion
 * can also trigger the file read.
 */
using System.Xml;
using System.IO;
using System;
using System.Globalization;

namespace FentaTra
{
	/// <summary>
	/// This class stores the Tester's default settings (other than calibration).
	/// It uses an Xml file to persist the data between instances of program execution.
	/// </summary>
	internal static class SidekickDesktopSettings
	{
		#region Constructors

		#endregion

		#region Properties

		/// <summary>
		/// Setting a value before any getter has run leaves isLoaded false, so the next getter call
		/// runs Load and replaces the set value with the one in the file; read a value once before
		/// setting it to keep the set value.
		/// </summary>
		public static Language DefaultLanguage
		{
			get { Load(); return defaultLanguage; }
			set { defaultLanguagePrev = defaultLanguage; defaultLanguage = value; }
		}

		/// <summary>
		/// Does not call Load, so before the first read it returns the static initial value; after
		/// Load it equals the loaded value until a setter runs.
		/// </summary>
		public static Language DefaultLanguagePrev
		{
			get { return defaultLanguagePrev; }
		}

		public static LengthUnit DefaultLengthUnit
		{
			get { Load(); return defaultLengthUnit; }
			set { defaultLengthUnitPrev = defaultLengthUnit; defaultLengthUnit = value; }
		}

		public static LengthUnit DefaultLengthUnitPrev
		{
			get { return defaultLengthUnitPrev; }
		}

		/// <summary>
		/// Returns the localized label from StringManager; any value other than Ft gives the meter
		/// label.
		/// </summary>
		public static string GetDefaultLengthUnit()
		{
			return StringManager.GetString((DefaultLengthUnit == LengthUnit.Ft) ?
				"IDS_UNIT_FT" : "IDS_UNIT_METER");
		}

		public static TempUnit DefaultTempUnit
		{
			get { Load(); return defaultTempUnit; }
			set { defaultTempUnitPrev = defaultTempUnit; defaultTempUnit = value; }
		}

		public static TempUnit DefaultTempUnitPrev
		{
			get { return defaultTempUnitPrev; }
		}

		/// <summary>
		/// Any value other than Fahrenheit gives the Celsius label.
		/// </summary>
		public static string GetDefaultTempUnit()
		{
			return StringManager.GetString((DefaultTempUnit == TempUnit.Fahrenheit)
				? "IDS_BTN_TXT_F" : "IDS_BTN_TXT_C");
		}

		/// <summary>
		/// The getter triggers Load like the other defaults, and Save writes the value to the
		/// Telco_type_pair element.
		/// </summary>
		public static Telco_type_pair DefaultTelcoType
		{
			get { Load(); return defaultTelcoType; }
			set { defaultTelcoTypePrev = defaultTelcoType; defaultTelcoType = value; }
		}

		public static Telco_type_pair DefaultTelcoTypePrev
		{
			get { return defaultTelcoTypePrev; }
		}

		public static VpUnit DefaultVpUnit
		{
			get { Load(); return defaultVpUnit; }
			set { defaultVpUnitPrev = defaultVpUnit; defaultVpUnit = value; }
		}

		public static VpUnit DefaultVpUnitPrev
		{
			get { return defaultVpUnitPrev; }
		}

		/// <summary>
		/// Returns the enum's description text, the same text Save writes for the VpUnit element.
		/// </summary>
		public static string GetDefaultVpUnit()
		{
			return EnumDescription.GetDescription(DefaultVpUnit);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Saves current settings to xml file.
		/// </summary>
		public static void Save()
		{
			// Creates or overwrites settings.xml. It writes the private fields directly without
			// calling Load, so if no getter has run yet the file receives the static initial
			// values or whatever the setters stored.
			XmlTextWriter writer = new XmlTextWriter(Utility.GetSettingsDir() + "\\settings.xml",
				System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement("Settings");
			// Each element holds the enum's description, and Load matches these same strings while
			// reading the elements in this exact order, so adding or reordering an element here
			// needs the same change in Load.
			writer.WriteElementString("Language", EnumDescription.GetDescription(defaultLanguage));
			writer.WriteElementString("LengthUnit", EnumDescription.GetDescription(defaultLengthUnit));
			writer.WriteElementString("TemperatureUnit", EnumDescription.GetDescription(defaultTempUnit));
			writer.WriteElementString("Telco_type_pair", EnumDescription.GetDescription(defaultTelcoType));
			writer.WriteElementString("VpUnit", EnumDescription.GetDescription(defaultVpUnit));
			writer.WriteElementString("dBUnit", EnumDescription.GetDescription(defaultDBUnit));
			writer.WriteEndElement();
			writer.WriteEndDocument();
			// Close flushes the buffered document to the file.
			writer.Close();
		}

		/// <summary>
		/// Same pattern as the other defaults: the getter loads on first use, and the setter stores
		/// the old value in defaultDBUnitPrev.
		/// </summary>
		public static dBUnit DefaultDBUnit
		{
			get { Load(); return defaultDBUnit; }
			set { defaultDBUnitPrev = defaultDBUnit; defaultDBUnit = value; }
		}

		public static dBUnit DefaultDBUnitPrev
		{
			get { return defaultDBUnitPrev; }
		}

		/// <summary>
		/// Description text of the dB unit, as written to the dBUnit element.
		/// </summary>
		public static string GetDefaultDBUnit()
		{
			return EnumDescription.GetDescription(DefaultDBUnit);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Loads default settings from xml file, if the file exists.
		/// </summary>
		private static void Load()
		{
			// Load runs at most once per process, and later calls return at once.
			if (isLoaded == true)
				return;

			// Set before the file check, so a missing or unreadable file is not retried and the
			// static defaults stay in effect.
			isLoaded = true;
			bool bRet = File.Exists(Utility.GetSettingsDir() + "\\settings.xml");
			if (bRet == false)
				return;

			XmlTextReader reader = new XmlTextReader(Utility.GetSettingsDir() + "\\settings.xml");
			if (reader != null)
			{
				// With no resolver, the reader does not fetch external DTDs or entities that the
				// file references.
				reader.XmlResolver = null;
				try
				{
					// Throws if the root is not Settings, and the outer catch then leaves every
					// field at its initial value.
					reader.ReadStartElement("Settings");

					#region Language
					// ReadElementString throws if the next element has another name, which lands
					// in the catch and resets the field to English; a matching element with
					// unknown text leaves the field unchanged.
					try
					{
						string strLanguage = reader.ReadElementString("Language");
						if (EnumDescription.GetDescription(Language.English) == strLanguage)
							defaultLanguage = Language.English;
						else if (EnumDescription.GetDescription(Language.Spanish) == strLanguage)
							defaultLanguage = Language.Spanish;
						else if (EnumDescription.GetDescription(Language.French) == strLanguage)
							defaultLanguage = Language.French;
						else if (EnumDescription.GetDescription(Language.German) == strLanguage)
							defaultLanguage = Language.German;
						else if (EnumDescription.GetDescription(Language.Russian) == strLanguage)
							defaultLanguage = Language.Russian;
						else if (EnumDescription.GetDescription(Language.Italian) == strLanguage)
							defaultLanguage = Language.Italian;
					}
					catch
					{
						defaultLanguage = Language.English;
					}
					// Prev is set to the loaded value, so a later setter records the file value as
					// the previous one.
					defaultLanguagePrev = defaultLanguage;
					#endregion

					#region LengthUnit
					try
					{
						string strLengthUnit = reader.ReadElementString("LengthUnit");
						if (EnumDescription.GetDescription(LengthUnit.Ft) == strLengthUnit)
							defaultLengthUnit = LengthUnit.Ft;
						else if (EnumDescription.GetDescription(LengthUnit.Mt) == strLengthUnit)
							defaultLengthUnit = LengthUnit.Mt;
					}
					catch
					{
						// A missing or misnamed LengthUnit element falls back to feet, which is
						// also the field's initial value.
						defaultLengthUnit = LengthUnit.Ft;
					}
					defaultLengthUnitPrev = defaultLengthUnit;
					#endregion

					#region Temperature Unit
					try
					{
						string strTempUnit = reader.ReadElementString("TemperatureUnit");
						if (EnumDescription.GetDescription(TempUnit.Fahrenheit) == strTempUnit)
							defaultTempUnit = TempUnit.Fahrenheit;
						else if (EnumDescription.GetDescription(TempUnit.Celcius) == strTempUnit)
							defaultTempUnit = TempUnit.Celcius;

					}
					catch
					{
						// A missing or misnamed element falls back to Fahrenheit.
						defaultTempUnit = TempUnit.Fahrenheit;
					}
					defaultTempUnitPrev = defaultTempUnit;
					#endregion

					#region Telco_type_pair
					try
					{
						string strTelcoType = reader.ReadElementString("Telco_type_pair");
						if (EnumDescription.GetDescription(Telco_type_pair.TipRing) == strTelcoType)
							defaultTelcoType = Telco_type_pair.TipRing;
						else if (EnumDescription.GetDescription(Telco_type_pair.A_B) == strTelcoType)
							defaultTelcoType = Telco_type_pair.A_B;

					}
					catch
					{
						// Falls back to TipRing, the field's initial value.
						defaultTelcoType = Telco_type_pair.TipRing;
					}
					defaultTelcoTypePrev = defaultTelcoType;
					#endregion

					#region VP Unit
					try
					{
						string strVpUnit = reader.ReadElementString("VpUnit");
						// Only these five units are matched; text for any other VpUnit leaves the
						// field unchanged.
						if (EnumDescription.GetDescription(VpUnit.PercentC) == strVpUnit)
							defaultVpUnit = VpUnit.PercentC;
						else if (EnumDescription.GetDescription(VpUnit.FeetPerMSec) == strVpUnit)
							defaultVpUnit = VpUnit.FeetPerMSec;
						else if (EnumDescription.GetDescription(VpUnit.KFtPerMSec) == strVpUnit)
							defaultVpUnit = VpUnit.KFtPerMSec;
						else if (EnumDescription.GetDescription(VpUnit.KmPerMSec) == strVpUnit)
							defaultVpUnit = VpUnit.KmPerMSec;
						else if (EnumDescription.GetDescription(VpUnit.MetersPerMSec) == strVpUnit)
							defaultVpUnit = VpUnit.MetersPerMSec;
					}
					catch
					{
						// Falls back to PercentC when the element is missing or misnamed.
						defaultVpUnit = VpUnit.PercentC;
					}
					defaultVpUnitPrev = defaultVpUnit;
					#endregion

					#region dB Unit
					try
					{
						// Text that matches neither the dBm nor the dBrn description leaves the
						// field unchanged.
						string dBStr = reader.ReadElementString("dBUnit");
						if (EnumDescription.GetDescription(dBUnit.dbUnit_dBm) == dBStr)
							defaultDBUnit = dBUnit.dbUnit_dBm;
						else if (EnumDescription.GetDescription(dBUnit.dbUnit_dBrn) == dBStr)
							defaultDBUnit = dBUnit.dbUnit_dBrn;
					}
					catch
					{
						// A missing or misnamed dBUnit element falls back to dBm.
						defaultDBUnit = dBUnit.dbUnit_dBm;
					}
					defaultDBUnitPrev = defaultDBUnit;
					#endregion

					// Throws if anything other than the closing Settings tag follows; the outer
					// catch swallows that, and the values already read are kept.
					reader.ReadEndElement();
					reader.Close();
				}
				catch (Exception)
				{

				}
			}
		}
		#endregion

		#region Length Conversion Methods
		/// <summary>
		/// Multiplies by 0.3048 metres per foot, so 100 ft gives 30.48 m.
		/// </summary>
		public static double ConvertFeetToMeter(double feet)
		{
			return feet * FT_METER_CONVERSION_FACTOR;
		}

		/// <summary>
		/// The cast truncates toward zero: 10 ft gives 3.048, which is returned as 3.
		/// </summary>
		public static uint ConvertFeetToMeter(uint feet)
		{
			return (uint)ConvertFeetToMeter((double)feet);
		}

		public static string ConvertFeetToMeter(string feet)
		{
			return ConvertFeetToMeter(Convert.ToDouble(feet)).ToString();
		}

		/// <summary>
		/// Divides by the same factor, so 30.48 m gives back 100 ft.
		/// </summary>
		public static double ConvertMeterToFeet(double meter)
		{
			return meter / FT_METER_CONVERSION_FACTOR;
		}

		public static uint ConvertMeterToFeet(uint meter)
		{
			return (uint)ConvertMeterToFeet((double)meter);
		}

		public static string ConvertMeterToFeet(string meter)
		{
			return ConvertMeterToFeet(Convert.ToDouble(meter)).ToString();
		}

		/// <summary>
		/// We don't have to have this function, but it most easily corresponds to the
		/// way calcDist, in C code, works, so it was ported directly.
		/// </summary>
		/// <param name="tNs"></param>
		/// <param name="vp"></param>
		/// <param name="toLenUnits"></param>
		/// <returns></returns>
		public static double ConvertNsToDist(double tNs, double vp, LengthUnit toLenUnits)
		{
			// Trace for vp 0.66 and tNs 100: 0.66 × 0.29979... ≈ 0.19786. Mt keeps that value, and
			// times 100 gives about 19.79. Any other unit first divides by 0.3048..., giving about
			// 0.6492 and then about 64.9.
			double dist = vp * 0.29979246854782104;
			// Every unit other than Mt, including Ft, takes the division.
			if (toLenUnits != LengthUnit.Mt)
				dist /= 0.30480000376701355;
			dist *= tNs;
			return dist;
		}/* End calcDist() */
		#endregion

		#region Cable Velocity Conversion Methods

		// Speed of light in each Vp unit, and kilometres to kilofeet, as in ConvertCableVp.
		public const double Cc300KmPerMSec = 300;
		public const double Cc300MPerMSec = 300000;
		public const double Cc300KFtPerMSec = 982.08;
		public const double Cc300FtPerMSec = 982080;
		public const double CfKmToKFt = 3.2736;

		/// <summary>
		/// Converts a velocity with a nested switch on the source unit and then the destination
		/// unit, using literal factors equal to the Cc300 and CfKmToKFt constants. Any pair not
		/// listed, including an unknown source, returns srcCableVp unchanged. For example, 0.66
		/// PercentC gives 198 KmPerMSec, 198000 MetersPerMSec and 99 mPerUSecDiv2.
		/// </summary>
		private static double ConvertCableVp(double srcCableVp, VpUnit srcVpUnit, VpUnit dstVpUnit)
		{
			double mPerUSecDiv2;
			switch (srcVpUnit)
			{
				case VpUnit.PercentC:
					switch (dstVpUnit)
					{
						case VpUnit.PercentC:
							return srcCableVp;
						case VpUnit.KmPerMSec:
							return srcCableVp * 300;
						case VpUnit.MetersPerMSec:
							return srcCableVp * 300000;
						case VpUnit.KFtPerMSec:
							return srcCableVp * 982.08;
						case VpUnit.FeetPerMSec:
							return srcCableVp * 982080;
						case VpUnit.mPerUSecDiv2:
							return srcCableVp * 300 / 2;
						case VpUnit.FtPerUSec:
							return srcCableVp * 982.08;
						default:
							break;
					}
					break;
				case VpUnit.KmPerMSec:
					switch (dstVpUnit)
					{
						case VpUnit.PercentC:
							return srcCableVp / 300;
						case VpUnit.KmPerMSec:
							return srcCableVp;
						case VpUnit.MetersPerMSec:
							return srcCableVp * 1000;
						case VpUnit.KFtPerMSec:
							return srcCableVp * 3.2736;
						case VpUnit.FeetPerMSec:
							return srcCableVp * 3273.6;
						case VpUnit.mPerUSecDiv2:
							return srcCableVp / 2;
						case VpUnit.FtPerUSec:
							return srcCableVp * 3.2736;
						default:
							break;
					}
					break;
				case VpUnit.MetersPerMSec:
					switch (dstVpUnit)
					{
						case VpUnit.PercentC:
							return srcCableVp / 300000;
						case VpUnit.KmPerMSec:
							return srcCableVp / 1000;
						case VpUnit.MetersPerMSec:
							return srcCableVp;
						case VpUnit.KFtPerMSec:
							return srcCableVp * 0.0032736;
						case VpUnit.FeetPerMSec:
							return srcCableVp * 3.2736;
						case VpUnit.mPerUSecDiv2:
							return srcCableVp / 1000 / 2;
						case VpUnit.FtPerUSec:
							return srcCableVp * 0.0032736;
						default:
							break;
					}
					break;
				case VpUnit.KFtPerMSec:
					switch (dstVpUnit)
					{
						case VpUnit.PercentC:
							return srcCableVp / 982.08;
						case VpUnit.KmPerMSec:
							// 0.30547... is 1/3.2736, the inverse of the km-to-kft factor, so 200
							// kft/ms gives about 61.09 km/ms.
							return srcCableVp * 0.30547409579667645;
						case VpUnit.MetersPerMSec:
							return srcCableVp * 305.4740957966764;
						case VpUnit.KFtPerMSec:
							return srcCableVp;
						case VpUnit.FeetPerMSec:
							return srcCableVp * 1000;
						case VpUnit.mPerUSecDiv2:
							return srcCableVp * 0.30547409579667645 / 2;
						case VpUnit.FtPerUSec:
							return srcCableVp;
						default:
							break;
					}
					break;
				case VpUnit.FeetPerMSec:
					switch (dstVpUnit)
					{
						case VpUnit.PercentC:
							return srcCableVp / 982080;
						case VpUnit.KmPerMSec:
							return srcCableVp * 0.00030547409579667644;
						case VpUnit.MetersPerMSec:
							return srcCableVp * 0.30547409579667645;
						case VpUnit.KFtPerMSec:
							return srcCableVp / 1000;
						case VpUnit.FeetPerMSec:
							return srcCableVp;
						case VpUnit.FtPerUSec:
							return srcCableVp / 1000;
						case VpUnit.mPerUSecDiv2:
							return srcCableVp * 0.00030547409579667644 / 2;
						default:
							break;
					}
					break;
				case VpUnit.FtPerUSec:
					switch (dstVpUnit)
					{
						case VpUnit.PercentC:
							return srcCableVp / 982.08;
						case VpUnit.KmPerMSec:
							return srcCableVp * 0.30547409579667645;
						case VpUnit.MetersPerMSec:
							return srcCableVp * 305.47409579667647;
						case VpUnit.KFtPerMSec:
							return srcCableVp;
						case VpUnit.FeetPerMSec:
							return srcCableVp * 1000;
						case VpUnit.FtPerUSec:
							return srcCableVp;
						case VpUnit.mPerUSecDiv2:
							return srcCableVp * 0.30547409579667645 / 2;
						default:
							break;
					}
					break;
				case VpUnit.mPerUSecDiv2:
					// One km/ms equals one m/µs, so doubling the halved value gives the KmPerMSec
					// figure and the cases below reuse the KmPerMSec factors; 99 gives 198 km/ms,
					// or 0.66 PercentC.
					mPerUSecDiv2 = srcCableVp * 2;
					switch (dstVpUnit)
					{
						case VpUnit.PercentC:
							return mPerUSecDiv2 / 300;
						case VpUnit.KmPerMSec:
							return mPerUSecDiv2;
						case VpUnit.MetersPerMSec:
							return mPerUSecDiv2 * 1000;
						case VpUnit.KFtPerMSec:
							return mPerUSecDiv2 * 3.2736;
						case VpUnit.FeetPerMSec:
							return mPerUSecDiv2 * 3273.6;
						case VpUnit.mPerUSecDiv2:
							return srcCableVp;
						case VpUnit.FtPerUSec:
							return mPerUSecDiv2 * 3.2736;
						default:
							break;
					}
					break;
			}
			return srcCableVp;
		}

		/// <summary>
		/// PercentC keeps up to three decimals with "0.###", so 0.6667 gives "0.667". Every other
		/// unit is rounded to a whole number with "#", which formats zero as an empty string. Both
		/// use the current culture.
		/// </summary>
		private static string ConvertCableVpStr(double vp, VpUnit srcVpUnit, VpUnit dstVpUnit)
		{
			double fVal = ConvertCableVp(vp, srcVpUnit, dstVpUnit);
			if (dstVpUnit == VpUnit.PercentC)
				return fVal.ToString("0.###");
			return fVal.ToString("#");
		}

		/// <summary>
		/// Formats without converting, and chooses the format from the current default unit the
		/// same way ConvertCableVpStr does.
		/// </summary>
		public static string DisplayVp(double vp)
		{
			if (DefaultVpUnit == VpUnit.PercentC)
				return vp.ToString("0.###");
			return vp.ToString("#");
		}

		/// <summary>
		/// Converts from srcVpUnit into the default unit; ConvertToVp goes the other way.
		/// </summary>
		public static double ConvertFromVp(double vp, VpUnit srcVpUnit)
		{
			return ConvertCableVp(vp, srcVpUnit, DefaultVpUnit);
		}

		public static string ConvertFromVpStr(double vp, VpUnit srcVpUnit)
		{
			return ConvertCableVpStr(vp, srcVpUnit, DefaultVpUnit);
		}

		/// <summary>
		/// Parses with the invariant culture, which uses a dot as the decimal separator, while the
		/// result is formatted with the current culture.
		/// </summary>
		public static string ConvertFromVpStr(string vp, VpUnit srcVpUnit)
		{
			return ConvertCableVpStr(Convert.ToDouble(vp, CultureInfo.InvariantCulture.NumberFormat), srcVpUnit,
			                         DefaultVpUnit);
		}

		public static double ConvertToVp(double vp, VpUnit dstVpUnit)
		{
			return ConvertCableVp(vp, DefaultVpUnit, dstVpUnit);
		}

		public static string ConvertToVpStr(double vp, VpUnit dstVpUnit)
		{
			return ConvertCableVpStr(vp, DefaultVpUnit, dstVpUnit);
		}

		/// <summary>
		/// Unlike the string overload of ConvertFromVpStr, this parses with the current culture.
		/// </summary>
		public static string ConvertToVpStr(string vp, VpUnit dstVpUnit)
		{
			return ConvertCableVpStr(Convert.ToDouble(vp), DefaultVpUnit, dstVpUnit);
		}
		#endregion
		#region Distance Conversion Methods

		/// <summary>
		/// Converts only when the source and the default differ between Ft and Mt; any other
		/// pairing returns length as given.
		/// </summary>
		public static double ConvertFromLength(double length, LengthUnit srcLengthUnit)
		{
			switch (srcLengthUnit)
			{
				case LengthUnit.Ft:
					if (DefaultLengthUnit == LengthUnit.Mt)
						return ConvertFeetToMeter(length);
					break;
				case LengthUnit.Mt:
					if (DefaultLengthUnit == LengthUnit.Ft)
						return ConvertMeterToFeet(length);
					break;
				default:
					break;
			}
			return length;
		}

		/// <summary>
		/// Runs the same steps as ConvertFromLength: the value is treated as being in srcLengthUnit
		/// and is converted into the default unit.
		/// </summary>
		public static double ConvertToLength(double length, LengthUnit srcLengthUnit)
		{
			switch (srcLengthUnit)
			{
				case LengthUnit.Ft:
					if (DefaultLengthUnit == LengthUnit.Mt)
						return ConvertFeetToMeter(length);
					break;
				case LengthUnit.Mt:
					if (DefaultLengthUnit == LengthUnit.Ft)
						return ConvertMeterToFeet(length);
					break;
				default:
					break;
			}
			return length;
		}

		/// <summary>
		/// Converts into the default unit, then picks a format by size: under 1000 an integer with
		/// the base unit label, under 10000 thousands with two decimals, under 100000 thousands
		/// with one decimal, and otherwise whole thousands. For example, 3280 ft with a meter
		/// default becomes 999.744, which is still under 1000, and "##0" rounds it to "1000".
		/// Negative values take the first branch.
		/// </summary>
		public static string ConvertDistance(double distance, LengthUnit srcLengthUnit, string seperator)
		{
			if (srcLengthUnit != DefaultLengthUnit)
			{
				distance = (srcLengthUnit == LengthUnit.Ft) ?
					ConvertFeetToMeter(distance) : ConvertMeterToFeet(distance);
			}
			if (distance < 1000)
			{
				return distance.ToString("##0") + seperator + StringManager.GetString((DefaultLengthUnit == LengthUnit.Ft) ?
					"IDS_UNIT_FT" : "IDS_UNIT_METER");
			}
			// 5000 gives "5.00" followed by the separator and the kilo label.
			if (distance < 10000)
			{
				double dDist = distance / 1000;
				return dDist.ToString("0.00") + seperator + StringManager.GetString((DefaultLengthUnit == LengthUnit.Ft) ? 
					"IDS_UNIT_KFT" : "IDS_UNIT_KM");
			}
			// 12345 gives "12.3", and 10000 exactly gives "10.0".
			if (distance < 100000)
			{
				double dDist = distance / 1000;
				return dDist.ToString("00.0") + seperator + StringManager.GetString((DefaultLengthUnit == LengthUnit.Ft) ? 
					"IDS_UNIT_KFT" : "IDS_UNIT_KM");
			}
			// 250000 gives "250"; values of a million or more widen past three digits.
			return (distance / 1000).ToString("000") + seperator + StringManager.GetString((DefaultLengthUnit == LengthUnit.Ft) ?
				"IDS_UNIT_KFT" : "IDS_UNIT_KM");
		}

		public static string ConvertDistance(uint distance, LengthUnit srcLengthUnit, string seperator)
		{
			return ConvertDistance((double)distance, srcLengthUnit, seperator);
		}

		public static string ConvertDistance(string distance, LengthUnit srcLengthUnit, string seperator)
		{
			return ConvertDistance(Convert.ToDouble(distance), srcLengthUnit, seperator);
		}

		/// <summary>
		/// Convert.ToUInt32 rounds to the nearest integer with ties to even, and throws
		/// OverflowException when the rounded value is negative or exceeds uint.MaxValue.
		/// </summary>
		public static string ConvertDistance(double distance, LengthUnit srcLengthUnit)
		{
			if (srcLengthUnit != DefaultLengthUnit)
			{
				distance = (srcLengthUnit == LengthUnit.Ft) ?
					ConvertFeetToMeter(distance) : ConvertMeterToFeet(distance);
			}
			return Convert.ToUInt32(distance).ToString();
		}

		public static string ConvertDistance(uint distance, LengthUnit srcLengthUnit)
		{
			return ConvertDistance((double)distance, srcLengthUnit);
		}

		public static string ConvertDistance(string distance, LengthUnit srcLengthUnit)
		{
			return ConvertDistance(Convert.ToDouble(distance), srcLengthUnit);
		}

		#endregion
		#region Capacitance Conversion Methods

		/// <summary>
		/// Multiplies by 1.609344 km per mile, so 30 per km gives about 48.28 per mile.
		/// </summary>
		public static double ConvertCapPerKmToPerMile(double cap)
		{
			return cap * MILES_KM_CONVERSION_FACTOR;
		}

		/// <summary>
		/// Truncates like the length overloads: 10 gives 16.09, which is returned as 16.
		/// </summary>
		public static uint ConvertCapPerKmToPerMile(uint cap)
		{
			return (uint)ConvertCapPerKmToPerMile((double)cap);
		}

		public static string ConvertCapPerKmToPerMile(string cap)
		{
			return ConvertCapPerKmToPerMile(Convert.ToDouble(cap)).ToString();
		}

		/// <summary>
		/// Divides by the same factor, so 48.28 per mile gives back about 30 per km.
		/// </summary>
		public static double ConvertCapPerMileToPerKm(double cap)
		{
			return cap / MILES_KM_CONVERSION_FACTOR;
		}

		public static uint ConvertCapPerMileToPerKm(uint cap)
		{
			return (uint)ConvertCapPerMileToPerKm((double)cap);
		}

		public static string ConvertCapPerMileToPerKm(string cap)
		{
			return ConvertCapPerMileToPerKm(Convert.ToDouble(cap)).ToString();
		}

		#endregion
		#region Temperature Conversion Methods

		#region Integer Methods
		/// <summary>
		/// Assumes only two units: when they differ, dstUnit alone picks the formula, so 212 F to C
		/// gives 100 and 100 C to F gives 212; equal units pass the value through.
		/// </summary>
		private static double CalculateTemperature(double fTemperature, TempUnit srcUnit, TempUnit dstUnit)
		{
			if (srcUnit != dstUnit)
			{
				return (dstUnit == TempUnit.Celcius) ?
					(fTemperature - 32) * 5.0 / 9.0 : (fTemperature * 9.0 / 5.0) + 32;
			}
			return fTemperature;
		}

		/// <summary>
		/// The cast truncates, and a negative result such as 20 F to C (about -6.7) does not fit in
		/// a uint, so it throws an OverflowException.
		/// </summary>
		private static uint CalculateTemperature(uint fTemperature, TempUnit srcUnit, TempUnit dstUnit)
		{
			return checked((uint)CalculateTemperature(Convert.ToDouble(fTemperature), srcUnit, dstUnit));
		}

		/// <summary>
		/// Parses and formats with the current culture and keeps fractional digits, so 20 F to C
		/// gives about -6.67.
		/// </summary>
		private static string CalculateTemperature(string fTemperature, TempUnit srcUnit, TempUnit dstUnit)
		{
			return CalculateTemperature(Convert.ToDouble(fTemperature), srcUnit, dstUnit).ToString();
		}

		/// <summary>
		/// The From overloads convert srcUnit into the default and the To overloads convert the
		/// default into dstUnit; both read DefaultTempUnit, which may trigger Load.
		/// </summary>
		public static double ConvertFromTemperature(double temp, TempUnit srcUnit)
		{
			return CalculateTemperature(temp, srcUnit, DefaultTempUnit);
		}

		public static uint ConvertFromTemperature(uint temp, TempUnit srcUnit)
		{
			return CalculateTemperature(temp, srcUnit, DefaultTempUnit);
		}

		public static string ConvertFromTemperature(string temp, TempUnit srcUnit)
		{
			return CalculateTemperature(temp, srcUnit, DefaultTempUnit);
		}

		public static double ConvertToTemperature(double temp, TempUnit dstUnit)
		{
			return CalculateTemperature(temp, DefaultTempUnit, dstUnit);
		}

		public static uint ConvertToTemperature(uint temp, TempUnit dstUnit)
		{
			return CalculateTemperature(temp, DefaultTempUnit, dstUnit);
		}

		public static string ConvertToTemperature(string temp, TempUnit dstUnit)
		{
			return CalculateTemperature(temp, DefaultTempUnit, dstUnit);
		}
		#endregion

		#region Resistivity Coefficient Conversion Methods

		/// <summary>
		/// Scales a per-degree coefficient. A Celsius degree spans 9/5 of a Fahrenheit degree, so
		/// per-C equals per-F × 9/5, and 0.00218 per F gives 0.003924 per C. The reverse direction
		/// multiplies by 5/9.
		/// </summary>
		private static double CalculateResistivityCoefficient(double srcCableResistivityCoefficient, TempUnit srcUnit,
		                                                      TempUnit dstUnit)
		{
			if (srcUnit != dstUnit)
			{
				return (dstUnit == TempUnit.Celcius) ?
					srcCableResistivityCoefficient * 9.0 / 5.0 : srcCableResistivityCoefficient * 5.0 / 9.0;
			}
			return srcCableResistivityCoefficient;
		}

		/// <summary>
		/// The unchecked cast truncates: 10 per C converted to F gives 5.56, which is returned as
		/// 5.
		/// </summary>
		private static uint CalculateResistivityCoefficient(uint srcCableResistivityCoefficient, TempUnit srcUnit, TempUnit dstUnit)
		{
			return (uint)CalculateResistivityCoefficient(Convert.ToDouble(srcCableResistivityCoefficient), srcUnit, dstUnit);
		}

		private static string CalculateResistivityCoefficient(string srcCableResistivityCoefficient, TempUnit srcUnit, TempUnit dstUnit)
		{
			return CalculateResistivityCoefficient(Convert.ToDouble(srcCableResistivityCoefficient), srcUnit, dstUnit).ToString();
		}

		public static double ConvertFromResistivityCoefficient(double srcCableResistivityCoefficient, TempUnit srcUnit)
		{
			return CalculateResistivityCoefficient(srcCableResistivityCoefficient, srcUnit, DefaultTempUnit);
		}

		public static uint ConvertFromResistivityCoefficient(uint srcCableResistivityCoefficient, TempUnit srcUnit)
		{
			return CalculateResistivityCoefficient(srcCableResistivityCoefficient, srcUnit, DefaultTempUnit);
		}

		public static string ConvertFromResistivityCoefficient(string srcCableResistivityCoefficient, TempUnit srcUnit)
		{
			return CalculateResistivityCoefficient(srcCableResistivityCoefficient, srcUnit, DefaultTempUnit);
		}

		/// <summary>
		/// Converts from the default temperature unit into dstUnit.
		/// </summary>
		public static double ConvertToResistivityCoefficient(double srcCableResistivityCoefficient, TempUnit dstUnit)
		{
			return CalculateResistivityCoefficient(srcCableResistivityCoefficient, DefaultTempUnit, dstUnit);
		}

		public static uint ConvertToResistivityCoefficient(uint srcCableResistivityCoefficient, TempUnit dstUnit)
		{
			return CalculateResistivityCoefficient(srcCableResistivityCoefficient, DefaultTempUnit, dstUnit);
		}

		public static string ConvertToResistivityCoefficient(string srcCableResistivityCoefficient, TempUnit dstUnit)
		{
			return CalculateResistivityCoefficient(srcCableResistivityCoefficient, DefaultTempUnit, dstUnit);
		}
		#endregion
		#endregion
		#region Member Variables
		/// <summary>
		/// The Tester's default language to use.
		/// </summary>
		private static Language defaultLanguage = Language.English;
		/// <summary>
		/// Static initializers run in textual order, so each Prev field starts equal to the field
		/// above it; a Prev line moved above its field would start at the enum's zero value.
		/// </summary>
		private static Language defaultLanguagePrev = defaultLanguage;
		/// <summary>
		/// The Tester's default length unit that's displayed, such as cable distance, 
		/// or fault distance.
		/// </summary>
		private static LengthUnit defaultLengthUnit = LengthUnit.Ft;
		private static LengthUnit defaultLengthUnitPrev = defaultLengthUnit;
		/// <summary>
		/// The Tester's default temperature unit.
		/// </summary>
		private static TempUnit defaultTempUnit = TempUnit.Fahrenheit;
		private static TempUnit defaultTempUnitPrev = defaultTempUnit;
		/// <summary>
		/// The Tester's default Telecom type.
		/// </summary>
		private static Telco_type_pair defaultTelcoType = Telco_type_pair.TipRing;
		private static Telco_type_pair defaultTelcoTypePrev = defaultTelcoType;
		/// <summary>
		/// The Tester's default Velocity of Propagation unit.
		/// </summary>
		private static VpUnit defaultVpUnit = VpUnit.PercentC;
		private static VpUnit defaultVpUnitPrev = defaultVpUnit;
		/// <summary>
		/// Holds the dB unit that Save writes and Load restores; it starts at dBm.
		/// </summary>
		private static dBUnit defaultDBUnit = dBUnit.dbUnit_dBm;
		private static dBUnit defaultDBUnitPrev = defaultDBUnit;
		/// <summary>
		/// Whether the settings file has already been read.
		/// </summary>
		private static bool isLoaded = false;

		#region Private Constants
		/// <summary>
		/// Metres in one foot, used by every feet and metre conversion above.
		/// </summary>
		private static double FT_METER_CONVERSION_FACTOR = 0.3048;
		/// <summary>
		/// Kilometres in one mile, used by the capacitance conversions.
		/// </summary>
		private static double MILES_KM_CONVERSION_FACTOR = 1.609344;
		#endregion
		#endregion
	}
}
