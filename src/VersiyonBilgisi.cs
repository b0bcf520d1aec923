/*
 * Checks for a newer build by downloading the version file and comparing its first line with this
 * assembly's version. MType carries the outcome: "1" with the new version and note, "0" when the
 * build is up to date, and "-1" with the exception message on any failure.
 */
using System;
using System.Net;
using System.Reflection;

namespace CivataUretim
{
    public class VersiyonBilgisi
    {
        private static readonly Lazy<VersiyonBilgisi> lazy = new Lazy<VersiyonBilgisi>(() => new VersiyonBilgisi());
        public static VersiyonBilgisi Instance = lazy.Value;

        public class clsVersion
        {
            public string MType { get; set; }
            public string Kioks { get; set; }
            public string Bilgilendirme { get; set; }
        }

        /// <summary>
        /// The version file: first line the newest version, the rest its note.
        /// </summary>
        public clsVersion CheckUpdates()
        {
            try
            {
                string[] s = (new WebClient().DownloadString(Properties.Settings.Default.VersiyonPath) + "\n").Split(new[] { '\n' }, 2);
                var yeni = new Version(s[0].Trim());
                if (yeni <= Assembly.GetExecutingAssembly().GetName().Version)
                    return new clsVersion { MType = "0" };
                return new clsVersion { MType = "1", Kioks = yeni.ToString(), Bilgilendirme = s[1].Trim() };
            }
            catch (Exception ex)
            {
                return new clsVersion { MType = "-1", Bilgilendirme = ex.Message };
            }
        }
    }
}
