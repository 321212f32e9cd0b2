/*
 * Drives the plug-in's forms end to end against a SQLite database that each test builds from the
 * host's Subiekt.sql script in the constructor and deletes in Dispose. Uruchom runs a blocking
 * start action, such as the host's Main or a ShowDialog, while a WinForms timer hands each step
 * the window that has come to the front, so steps can click, check and close forms and message
 * boxes in turn. The helpers reach the forms' private fields by reflection to press menu items,
 * read grid rows in view order and raise mouse and key events. Sql reads the database afterwards
 * to check what was saved.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using SumatorZD;
using Xunit;

namespace SumatorZDTests
{
    public class SumatorZDTests : IDisposable
    {
        /// <summary>
        /// Gives each test class instance a fresh file name; xUnit creates one instance per test,
        /// so tests never share a database.
        /// </summary>
        private readonly string m_Baza = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite");

        public SumatorZDTests()
        {
            Host.Program.UtworzBaze(m_Baza);
        }

        public void Dispose()
        {
            File.Delete(m_Baza);
        }

        private string Polaczenie
        {
            // Has the same form as the connection string Host.Main builds; only Initial Catalog,
            // which holds the database path, varies.
            get { return "Provider=SQLOLEDB;Data Source=(local)\\INSERTGT;Initial Catalog=" + m_Baza; }
        }

        //Uruchamia start; każdy krok dostaje okno, które po poprzednim kroku stanęło na wierzchu (formularz lub MessageBox)
        private static void Uruchom(Action start, params Action<Form>[] kroki)
        {
            // krok indexes the next step. tykniecia counts the ticks of every timer in the run and
            // is never reset, so 300 ticks at 50 ms bound the whole run to roughly 15 seconds,
            // rather than each step.
            int krok = 0, tykniecia = 0;
            Form poprzedni = null;
            Exception blad = null;
            Timer timer = null;
            EventHandler tick = null;
            //Mono nie wywoła Tick, póki trwa poprzedni: kroki w oknie modalnym otwartym przez krok liczy nowy zegar
            Action nowyZegar = () =>
            {
                timer = new Timer();
                timer.Interval = 50;
                timer.Tick += tick;
                timer.Start();
            };
            tick = delegate(object sender, EventArgs e)
            {
                Form f = null;
                foreach (Form otwarty in Application.OpenForms)
                {
                    // The last visible form in Application.OpenForms wins and is taken as the
                    // window on top.
                    f = otwarty.Visible ? otwarty : f;
                }
                if (++tykniecia > 300)
                {
                    blad = new TimeoutException("Po kroku " + krok + " nie pojawiło się albo nie zamknęło okno");
                }
                else if (krok < kroki.Length && f != null && f != poprzedni && f.Cursor != Cursors.WaitCursor)
                {
                    // A step runs only for a window that differs from the previous step's and
                    // whose cursor is not the wait cursor, so a form still loading its list is not
                    // touched yet. If a step leaves the same window on top, the next step waits
                    // for another one.
                    poprzedni = f;
                    ((Timer)sender).Stop();
                    // From here on, timer refers to the new timer, which is the one stopped on
                    // error and disposed at the end.
                    nowyZegar();
                    try
                    {
                        kroki[krok++](f);
                    }
                    catch (Exception ex)
                    {
                        // Only the first error is kept.
                        blad = blad ?? ex;
                    }
                }
                if (blad != null)
                {
                    timer.Stop();
                    // Closing every open form from the newest down ends each modal loop, so start
                    // returns and the error can be rethrown.
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        Application.OpenForms[i].Close();
                    }
                }
            };
            nowyZegar();
            try
            {
                start();
            }
            finally
            {
                // Disposes the newest timer; each earlier one was stopped before its step ran.
                timer.Dispose();
            }
            if (blad != null)
            {
                // Rethrows the saved exception with its original stack trace, so an assertion that
                // fails inside a step fails the test as it was.
                ExceptionDispatchInfo.Capture(blad).Throw();
            }
            // Every step must have run; a window that never came up leaves krok short.
            Assert.Equal(kroki.Length, krok);
        }

        //Okno Sumatora, jak je otwiera SumatorZD.Wykonaj z danymi od hosta
        private void Sumator(params Action<Form>[] kroki)
        {
            ADODB.Connection connection = new ADODB.Connection();
            connection.ConnectionString = Polaczenie;
            // Passes operator id 7, which the Sumuj test later expects in dok_PersonelId.
            Uruchom(() => new SumatorZD.SumatorZD().Wykonaj(new Host.ZestawienieComDane { Connection = connection, PersonelIdentyfikator = 7 }), kroki);
        }

        private static DialogResult Kontrahenci(string polaczenie, string[] idKh, out int idKontrahenta, params Action<Form>[] kroki)
        {
            frmKontrahenci fmKontrahenci = new frmKontrahenci(polaczenie, new ArrayList(idKh));
            DialogResult wynik = DialogResult.None;
            // ShowDialog blocks until a step closes the dialog, so IdKontrahenta is read only
            // after that.
            Uruchom(() => wynik = fmKontrahenci.ShowDialog(), kroki);
            idKontrahenta = fmKontrahenci.IdKontrahenta;
            return wynik;
        }

        private static T Pole<T>(Form f, string nazwa)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, and
            // the call then throws NullReferenceException.
            return (T)f.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        private static Sirius.GridView Siatka(Form f)
        {
            return Pole<Sirius.GridView>(f, "myResultGrid");
        }

        private static void Kliknij(Form f, string nazwa)
        {
            Pole<ToolStripItem>(f, nazwa).PerformClick();
        }

        //Zdarzenie myszy na siatce, w kolumnie, dy punktów od górnej krawędzi pierwszego wiersza (dy < 0: nagłówek)
        private static void Mysz(Form f, string zdarzenie, int kolumna, int dy, int klikniecia)
        {
            // Takes the rectangle of row 0 in the given column and measures dy from its top:
            // RowHeight * 3 / 2 lands in the middle of row 1, and -5 lands in the header above.
            Rectangle r = Siatka(f).GetCellBounds(0, kolumna);
            // The protected handler is looked up on Control and invoked on the grid; because it is
            // virtual, the grid's own override runs.
            typeof(Control).GetMethod(zdarzenie, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Siatka(f), new object[] { new MouseEventArgs(MouseButtons.Left, klikniecia, r.X + 5, r.Y + dy, 0) });
        }

        //Enter drogą komunikatu WM_KEYDOWN w pętli okna: klawisze okna dialogowego, a jeśli nie, kontrolka
        private static void Enter(Control c)
        {
            // Reading Handle creates the window handle if it does not exist yet.
            Message m = Message.Create(c.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
            if (!c.PreProcessMessage(ref m))
            {
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
            }
        }

        //Wartości pola w kolejności wierszy siatki
        private static string Lista(Form f, string pole)
        {
            // Reads rows in the view's current order, so the result reflects the sort; the values
            // are joined with "|".
            string[] wartosci = new string[Siatka(f).Count];
            for (int i = 0; i < wartosci.Length; i++)
            {
                wartosci[i] = Siatka(f).dataView[i][pole].ToString();
            }
            return string.Join("|", wartosci);
        }

        private static string Zaznaczone(Form f)
        {
            string wynik = string.Empty;
            // Returns the names of the checked sort menu items, separated by spaces, for example
            // "mnSymbol mnRosnaco".
            foreach (string mn in new string[] { "mnSymbol", "mnNazwa", "mnAdres", "mnMiejscowosc", "mnRosnaco", "mnMalejaco" })
            {
                wynik = wynik + (Pole<ToolStripMenuItem>(f, mn).Checked ? mn + " " : "");
            }
            return wynik.Trim();
        }

        private object Sql(string strSQL)
        {
            // Opens a separate connection to the test database. ExecuteScalar returns the first
            // column of the first row, and SQLite counts come back as long, hence 0L and 4L in the
            // asserts.
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + m_Baza))
            {
                cn.Open();
                SqliteCommand cmd = cn.CreateCommand();
                cmd.CommandText = strSQL;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void Host_ListsPluginForSubiekt_AndOpensSumatorOnNewDatabase()
        {
            // Without the file, Host.Main must create the database itself.
            File.Delete(m_Baza);
            StringWriter wyjscie = new StringWriter();
            // Captures console output to check the line that Main writes for the plug-in.
            Console.SetOut(wyjscie);
            Uruchom(() => Host.Program.Main(new string[] { "7", m_Baza }), f =>
            {
                Assert.IsType<frmMain>(f);
                Kliknij(f, "mnZamknij");
            });
            Assert.Equal("SumatorZD - Sumator zamówień do dostawców (wymagana SFERA)", wyjscie.ToString().Trim());
        }

        [Fact]
        public void Sumator_ListsOnlyOrdersToSuppliers_WithNumberDateAndSupplier()
        {
            Sumator(f =>
            {
                // The database holds four documents, but only these three orders to suppliers are
                // listed.
                Assert.Equal("ZD 1/2026|ZD 2/2026|ZD 3/2026", Lista(f, "dok_NrPelny"));
                Assert.Equal("Budmat Hurtownia|Zakład Alfa|Delta Sp. z o.o.", Lista(f, "adr_Nazwa"));
                Assert.Equal(new DateTime(2026, 12, 3), Siatka(f).dataView[2]["dok_DataWyst"]);
                f.Close();
            });
        }

        [Fact]
        public void Sumuj_MakesOneZDForChosenSupplier_WithQuantitiesSummedPerProduct()
        {
            Sumator(f =>
            {
                // Selects rows 0 and 1 and clicks Sumuj. The supplier dialog opens modally inside
                // this step, so the next step receives it.
                Siatka(f).Select(0);
                Siatka(f).Select(1);
                Kliknij(f, "tbtnOK");
            }, f =>
            {
                // Only the two suppliers of the chosen orders are offered.
                Assert.Equal("2|1", Lista(f, "kh_Id"));
                // Row 1 is supplier 1, which the check on the saved document below confirms.
                Siatka(f).CurrentRowIndex = 1;
                Kliknij(f, "tbtnOK");
            }, f =>
            {
                // The confirmation box carries the main form's Text as its caption.
                Assert.Equal("Sumator zamówień do dostawców", f.Text);
                f.Close();
            }, f =>
            {
                // The reloaded list shows the new order fourth, numbered after the three existing
                // ones.
                Assert.StartsWith("ZD 4/", Lista(f, "dok_NrPelny").Split('|')[3]);
                f.Close();
            });
            // With four documents in the script, the new one gets id 5; it must be of type 15, for
            // supplier 1, issued by operator 7.
            Assert.Equal("15 1 7", Sql("SELECT dok_Typ || ' ' || dok_OdbiorcaId || ' ' || dok_PersonelId FROM dok__Dokument WHERE dok_Id = 5"));
            // Expects one position per product, with its quantities summed over both orders.
            Assert.Equal("10:8 11:2 12:4", Sql("SELECT group_concat(ob_TowId || ':' || ob_Ilosc, ' ') FROM (SELECT * FROM dok_Pozycja WHERE ob_DokHanId = 5 ORDER BY ob_TowId)"));
            // Every started Subiekt instance must have been ended again.
            Assert.Equal(0, InsERT.Subiekt.Uruchomione);
        }

        [Fact]
        public void Sumuj_WithNoOrders_DoesNothing()
        {
            // With no documents the grid is empty and Sumuj returns at once, so nothing is saved.
            Sql("DELETE FROM dok__Dokument");
            Sumator(f =>
            {
                Kliknij(f, "tbtnOK");
                f.Close();
            });
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Fact]
        public void Kontrahenci_ListsOnlyGivenSuppliers_WithMainAddress_BySymbol()
        {
            int id;
            // Only ids 1 and 4 are listed, ordered by symbol, which puts 4 first.
            Kontrahenci(Polaczenie, new string[] { "1", "4" }, out id, f =>
            {
                Assert.Equal("4|1", Lista(f, "kh_Id"));
                Assert.Equal("Delta Sp. z o.o.|Budmat Hurtownia", Lista(f, "adr_Nazwa"));
                Assert.Equal("Gdańsk|Warszawa", Lista(f, "adr_Miejscowosc"));
                f.Close();
            });
        }

        [Fact]
        public void Kontrahenci_EnterDoubleClickWybierzAndOk_ReturnCurrentSupplier_EmptyListCancels()
        {
            int id;
            // Covers four ways of choosing: Enter on the grid, a double-click in row 1, the
            // Wybierz menu item and the OK button; each must return the current supplier.
            Action<Form>[] sposoby = new Action<Form>[] {
                f => Enter(Siatka(f)),
                f => Mysz(f, "OnMouseDoubleClick", 2, Siatka(f).RowHeight * 3 / 2, 2),
                f => Kliknij(f, "mnWybierz"),
                f => Kliknij(f, "tbtnOK") };
            foreach (Action<Form> sposob in sposoby)
            {
                Assert.Equal(DialogResult.OK, Kontrahenci(Polaczenie, new string[] { "1", "2", "4" }, out id, f =>
                {
                    // Row 1 of suppliers 1, 2 and 4 in symbol order is supplier 4, the id expected
                    // below.
                    Siatka(f).CurrentRowIndex = 1;
                    sposob(f);
                }));
                Assert.Equal(4, id);
            }
            // OK on an empty list ends with Cancel.
            Assert.Equal(DialogResult.Cancel, Kontrahenci(Polaczenie, new string[0], out id, f => Kliknij(f, "tbtnOK")));
        }

        [Fact]
        public void Kontrahenci_SortMenuAndHeaderClick_ReorderList_AndMenuChecksFollow()
        {
            int id;
            Kontrahenci(Polaczenie, new string[] { "1", "2", "4" }, out id, f =>
            {
                Assert.Equal("mnSymbol mnRosnaco", Zaznaczone(f));
                // Choosing a sort field or direction in the menu reorders the list and moves the
                // check marks.
                Kliknij(f, "mnNazwa");
                Assert.Equal("1|4|2", Lista(f, "kh_Id"));
                Kliknij(f, "mnAdres");
                Kliknij(f, "mnMalejaco");
                Assert.Equal("2|1|4", Lista(f, "kh_Id"));
                Assert.Equal("mnAdres mnMalejaco", Zaznaczone(f));
                // A click on the header of column 4 sorts by that column ascending and checks
                // mnMiejscowosc; a second click on the same header turns the order to descending.
                Mysz(f, "OnMouseDown", 4, -5, 1);
                Assert.Equal("4|2|1", Lista(f, "kh_Id"));
                Assert.Equal("mnMiejscowosc mnRosnaco", Zaznaczone(f));
                Mysz(f, "OnMouseDown", 4, -5, 1);
                Assert.Equal("1|2|4", Lista(f, "kh_Id"));
                Assert.Equal("mnMiejscowosc mnMalejaco", Zaznaczone(f));
                f.Close();
            });
        }

        [Fact]
        public void Kontrahenci_ZamknijAndCancelButton_EndWithCancel_AndSumatorAddsNothing()
        {
            // Both ways of leaving the supplier dialog bring back the main form without creating
            // anything, so the script's four documents remain.
            foreach (string zamknij in new string[] { "mnZamknij", "tbtnCancel" })
            {
                Sumator(f =>
                {
                    Siatka(f).CurrentRowIndex = 2;
                    Kliknij(f, "tbtnOK");
                }, f =>
                {
                    Assert.Equal("4", Lista(f, "kh_Id"));
                    Kliknij(f, zamknij);
                }, f =>
                {
                    Assert.IsType<frmMain>(f);
                    f.Close();
                });
            }
            Assert.Equal(4L, Sql("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Fact]
        public void Kontrahenci_DatabaseThatCannotBeOpened_ShowsErrorAndCloses()
        {
            int id;
            // The appended suffix names a database file that does not exist; the dialog must show
            // an error box and then end with Cancel.
            Assert.Equal(DialogResult.Cancel, Kontrahenci(Polaczenie + ".brak", new string[] { "1" }, out id, f =>
            {
                Assert.Equal("Błąd krytyczny", f.Text);
                f.Close();
            }));
        }
    }
}
