// Stand-in for MyLibrary, the maker's own library (not to be had): the members src/ calls, on System.Data.SqlClient.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net;

namespace MyLibrary
{
    public class MyConnect
    {
        public static MyConnect Instance = new MyConnect();
        public Exception exp;

        public class KomutArgumanlari
        {
            public object Parametre { get; set; }
            public string ParametreAdi { get; set; }
        }

        public DataTable ExecuteReader(string baglanti, string sql, CommandType tip, int sure, out Exception exp, params KomutArgumanlari[] args)
        {
            return Calistir(baglanti, sql, tip, sure, out exp, args, k => { var dt = new DataTable(); dt.Load(k.ExecuteReader()); return dt; }, new DataTable());
        }

        public int ExecuteScalar_Int(string baglanti, string sql, CommandType tip, int sure, out Exception exp, params KomutArgumanlari[] args)
        {
            return Calistir(baglanti, sql, tip, sure, out exp, args, k => k.ExecuteScalar()._ToIntegerR(), 0);
        }

        T Calistir<T>(string baglanti, string sql, CommandType tip, int sure, out Exception exp, KomutArgumanlari[] args, Func<SqlCommand, T> isle, T bos)
        {
            exp = null;
            try
            {
                using (var conn = new SqlConnection(baglanti))
                using (var komut = new SqlCommand(sql, conn) { CommandType = tip, CommandTimeout = sure })
                {
                    foreach (var a in args)
                        komut.Parameters.AddWithValue(a.ParametreAdi, a.Parametre ?? DBNull.Value);
                    conn.Open();
                    return isle(komut);
                }
            }
            catch (Exception ex)
            {
                exp = ex;
                return bos;
            }
        }
    }

    public static class MyExtension
    {
        public static int _ToIntegerR(this object o) { return o is DBNull ? 0 : Convert.ToInt32(o); }
        public static string _ToString(this object o) { return Convert.ToString(o); }
    }

    public class MyFtp
    {
        public static MyFtp Instance = new MyFtp();

        public void DownloadFile(string url, string path, out Exception exp)
        {
            exp = null;
            try { new WebClient().DownloadFile(url, path); }
            catch (Exception ex) { exp = ex; }
        }
    }
}
