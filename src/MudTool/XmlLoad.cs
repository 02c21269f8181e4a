/*
 * Parses an XML string and stores one table under configName, replacing any table of that name.
 * The rows are the child elements of the root's child element named configName, and each row's
 * attributes become its columns. For example, <Root><Item><Row id="a" name="x"/></Item></Root>
 * gives Tables["Item"]["a"]["name"] == "x".
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MudTool
{
    /// <summary>
    /// 配置表:每张表按行的id保存各列的值
    /// </summary>
    public class XmlLoad
    {
        public static readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> Tables = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

        public static void LoadByString(string xml, string configName)
        {
            Dictionary<string, Dictionary<string, string>> table = new Dictionary<string, Dictionary<string, string>>();
            // Throws when the root has no child element named configName.
            foreach (XElement row in XDocument.Parse(xml).Root.Element(configName).Elements())
            {
                Dictionary<string, string> columns = row.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);
                // A row without an id attribute throws; a repeated id keeps the later row.
                table[columns["id"]] = columns;
            }
            Tables[configName] = table;
        }
    }
}
