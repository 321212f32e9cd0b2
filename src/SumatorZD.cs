/*
 * Plugs a report into the host through IZestawienieWlasne by supplying a name, a description and a
 * program mask. When Wykonaj runs, it opens frmMain as a modal dialog, passing the host's
 * connection cast to ADODB.Connection and the personnel identifier.
 */
using ADODB;
using System.Data.OleDb;
using System.Windows.Forms;
using ZestManLib;

namespace SumatorZD
{
    public class SumatorZD : ZestManLib.IZestawienieWlasne
    {
        #region Stale

        /// <summary>
        /// Each constant is a distinct power of two, so several programs can be combined into one
        /// mask with bitwise OR; Programy returns only the Subiekt bit.
        /// </summary>
        private const int Subiekt = 1;
        private const int Rachmistrz_KPIR = 2;
        private const int Rachmistrz_Ryczalt = 4;
        private const int mikroGratyfikant = 8;
        #endregion

        #region Zestawienie
        public string Nazwa
        {
            get
            {
                return "SumatorZD";
            }
        }

        public string Opis
        {
            get
            {
                return "Sumator zamówień do dostawców (wymagana SFERA)";
            }
        }

        public int Programy
        {
            get
            {
                return Subiekt;
            }
        }

        public void Wykonaj(ZestManLib.IZestawienieComDane pZestawienieComDane)
        {

                frmMain fmRaport = new frmMain((ADODB.Connection)pZestawienieComDane.Connection, pZestawienieComDane.PersonelIdentyfikator);
                fmRaport.ShowDialog();

        }

        #endregion

    }
}
