/*
 * Turns resource IDs into localized display text using two satellite resource assemblies held in
 * static fields. The first GetString call maps the thread culture to one of six supported cultures
 * and loads "Strings.<culture>.dll" and "Strings.<culture>-sec.dll" from a folder named after the
 * culture under the application's startup path. Each assembly is wrapped in a ResourceManager with
 * base name "Strings". A lookup tries the primary manager, then the secondary, and otherwise
 * returns the ID wrapped in asterisks. LoadCulture and SetCurrentLanguageDisplay reload both
 * assemblies for a new culture. Helper methods pick resource IDs by telco pair naming, length unit
 * and wire gauge.
 */
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System;

namespace FentaTra {
    class StringManager {
        /// <summary>
        /// Primary string table. When it is null, lookups go straight to SecRM or the "**tag**"
        /// fallback.
        /// </summary>
        public static System.Resources.ResourceManager LocRM = null;
        /// <summary>
        /// Secondary string table, consulted only for IDs the primary table does not return.
        /// </summary>
        public static System.Resources.ResourceManager SecRM = null;

        /// <summary>
        /// Assemblies backing LocRM and SecRM. GetString checks each one together with its manager
        /// to decide whether a reload attempt is needed.
        /// </summary>
        public static System.Reflection.Assembly ase = null;
        public static System.Reflection.Assembly aseSec = null;

        /// <summary>
        /// Culture used for every lookup. While it is null, the next GetString call runs the
        /// culture mapping and loading block. Once it is set, GetString never remaps it, so later
        /// language changes must go through SetCurrentLanguageDisplay or LoadCulture.
        /// </summary>
        public static CultureInfo ci = null;

        /// <summary>
        /// Set only inside GetString. Before the first GetString call, the load paths built by
        /// LoadCulture and SetCurrentLanguageDisplay start from this empty prefix.
        /// </summary>
        public static string startupPath = "";

