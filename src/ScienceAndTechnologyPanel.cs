/*
 * Lists the player's owned techs with their names from the Tech table and their levels, rebuilding
 * the rows every time the panel is shown.
 */
using MudTool;
using SaveDataPacket;

/// <summary>
/// 科技:玩家的科技等级
/// </summary>
public class ScienceAndTechnologyPanel : BaseGmManage
{
    ItemManage<BarMessageItem> items;

    public override void Init()
    {
        items = new ItemManage<BarMessageItem>(transform.Find("Scroll View/Viewport/Content/Item").GetComponent<BarMessageItem>());
    }

    public override void ShowView()
    {
        base.ShowView();
        RefreshView();
    }

    public override void RefreshView()
    {
        items.HideAll();
        XmlData xml = new XmlData("Tech");
        foreach (ScienceATechnoloyData sat in GetObject<PlayerInfo>().data.Satdata.Data)
        {
            BarMessageItem.Show(items, null, xml[sat.Id]["name"], "等级:" + sat.Lv);
        }
    }
}
