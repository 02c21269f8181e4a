/*
 * Shows one company. ShowCompany stores the company, shows the panel and fills the name, the
 * industry rows and the manager line, so it must come before any other refresh. Each row uses the
 * industry's product icon and its name from the Item table. The row also shows staff, daily output
 * for a production line or daily sales for a market, and progress. RefreshLabel(false) rebuilds
 * the rows but leaves the name.
 */
using MudTool;
using UnityEngine.UI;

/// <summary>
/// 一个公司的产业信息
/// </summary>
public class IndustryInfo : BaseGmManage
{
    Company com;
    ItemManage<BarMessageItem> items;
    Text labName;
    Text labManager;

    public override void Init()
    {
        items = new ItemManage<BarMessageItem>(transform.Find("Scroll View/Viewport/Content/Item").GetComponent<BarMessageItem>());
        labName = transform.Find("Name").GetComponent<Text>();
        labManager = transform.Find("Manager").GetComponent<Text>();
    }

    public void ShowCompany(Company com)
    {
        this.com = com;
        ShowView();
        RefreshLabel(true);
        RefreshManager();
    }

    /// <summary>
    /// 各产业的产品、员工、每日数量和进度,isInit时也写公司名
    /// </summary>
    public void RefreshLabel(bool isInit)
    {
        XmlData item = new XmlData("Item");
        if (isInit)
        {
            labName.text = new XmlData("Company")[com.typeid]["name"];
        }
        items.HideAll();
        foreach (Industry industry in com.industries)
        {
            ProductLine line = industry as ProductLine;
            // Anything that is not a ProductLine is cast to Market; progress always shows two
            // decimals, so 0.5 reads 0.50.
            string info = (line != null ? "生产线" : "市场") + " 员工:" + industry.GetData().Staffs.Num
                + (line != null ? " 日产:" + line.GetAdayMakeNum() : " 日销:" + ((Market)industry).sellNum)
                + " 进度:" + industry.GetData().Lastplan.ToString("0.00");
            BarMessageItem.Show(items, GameCenter.Single.LoadIcon(industry.productId), item[industry.productId]["name"], info);
        }
    }

    public void RefreshManager()
    {
        // An empty manager Id shows 无; any other Id must be a row of the Manager table.
        labManager.text = "经理:" + (string.IsNullOrEmpty(com.manager.Id) ? "无" : new XmlData("Manager")[com.manager.Id]["name"]);
    }
}
