/*
 * Read-only view over a table already loaded into XmlLoad.Tables; a table not loaded, or an
 * unknown id or column, throws KeyNotFoundException. The view wraps the table that was current at
 * construction, so reloading that table later leaves older views on the old one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MudTool
{
    /// <summary>
    /// 读取一张已加载的配置表: new XmlData(表名)[id][列名]
    /// </summary>
    public class XmlData : ReadOnlyDictionary<string, Dictionary<string, string>>
    {
        public XmlData(string configName) : base(XmlLoad.Tables[configName])
        {
        }
    }
}
