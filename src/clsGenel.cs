/*
 * Holds process-wide state: the base directory, the connection string and the station settings
 * that clsIstasyonBilgileri sets. It also appends timestamped lines to Log.txt beside the
 * executable.
 */
using CivataUretim.Parametreler;
using System;
using System.IO;

namespace CivataUretim
{
    public class clsGenel
    {
        private static readonly Lazy<clsGenel> lazy = new Lazy<clsGenel>(() => new clsGenel());
        public static clsGenel Instance = lazy.Value;

        public static string _pathAna = AppDomain.CurrentDomain.BaseDirectory;
        public static string MyConnect;
        public static clsIstasyonBilgileri IstasyonBilgileri;

        public enum LogTipi { Bilgilendirme }

        public void HataLogu(LogTipi tip, string mesaj)
        {
            File.AppendAllText(Path.Combine(_pathAna, "Log.txt"), DateTime.Now + " " + tip + " " + mesaj + Environment.NewLine);
        }

        public void KlasorKontrol(string klasor)
        {
            // Does nothing when the folder already exists.
            Directory.CreateDirectory(klasor);
        }
    }
}