        /// <summary>
        /// Returns a string value from the localized string table given the
        /// Resource ID.
        /// </summary>
        /// <param name="tag">
        /// The resource ID of the string that should be returned
        /// </param>
        /// 
        ///<returns>
        /// The result string from the Resource table.
        /// </returns>
        public static string GetString(string tag) {
            // Null means "not found yet". Each later stage tests for null before trying the next
            // source.
            string strData = null;
            // Any exception in culture setup or loading is swallowed here, so a lookup always
            // continues with whatever managers are already loaded.
            try {
                // cache startup path for later loading of other satelite languages.
                startupPath = Application.StartupPath;

                // Reload the cultural DLL in the event the Culture changes from underneath.
                if (ci == null) {
                    // The culture name is matched by substring in the order es, fr, de, ru, it,
                    // and the first match wins. For example, "de-AT" contains "de" and becomes
                    // "de-DE". "ja-JP" matches none of the five and becomes "en-US".
                    ci = Thread.CurrentThread.CurrentCulture;
                    // UnSupported cultures are redirected to US.
                    // Only English, Spanish, French and German are
                    // the cultures that are supported. Add culture name strings
                    // here to support additional languages
                    if (ci.Name.Contains("es")) {
                        // The UI culture is set to the same value as the formatting culture, so
                        // resource lookups and number or date formatting follow one language.
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        // ci is reassigned from the thread after setting it, so the folder and
                        // file names below use the mapped name, such as "es-MX", not the original
                        // one.
                        ci = Thread.CurrentThread.CurrentCulture;
                    } else if (ci.Name.Contains("fr")) {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        ci = Thread.CurrentThread.CurrentCulture;
                    } else if (ci.Name.Contains("de")) {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        ci = Thread.CurrentThread.CurrentCulture;
                    } else if (ci.Name.Contains("ru")) {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        ci = Thread.CurrentThread.CurrentCulture;
                    } else if (ci.Name.Contains("it")) {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        ci = Thread.CurrentThread.CurrentCulture;
                    } else {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        ci = Thread.CurrentThread.CurrentCulture;
                    }
                    // Load assembly into memory.
                    ase = System.Reflection.Assembly.LoadFile(
                        startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + ".dll");
                    // If the LoadFile above throws, ci is already set but neither manager is
                    // created, and the outer catch skips the retries below for this call. The next
                    // call then goes through the retry blocks instead.
                    LocRM = new System.Resources.ResourceManager("Strings", ase);

                    aseSec = System.Reflection.Assembly.LoadFile(
                        startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + "-sec.dll");
                    SecRM = new System.Resources.ResourceManager("Strings", aseSec);
                }

                // Cultural DLL not cached, precache it and put it into memory
                // This step will typically occur on the first load of the software
                // in which it will always default to the US version on first load
                // and then reload the cultural DLL in the second load of the software
                if (ase == null || LocRM == null) {
                    // Each assembly is retried in its own try, so a missing secondary file does
                    // not stop the primary one from loading. While a file stays missing, every
                    // GetString call retries the load.
                    try {
                        ase = System.Reflection.Assembly.LoadFile(
                            startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + ".dll");
                        // The manager is created only after its assembly loads. A failure
                        // therefore leaves ase and LocRM as they were, and the null check above
                        // triggers another attempt on the next call.
                        LocRM = new System.Resources.ResourceManager("Strings", ase);
                    } catch (Exception) {
                    }
                }
                // Same retry as above for the secondary assembly, kept independent of the primary
                // one's result.
                if (aseSec == null || SecRM == null) {
                    try {
                        aseSec = System.Reflection.Assembly.LoadFile(
                            startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + "-sec.dll");
                        SecRM = new System.Resources.ResourceManager("Strings", aseSec);
                    } catch (Exception) {
                    }
                }
            } catch (Exception) {
            }
            // A failing primary lookup is swallowed, leaving strData null so the secondary table
            // still gets a chance.
            try {
                if (LocRM != null) {
                    // ResourceManager.GetString returns null for an ID missing from the table, and
                    // that null hands the lookup on to the secondary table.
                    strData = LocRM.GetString(tag, ci);
                }
            } catch (Exception) {
            }
            try {
                // The secondary table is used only when the primary lookup produced nothing, so an
                // ID present in both resolves to the primary text.
                if (strData == null && SecRM != null) {
                    strData = SecRM.GetString(tag, ci);
                }
            } catch (Exception) {
            }
            if (strData == null) {
                // An ID found in neither table comes back visibly marked. For example, a missing
                // "IDS_NOISE" returns "**IDS_NOISE**".
                strData = "**" + tag + "**";
            }
            return strData;
        }

        /// <summary>
        /// Returns a string value from the localized string table given the
        /// Resource ID.
        /// </summary>
        /// <param name="tag">
        /// The resource ID of the string that should be returned with a colon appended
        /// </param>
        /// 
        ///<returns>
        /// The result string from the Resource table with a colon appended.
        /// </returns>
        public static string GetStringWithColon(string tag) {
            // The separator is a space and a colon after the looked-up text. For example, "Test"
            // becomes "Test :". A missing ID gives "**tag** :".
            return GetString(tag) + " :";
        }

        /// <summary>
        /// Load the cultural DLL containing the localized strings
        /// </summary>
        public static void LoadCulture() {
            // Takes the thread culture as it is, without mapping it to the supported list, so an
            // unsupported culture name leads to a file path that may not exist. ci is updated even
            // when loading then fails.
            ci = Thread.CurrentThread.CurrentCulture;
            // Both loads share one try. If the primary load throws, the secondary is not attempted
            // and both keep their previous values. If only the secondary throws, the primary is
            // replaced while SecRM keeps the old culture's table.
            try {
                ase = System.Reflection.Assembly.LoadFile(
                    startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + ".dll");
                LocRM = new System.Resources.ResourceManager("Strings", ase);
                aseSec = System.Reflection.Assembly.LoadFile(
                    startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + "-sec.dll");
                SecRM = new System.Resources.ResourceManager("Strings", aseSec);
            } catch (Exception) {

            }
        }

