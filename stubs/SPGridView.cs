// Stand-in for SharePoint: its grid, a GridView that holds SharePoint's filter settings.
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    public class SPGridView : GridView
    {
        public bool AllowFiltering { get; set; }
        public string FilterDataFields { get; set; }
        public string FilteredDataSourcePropertyName { get; set; }
        public string FilteredDataSourcePropertyFormat { get; set; }
    }
}
