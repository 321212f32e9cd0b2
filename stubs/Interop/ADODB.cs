// Stand-in for ADODB (the ADO interop of Subiekt GT's report manager): only the connection string of the
// open connection that the host hands in, which frmMain reads.
namespace ADODB
{
    public class Connection
    {
        public string ConnectionString { get; set; }
    }
}
