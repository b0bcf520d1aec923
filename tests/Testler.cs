/*
 * Runs xUnit tests that call the application's classes directly. Database tests start python3
 * stubs/tds.py on a fresh database built from src/schema.sql; others write Paketleme.Inc or a
 * temporary version file. All share static state through clsGenel, MyConnect.Instance and the
 * Settings default, and Dispose kills the server after each test.
 */
using CivataUretim;
using CivataUretim.IlkKurulum;
using CivataUretim.MalKabul;
using CivataUretim.Parametreler;
using CivataUretim.ToplamaOperasyonu.HazirlikEvragi;
using MyLibrary;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using Xunit;

public class Testler : IDisposable
{
    /// <summary>
    /// Goes up four folders from the test output directory to reach the folder holding stubs and
    /// src.
    /// </summary>
    static readonly string kok = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    Process sunucu;

    // Starts the SQL Server stand-in on a new database and points clsGenel.MyConnect at it.
    void Veritabani()
    {
        // Deleting the temp file leaves a unique path with no file at it.
        string db = Path.GetTempFileName();
        File.Delete(db);
        sunucu = Process.Start(new ProcessStartInfo("python3", $"\"{kok}/stubs/tds.py\" 0 \"{db}\" \"{kok}/src/schema.sql\"") { UseShellExecute = false, RedirectStandardOutput = true });
        // Blocks until the server prints its first output line, which becomes the port in the data
        // source.
        clsGenel.MyConnect = $"data source=127.0.0.1,{sunucu.StandardOutput.ReadLine()};initial catalog=t;user id=sa;password=sa;connection timeout=1024;";
    }

    DataTable Sorgu(string sql)
    {
        // Any SQL error fails the test here instead of passing as an empty table.
        var dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, sql, CommandType.Text, 60, out MyConnect.Instance.exp);
        Assert.Null(MyConnect.Instance.exp);
        return dt;
    }

    /// <summary>
    /// Tests that never call Veritabani leave sunucu null.
    /// </summary>
    public void Dispose() => sunucu?.Kill();

    [Fact]
    public void HavuzAdresineKayit()
    {
        Veritabani();
        Sorgu("INSERT INTO ADRESLER VALUES (3, 'A-01', 'Raf', 5, 'RAF')");
        Sorgu("INSERT INTO ADRESLER VALUES (9, 'H-01', 'Havuz', 5, 'HAVUZ')");
        clsGenel.IstasyonBilgileri = new clsIstasyonBilgileri { AmbarID = 5, FirmaKodu = "001" };
        AdresKaydi.Instance.Yap(3000, 7, 2, 1, 42);
        var dt = Sorgu("SELECT ADRESID, KISA_ACIKLAMA, UZUN_ACIKLAMA, MIKTAR, ITEM_ID, BIRIM_ID, AMBAR_ID, TIP, FSATIR_ID FROM RBS_001_ADRES_SATIRLARI");
        // The row went to address 9 (HAVUZ), not RAF address 3, with 3000, 7, 2, warehouse 5 from
        // the station, 1 and 42.
        Assert.Equal("9|H-01|Havuz|3000|7|2|5|1|42", string.Join("|", dt.Rows[0].ItemArray));
        Assert.Equal(1, dt.Rows.Count);

        clsGenel.IstasyonBilgileri.AmbarID = 6;
        // With warehouse 6 no address matches, and Yap is expected to throw.
        Assert.Throws<IndexOutOfRangeException>(() => AdresKaydi.Instance.Yap(1, 7, 2, 1, 42));
    }

    [Fact]
    public void MalKabulVeHazirlikMiktarlari()
    {
        // 12 boxes of 250 give 3000.
        Assert.Equal(3000, new MalKabulModel { KutuMiktar = 12, KutuIciMiktar = 250 }.ToplamUretim);
        var m = new HazirliEvragiBModel { AnaMiktar = 120, DepoAnaMiktar = 240, YanCarpan1 = 12, YanCarpan2 = 4 };
        // 120/12=10, 240/12=20, 120/4=30, 240/4=60.
        Assert.Equal(new[] { 10.0, 20, 30, 60 }, new[] { m.YanMiktar1, m.DepoYanMiktar1, m.YanMiktar2, m.DepoYanMiktar2 });
    }

    [Fact]
    public void ParametreDosyasi()
    {
        File.WriteAllLines("Paketleme.Inc", new[] { "sunucu,1433", "CIVATA", "sa", "gizli", "5", "001" });
        clsIstasyonBilgileri.Instance.IsletmeBilgileriOku();
        Assert.Equal("data source=sunucu,1433;initial catalog=CIVATA;user id=sa;password=gizli;connection timeout=1024;", clsGenel.MyConnect);
        Assert.Equal(5, clsGenel.IstasyonBilgileri.AmbarID);
        Assert.Equal("001", clsGenel.IstasyonBilgileri.FirmaKodu);

        File.WriteAllLines("Paketleme.Inc", new[] { "sunucu", "CIVATA" });
        // A two-line file must make the read throw.
        Assert.ThrowsAny<Exception>(() => clsIstasyonBilgileri.Instance.IsletmeBilgileriOku());
    }

    [Fact]
    public void IlkKurulumKaydi()
    {
        File.Delete("Paketleme.Inc");
        clsGenel.MyConnect = null;
        var frm = new frmIlkKurulum();
        string[] degerler = { "sunucu", "CIVATA", "sa", "gizli", "7", "002" };
        for (int i = 0; i < 6; i++) frm.Alanlar[i].Text = degerler[i];
        frm.Alanlar[3].Text = "";
        // An empty password field blocks the save and no file is written.
        Assert.False(frm.Kaydet());
        Assert.False(File.Exists("Paketleme.Inc"));

        frm.Alanlar[3].Text = "gizli";
        Assert.True(frm.Kaydet());
        // A successful save writes the six values in field order and reloads clsGenel from them.
        Assert.Equal(degerler, File.ReadAllLines("Paketleme.Inc"));
        Assert.Equal(7, clsGenel.IstasyonBilgileri.AmbarID);
        Assert.Contains("connection timeout=1024;", clsGenel.MyConnect);
    }

    [Fact]
    public void Giris()
    {
        Veritabani();
        var frm = new frmLogin();
        frm.txtKullanici.Text = "admin";
        frm.txtSifre.Text = "yanlis";
        // The schema's data must hold user admin with password 1234.
        Assert.Equal("Kullanıcı kodu veya şifre hatalı.", frm.Giris());
        frm.txtSifre.Text = "1234";
        Assert.Null(frm.Giris());
        Assert.Equal(System.Windows.Forms.DialogResult.OK, frm.DialogResult);
    }

    [Fact]
    public void VersiyonKontrolu()
    {
        string dosya = Path.GetTempFileName();
        File.WriteAllText(dosya, "9.1.0.0\nYeni sürüm.\n");
        CivataUretim.Properties.Settings.Default["VersiyonPath"] = new Uri(dosya).AbsoluteUri;
        var v = VersiyonBilgisi.Instance.CheckUpdates();
        Assert.Equal("1|9.1.0.0|Yeni sürüm.", v.MType + "|" + v.Kioks + "|" + v.Bilgilendirme);

        CivataUretim.Properties.Settings.Default["VersiyonPath"] = new Uri(dosya + ".yok").AbsoluteUri;
        // A missing file makes the download throw, which CheckUpdates reports as MType "-1".
        Assert.Equal("-1", VersiyonBilgisi.Instance.CheckUpdates().MType);
    }
}
