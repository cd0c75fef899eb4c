/*
 * Plain data types. LeadTarget holds a found record's id, name, link, tool code and search
 * keyword. Log is one LogView row, whose property names select its translated headers. Account
 * names the account the tool is opened for.
 */
using System;

namespace Obsalin
{
    public class LeadTarget
    {
        public LeadTarget(string extId, string name, string link, string toolCode, string searchKeyword)
        {
            ExtId = extId;
            Name = name;
            Link = link;
            ToolCode = toolCode;
            SearchKeyword = searchKeyword;
        }

        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Link { get; set; }
        public string ToolCode { get; set; }
        public string SearchKeyword { get; set; }
    }

    /// <summary>An item of the results list.</summary>
    public class Lead
    {
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Tool { get; set; }
        public string Message { get; set; }
        public string Category { get; set; }
    }

    public class Account
    {
        public string Name { get; set; }
    }
}
