/*
 * A modal dialog for choosing one contractor from a set of ids supplied by the caller. The
 * constructor stores a connection string and a copy of the id list. On Load, the dialog opens the
 * OleDb connection, and PobierzDane reads contractors joined with their type-1 addresses through
 * GetDataView and keeps only the listed ids. FormatujSiatke then styles the grid, and the list is
 * sorted by Symbol. Enter, a double-click on a cell, the Wybierz menu item or the OK button store
 * the first column of the current row in IdKontrahenta and close with OK. The connection is closed
 * when the form closes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SumatorZD
{
    public class frmKontrahenci : Form
    {
#region [ --== Metody ==-- ]

        //Funkcja zwraca Rectangle zawierający współrzędne i szerokość danej kolumny Dataset'u
        private Rectangle GetColumnBounds(string name)
        {
            // Adds up the widths of the columns before the one whose MappingName matches, which
            // gives that column's left edge. For example, widths 20, 150 and 250 with name
            // adr_Nazwa give X 170 and width 250. With no match, X is the total width and the
            // width is 0; Y and height are always 0.
            int w, cumulWidth;
            cumulWidth = 0;
            w = 0;
            foreach (DataGridColumnStyle dgs in myResultGrid.TableStyles[0].GridColumnStyles)
            {
                if (dgs.MappingName == name)
                {
                    w = dgs.Width;
                    break;
                }
                cumulWidth = cumulWidth + dgs.Width;
            }
            return new Rectangle(cumulWidth, 0, w, 0);
        }

        /// <summary>
        ///     Przygotowanie listy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void SortList(object sender, EventArgs arg)
        {
            // One handler serves the direction items and the column items; any sender other than
            // the two direction items is treated as a column item.
            if (sender.Equals(mnRosnaco))
            {
                mnRosnaco.Checked = true;
                mnMalejaco.Checked = false;
                myResultGrid.SortAscent = true;
            }
            else if (sender.Equals(mnMalejaco))
            {
                mnRosnaco.Checked = false;
                mnMalejaco.Checked = true;
                myResultGrid.SortAscent = false;
            }
            else
            {
                int i = 0;
                int iColumnNumber = 0;
                string sColumnName = ((ToolStripMenuItem)sender).Text;
                // Menu texts start with an accelerator, a digit and a space, for example "&2
                // Nazwa". Dropping the first three characters and trimming leaves "Nazwa", which
                // is compared with the column header texts.
                sColumnName = sColumnName.Substring(3, sColumnName.Length - 3).Trim();
                foreach (DataGridColumnStyle dgcs in myResultGrid.TableStyles[0].GridColumnStyles)
                {
                    // Columns with an empty header, such as the arrow column, are skipped, so the
                    // numbering is 1-based over titled columns: Symbol is 1 and Nazwa is 2. If no
                    // header matches, iColumnNumber stays 0. This branch checks the matched item
                    // but does not uncheck the others.
                    if (dgcs.HeaderText.Length > 0)
                    {
                        i++;
                        if (dgcs.HeaderText == sColumnName)
                        {
                            ((ToolStripMenuItem)sender).Checked = true;
                            iColumnNumber = i;
                        }
                    }
                }
                myResultGrid.SortedColumn = iColumnNumber;
            }
            // Both branches end with MakeSort, so choosing a direction re-sorts on the column
            // already set in SortedColumn.
            myResultGrid.MakeSort();
        }

        private void SortChanged(object sender, EventArgs arg)
        {
            // Copies the grid's sort state into the menu. Item i is checked when it equals
            // SortedColumn - 1, so column 1 checks the first item, Symbol; this depends on the
            // menu items being in the same order as the titled grid columns.
            for (int i = 0; i < mnUporzadkuj.DropDownItems.Count; i++)
            {
                if (i == myResultGrid.SortedColumn - 1)
                {
                    ((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = true;
                }
                else
                {
                    ((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = false;
                }
            }
            if (myResultGrid.SortAscent)
            {
                mnRosnaco.Checked = true;
                mnMalejaco.Checked = false;
            }
            else
            {
                mnRosnaco.Checked = false;
                mnMalejaco.Checked = true;
            }
        }

        private DataView GetDataView(string strSQL, string[] pola)
        {
            // Runs strSQL on m_Connection, which must already be open, and copies every row into a
            // new table named "tabela". Columns are named from pola by position, so pola needs at
            // least as many entries as the query returns fields.
            OleDbCommand cmd = new OleDbCommand();
            OleDbDataReader dr = null;
            DataView dvResult = new DataView();
            object[] objValues = null;
            

            cmd.Connection = m_Connection;
            cmd.CommandText = strSQL;
            dr = cmd.ExecuteReader();
            objValues = new object[dr.FieldCount];
           
            dvResult.Table = new DataTable("tabela");
            int i;
            for (i = 0; i < dr.FieldCount; i++)
            {
                dvResult.Table.Columns.Add(new DataColumn(pola[i]));

            }
            dvResult.Table.BeginLoadData();
            while (dr.Read())
            {
                // Column types are taken from the reader when the first row arrives, while the
                // table is still empty. Column 1 keeps the default string type, and if the query
                // returns no rows, every column stays a string.
                if (dvResult.Table.Rows.Count == 0)
                {
                    for (i = 0; i < dvResult.Table.Columns.Count; i++)
                    {
                        if (i != 1)
                        {
                            dvResult.Table.Columns[i].DataType = dr.GetFieldType(i);
                        }
                    }
                }
                // objValues is reused for every row; Rows.Add copies its values into a new row, so
                // reusing the array does not change earlier rows.
                dr.GetValues(objValues);
                dvResult.Table.Rows.Add(objValues);
            }
           
            dvResult.Table.EndLoadData();
            dr.Close();

            if (cmd != null)
            {
                cmd = null;
            }
            return dvResult;
        }

        /// <summary>
        ///     Pobieranie danych z bazy
        /// </summary>
        private DataView PobierzDane()
        {

            // Loads every contractor that has a type-1 address, then keeps only the rows whose
            // kh_Id, turned into text, appears in m_IdKh.
            DataView dvResult = null;
            DataView dvResultFilter = null;
            string strSQL = string.Empty;
            object[] objValues = null;
           
            strSQL = "SELECT kh_Id, kh_Symbol, adr_Nazwa, adr_Adres, adr_Miejscowosc FROM kh__Kontrahent";

            strSQL = strSQL + " INNER JOIN adr__Ewid ON kh__Kontrahent.kh_Id=adr__Ewid.adr_IdObiektu";
            strSQL = strSQL + " WHERE (adr_TypAdresu = 1)";
                

            dvResult = GetDataView(strSQL, new string[] {"kh_Id", "kh_Symbol", "adr_Nazwa", "adr_Adres", "adr_Miejscowosc"});

            dvResultFilter = new DataView();
            // Clone copies the schema, including the column types set in GetDataView, but none of
            // the rows; the result has the same columns in the same order.
            dvResultFilter.Table = dvResult.Table.Clone();
            dvResultFilter.Table.Clear();
            dvResultFilter.Table.BeginLoadData();
            for (int i = 0; i < dvResult.Count; i++)
            {
                // Processes pending window messages on each row, so the form stays responsive
                // during long filtering. Other event handlers can run inside this loop.
                Application.DoEvents();
                // ArrayList.IndexOf compares with Equals, so a match needs string entries such as
                // "15"; a boxed int 15 never equals the string form.
                if (m_IdKh.IndexOf(dvResult[i]["kh_Id"].ToString()) != -1)
                {
                    // Values are placed in the cloned table's column order: kh_Id, kh_Symbol,
                    // adr_Nazwa, adr_Adres, adr_Miejscowosc.
                    objValues = new object[dvResultFilter.Table.Columns.Count];
                    objValues[0] = dvResult[i]["kh_Id"];
                    objValues[1] = dvResult[i]["kh_Symbol"];
                    objValues[2] = dvResult[i]["adr_Nazwa"];
                    objValues[3] = dvResult[i]["adr_Adres"];
                    objValues[4] = dvResult[i]["adr_Miejscowosc"];
                    dvResultFilter.Table.Rows.Add(objValues);
                }
            }
            dvResultFilter.Table.EndLoadData();
            return dvResultFilter;
        }


        /// <summary>
        ///     Formatowanie siatki danych
        /// </summary>
        /// <param name="gv"></param>
        private void FormatujSiatke(Sirius.GridView gv)
        {
            // Builds one table style with an arrow column for kh_Id followed by four text columns,
            // then replaces all of the grid's styles, including the two added by the designer,
            // with this one.
            DataGridTableStyle datagridtablestyle = new DataGridTableStyle();
            DataGridColumnStyle colstyle = null;

            colstyle = new Sirius.ArrowColumn(gv);
            colstyle.Width = 20;
            ((Sirius.ArrowColumn)colstyle).ListNumber = gv.dataView.Table.Columns.IndexOf("kh_Id");
            colstyle.MappingName = "kh_Id";
            // The empty header keeps this column out of the numbering that SortList and
            // SortChanged use.
            colstyle.HeaderText = "";
            datagridtablestyle.GridColumnStyles.Add(colstyle);

            colstyle = new Sirius.TextColumn(gv, gv.Font);
            colstyle.Width = 150;
            ((Sirius.TextColumn)colstyle).ListNumber = gv.dataView.Table.Columns.IndexOf("kh_Symbol");
            colstyle.MappingName = "kh_Symbol";
            colstyle.HeaderText = "Symbol";
            datagridtablestyle.GridColumnStyles.Add(colstyle);

            colstyle = new Sirius.TextColumn(gv, gv.Font);
            colstyle.Width = 250;
            ((Sirius.TextColumn)colstyle).ListNumber = gv.dataView.Table.Columns.IndexOf("adr_Nazwa");
            colstyle.MappingName = "adr_Nazwa";
            colstyle.HeaderText = "Nazwa";
            datagridtablestyle.GridColumnStyles.Add(colstyle);

            colstyle = new Sirius.TextColumn(gv, gv.Font);
            colstyle.Width = 140;
            ((Sirius.TextColumn)colstyle).ListNumber = gv.dataView.Table.Columns.IndexOf("adr_Adres");
            colstyle.MappingName = "adr_Adres";
            colstyle.HeaderText = "Adres";
            datagridtablestyle.GridColumnStyles.Add(colstyle);

            colstyle = new Sirius.TextColumn(gv, gv.Font);
            colstyle.Width = 130;
            ((Sirius.TextColumn)colstyle).ListNumber = gv.dataView.Table.Columns.IndexOf("adr_Miejscowosc");
            colstyle.MappingName = "adr_Miejscowosc";
            colstyle.HeaderText = "Miejscowość";
            datagridtablestyle.GridColumnStyles.Add(colstyle);

           
            //Ustalenie wysokości wiersza siatki w zależności od czcionki
            myResultGrid.RowHeight = (int)(this.Font.GetHeight() * 1.25) * myResultGrid.RowLines;

            //Usunięcie wszystkich stylów
            myResultGrid.TableStyles.Clear();

            // Dodanie nowego stylu tabeli
            datagridtablestyle.AllowSorting = false;
            datagridtablestyle.AlternatingBackColor = Color.FromArgb(240, 240, 240);
            datagridtablestyle.BackColor = Color.White;
            datagridtablestyle.ColumnHeadersVisible = true;
            datagridtablestyle.DataGrid = myResultGrid;
            datagridtablestyle.ForeColor = myResultGrid.ForeColor;
            datagridtablestyle.GridLineColor = Color.FromArgb(231, 231, 234);
            datagridtablestyle.HeaderBackColor = Color.Gray;
            datagridtablestyle.HeaderForeColor = Color.FromArgb(255, 255, 255);
            // A table style applies only when its MappingName equals the bound table's name, here
            // "tabela" from GetDataView.
            datagridtablestyle.MappingName = gv.dataView.Table.TableName;
            datagridtablestyle.ReadOnly = true;
            datagridtablestyle.RowHeadersVisible = false;
            datagridtablestyle.RowHeaderWidth = 0;
            datagridtablestyle.SelectionBackColor = Color.FromArgb(12, 7, 169);
            datagridtablestyle.SelectionForeColor = Color.FromArgb(255, 255, 255);
            myResultGrid.TableStyles.Add(datagridtablestyle);
            
        }
        #endregion

private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
private System.Windows.Forms.ToolStripMenuItem mnLista;
private System.Windows.Forms.ToolStripMenuItem mnAdres;
private System.Windows.Forms.ToolStripMenuItem mnMiejscowosc;
private System.Windows.Forms.ToolStripMenuItem mnNazwa;
private System.Windows.Forms.ToolStripMenuItem mnSymbol;
private System.Windows.Forms.ToolStripMenuItem mnZamknij;
private System.Windows.Forms.ToolStripMenuItem mnWybierz;
private System.Windows.Forms.ToolStripButton tbtnCancel;
/// <summary>
/// The toolbar buttons share the MnWybierzClick and MnZamknijClick handlers, so they set
/// DialogResult exactly as the menu items do.
/// </summary>
private System.Windows.Forms.ToolStripButton tbtnOK;
#region [ --== Zmienne ==-- ]

        /// <summary>
        /// Created in the constructor from the connection string, opened in the Load handler and
        /// closed in FormClosed.
        /// </summary>
        private OleDbConnection m_Connection;
        private DataGridTableStyle dataGridTableStyle1;
        private Sirius.GridView myResultGrid;
        private Label lWait;
        /// <summary>
        /// The filter list of contractor ids, compared as strings in PobierzDane; it is a copy, so
        /// later changes to the caller's list do not affect it.
        /// </summary>
        private ArrayList m_IdKh;
        private ToolStripMenuItem mnWidok;
        private ToolStripMenuItem mnUporzadkuj;
        private ToolStripMenuItem mnRosnaco;
        private ToolStripMenuItem mnMalejaco;
        /// <summary>
        /// Stays 0 until a row is chosen. Int32.TryParse also sets it to 0 when the first cell is
        /// not an integer.
        /// </summary>
        private int m_IdKontrahenta;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStrip myToolStrip;
        private MenuStrip myMainMenu;
        #endregion

        #region [ --== Właściwości ==-- ]

        /// <summary>
        /// Holds a chosen value only after the dialog closes with OK.
        /// </summary>
        public int IdKontrahenta
        {
            get { return m_IdKontrahenta; }
        }
        #endregion

        #region [ --== Konstruktor ==-- ]

        public frmKontrahenci(string A_strConnectionString, ArrayList A_IdKh)
        {
            InitializeComponent();
            m_Connection = new OleDbConnection(A_strConnectionString);
            // Only the connection object is created here; opening it and loading data wait for the
            // Load event.
            m_IdKh = new ArrayList(A_IdKh);
            

        }

        #endregion

        #region [ --== Zdarzenia ==-- ]

        //Przy załadowaniu dokonuje inicjalizacji tabeli
        private void FrmKontrahenciLoad(object sender, EventArgs e)
        {

            if (m_Connection == null)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            // Any exception while opening the connection or reading data shows its message and
            // closes the dialog; a modal form closed this way reports Cancel from ShowDialog.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                m_Connection.Open();

                this.Cursor = Cursors.WaitCursor;
                lWait.Visible = true;
                // Refresh paints the wait label before the blocking query runs.
                this.Refresh();
               
                myResultGrid.DataSource = PobierzDane();
                // FormatujSiatke reads column indices and the table name through gv.dataView, so
                // it runs after DataSource is set.
                FormatujSiatke(myResultGrid);
                ActiveControl = myResultGrid;
                myResultGrid.Focus();
                // The handler is attached before the first sort, and the first Uporządkuj item
                // (Symbol) is passed as the sender, so the list opens sorted by Symbol.
                myResultGrid.SortChanged += new EventHandler(SortChanged);
                SortList(mnUporzadkuj.DropDownItems[0], null);
               
                this.Cursor = Cursors.Default;
                lWait.Visible = false;
                this.Refresh();

                
            }
            catch (Exception err)
            {
                MessageBox.Show(this, err.Message, "Błąd krytyczny", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        //Zamknięcie połączenia z bazą danych SQL
        private void FrmKontrahenciFormClosed(object sender, FormClosedEventArgs e)
        {
            // The connection may never have opened if Load failed, so it is closed only when its
            // state is Open.
            if (m_Connection.State == ConnectionState.Open)
            {
                m_Connection.Close();
            }
        }

        //Zmiana położenia komunikatu "proszę czekać" w momencie zmiany wielkości okna
        private void FrmKontrahenciResizeEnd(object sender, EventArgs e)
        {
            // Centres the wait label over the grid. For example, a grid top of 49, grid height 279
            // and label height 33 give a label Top of 49 + (279 - 33) / 2 = 172.
            lWait.Top = myResultGrid.Top + (myResultGrid.Height - lWait.Height) / 2;
            lWait.Left = myResultGrid.Left + (myResultGrid.Width - lWait.Width) / 2;
        }

        private void MyResultGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter picks the current row, the same as Wybierz.
                MnWybierzClick(null, null);
            }
        }

        private void MyResultGridMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Only a double-click on a data cell picks a row; headers and empty space are ignored.
            if (myResultGrid.HitTest(e.X, e.Y).Type == DataGrid.HitTestType.Cell)
            {
                MnWybierzClick(sender, null);
            }
        }

        private void MnZamknijClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void MnWybierzClick(object sender, EventArgs e)
        {
            // An empty list closes as Cancel instead of reading a row that does not exist.
            if (myResultGrid.Count == 0)
            {
                MnZamknijClick(sender, e);
                return;
            }
            // Column 0 holds kh_Id. The TryParse result is ignored, so a non-numeric cell still
            // closes with OK and an id of 0.
            Int32.TryParse(myResultGrid[myResultGrid.CurrentRowIndex, 0].ToString(), out m_IdKontrahenta);
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        /// <summary>
        ///     Dekonstruktor
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private IContainer components;

        //Inicjalizacja komponentów formularza
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKontrahenci));
            this.myMainMenu = new System.Windows.Forms.MenuStrip();
            this.mnLista = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWybierz = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnZamknij = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWidok = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUporzadkuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSymbol = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNazwa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAdres = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMiejscowosc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRosnaco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMalejaco = new System.Windows.Forms.ToolStripMenuItem();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.tbtnOK = new System.Windows.Forms.ToolStripButton();
            this.tbtnCancel = new System.Windows.Forms.ToolStripButton();
            this.lWait = new System.Windows.Forms.Label();
            this.myResultGrid = new Sirius.GridView();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.myMainMenu.SuspendLayout();
            this.myToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // myMainMenu
            // 
            this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnLista,
            this.mnWidok});
            this.myMainMenu.Location = new System.Drawing.Point(0, 0);
            this.myMainMenu.Name = "myMainMenu";
            this.myMainMenu.Size = new System.Drawing.Size(727, 24);
            this.myMainMenu.TabIndex = 0;
            this.myMainMenu.Text = "menuStrip1";
            // 
            // mnLista
            // 
            this.mnLista.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnWybierz,
            this.toolStripMenuItem1,
            this.mnZamknij});
            this.mnLista.Name = "mnLista";
            this.mnLista.Size = new System.Drawing.Size(41, 20);
            this.mnLista.Text = "&Lista";
            // 
            // mnWybierz
            // 
            this.mnWybierz.Image = ((System.Drawing.Image)(resources.GetObject("mnWybierz.Image")));
            this.mnWybierz.Name = "mnWybierz";
            this.mnWybierz.Size = new System.Drawing.Size(124, 22);
            this.mnWybierz.Text = "&Wybierz";
            this.mnWybierz.Click += new System.EventHandler(this.MnWybierzClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(121, 6);
            // 
            // mnZamknij
            // 
            this.mnZamknij.Image = ((System.Drawing.Image)(resources.GetObject("mnZamknij.Image")));
            this.mnZamknij.Name = "mnZamknij";
            this.mnZamknij.Size = new System.Drawing.Size(124, 22);
            this.mnZamknij.Text = "&Zamknij";
            this.mnZamknij.Click += new System.EventHandler(this.MnZamknijClick);
            // 
            // mnWidok
            // 
            this.mnWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnUporzadkuj,
            this.mnRosnaco,
            this.mnMalejaco});
            this.mnWidok.Name = "mnWidok";
            this.mnWidok.Size = new System.Drawing.Size(48, 20);
            this.mnWidok.Text = "&Widok";
            // 
            // mnUporzadkuj
            // 
            this.mnUporzadkuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSymbol,
            this.mnNazwa,
            this.mnAdres,
            this.mnMiejscowosc});
            this.mnUporzadkuj.Name = "mnUporzadkuj";
            this.mnUporzadkuj.Size = new System.Drawing.Size(156, 22);
            this.mnUporzadkuj.Text = "&Uporządkuj wg";
            // 
            // mnSymbol
            // 
            this.mnSymbol.Checked = true;
            this.mnSymbol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnSymbol.Name = "mnSymbol";
            this.mnSymbol.Size = new System.Drawing.Size(153, 22);
            this.mnSymbol.Text = "&1 Symbol";
            this.mnSymbol.Click += new System.EventHandler(this.SortList);
            // 
            // mnNazwa
            // 
            this.mnNazwa.Name = "mnNazwa";
            this.mnNazwa.Size = new System.Drawing.Size(153, 22);
            this.mnNazwa.Text = "&2 Nazwa";
            this.mnNazwa.Click += new System.EventHandler(this.SortList);
            // 
            // mnAdres
            // 
            this.mnAdres.Name = "mnAdres";
            this.mnAdres.Size = new System.Drawing.Size(153, 22);
            this.mnAdres.Text = "&3 Adres";
            this.mnAdres.Click += new System.EventHandler(this.SortList);
            // 
            // mnMiejscowosc
            // 
            this.mnMiejscowosc.Name = "mnMiejscowosc";
            this.mnMiejscowosc.Size = new System.Drawing.Size(153, 22);
            this.mnMiejscowosc.Text = "&4 Miejscowość";
            this.mnMiejscowosc.Click += new System.EventHandler(this.SortList);
            // 
            // mnRosnaco
            // 
            this.mnRosnaco.Checked = true;
            this.mnRosnaco.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnRosnaco.Name = "mnRosnaco";
            this.mnRosnaco.Size = new System.Drawing.Size(156, 22);
            this.mnRosnaco.Text = "&Rosnąco";
            this.mnRosnaco.Click += new System.EventHandler(this.SortList);
            // 
            // mnMalejaco
            // 
            this.mnMalejaco.Name = "mnMalejaco";
            this.mnMalejaco.Size = new System.Drawing.Size(156, 22);
            this.mnMalejaco.Text = "&Malejąco";
            this.mnMalejaco.Click += new System.EventHandler(this.SortList);
            // 
            // myToolStrip
            // 
            this.myToolStrip.CanOverflow = false;
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnOK,
            this.tbtnCancel});
            this.myToolStrip.Location = new System.Drawing.Point(0, 24);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(727, 25);
            this.myToolStrip.TabIndex = 1;
            // 
            // tbtnOK
            // 
            this.tbtnOK.Image = ((System.Drawing.Image)(resources.GetObject("tbtnOK.Image")));
            this.tbtnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnOK.Name = "tbtnOK";
            this.tbtnOK.Size = new System.Drawing.Size(23, 22);
            this.tbtnOK.ToolTipText = "Sumuj wybrane dokumenty";
            this.tbtnOK.Click += new System.EventHandler(this.MnWybierzClick);
            // 
            // tbtnCancel
            // 
            this.tbtnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("tbtnCancel.Image")));
            this.tbtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnCancel.Name = "tbtnCancel";
            this.tbtnCancel.Size = new System.Drawing.Size(23, 22);
            this.tbtnCancel.Text = "toolStripButton1";
            this.tbtnCancel.Click += new System.EventHandler(this.MnZamknijClick);
            // 
            // lWait
            // 
            this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lWait.Location = new System.Drawing.Point(280, 142);
            this.lWait.Name = "lWait";
            this.lWait.Size = new System.Drawing.Size(166, 33);
            this.lWait.TabIndex = 0;
            this.lWait.Text = "Proszę czekać ...";
            this.lWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lWait.Visible = false;
            // 
            // myResultGrid
            // 
            this.myResultGrid.AllowSorting = false;
            this.myResultGrid.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.myResultGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.myResultGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.myResultGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myResultGrid.CaptionVisible = false;
            this.myResultGrid.DataMember = "";
            this.myResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myResultGrid.FlatMode = true;
            this.myResultGrid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myResultGrid.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.myResultGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
            this.myResultGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.myResultGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.myResultGrid.Location = new System.Drawing.Point(0, 49);
            this.myResultGrid.Name = "myResultGrid";
            this.myResultGrid.ReadOnly = true;
            this.myResultGrid.RowHeadersVisible = false;
            this.myResultGrid.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this.myResultGrid.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myResultGrid.Size = new System.Drawing.Size(727, 279);
            this.myResultGrid.TabIndex = 2;
            this.myResultGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle2,
            this.dataGridTableStyle1});
            this.myResultGrid.TabStop = false;
            this.myResultGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MyResultGridMouseDoubleClick);
            this.myResultGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyResultGridKeyDown);
            // 
            // dataGridTableStyle2
            // 
            this.dataGridTableStyle2.AllowSorting = false;
            this.dataGridTableStyle2.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridTableStyle2.BackColor = System.Drawing.Color.White;
            this.dataGridTableStyle2.DataGrid = this.myResultGrid;
            this.dataGridTableStyle2.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.dataGridTableStyle2.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
            this.dataGridTableStyle2.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dataGridTableStyle2.ReadOnly = true;
            this.dataGridTableStyle2.RowHeadersVisible = false;
            this.dataGridTableStyle2.RowHeaderWidth = 0;
            this.dataGridTableStyle2.SelectionBackColor = System.Drawing.Color.MediumOrchid;
            this.dataGridTableStyle2.SelectionForeColor = System.Drawing.Color.Yellow;
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AllowSorting = false;
            this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridTableStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridTableStyle1.DataGrid = this.myResultGrid;
            this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dataGridTableStyle1.ReadOnly = true;
            this.dataGridTableStyle1.RowHeadersVisible = false;
            this.dataGridTableStyle1.RowHeaderWidth = 0;
            this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.MediumOrchid;
            this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
            // 
            // frmKontrahenci
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 328);
            this.Controls.Add(this.lWait);
            this.Controls.Add(this.myResultGrid);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.myMainMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 360);
            this.Name = "frmKontrahenci";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybierz kontrahenta";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmKontrahenciFormClosed);
            this.ResizeEnd += new System.EventHandler(this.FrmKontrahenciResizeEnd);
            this.Load += new System.EventHandler(this.FrmKontrahenciLoad);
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
