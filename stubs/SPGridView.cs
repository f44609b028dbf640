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
        protected override void PerformSelect()
        {
            string value = HttpContext.Current?.Request.QueryString[FilterDataFields];
            if (AllowFiltering && value != null)
            {
                object dataSource = GetDataSource();
                dataSource.GetType().GetProperty(FilteredDataSourcePropertyName)
                    .SetValue(dataSource, string.Format(FilteredDataSourcePropertyFormat, value, FilterDataFields), null);
            }
            base.PerformSelect();
        }
    }
}
