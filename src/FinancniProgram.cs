/*
 * Carries one portfolio-to-program result: the portfolio item, the program name text, the matched
 * program item and the matched client item, each exposed through a plain get/set property with no
 * validation.
 */
using Microsoft.SharePoint;

namespace MyWebPart
{
    public class FinancniProgram
    {
        SPListItem finPortfolium;
        string finProgramNazev;
        SPListItem finProgram;
        SPListItem klient;

        public FinancniProgram()
        { }

        /// <summary>
        /// Only the portfolio is set here; the other three stay null until a caller assigns them.
        /// </summary>
        public FinancniProgram(SPListItem _finPortfolium)
        {
            finPortfolium = _finPortfolium;
        }

        public SPListItem FinPortfolium
        {
            get { return finPortfolium; }
            set { finPortfolium = value; }
        }
        public string FinProgramNazev
        {
            get { return finProgramNazev; }
            set { finProgramNazev = value; }
        }
        public SPListItem FinProgram
        {
            get { return finProgram; }
            set { finProgram = value; }
        }
        public SPListItem Klient
        {
            get { return klient; }
            set { klient = value; }
        }
    }
}
