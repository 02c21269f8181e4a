/*
 * Two lists filled from the registered PlayerInfo. Stocks are rebuilt on every ShowView, one row
 * per held stock with its Id and held count. Talents are rebuilt only when ShowTalentPanel is
 * called, one row per talent-market manager with its name from the Manager table and its Value.
 * ShowTalentPanel fills rows without showing the panel.
 */
using MudTool;
using SaveDataPacket;

/// <summary>
/// 投资:持有的股票和人才市场
/// </summary>
public class InvestPanel : BaseGmManage
{
    ItemManage<BarMessageItem> stocks;
    ItemManage<BarMessageItem> talents;

    public override void Init()
    {
        stocks = new ItemManage<BarMessageItem>(transform.Find("Stock/Content/Item").GetComponent<BarMessageItem>());
        talents = new ItemManage<BarMessageItem>(transform.Find("Talent/Content/Item").GetComponent<BarMessageItem>());
    }

    public override void ShowView()
    {
        base.ShowView();
        RefreshView();
    }

    public override void RefreshView()
    {
        stocks.HideAll();
        foreach (StockData stock in GetObject<PlayerInfo>().data.Stock)
        {
            BarMessageItem.Show(stocks, null, "股票" + stock.Id, "持有:" + stock.HaveNum);
        }
    }

    public void ShowTalentPanel()
    {
        talents.HideAll();
        XmlData xml = new XmlData("Manager");
        foreach (ManagerData manager in GetObject<PlayerInfo>().data.Managers.TalentMarket)
        {
            BarMessageItem.Show(talents, null, xml[manager.Id]["name"], "能力:" + manager.Value);
        }
    }
}
