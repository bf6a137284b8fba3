/*
 * Defines a widget placed in a named section of a page, with its settings held as strings by key.
 */
using System.Collections.Generic;

namespace Solnoro.Cms.Site
{
    public class Widget
    {
        public Widget()
        {
            WidgetData = new WidgetData();
        }

        public string Section { get; set; }

        public string Title { get; set; }

        public Page Page { get; set; }

        public WidgetData WidgetData { get; set; }
    }

    /// <summary>
    /// The settings of a widget, by key.
    /// </summary>
    public class WidgetData : Dictionary<string, string>
    {
        public void SetValue(string key, string value)
        {
            // The indexer adds a missing key and overwrites an existing one, so unlike Add it
            // never throws on a duplicate.
            this[key] = value;
        }
    }
}
