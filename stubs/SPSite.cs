// Stand-in for SharePoint: one site whose lists are tab-separated UTF-8 files named
// "<list title>.tsv" in the folder named by SHAREPOINT_LISTS. The first line holds the field
// names, each further line one item; an empty cell reads as null, as an empty field does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        public SPSite(string url)
        {
        }

        public SPWeb OpenWeb()
        {
            return new SPWeb();
        }

        public void Dispose()
        {
        }
    }

    public class SPWeb : IDisposable
    {
        public SPListCollection Lists { get; } = new SPListCollection();

        public void Dispose()
        {
        }
    }

    public class SPListCollection
    {
        public SPList this[string title]
        {
            get
            {
                string path = Path.Combine(Environment.GetEnvironmentVariable("SHAREPOINT_LISTS"), title + ".tsv");
                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                string[] fields = lines[0].Split('\t');
                return new SPList(lines.Skip(1).Select(line => new SPListItem(fields, line.Split('\t'))));
            }
        }
    }

    public class SPList
    {
        public SPList(IEnumerable<SPListItem> items)
        {
            Items = new SPListItemCollection(items.ToList());
        }

        public SPListItemCollection Items { get; }
    }

    public class SPListItemCollection : IEnumerable
    {
        readonly List<SPListItem> items;

        public SPListItemCollection(List<SPListItem> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class SPListItem
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public SPListItem(string[] fields, string[] cells)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                values[fields[i]] = i < cells.Length && cells[i] != "" ? cells[i] : null;
            }
        }

        public object this[string field]
        {
            get { return values[field]; }
        }
    }
}
