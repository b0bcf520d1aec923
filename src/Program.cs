/*
 * Runs the application's startup sequence before the login form appears. It applies visual styles
 * and DevExpress skins, then checks for a newer version. If an update is flagged, it downloads the
 * new executable and hands off to the updater instead of continuing. Next, it loads station
 * settings from a parameter file, or runs the first-setup dialog when that file is absent. It
 * stops unless a connection string exists and a quick test connection to SQL Server succeeds.
 */
using CivataUretim.IlkKurulum;
using CivataUretim.Parametreler;
using DevExpress.Skins;
using DevExpress.UserSkins;
using MyLibrary;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace CivataUretim
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.Skins.SkinManager.EnableFormSkins();

            clsGenel.Instance.HataLogu(clsGenel.LogTipi.Bilgilendirme, "Versiyon Güncelleme");
            VersiyonBilgisi.clsVersion versiyon = VersiyonBilgisi.Instance.CheckUpdates();
            // An MType of "1" means an update exists and "-1" means the check failed. Any other
            // value skips straight to reading parameters.
            if (versiyon.MType == "1")
            {
                MessageBox.Show("Sürün güncellemesi bulunmakta.\n" +
                                 "Yeni versiyon: " + versiyon.Kioks + "\n" +
                                 "Bilgilendirme: " + versiyon.Bilgilendirme, "ÖNEMLİ UYARI", MessageBoxButtons.OK, MessageBoxIcon.Question);
                string filePath = Path.Combine(clsGenel._pathAna, "UPDATES", "CivataUretim.exe");
                clsGenel.Instance.KlasorKontrol(Path.Combine(clsGenel._pathAna, "UPDATES"));
                // The random number in the query string changes the URL on each run. Commas become
                // dots because some cultures format decimals with a comma.
                MyFtp.Instance.DownloadFile(Properties.Settings.Default.DosyaIndirmePath + "?v=" + new Random().NextDouble().ToString().Replace(",", "."), filePath, out MyConnect.Instance.exp);
                if (MyConnect.Instance.exp == null)
                {
                    Application.Exit();
                    System.Diagnostics.Process.Start(Path.Combine(clsGenel._pathAna, "UPDATES", "VersionGuncelleme.exe"));
                    return;
                }
                MessageBox.Show("Güncelleme indirme hatası.\n" +
                                "Hata içeriği: " + MyConnect.Instance.exp.Message, "ÖNEMLİ UYARI", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
                if (versiyon.MType == "-1")
                MessageBox.Show("Versiyon kontrol hatası.\n" +
                                "Hata içeriği: " + versiyon.Bilgilendirme, "ÖNEMLİ UYARI", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            clsGenel.Instance.HataLogu(clsGenel.LogTipi.Bilgilendirme, "Parametre Okuma");
            // The relative name resolves against the current working directory, not the
            // executable's folder.
            FileInfo fileParam = new FileInfo("Paketleme.Inc");
            if (fileParam.Exists)
            {
                try
                {
                    #region Parametre Dosyası Okuma...
                    clsIstasyonBilgileri.Instance.IsletmeBilgileriOku();
                    #endregion
                }
                catch (Exception)
                {
                    fileParam.Delete();
                    MessageBox.Show("Parametre Dosyası Hatalı.\nProgramı tekrar açınız.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            else
            {
                new frmIlkKurulum().ShowDialog();
            }

            // No connection string after reading or setup means startup ends without a login form.
            if (string.IsNullOrEmpty(clsGenel.MyConnect))
                return;

            // The replacement only matches the exact text "connection timeout=1024;", turning a
            // possible 1024-second wait into 5. Any other timeout text is left unchanged.
            using (SqlConnection conn = new SqlConnection(clsGenel.MyConnect.Replace("connection timeout=1024;", "connection timeout=5;")))
            {
                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                finally
                {
                    // This connection only probes the server and is closed before login begins.
                    conn.Close();
                }
            }

            Application.Run(new frmLogin());
        }
    }
}
