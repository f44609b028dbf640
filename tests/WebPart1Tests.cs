/*
 * Tests the web part's grid against lists written as TSV files, checking the joined rows, paging,
 * sorting and query-string filtering. Each test calls Grid to write fresh lists and get the grid,
 * then reads the rendered cell text through Rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.WebControls;
using MyWebPart;
using Xunit;

public class WebPart1Tests
{
    // Writes the three lists into a new folder, points SHAREPOINT_LISTS at it and lets the web
    // part build its grid as the host does.
    static SPGridView Grid(string portfolia, string programy, string klienti)
    {
        // A new folder per call keeps each test's lists apart from other tests' files.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "Finanční portfólia.tsv"), "Název\tPenzijní připojištění (stávající)\n" + portfolia);
        File.WriteAllText(Path.Combine(folder, "Penzijní připojištění (stávající).tsv"), "Název\tKlient\n" + programy);
        File.WriteAllText(Path.Combine(folder, "Klienti.tsv"), "Rodné číslo\n" + klienti);
        // The variable is process-wide, so the latest call decides which folder any later list
        // lookup reads.
        Environment.SetEnvironmentVariable("SHAREPOINT_LISTS", folder);
        return (SPGridView)new WebPart1().FindControl("oGridId");
    }

    /// <summary>
    /// Turns the grid's current page into one string array of cell texts per row.
    /// </summary>
    static string[][] Rows(SPGridView grid)
    {
        return grid.Rows.Cast<GridViewRow>()
            .Select(row => row.Cells.Cast<TableCell>().Select(cell => cell.Text).ToArray())
            .ToArray();
    }

    [Fact]
    public void GridJoinsEachPortfolioToItsProgramAndClient()
    {
        // The portfolio with an empty program and the blank client line must not produce rows, and
        // cell text comes back HTML-encoded, so á reads as &#225;.
        SPGridView grid = Grid("Novák\tPP-1\nPrázdné\t\nSvoboda\tPP-2\n",
            "PP-2\t8001011234\nPP-1\t7505051111\n",
            "\n8001011234\n7505051111\n");

        Assert.Equal(new[]
        {
            new[] { "Nov&#225;k", "PP-1", "7505051111" },
            new[] { "Svoboda", "PP-2", "8001011234" },
        }, Rows(grid));
    }

    [Fact]
    public void PagingShowsTwentyRowsAndThePageAskedFor()
    {
        var numbers = Enumerable.Range(1, 45);
        SPGridView grid = Grid(string.Concat(numbers.Select(i => "P" + i + "\tPP" + i + "\n")),
            string.Concat(numbers.Select(i => "PP" + i + "\t" + i + "\n")),
            string.Concat(numbers.Select(i => i + "\n")));
        // With 45 items and 20 rows to a page, Page$3 opens the third page, items 41 to 45.
        Assert.Equal(20, grid.Rows.Count);

        ((IPostBackEventHandler)grid).RaisePostBackEvent("Page$3");

        Assert.Equal(new[] { "P41", "P42", "P43", "P44", "P45" }, Rows(grid).Select(row => row[0]));
    }

    [Fact]
    public void SortingTwiceOrdersByKlientDescending()
    {
        // Sorting on Klient a second time reverses the order, so the Klient values 2, 3 and 1 come
        // out as 3, 2, 1.
        SPGridView grid = Grid("A\tPP-A\nB\tPP-B\nC\tPP-C\n",
            "PP-A\t2\nPP-B\t3\nPP-C\t1\n",
            "1\n2\n3\n");

        ((IPostBackEventHandler)grid).RaisePostBackEvent("Sort$Klient");
        ((IPostBackEventHandler)grid).RaisePostBackEvent("Sort$Klient");
        grid.DataBind();

        Assert.Equal(new[] { "3", "2", "1" }, Rows(grid).Select(row => row[2]));
    }

    [Theory]
    [InlineData("Klient=8001011234")]
    [InlineData("Název=Svoboda")]
    public void FilterOnAColumnKeepsOnlyTheMatchingRows(string query)
    {
        // SPGridView reads the filter from this query string by column header.
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/Default.aspx", query),
            new HttpResponse(TextWriter.Null));
        try
        {
            SPGridView grid = Grid("Novák\tPP-1\nSvoboda\tPP-2\n", "PP-2\t8001011234\nPP-1\t7505051111\n",
                "8001011234\n7505051111\n");

            Assert.Equal(new[] { new[] { "Svoboda", "PP-2", "8001011234" } }, Rows(grid));
        }
        finally
        {
            // Clearing the context stops the filter from reaching later tests.
            HttpContext.Current = null;
        }
    }
}
