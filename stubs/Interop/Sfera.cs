// Stand-in for SFERA, InsERT's automation API of Subiekt GT: only what frmMain calls to add an order to a
// supplier (ZD). Zapisz writes the document and its positions into the stand-in database (SQLite), whose
// file is the Baza; the server is not used. Uruchom starts an instance of Subiekt GT and Zakoncz ends it;
// Subiekt.Uruchomione counts the instances that are still running.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace InsERT
{
    public class GT
    {
        public string Serwer { get; set; }
        public string Baza { get; set; }

        /// <summary>
        /// Both arguments are ignored and no program is started in this stub, unlike SFERA, where
        /// they steer how the Subiekt GT instance is started.
        /// </summary>
        public object Uruchom(int Dopasuj, int Tryb)
        {
            return new Subiekt(this);
        }
    }

    public class Subiekt
    {
        internal Subiekt(GT gt)
        {
            SuDokumentyManager = new SuDokumentyManager(gt);
            Uruchomione++;
        }

        public static int Uruchomione { get; private set; }

        public SuDokumentyManager SuDokumentyManager { get; private set; }

        public void Zakoncz()
        {
            Uruchomione--;
        }
    }

    public class SuDokumentyManager
    {
        private GT m_Gt;

        internal SuDokumentyManager(GT gt)
        {
            m_Gt = gt;
        }

        public SuDokument DodajZD()
        {
            return new SuDokument(m_Gt, 15, "ZD");
        }
    }

    public class SuDokument
    {
        private GT m_Gt;
        private int m_Typ;
        private string m_Symbol;

        internal SuDokument(GT gt, int typ, string symbol)
        {
            m_Gt = gt;
            m_Typ = typ;
            m_Symbol = symbol;
            Pozycje = new SuPozycje();
        }

        public int KontrahentId { get; set; }
        public int Wystawil { get; set; }
        public SuPozycje Pozycje { get; private set; }
        public string NumerPelny { get; private set; }

        public void Zapisz()
        {
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + m_Gt.Baza + ";FailIfMissing=True"))
            {
                cn.Open();
                SqliteTransaction tr = cn.BeginTransaction();
                DateTime data = DateTime.Today;
                long nr = (long)Wykonaj(cn, "SELECT IFNULL(MAX(dok_Nr), 0) + 1 FROM dok__Dokument WHERE dok_Typ = @0", m_Typ);
                string numer = m_Symbol + " " + nr + "/" + data.Year;
                Wykonaj(cn, "INSERT INTO dok__Dokument (dok_Typ, dok_Nr, dok_NrPelny, dok_DataWyst, dok_OdbiorcaId, dok_PersonelId)"
                    + " VALUES (@0, @1, @2, @3, @4, @5)", m_Typ, nr, numer, data, KontrahentId, Wystawil);
                object id = Wykonaj(cn, "SELECT last_insert_rowid()");
                foreach (SuPozycja poz in Pozycje.m_Lista)
                {
                    Wykonaj(cn, "INSERT INTO dok_Pozycja (ob_DokHanId, ob_TowId, ob_Ilosc) VALUES (@0, @1, @2)", id, poz.m_TowarId, poz.IloscJm);
                }
                tr.Commit();
                NumerPelny = numer;
            }
        }

        /// <summary>
        /// Does nothing in this stub; in SFERA it closes the document object.
        /// </summary>
        public void Zamknij()
        {
        }

        private static object Wykonaj(SqliteConnection cn, string sql, params object[] wartosci)
        {
            SqliteCommand cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < wartosci.Length; i++)
            {
                cmd.Parameters.AddWithValue("@" + i, wartosci[i]);
            }
            return cmd.ExecuteScalar();
        }
    }

    public class SuPozycje
    {
        internal List<SuPozycja> m_Lista = new List<SuPozycja>();

        public SuPozycja Dodaj(object towarId)
        {
            SuPozycja poz = new SuPozycja(towarId);
            m_Lista.Add(poz);
            return poz;
        }
    }

    public class SuPozycja
    {
        internal object m_TowarId;

        internal SuPozycja(object towarId)
        {
            m_TowarId = towarId;
        }

        public decimal IloscJm { get; set; }
    }
}
