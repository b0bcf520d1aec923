/*
 * Loads the warehouse id, company code and SQL Server connection string from Paketleme.Inc and
 * publishes them through clsGenel's static fields, where the login and data code read them.
 */
using System;
using System.IO;

namespace CivataUretim.Parametreler
{
    public class clsIstasyonBilgileri
    {
        private static readonly Lazy<clsIstasyonBilgileri> lazy = new Lazy<clsIstasyonBilgileri>(() => new clsIstasyonBilgileri());
        public static clsIstasyonBilgileri Instance = lazy.Value;

        public int AmbarID { get; set; }
        public string FirmaKodu { get; set; }

        /// <summary>
        /// Paketleme.Inc holds, one a line: server, database, user, password, warehouse id, company code.
        /// </summary>
        public void IsletmeBilgileriOku()
        {
            string[] s = File.ReadAllLines("Paketleme.Inc");
            // A file with fewer than five lines throws here, and one with five lines throws on the
            // next read; either way clsGenel's fields keep their old values.
            AmbarID = int.Parse(s[4]);
            FirmaKodu = s[5];
            clsGenel.MyConnect = string.Format("data source={0};initial catalog={1};user id={2};password={3};connection timeout=1024;", s[0], s[1], s[2], s[3]);
            clsGenel.IstasyonBilgileri = this;
        }
    }
}
