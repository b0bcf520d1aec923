/*
 * Holds one goods-receipt line: voucher and line ids, product, unit and barcode data, and box
 * counts, with total production derived from them.
 */
using System;

namespace CivataUretim.MalKabul
{
    public class MalKabulModel
    {
        public int FisID { get; set; }
        public int SatirID { get; set; }
        public int UrunID { get; set; }
        public int BirimID { get; set; }
        public Object BarkodBas { get; set; }
        public string Barkod { get; set; }
        public string UrunKodu { get; set; }
        public string Aciklamasi { get; set; }
        public int KutuMiktar { get; set; }
        public int KutuIciMiktar { get; set; }
        public string Birim { get; set; }
        /// <summary>
        /// Computed on every read rather than stored, e.g. 5 boxes of 200 gives 1000.
        /// </summary>
        public int ToplamUretim { get { return KutuMiktar * KutuIciMiktar; } }
        public string Saat { get; set; }
        public string FisNo { get; set; }
        public Object SistemdenKaldir { get; set; }
        public string Tipi { get; set; }
    }
}
