/*
 * Builds a fixed set of UI languages and maps cultures or language codes onto it. The set has a
 * first entry created as BrarerixLanguage(true), followed by English, German, French and Italian.
 * A culture matches an entry when its name contains the entry's LanguageID, so "de-CH" matches
 * "de". The static lookup methods rebuild the static list from scratch on each search. The
 * instance property CurrentAppLanguage caches the chosen language per object and falls back to
 * English when the thread culture has no match.
 */
using DraveLio.Interfaces.V1;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace DraveLio.Model.Utilities
{
    /// <summary>
    /// Sample language enumnerator
    ///   en  =   English(default) 
    /// Options:
    ///   de  =   German(Deutsch)
    ///   fr  =   French(France)
    ///   it  =   Italian(Italiano)
    /// </summary>
    public class BrarerixLanguageList
    {
        public List<BrarerixLanguage> AppLanguages
        {
            get
            {
                // The list is built here only on first read. Later calls to the static lookups
                // replace the static list, so a list obtained earlier is no longer the one they
                // search.
                if (m_brarerixLanguage == null)
                {
                    InitializeApplicationLanguage();
                }
                return m_brarerixLanguage;
            }
        }
        public BrarerixLanguage CurrentAppLanguage
        {
            get
            {
                // Resolved once from the current thread culture. Once a value is cached or
                // assigned through the setter, later culture changes are ignored.
                if (m_currentAppLanguage == null)
                {
                    CultureInfo culture = Thread.CurrentThread.CurrentCulture;

                    m_currentAppLanguage =  FindCurrentCulture2(culture);
                    
                    // The list is still null when the thread culture's name is empty, as with the
                    // invariant culture, because FindCurrentCulture2 then skips initialization.
                    // That case and a culture with no matching entry, such as "es-ES", both fall
                    // back to a new English entry.
                    if( m_brarerixLanguage == null || m_currentAppLanguage == null)
                    {
                        m_currentAppLanguage = new BrarerixLanguage(false) { CultureName = "English", ImagePath = "pack://application:,,,/DraveLio.Model;component/Resources/englishFlag.png", LanguageID = "en" };
                    }

                }
                return m_currentAppLanguage;
            }
            set
            {
                m_currentAppLanguage = value;
            }
        }

        public static CultureInfo FindCurrentCulture(CultureInfo culture)
        {
            string cultureName = "";
            CultureInfo cultureInfo = null;
            // A name shorter than two characters is treated as no culture, and the method returns
            // null without building the list.
            if (culture != null && culture.Name.Length >= 2)
            {
                cultureName = culture.Name;
            }

            if (!string.IsNullOrEmpty(cultureName))
            {
                InitializeApplicationLanguage();
                // OrderBy(item => item) needs BrarerixLanguage to be comparable, or sorting throws
                // once more than one entry matches. The first entry in sort order wins.
                var res = m_brarerixLanguage.Where(item => cultureName.Contains(item.LanguageID)).OrderBy(item => item).FirstOrDefault();
                if (res != null)
                {
                    // For "fr-FR" the match is the "fr" entry, so the result is the neutral
                    // culture "fr", not the region-specific input.
                    cultureInfo = new CultureInfo(res.LanguageID);
                }
            }

            return cultureInfo;
        }

        public static CultureInfo FindCurrentCulture(string languageId)
        {
            CultureInfo cultureInfo = null;
            // Unlike the CultureInfo overload, this one searches any non-empty string, so "deu"
            // also matches "de" by substring.
            if (!string.IsNullOrEmpty(languageId))
            {
                InitializeApplicationLanguage();
                var res = m_brarerixLanguage.Where(item => languageId.Contains(item.LanguageID)).OrderBy(item => item).FirstOrDefault();
                if (res != null)
                {
                    cultureInfo = new CultureInfo(res.LanguageID);
                }
            }

            return cultureInfo;
        }

        public static BrarerixLanguage FindCurrentCulture2(CultureInfo culture)
        {
            string cultureName = "";
            BrarerixLanguage cultureInfo = null;
            if (culture != null && culture.Name.Length >= 2)
            {
                cultureName = culture.Name;
            }

            if (!string.IsNullOrEmpty(cultureName))
            {
                InitializeApplicationLanguage();
                // Skip(1) drops the entry that InitializeApplicationLanguage adds first, so only
                // the four named languages can be returned. The other two lookups still consider
                // that entry.
                cultureInfo = m_brarerixLanguage.Skip(1).Where(item => cultureName.Contains(item.LanguageID)).OrderBy(item => item).FirstOrDefault();
            }

            return cultureInfo;
        }

        public static string GetDefaultInstalledLanguage()
        {
            string ret = "en";
            try
            {
                // With an installed UI culture of "it-IT" this is "it", which matches, so "it" is
                // returned. An unmatched code leaves the default "en". Any exception, for instance
                // from the CultureInfo constructor inside the lookup, is logged and also yields
                // "en".
                string languageTryTag = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
                if(FindCurrentCulture(languageTryTag) != null)
                {
                    ret = languageTryTag;
                }

            }
            catch (Exception ex)
            {
                AppDataContext.WriteConsole(ex);
            }

            return ret;
        }

        private static void InitializeApplicationLanguage()
        {
            // Each call replaces the list with new objects, so entries from earlier calls are not
            // reference-equal to the current ones.
            m_brarerixLanguage = new List<BrarerixLanguage>();

            var tmpEn = new BrarerixLanguage(false)
            {
                CultureName = "English",
                ImagePath = "pack://application:,,,/DraveLio.Model;component/Resources/englishFlag.png",
                LanguageID = "en"
            };
            var tmpDe = new BrarerixLanguage(false)
            {
                CultureName = "Deutsch",
                ImagePath = "pack://application:,,,/DraveLio.Model;component/Resources/germanFlag.png",
                LanguageID = "de"
            };
            var tmpFr = new BrarerixLanguage(false)
            {
                CultureName = "Français",
                ImagePath = "pack://application:,,,/DraveLio.Model;component/Resources/franceFlag.png",
                LanguageID = "fr"
            };
            var tmpIt = new BrarerixLanguage(false)
            {
                CultureName = "Italiano",
                ImagePath = "pack://application:,,,/DraveLio.Model;component/Resources/Italy-icon-64x64.png",
                LanguageID = "it"
            };
            var netculture = new BrarerixLanguage(true);

            // Insertion order matters here, because FindCurrentCulture2 relies on this entry being
            // at index 0.
            m_brarerixLanguage.Add(netculture);
            m_brarerixLanguage.Add(tmpEn);
            m_brarerixLanguage.Add(tmpDe);
            m_brarerixLanguage.Add(tmpFr);
            m_brarerixLanguage.Add(tmpIt);
           
        }

        private BrarerixLanguage m_currentAppLanguage;

        private static List<BrarerixLanguage> m_brarerixLanguage;
    }
}
