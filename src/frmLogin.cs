/*
 * Checks a user code and password against the KULLANICILAR table over clsGenel.MyConnect, so the
 * connection string must already be loaded. Giris returns a message for the button to show, or
 * returns null after setting DialogResult.OK and closing, which lets a ShowDialog caller test the
 * result.
 */
using DevExpress.XtraEditors;
using MyLibrary;
using System.Data;
using System.Windows.Forms;
using static MyLibrary.MyConnect;

namespace CivataUretim
{
    public class frmLogin : XtraForm
    {
        public TextBox txtKullanici = new TextBox { Left = 120, Top = 10 };
        public TextBox txtSifre = new TextBox { Left = 120, Top = 40, UseSystemPasswordChar = true };

        public frmLogin()
        {
            Text = "Giriş";
            var btnGiris = new Button { Text = "Giriş", Left = 120, Top = 70 };
            btnGiris.Click += (s, e) => { string hata = Giris(); if (hata != null) MessageBox.Show(hata, "KULLANICI BİLGİSİ"); };
            Controls.AddRange(new Control[] { new Label { Text = "Kullanıcı", Left = 10, Top = 13 }, txtKullanici, new Label { Text = "Şifre", Left = 10, Top = 43 }, txtSifre, btnGiris });
            AcceptButton = btnGiris;
            ClientSize = new System.Drawing.Size(240, 105);
        }

        /// <summary>
        /// Returns why the login is refused, or null when the user is let in.
        /// </summary>
        public string Giris()
        {
            // Rejects blank input before any database call.
            if (txtKullanici.Text == "" || txtSifre.Text == "")
                return "Kullanıcı kodu ve şifre giriniz.";
            // The typed values go in as named parameters, not into the SQL text; the error is
            // written back into the shared exp field of MyConnect.Instance.
            var dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT KODU FROM KULLANICILAR WHERE KODU = @KODU AND SIFRE = @SIFRE", CommandType.Text, 60, out MyConnect.Instance.exp,
                new KomutArgumanlari { Parametre = txtKullanici.Text, ParametreAdi = "@KODU" },
                new KomutArgumanlari { Parametre = txtSifre.Text, ParametreAdi = "@SIFRE" });
            // When exp holds an exception, its message is shown instead of the wrong-credentials
            // text.
            if (dt.Rows.Count == 0)
                return MyConnect.Instance.exp?.Message ?? "Kullanıcı kodu veya şifre hatalı.";
            // Setting DialogResult before Close lets a caller of ShowDialog tell a successful
            // login from a closed window.
            DialogResult = DialogResult.OK;
            Close();
            return null;
        }
    }
}
