// Stand-in for Subiekt GT's report manager, the host of the "zestawienia własne": it makes the stand-in
// database from Subiekt.sql where it does not exist yet, lists the plug-in where it is for Subiekt, and runs it
// with an ADO connection to that database and the logged-in operator's id.
// Start: Host.exe [id operatora, 1] [plik bazy, Subiekt.sqlite]
using System;
using System.IO;
using Mono.Data.Sqlite;
using ZestManLib;

namespace Host
{
    public class ZestawienieComDane : IZestawienieComDane
    {
        public object Connection { get; set; }
        public int PersonelIdentyfikator { get; set; }
    }

    public static class Program
    {
        private const int Subiekt = 1;

        //Baza zastępcza ze skryptu Subiekt.sql
        public static void UtworzBaze(string strBaza)
        {
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + strBaza))
            {
                cn.Open();
                SqliteCommand cmd = cn.CreateCommand();
                cmd.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Subiekt.sql"));
                cmd.ExecuteNonQuery();
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            int idPersonel = args.Length > 0 ? int.Parse(args[0]) : 1;
            string strBaza = Path.GetFullPath(args.Length > 1 ? args[1] : "Subiekt.sqlite");
            if (!File.Exists(strBaza))
            {
                UtworzBaze(strBaza);
            }

            ADODB.Connection connection = new ADODB.Connection();
            connection.ConnectionString = "Provider=SQLOLEDB;Data Source=(local)\\INSERTGT;Initial Catalog=" + strBaza;
            IZestawienieWlasne zestawienie = new SumatorZD.SumatorZD();
            if ((zestawienie.Programy & Subiekt) == Subiekt)
            {
                Console.WriteLine(zestawienie.Nazwa + " - " + zestawienie.Opis);
                zestawienie.Wykonaj(new ZestawienieComDane { Connection = connection, PersonelIdentyfikator = idPersonel });
            }
        }
    }
}