        /// <summary>
        /// Set the current display language based on the user selection
        /// </summary>
        public static void SetCurrentLanguageDisplay(Language lang) {
            // English and any Language value not listed fall to the default case, which gives
            // "en-US". Any exception, including a failed assembly load, is swallowed, so the
            // caller cannot tell whether the switch succeeded.
            try {
                switch (lang) {
                    case Language.Spanish:
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        break;
                    case Language.French:
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        break;
                    case Language.German:
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        break;
                    case Language.Russian:
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        break;
                    case Language.Italian:
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        break;
                    default:
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                        break;
                }

                // Now load the cultural DLL into memory so that queries with the GetString
                // calls load correctly.
                ci = Thread.CurrentThread.CurrentCulture;
                // ci is refreshed before loading so that later GetString calls look up in the new
                // culture. Because GetString only reloads when an assembly or manager is null,
                // this direct reload is what makes a language change take effect. If the primary
                // load throws, ci already holds the new culture while both managers keep the old
                // tables.
                ase = System.Reflection.Assembly.LoadFile(
                    startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + ".dll");
                LocRM = new System.Resources.ResourceManager("Strings", ase);

                // Runs only after the primary assembly and manager were replaced. A failure here
                // leaves SecRM serving the previous culture.
                aseSec = System.Reflection.Assembly.LoadFile(
                    startupPath + "\\" + ci.Name + "\\" + "Strings." + ci.Name + "-sec.dll");
                SecRM = new System.Resources.ResourceManager("Strings", aseSec);
            } catch (Exception) {
            }
        }



        /// <summary>
        /// Resolves the pair-specific resource ID first, then looks up its text. An unmapped ID is
        /// looked up as given.
        /// </summary>
        public static string GetTelcoPairStr(string nId) {
            return GetString(GetTelcoPairId(nId));
        }

