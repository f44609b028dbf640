// Stand-in for SharePoint: its grid, a GridView that takes the filter value from the query string.
using System.Web;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    public class SPGridView : GridView
    {
        public bool AllowFiltering { get; set; }
        public string FilterDataFields { get; set; }
        public string FilteredDataSourcePropertyName { get; set; }
        public string FilteredDataSourcePropertyFormat { get; set; }

        // Hands the filter to the data source, e.g. FilterExpression = "Klient like '8001011234'".
        // The query string names a column by its header; FilterDataFields lists, comma-separated and
        // by column position, the field that each column filters on.
        protected override void PerformSelect()
        {
            string[] fields = AllowFiltering ? FilterDataFields.Split(',') : new string[0];
            for (int i = 0; i < Columns.Count && i < fields.Length; i++)
            {
                string value = HttpContext.Current?.Request.QueryString[Columns[i].HeaderText];
                if (value != null && fields[i] != "")
                {
                    object dataSource = GetDataSource();
                    dataSource.GetType().GetProperty(FilteredDataSourcePropertyName)
                        .SetValue(dataSource, string.Format(FilteredDataSourcePropertyFormat, value, fields[i]), null);
                }
            }
            base.PerformSelect();
        }
    }
}
