/*
 * Contract for turning one portfolio list item into its list of programs.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace MyWebPart
{
    interface ISpravujFinancniProgramy
    {
        List<FinancniProgram> DejFinancniProgramy(SPListItem finPortfolium);
    }
}
