using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Data;

namespace MyWebPart
{
    /// <summary>
    /// The Guid fixes the class identity used for registration. Keep it unchanged so existing
    /// registrations still match.
    /// </summary>
    [Guid("3c948ea5-b3b5-4dab-bcc7-fbb1e0df8d6b")]
    public class WebPart1 : System.Web.UI.WebControls.WebParts.WebPart
    {
        SPGridView oGrid;
        /// <summary>
        /// Filled on each CreateChildControls call. The grid reads it only through
        /// DataTableWrapper.
        /// </summary>
        DataTable sourceDataTable;
        DataTableWrapper myDataTable;
        
        // Method to create a DataRow and add it to the source table
        DataRow VytvorDataRow(string nazev, string smlouva, string jmenoPrijmeni)
        {
            // Column names must match those added in CreateChildControls, or the indexer throws.
            // The row is already added to the table when returned.
            DataRow dtRow = sourceDataTable.NewRow();
            dtRow["Název"] = nazev;
            dtRow["Smlouvy"] = smlouva;
            dtRow["Klient"] = jmenoPrijmeni;
            sourceDataTable.Rows.Add(dtRow);
            return dtRow;
        }

        /// <summary>
        /// Scans the whole list and returns the Klient of the first item whose Název equals pp.
        /// Returns an empty string when nothing matches.
        /// </summary>
        string GetClient(string pp)
        {
            // The using blocks dispose SPSite and SPWeb on the early return as well.
            using (SPSite webSite = new SPSite(@"http://portal.example/financniportfolia/Default.aspx"))
            {
                using (SPWeb oWeb = webSite.OpenWeb())
                {
                    SPList oList = oWeb.Lists["Penzijní připojištění (stávající)"];
                    foreach (SPListItem item in oList.Items)
                    {
                        if (item["Název"].ToString() == pp)
                        {
                            return item["Klient"].ToString();
                        }
                    }
                }
            }
            return "";
        }
        string DejFinancniProgramy()
        {

            return null;
        }

        /// <summary>
        /// Builds the table, the data source and the grid. The data source is added to Controls
        /// before the grid binds to it by ID.
        /// </summary>
        protected override void CreateChildControls()
        {
            sourceDataTable = new DataTable();
            sourceDataTable.Columns.Add("Název");
            sourceDataTable.Columns.Add("Smlouvy");
            sourceDataTable.Columns.Add("Klient");

            using (SPSite webSite = new SPSite(@"http://portal.example/financniportfolia/Default.aspx"))
            {
                using (SPWeb oWeb = webSite.OpenWeb())
                {
                    SPList oList = oWeb.Lists["Finanční portfólia"];
                    // Each portfolio adds one row per FinancniProgram returned. An empty list adds
                    // no row.
                    foreach (SPListItem item in oList.Items)
                    {
                        SPListItem finPortfolium = item;
                        ISpravujFinancniProgramy spravujFinancniProgramy = new SpravujFinancniProgramy();
                        List<FinancniProgram> financiProgramy = spravujFinancniProgramy.DejFinancniProgramy(finPortfolium);
                        foreach (FinancniProgram finProg in financiProgramy)
                        {
                            VytvorDataRow(finProg.FinPortfolium["Název"].ToString(),
                                finProg.FinProgram["Název"].ToString(), finProg.Klient["Rodné číslo"].ToString());
                        }
                    }
                }
            }

            // Wraps the table so ObjectDataSource can call GetTable on it.
            myDataTable = new DataTableWrapper(sourceDataTable);

            // Create an object data source instance.
            ObjectDataSource ds = new ObjectDataSource();
            ds.ID = "myDataSource";
            // ObjectDataSource would create this type by name. ds_ObjectCreating supplies the
            // instance instead, which it must, because DataTableWrapper has no parameterless
            // constructor.
            ds.TypeName = myDataTable.GetType().AssemblyQualifiedName;
            ds.SelectMethod = "GetTable";
            ds.ObjectCreating += new ObjectDataSourceObjectEventHandler(ds_ObjectCreating);

            // Add the OS data source object to the control collection. 
            this.Controls.Add(ds);
            
            // Create the SPGridView object. 
            oGrid = new SPGridView();
            oGrid.ID="oGridId";
            oGrid.AutoGenerateColumns = false;
            oGrid.AllowSorting = true;

            // Create the bound fields for the grid columns.
            BoundField nazevField = new BoundField();
            nazevField.DataField = "Název";
            nazevField.HeaderText = "Název";
            nazevField.SortExpression = "Název";
            oGrid.Columns.Add(nazevField);

            BoundField smlouvyField = new BoundField();
            smlouvyField.DataField = "Smlouvy";
            smlouvyField.HeaderText = "Smlouvy";
            smlouvyField.SortExpression = "Smlouvy";
            oGrid.Columns.Add(smlouvyField);

            BoundField klientField = new BoundField();
            klientField.DataField = "Klient";
            klientField.HeaderText = "Klient";
            klientField.SortExpression = "Klient";
            oGrid.Columns.Add(klientField);

            // Set the data source property equal to the data source object.
            oGrid.AllowFiltering = true;
            oGrid.FilterDataFields = "Název";
            oGrid.FilteredDataSourcePropertyName = "FilterExpression";
            // {1} takes the field name and {0} the typed value. FilterDataFields lists the filter
            // field of each column, comma-separated and by position, so each field is appended.
            oGrid.FilteredDataSourcePropertyFormat = "{1} like '{0}'";
            oGrid.FilterDataFields += ",Smlouvy";
            oGrid.FilterDataFields += ",Klient";
            // Must equal ds.ID set above, or the grid cannot find its data source.
            oGrid.DataSourceID= "myDataSource";
            
            Controls.Add(oGrid);
            // Configure paging options that the grid will use. 
            oGrid.PageSize = 20;
            // At 20 rows per page, 45 rows give 3 pages.
            oGrid.AllowPaging = true;
            // Attach a method that will occur when the page index is changed.
            oGrid.PageIndexChanging += new GridViewPageEventHandler(oGrid_PageIndexChanging);
            // Set the pager template equal to null and use the standard pager that is provided.
            oGrid.PagerTemplate = null;
         
            // Bind the grid to the data.
            oGrid.DataBind();

            
            base.CreateChildControls();

        }

        /// <summary>
        /// The new index must be set before rebinding, or the grid shows the old page again.
        /// </summary>
        private void oGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Set the index of the new display page.
            oGrid.PageIndex = e.NewPageIndex;

            // Rebind the grid control to show data in the new page. 
            oGrid.DataBind();

        }
        /// <summary>
        /// Runs whenever the data source needs its object. Hands it a wrapper around the current
        /// sourceDataTable.
        /// </summary>
        private void ds_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            myDataTable = new DataTableWrapper(sourceDataTable);
            e.ObjectInstance = myDataTable;
        }

    }
}
