/*
 * Collects six setup values in a generated form and writes them one per line to Paketleme.Inc in
 * the working directory. It then reloads the station settings from that file, so the new
 * connection string and warehouse values take effect at once. Kaydet does the work; the Save
 * button only shows a message when Kaydet refuses.
 */
using CivataUretim.Parametreler;
using DevExpress.XtraEditors;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CivataUretim.IlkKurulum
{
    public class frmIlkKurulum : XtraForm
    {
        /// <summary>
        /// Index order is the file's line order, so index 4 must stay the warehouse id that
        /// IsletmeBilgileriOku parses.
        /// </summary>
        public TextBox[] Alanlar = new TextBox[6];

        public frmIlkKurulum()
        {
            Text = "İlk Kurulum";
            string[] adlar = { "Sunucu", "Veritabanı", "Kullanıcı", "Şifre", "Ambar ID", "Firma Kodu" };
            for (int i = 0; i < Alanlar.Length; i++)
            {
                Controls.Add(new Label { Text = adlar[i], Left = 10, Top = 13 + i * 30 });
                Controls.Add(Alanlar[i] = new TextBox { Left = 120, Top = 10 + i * 30, Width = 160 });
            }
            var btnKaydet = new Button { Text = "Kaydet", Left = 120, Top = 190 };
            btnKaydet.Click += (s, e) => { if (!Kaydet()) MessageBox.Show("Tüm alanları doldurunuz; Ambar ID sayı olmalı.", "KULLANICI BİLGİSİ"); };
            Controls.Add(btnKaydet);
            ClientSize = new System.Drawing.Size(300, 225);
        }

        public bool Kaydet()
        {
            // Any empty field, or a warehouse id such as "5a" that is not an integer, rejects the
            // save before anything is written.
            if (Alanlar.Any(a => a.Text == "") || !int.TryParse(Alanlar[4].Text, out _))
                return false;
            File.WriteAllLines("Paketleme.Inc", Alanlar.Select(a => a.Text));
            clsIstasyonBilgileri.Instance.IsletmeBilgileriOku();
            Close();
            return true;
        }
    }
}