        /// <summary>
        /// Rewrites Tip/Ring style IDs to their A/B counterparts when the default pair setting is
        /// A_B. For example, "IDS_TR" becomes "IDS_AB" and "IDS_TIP" becomes "IDS_A_TIP". With
        /// TipRing, an ID maps to itself.
        /// </summary>
        private static string GetTelcoPairId(string nId) {
            // The setting is read on every call, so a change to the default pair naming applies to
            // the next lookup without any reload.
            Telco_type_pair p = SidekickDesktopSettings.DefaultTelcoType;
            // IDs not listed here, and pair values other than TipRing and A_B, leave nId
            // unchanged.
            switch (nId) {
                case "IDS_TG":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG"; break;
                    }
                    break;
                case "IDS_TR":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB"; break;
                    }
                    break;
                case "IDS_RG":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG"; break;
                    }
                    break;
                case "IDS_TIP":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TIP"; break;
                        case Telco_type_pair.A_B: nId = "IDS_A_TIP"; break;
                    }
                    break;
                case "IDS_RING":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RING"; break;
                        case Telco_type_pair.A_B: nId = "IDS_B_RING"; break;
                    }
                    break;

                case "IDS_TR_ACV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR_ACV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB_ACV"; break;
                    }
                    break;
                case "IDS_TG_ACV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG_ACV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG_ACV"; break;
                    }
                    break;
                case "IDS_RG_ACV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG_ACV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG_ACV"; break;
                    }
                    break;

                case "IDS_TR_DCV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR_DCV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB_DCV"; break;
                    }
                    break;
                case "IDS_TG_DCV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG_DCV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG_DCV"; break;
                    }
                    break;
                case "IDS_RG_DCV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG_DCV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG_DCV"; break;
                    }
                    break;

                case "IDS_TR_LKG":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR_LKG"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB_LKG"; break;
                    }
                    break;
                case "IDS_TG_LKG":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG_LKG"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG_LKG"; break;
                    }
                    break;
                case "IDS_RG_LKG":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG_LKG"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG_LKG"; break;
                    }
                    break;
                case "IDS_TR_REV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR_REV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB_REV"; break;
                    }
                    break;
                case "IDS_TG_REV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG_REV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG_REV"; break;
                    }
                    break;
                case "IDS_RG_REV":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG_REV"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG_REV"; break;
                    }
                    break;
                case "IDS_TR_RES":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR_RES"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB_RES"; break;
                    }
                    break;
                case "IDS_TG_RES":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG_RES"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG_RES"; break;
                    }
                    break;
                case "IDS_RG_RES":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG_RES"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG_RES"; break;
                    }
                    break;
                case "IDS_TR_LEN":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR_LEN"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB_LEN"; break;
                    }
                    break;
                case "IDS_TG_LEN":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG_LEN"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG_LEN"; break;
                    }
                    break;
                case "IDS_RG_LEN":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG_LEN"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG_LEN"; break;
                    }
                    break;
                case "IDS_TR_CUR":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TR_CUR"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AB_CUR"; break;
                    }
                    break;
                case "IDS_TG_CUR":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_TG_CUR"; break;
                        case Telco_type_pair.A_B: nId = "IDS_AG_CUR"; break;
                    }
                    break;
                case "IDS_RG_CUR":
                    switch (p) {
                        case Telco_type_pair.TipRing: nId = "IDS_RG_CUR"; break;
                        case Telco_type_pair.A_B: nId = "IDS_BG_CUR"; break;
                    }
                    break;
            }
            return nId;
        }

        /// <summary>
        /// Get Capacitance unit text value based upon default length unit value.
        /// </summary>
        public static string GetCapacitanceUnit() {
            // Only Ft selects the per-mile unit. Every other length unit yields nF per km, built
            // from two separate lookups joined by "/".
            if (SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft) {
                return StringManager.GetString("IDS_NFARAD") + "/" + StringManager.GetString("IDS_SD_MILE");
            } else {
                return StringManager.GetString("IDS_NFARAD") + "/" + StringManager.GetString("IDS_UNIT_KM");
            }
        }

        /// <summary>
        /// Maps each wire gauge to its own resource ID. Any value not listed, including ones added
        /// to the enum later, shows the "unknown" text instead of throwing.
        /// </summary>
        public static string GetWireGaugeText(WireGauge wg) {
            switch (wg) {
                case WireGauge.WG_19: return StringManager.GetString("IDS_19_GAUGE");
                case WireGauge.WG_22: return StringManager.GetString("IDS_22_GAUGE");
                case WireGauge.WG_24: return StringManager.GetString("IDS_24_GAUGE");
                case WireGauge.WG_26: return StringManager.GetString("IDS_26_GAUGE");
                case WireGauge.Dot32MM_CU: return StringManager.GetString("IDS_DOT32MM_CU");
                case WireGauge.Dot40MM_CU: return StringManager.GetString("IDS_DOT40MM_CU");
                case WireGauge.Dot50MM_CU: return StringManager.GetString("IDS_DOT50MM_CU");
                case WireGauge.Dot60MM_CU: return StringManager.GetString("IDS_DOT60MM_CU");
                case WireGauge.Dot63MM_CU: return StringManager.GetString("IDS_DOT63MM_CU");
                case WireGauge.Dot65MM_CU: return StringManager.GetString("IDS_DOT65MM_CU");
                case WireGauge.Dot80MM_CU: return StringManager.GetString("IDS_DOT80MM_CU");
                case WireGauge.Dot90MM_CU: return StringManager.GetString("IDS_DOT90MM_CU");
                case WireGauge.Dot50MM_AL: return StringManager.GetString("IDS_DOT50MM_AL");
                case WireGauge.Dot60MM_AL: return StringManager.GetString("IDS_DOT60MM_AL");
                case WireGauge.Dot70MM_AL: return StringManager.GetString("IDS_DOT70MM_AL");
                case WireGauge.Dot80MM_AL: return StringManager.GetString("IDS_DOT80MM_AL");
                default: return StringManager.GetString("IDS_SD_UNKNOWN");
            }
        }
    }
}
