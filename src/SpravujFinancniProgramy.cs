/*
 * Resolves a portfolio item into program records by chaining lookups: the portfolio's text field
 * names a pension program, and that program's Klient value is matched against each client's Rodné
 * číslo. Each lookup opens its own site and web, scans its list item by item and returns the first
 * match or null.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace MyWebPart
{
    public class SpravujFinancniProgramy : ISpravujFinancniProgramy
    {

        public SpravujFinancniProgramy()
        { 
        }

        /// <summary>
        /// Returns the first Klienti item whose Rodné číslo text equals the argument, compared
        /// case-sensitively; a missing field compares as an empty string, so an empty argument
        /// matches the first item that lacks one.
        /// </summary>
        SPListItem DejKlienta(string rodneCislo)
        {
            using (SPSite webSite = new SPSite(@"http://portal.example/financniportfolia/Default.aspx"))
            {
                using (SPWeb oWeb = webSite.OpenWeb())
                {
                    SPList oList = oWeb.Lists["Klienti"];
                    foreach (SPListItem item in oList.Items)
                    {
                        if ((item["Rodné číslo"] ?? "").ToString() == rodneCislo)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Linear scan of Penzijní připojištění (stávající). Returns the first item whose Název
        /// matches, or null when none does.
        /// </summary>
        SPListItem DejFinancniProgram(string nazev)
        {
            using (SPSite webSite = new SPSite(@"http://portal.example/financniportfolia/Default.aspx"))
            {
                using (SPWeb oWeb = webSite.OpenWeb())
                {
                    SPList oList = oWeb.Lists["Penzijní připojištění (stávající)"];
                    foreach (SPListItem item in oList.Items)
                    {
                        if (item["Název"].ToString() == nazev)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        public List<FinancniProgram> DejFinancniProgramy(SPListItem finPortfolium)
        {
            List<FinancniProgram> finProgramy = new List<FinancniProgram>();
            // A portfolio counts only when this field's text is non-empty; an empty field reads as
            // null. It then yields exactly one program, otherwise an empty list.
            if ((finPortfolium["Penzijní připojištění (stávající)"] ?? "").ToString() != "")
            {
                FinancniProgram finProgram = new FinancniProgram(finPortfolium);
                finProgram.FinProgramNazev = finPortfolium["Penzijní připojištění (stávající)"].ToString();
                // Order matters: the client lookup key comes from the matched program's Klient
                // field, so the program must be resolved first.
                finProgram.FinProgram = DejFinancniProgram(finProgram.FinProgramNazev);
                finProgram.Klient = DejKlienta(finProgram.FinProgram["Klient"].ToString());
                finProgramy.Add(finProgram);
            }
            // Every call returns a new list, never null.
            return finProgramy;
        }
    }
}
