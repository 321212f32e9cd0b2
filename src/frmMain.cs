/*
 * Shows the orders to suppliers stored as documents of type 15 in a read-only grid, and merges the
 * chosen ones into a single new order for one supplier. The constructor keeps only the connection
 * string. Load opens the shared m_Connection, fills the grid through PobierzDane and GetDataView,
 * styles it in FormatujSiatke and sorts it. The Sumuj menu item and the toolbar button both run
 * MnSumujClick, which gathers the chosen orders and their distinct suppliers, lets frmKontrahenci
 * pick the supplier, sums the positions per product in SQL and hands them to UtworzZD, which saves
 * the new order through SFERA. Every query runs on m_Connection, so it must stay open from Load
 * until FormClosed closes it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace SumatorZD
{
    public class frmMain : Form
    {
        #region [ --== Metody ==-- ]

        /// <summary>
        /// Runs strSQL on m_Connection, which must already be open, and copies every row into a
        /// DataTable named "tabela". Its columns are typed object and take their names from pola by
        /// position, so pola must follow the SELECT order; for example, the unnamed SUM(ob_Ilosc)
        /// column becomes "ob_Ilosc". DataRowCollection.Add rejects a row longer than the table, so
        /// pola needs at least as many names as the query returns columns.
        /// </summary>
        private DataView GetDataView(string strSQL, string[] pola)
        {
            OleDbCommand cmd = new OleDbCommand();
            DataTable dtResult = new DataTable("tabela");

            cmd.Connection = m_Connection;
            cmd.CommandText = strSQL;
            OleDbDataReader dr = cmd.ExecuteReader();
            foreach (string pole in pola)
            {
                dtResult.Columns.Add(pole, typeof(object));
            }
            object[] objValues = new object[dr.FieldCount];
            while (dr.Read())
            {
                dr.GetValues(objValues);
                dtResult.Rows.Add(objValues);
            }
            dr.Close();
            return new DataView(dtResult);
        }

        /// <summary>
        ///     Pobieranie zamówień do dostawców (ZD)
        /// </summary>
        private DataView PobierzDane()
        {
            // Order documents (type 15) are joined to their supplier's address records; the inner
            // join drops any order whose supplier has no address row of type 1.
            string strSQL = "SELECT dok_Id, dok_OdbiorcaId, dok_NrPelny, dok_DataWyst, adr_Nazwa FROM dok__Dokument";
            strSQL = strSQL + " INNER JOIN adr__Ewid ON dok__Dokument.dok_OdbiorcaId=adr__Ewid.adr_IdObiektu";
            strSQL = strSQL + " WHERE (dok_Typ = 15) AND (adr_TypAdresu = 1)";

            // These are the same names in the same order as the SELECT list, so dok_Id is column 0
            // and adr_Nazwa is column 4; FormatujSiatke relies on these positions.
            return GetDataView(strSQL, new string[] {"dok_Id", "dok_OdbiorcaId", "dok_NrPelny", "dok_DataWyst", "adr_Nazwa"});
        }

        /// <summary>
        ///     Formatowanie siatki danych
        /// </summary>
        private void FormatujSiatke(Sirius.GridView gv)
        {
            // Builds one table style with three text columns. gv must already hold the view from
            // PobierzDane, since both the column positions and the table name are read from it.
            DataGridTableStyle datagridtablestyle = new DataGridTableStyle();
            string[] pola = new string[] {"dok_NrPelny", "dok_DataWyst", "adr_Nazwa"};
            string[] naglowki = new string[] {"Numer", "Data", "Dostawca"};
            // Widths are in pixels and are matched by index with pola and naglowki, so the three
            // arrays must keep the same length.
            int[] szerokosci = new int[] {150, 100, 350};

            for (int i = 0; i < pola.Length; i++)
            {
                Sirius.TextColumn colstyle = new Sirius.TextColumn(gv, gv.Font);
                colstyle.Width = szerokosci[i];
                // This is the position of the field in the loaded table: with GetDataView's column
                // order, dok_NrPelny gives 2, dok_DataWyst 3 and adr_Nazwa 4. IndexOf gives -1 for
                // a name that is not there.
                colstyle.ListNumber = gv.dataView.Table.Columns.IndexOf(pola[i]);
                colstyle.MappingName = pola[i];
                colstyle.HeaderText = naglowki[i];
                datagridtablestyle.GridColumnStyles.Add(colstyle);
            }

            //Ustalenie wysokości wiersza siatki w zależności od czcionki
            myResultGrid.RowHeight = (int)(this.Font.GetHeight() * 1.25) * myResultGrid.RowLines;
            // Any style already on the grid is removed first, so only this style remains.
            myResultGrid.TableStyles.Clear();

            // The table style does not sort on header clicks; the order comes from the grid's
            // SortedColumn and MakeSort, as set in FrmMainLoad.
            datagridtablestyle.AllowSorting = false;
            datagridtablestyle.AlternatingBackColor = Color.FromArgb(240, 240, 240);
            datagridtablestyle.HeaderBackColor = Color.Gray;
            datagridtablestyle.HeaderForeColor = Color.White;
            // Must equal the DataTable name "tabela" given in GetDataView, or the grid does not
            // apply this style to the table.
            datagridtablestyle.MappingName = gv.dataView.Table.TableName;
            datagridtablestyle.ReadOnly = true;
            datagridtablestyle.SelectionBackColor = Color.FromArgb(12, 7, 169);
            datagridtablestyle.SelectionForeColor = Color.White;
            myResultGrid.TableStyles.Add(datagridtablestyle);
        }

        /// <summary>
        ///     Nowe ZD przez SFERĘ z zsumowanymi pozycjami; zwraca jego numer i kończy uruchomionego Subiekta
        /// </summary>
        private string UtworzZD(int idKontrahenta, DataView dvPozycje)
        {
            // The server and database for SFERA come from the Data Source and Initial Catalog keys
            // of the stored connection string. The DbConnectionStringBuilder indexer throws when a
            // key is absent, which happens before any Subiekt instance starts.
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = m_strConnectionString;

            InsERT.GT gt = new InsERT.GT();
            gt.Serwer = csb["Data Source"].ToString();
            gt.Baza = csb["Initial Catalog"].ToString();
            InsERT.Subiekt sgt = (InsERT.Subiekt)gt.Uruchom(0, 0);

            // The finally ends the started Subiekt instance whether saving succeeds or throws; any
            // exception still goes up to MnSumujClick, which shows it.
            try
            {
                InsERT.SuDokument zd = sgt.SuDokumentyManager.DodajZD();
                zd.KontrahentId = idKontrahenta;
                zd.Wystawil = m_IdPersonel;
                // Adds one position per row of dvPozycje, that is, one per product, with its
                // summed quantity. With no rows, the order is saved without positions.
                for (int i = 0; i < dvPozycje.Count; i++)
                {
                    // Convert.ToDecimal turns the summed quantity into decimal, whatever numeric
                    // type the provider returns for SUM.
                    zd.Pozycje.Dodaj(dvPozycje[i]["ob_TowId"]).IloscJm = Convert.ToDecimal(dvPozycje[i]["ob_Ilosc"]);
                }
                zd.Zapisz();
                // The full number is read after Zapisz and before Zamknij.
                string strNumer = zd.NumerPelny;
                zd.Zamknij();
                return strNumer;
            }
            finally
            {
                sgt.Zakoncz();
            }
        }
        #endregion

        #region [ --== Zmienne ==-- ]

        /// <summary>
        /// Shared by GetDataView for every query; it is opened in FrmMainLoad and closed in
        /// FrmMainFormClosed.
        /// </summary>
        private OleDbConnection m_Connection;
        /// <summary>
        /// Kept to pass on to frmKontrahenci and to supply the server and database names in
        /// UtworzZD.
        /// </summary>
        private string m_strConnectionString;
        /// <summary>
        /// The operator id from the host, written as the issuer (Wystawil) of each new order.
        /// </summary>
        private int m_IdPersonel;
        private Sirius.GridView myResultGrid;
        private MenuStrip myMainMenu;
        private ToolStripMenuItem mnLista;
        private ToolStripMenuItem mnSumuj;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnZamknij;
        private ToolStrip myToolStrip;
        private ToolStripButton tbtnOK;
        #endregion

        #region [ --== Konstruktor ==-- ]

        /// <summary>
        /// Only the ADO connection's connection string is used; the OleDb connection built from it
        /// stays closed until FrmMainLoad.
        /// </summary>
        public frmMain(ADODB.Connection A_Connection, int A_IdPersonel)
        {
            InitializeComponent();
            m_strConnectionString = A_Connection.ConnectionString;
            m_Connection = new OleDbConnection(m_strConnectionString);
            m_IdPersonel = A_IdPersonel;
        }

        #endregion

        #region [ --== Zdarzenia ==-- ]

        //Przy załadowaniu wczytuje listę zamówień do dostawców
        private void FrmMainLoad(object sender, EventArgs e)
        {
            // Any failure while opening the database, reading the list or styling the grid shows
            // the message and closes the form. The wait cursor is reset only on success.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                m_Connection.Open();
                myResultGrid.DataSource = PobierzDane();
                FormatujSiatke(myResultGrid);
                // The sort column is set only here; MnSumujClick later calls just MakeSort, which
                // reuses it for the reloaded list.
                myResultGrid.SortedColumn = 2;
                myResultGrid.MakeSort();
                this.Cursor = Cursors.Default;
            }
            catch (Exception err)
            {
                MessageBox.Show(this, err.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        //Zamknięcie połączenia z bazą danych SQL
        private void FrmMainFormClosed(object sender, FormClosedEventArgs e)
        {
            // The connection may never have opened if FrmMainLoad failed, hence the state check.
            if (m_Connection.State == ConnectionState.Open)
            {
                m_Connection.Close();
            }
        }

        private void MnZamknijClick(object sender, EventArgs e)
        {
            Close();
        }

        //Sumowanie zaznaczonych (lub bieżącego) zamówień w jedno ZD dla wybranego dostawcy
        private void MnSumujClick(object sender, EventArgs e)
        {
            string strIdDok = string.Empty;
            ArrayList idKh = new ArrayList();
            ArrayList wiersze = new ArrayList();

            // Collects the indices of all selected rows, in grid order.
            for (int i = 0; i < myResultGrid.Count; i++)
            {
                if (myResultGrid.IsSelected(i))
                {
                    wiersze.Add(i);
                }
            }
            // With nothing selected, the current row is used alone. An empty list returns without
            // opening the supplier dialog or creating anything.
            if (wiersze.Count == 0)
            {
                if (myResultGrid.Count == 0)
                {
                    return;
                }
                wiersze.Add(myResultGrid.CurrentRowIndex);
            }
            foreach (int i in wiersze)
            {
                // Builds the id list for the IN clause of the positions query: rows with dok_Id 1
                // and 2 give "1, 2".
                strIdDok = strIdDok + (strIdDok.Length > 0 ? ", " : "") + myResultGrid.dataView[i]["dok_Id"];
                // Supplier ids are kept as strings, each only once, in order of first appearance;
                // frmKontrahenci is given just these.
                if (idKh.IndexOf(myResultGrid.dataView[i]["dok_OdbiorcaId"].ToString()) == -1)
                {
                    idKh.Add(myResultGrid.dataView[i]["dok_OdbiorcaId"].ToString());
                }
            }

            frmKontrahenci fmKontrahenci = new frmKontrahenci(m_strConnectionString, idKh);
            // Any result other than OK, such as closing or cancelling the supplier dialog, ends
            // here and nothing is created.
            if (fmKontrahenci.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // Sums the quantities per product over all the chosen orders: a product ordered 5
                // in one order and 3 in another gives one row with 8. The summed column is named
                // "ob_Ilosc" through pola, which is the name UtworzZD reads.
                DataView dvPozycje = GetDataView("SELECT ob_TowId, SUM(ob_Ilosc) FROM dok_Pozycja WHERE ob_DokHanId IN (" + strIdDok + ") GROUP BY ob_TowId", new string[] {"ob_TowId", "ob_Ilosc"});
                string strNumer = UtworzZD(fmKontrahenci.IdKontrahenta, dvPozycje);
                // The list is reloaded so the new order appears; the table style from FrmMainLoad
                // is not rebuilt.
                myResultGrid.DataSource = PobierzDane();
                myResultGrid.MakeSort();
                MessageBox.Show(this, "Utworzono dokument " + strNumer, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, err.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        //Inicjalizacja komponentów formularza
        private void InitializeComponent()
        {
            this.myMainMenu = new System.Windows.Forms.MenuStrip();
            this.mnLista = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSumuj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnZamknij = new System.Windows.Forms.ToolStripMenuItem();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.tbtnOK = new System.Windows.Forms.ToolStripButton();
            this.myResultGrid = new Sirius.GridView();
            this.myMainMenu.SuspendLayout();
            this.myToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // myMainMenu
            // 
            this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnLista});
            this.myMainMenu.Name = "myMainMenu";
            // 
            // mnLista
            // 
            this.mnLista.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSumuj,
            this.toolStripMenuItem1,
            this.mnZamknij});
            this.mnLista.Name = "mnLista";
            this.mnLista.Text = "&Lista";
            // 
            // mnSumuj
            // 
            this.mnSumuj.Name = "mnSumuj";
            this.mnSumuj.Text = "&Sumuj wybrane dokumenty";
            this.mnSumuj.Click += new System.EventHandler(this.MnSumujClick);
            // 
            // mnZamknij
            // 
            this.mnZamknij.Name = "mnZamknij";
            this.mnZamknij.Text = "&Zamknij";
            this.mnZamknij.Click += new System.EventHandler(this.MnZamknijClick);
            // 
            // myToolStrip
            // 
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnOK});
            this.myToolStrip.Name = "myToolStrip";
            // 
            // tbtnOK
            // 
            this.tbtnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtnOK.Name = "tbtnOK";
            this.tbtnOK.Text = "Sumuj";
            this.tbtnOK.ToolTipText = "Sumuj wybrane dokumenty";
            this.tbtnOK.Click += new System.EventHandler(this.MnSumujClick);
            // 
            // myResultGrid
            // 
            this.myResultGrid.AllowSorting = false;
            this.myResultGrid.CaptionVisible = false;
            this.myResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myResultGrid.Name = "myResultGrid";
            this.myResultGrid.ReadOnly = true;
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(660, 360);
            this.Controls.Add(this.myResultGrid);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.MainMenuStrip = this.myMainMenu;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sumator zamówień do dostawców";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainFormClosed);
            this.Load += new System.EventHandler(this.FrmMainLoad);
            this.myMainMenu.ResumeLayout(false);
            this.myMainMenu.PerformLayout();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
