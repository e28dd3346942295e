// Stand-in for SQLite.Net-PCL's SQLite.Net.Interop.Result: the SQLite result code of a call.
namespace SQLite.Net.Interop
{
    public enum Result
    {
        OK = 0,
        Done = 101
    }
}
