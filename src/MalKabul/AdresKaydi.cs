/*
 * Books a quantity of an item into the pooled address of the current station's warehouse. It first
 * reads the warehouse's address section named 'HAVUZ', then inserts one address-line row that
 * copies that address's id and descriptions. Both database calls report errors through the shared
 * MyConnect.Instance.exp field, so the insert's result overwrites the lookup's.
 */
using MyLibrary;
using System;
using System.Data;
using static MyLibrary.MyConnect;

namespace CivataUretim.MalKabul
{
    public class AdresKaydi
    {
        /// <summary>
        /// Instance is assigned lazy.Value during type initialisation, so the single shared object
        /// is created as soon as the class is first touched, not on first use of Instance.
        /// </summary>
        private static readonly Lazy<AdresKaydi> lazy = new Lazy<AdresKaydi>(() => new AdresKaydi());
        public static AdresKaydi Instance = lazy.Value;

        public AdresKaydi()
        {
        }

        /// <summary>
        /// Only the first row of the address lookup is used; with no 'HAVUZ' address for the
        /// warehouse, Rows[0] throws and nothing is inserted.
        /// </summary>
        public void Yap(int miktar, int itemId, int birimId, int type, int satirID)
        {
            var dt = MyConnect.Instance.ExecuteReader(
                clsGenel.MyConnect,
                string.Format(@"SELECT BOLUM_ID, KODU, AÇIKLAMASI FROM ADRESLER WHERE AMBAR_ID = {0} AND BÖLÜM = 'HAVUZ'",
                clsGenel.IstasyonBilgileri.AmbarID),
                CommandType.Text, 60, out MyConnect.Instance.exp);

            // The table name is built from the firm code, e.g. FirmaKodu "001" gives
            // RBS_001_ADRES_SATIRLARI. The row is written with G_C 0, both multipliers 1, PERSONEL
            // 1, the server's current time and a new GUID; the address, quantity, item, unit,
            // warehouse, type and line id come from parameters.
            MyConnect.Instance.ExecuteScalar_Int(
                clsGenel.MyConnect,
                @"INSERT INTO RBS_" + clsGenel.IstasyonBilgileri.FirmaKodu + @"_ADRES_SATIRLARI (ADRESID, KISA_ACIKLAMA, UZUN_ACIKLAMA, MIKTAR, ITEM_ID, BIRIM_ID, AMBAR_ID, G_C, TIP, CARPAN_1, CARPAN_2, PERSONEL, TARIH, FSATIR_ID, SIPARIS_SID, LOT_ID, LOT_NO, TALEP_ID, SAYIM_ID, DURUM, GUI) VALUES (@ADRESID, @KISA_ACIKLAMA, @UZUN_ACIKLAMA, @MIKTAR, @ITEM_ID, @BIRIM_ID, @AMBAR_ID, 0, @TIP, 1, 1, 1, GETDATE(), @FSATIR_ID, 0, 0, '', 0, 0, 0, NEWID())",
                CommandType.Text, 60, out MyConnect.Instance.exp
                ,
                new KomutArgumanlari
                {
                    Parametre = MyExtension._ToIntegerR(dt.Rows[0][0]),
                    ParametreAdi = "@ADRESID"
                },
                new KomutArgumanlari
                {
                    Parametre = MyExtension._ToString(dt.Rows[0][1]),
                    ParametreAdi = "@KISA_ACIKLAMA"
                },
                new KomutArgumanlari
                {
                    Parametre = MyExtension._ToString(dt.Rows[0][2]),
                    ParametreAdi = "@UZUN_ACIKLAMA"
                },
                new KomutArgumanlari
                {
                    Parametre = miktar,
                    ParametreAdi = "@MIKTAR"
                },
                new KomutArgumanlari
                {
                    Parametre = itemId,
                    ParametreAdi = "@ITEM_ID"
                },
                new KomutArgumanlari
                {
                    Parametre = birimId,
                    ParametreAdi = "@BIRIM_ID"
                },
                new KomutArgumanlari
                {
                    Parametre = clsGenel.IstasyonBilgileri.AmbarID,
                    ParametreAdi = "@AMBAR_ID"
                },
                new KomutArgumanlari
                {
                    Parametre = type,
                    ParametreAdi = "@TIP"
                },
                new KomutArgumanlari
                {
                    Parametre = satirID,
                    ParametreAdi = "@FSATIR_ID"
                }
                );
        }
    }
}
