/*
 * Holds one DataTable given at construction and returns that same instance from GetTable.
 */
using System.Data;

namespace MyWebPart
{
    public class DataTableWrapper
    {
        DataTable _dt=new DataTable();
        public DataTableWrapper(DataTable dt)
        {
            _dt = dt;
        }

        public System.Data.DataTable GetTable()
        {
            return _dt;
        }
    }
}
