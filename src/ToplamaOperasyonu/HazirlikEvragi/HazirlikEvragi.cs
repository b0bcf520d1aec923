/*
 * Plain data classes: HazirliEvragiBModel holds one product line with quantities, units and
 * address fields, derives its secondary quantities from stored multipliers, and nests
 * HazirliEvragiSModel entries in Detaylar, while UrunListesi pairs a product ID with a quantity.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CivataUretim.ToplamaOperasyonu.HazirlikEvragi
{
    public class HazirliEvragiBModel
    {
        public int ID { get; set; }
        public string UrunBilgisi { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }

        public string Alan { get; set; }
        public string Cadde { get; set; }
        public string Kapi { get; set; }
        public string Kat { get; set; }
        public string Bolum { get; set; }
        public double AnaMiktar { get; set; }
        public double DepoAnaMiktar { get; set; }
        public string AnaBirim { get; set; }

        /// <summary>
        /// Computed on every read as AnaMiktar divided by YanCarpan1, for example 12 / 4 = 3;
        /// because this is double division, a YanCarpan1 of zero gives infinity, or NaN when
        /// AnaMiktar is also zero.
        /// </summary>
        public double YanMiktar1 { get { return AnaMiktar / YanCarpan1; } }
        public double YanCarpan1 { get; set; }
        public double DepoYanMiktar1 { get { return DepoAnaMiktar / YanCarpan1; } }
        public string YanBirim1 { get; set; }

        /// <summary>
        /// Same division as above, using YanCarpan2 instead.
        /// </summary>
        public double YanMiktar2 { get { return AnaMiktar / YanCarpan2; } }
        public double YanCarpan2 { get; set; }
        public double DepoYanMiktar2 { get { return DepoAnaMiktar / YanCarpan2; } }
        public string YanBirim2 { get; set; }

        public List<HazirliEvragiSModel> Detaylar { get; set; }
        /// <summary>
        /// The setter is internal, so only code in this assembly can assign Kodu.
        /// </summary>
        public string Kodu { get; internal set; }
    }
    public class HazirliEvragiSModel
    {
        public string Alan { get; set; }
        public string Cadde { get; set; }
        public string Kapi { get; set; }
        public string Kat { get; set; }
        public string Bolum { get; set; }
        public double AnaMiktar { get; set; }        
        /// <summary>
        /// Unlike the parent model, these secondary quantities are stored values, not computed from
        /// a multiplier.
        /// </summary>
        public double YanMiktar1 { get; set; }       
        public double YanMiktar2 { get; set; }
        public int AdresID { get; set; }
    }
    public class UrunListesi
    {
        public int UrunID { get; set; }
        public double Miktar { get; set; }
    }
}
