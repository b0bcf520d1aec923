/*
 * Carries a transfer header (operation type, waybill, order and account code) plus its item lines;
 * Detaylar starts null, so callers must assign a list before adding lines.
 */
using System.Collections.Generic;

namespace CivataUretim.LogoKayit
{
    public class clsLogoAktarimBaslikModel
    {
        public int IslemTipi { get; set; }
        public int IrsaliyeId { get; set; }
        public int SiparisId { get; set; }
        public string CariKodu { get; set; }
        public List<clsLogoAktarimSatirModel> Detaylar { get; set; }
    }

    public class clsLogoAktarimSatirModel
    {
        public int LogoSiparisSatirID { get; set; }
        public string UrunKodu { get; set; }
        public string Birim { get; set; }
        public double Miktar { get; set; }
    }
}
