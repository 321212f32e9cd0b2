// Stand-in for the Sirius grid library (GridView, ArrowColumn, TextColumn) that frmKontrahenci and frmMain list
// their rows in: a WinForms DataGrid over a DataView, sorted by the column that the form chooses or that a click
// on its header chooses, and column styles that paint the value of the table's column number ListNumber.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sirius
{
    public class GridView : DataGrid
    {
        public GridView()
        {
            SortAscent = true;
        }

        public event EventHandler SortChanged;

        //Lista tylko do odczytu, bez wiersza nowego rekordu (Mono chce go edytować, gdy lista jest pusta)
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                ((DataView)value).AllowNew = false;
                base.DataSource = value;
            }
        }

        public DataView dataView
        {
            get { return DataSource as DataView; }
        }

        public int Count
        {
            get { return dataView.Count; }
        }

        public int RowLines
        {
            get { return 1; }
        }

        public int RowHeight { get; set; }

        public new TableStylesCollection TableStyles
        {
            get { return new TableStylesCollection(this); }
        }

        //Numer kolumny (od 1) wśród kolumn z nagłówkiem
        public int SortedColumn { get; set; }

        public bool SortAscent { get; set; }

        public void MakeSort()
        {
            int i = 0;
            foreach (DataGridColumnStyle dgcs in TableStyles[0].GridColumnStyles)
            {
                if (dgcs.HeaderText.Length > 0 && ++i == SortedColumn)
                {
                    dataView.Sort = dgcs.MappingName + (SortAscent ? " ASC" : " DESC");
                }
            }
            Invalidate();
            if (SortChanged != null)
            {
                SortChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hti = HitTest(e.X, e.Y);
            GridColumnStylesCollection kolumny = TableStyles[0].GridColumnStyles;
            if (hti.Type == HitTestType.ColumnHeader && kolumny[hti.Column].HeaderText.Length > 0)
            {
                int iColumnNumber = 0;
                for (int i = 0; i <= hti.Column; i++)
                {
                    if (kolumny[i].HeaderText.Length > 0)
                    {
                        iColumnNumber++;
                    }
                }
                SortAscent = iColumnNumber != SortedColumn || !SortAscent;
                SortedColumn = iColumnNumber;
                MakeSort();
            }
            base.OnMouseDown(e);
        }

        //Enter trafia do zdarzenia KeyDown, a nie do przejścia do następnego wiersza
        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Enter || base.IsInputKey(keyData);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            Invalidate();
            base.OnCurrentCellChanged(e);
        }
    }

    //Style tabel siatki. Mono nie przyjmuje drugiego stylu o tej samej nazwie (także pustej), jakie dodaje
    //InitializeComponent: taki styl jest pomijany
    public class TableStylesCollection
    {
        private GridView m_Grid;

        internal TableStylesCollection(GridView gv)
        {
            m_Grid = gv;
        }

        private GridTableStylesCollection Styles
        {
            get { return ((DataGrid)m_Grid).TableStyles; }
        }

        public DataGridTableStyle this[int index]
        {
            get { return Styles[index]; }
        }

        public void Clear()
        {
            Styles.Clear();
        }

        public void Add(DataGridTableStyle table)
        {
            if (!Styles.Contains(table))
            {
                if (m_Grid.RowHeight > 0)
                {
                    table.PreferredRowHeight = m_Grid.RowHeight;
                }
                Styles.Add(table);
            }
        }

        public void AddRange(DataGridTableStyle[] tables)
        {
            foreach (DataGridTableStyle table in tables)
            {
                Add(table);
            }
        }
    }

    public abstract class Column : DataGridColumnStyle
    {
        protected GridView m_Grid;

        protected Column(GridView gv)
        {
            m_Grid = gv;
        }

        //Numer kolumny w gv.dataView.Table, z której kolumna czyta wartość
        public int ListNumber { get; set; }

        protected abstract void PaintValue(Graphics g, Rectangle bounds, object value, int rowNum, Brush foreBrush);

        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            return ((DataRowView)source.List[rowNum])[ListNumber];
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            //Bieżący i zaznaczone wiersze w kolorach zaznaczenia
            if (rowNum == m_Grid.CurrentRowIndex || m_Grid.IsSelected(rowNum))
            {
                backBrush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
                foreBrush = new SolidBrush(DataGridTableStyle.SelectionForeColor);
            }
            g.FillRectangle(backBrush, bounds);
            PaintValue(g, bounds, GetColumnValueAtRow(source, rowNum), rowNum, foreBrush);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
        {
            Paint(g, bounds, source, rowNum, Brushes.White, Brushes.Black, alignToRight);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            Paint(g, bounds, source, rowNum, false);
        }

        protected override void Abort(int rowNum)
        {
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            return true;
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
        }

        protected override int GetMinimumHeight()
        {
            return m_Grid.RowHeight;
        }

        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return m_Grid.RowHeight;
        }

        protected override Size GetPreferredSize(Graphics g, object value)
        {
            return new Size(Width, m_Grid.RowHeight);
        }
    }

    public class ArrowColumn : Column
    {
        public ArrowColumn(GridView gv) : base(gv)
        {
        }

        //Strzałka tylko w bieżącym wierszu
        protected override void PaintValue(Graphics g, Rectangle bounds, object value, int rowNum, Brush foreBrush)
        {
            if (rowNum == m_Grid.CurrentRowIndex)
            {
                int y = bounds.Top + bounds.Height / 2;
                g.FillPolygon(foreBrush, new Point[] { new Point(bounds.Left + 6, y - 4), new Point(bounds.Left + 6, y + 4), new Point(bounds.Left + 10, y) });
            }
        }
    }

    public class TextColumn : Column
    {
        private Font m_Font;

        public TextColumn(GridView gv, Font font) : base(gv)
        {
            m_Font = font;
        }

        protected override void PaintValue(Graphics g, Rectangle bounds, object value, int rowNum, Brush foreBrush)
        {
            string tekst = value is DateTime ? ((DateTime)value).ToShortDateString() : Convert.ToString(value);
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
            {
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(tekst, m_Font, foreBrush, bounds, sf);
            }
        }
    }
}
