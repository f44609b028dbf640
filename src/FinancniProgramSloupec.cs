/*
 * Wraps a single SharePoint list item behind one get/set property, with no other state or
 * behavior.
 */
using Microsoft.SharePoint;

namespace MyWebPart
{
    class FinancniProgramSloupec
    {
        SPListItem finacniPortfolio;

        public FinancniProgramSloupec()
        { 
        }

        public SPListItem FinancniPortfolio
        {
            get { return finacniPortfolio; }
            set { finacniPortfolio = value; }
        }
        
    }
}
