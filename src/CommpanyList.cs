/*
 * Fills a reusable row list with the companies of the registered PlayerInfo. Each row shows the
 * icon of the company's first industry product, its type name from the Company table and its total
 * staff. Its button hides this list and opens IndustryInfo for that company. The first row's
 * button is kept for GetFirstItmeButton, and Init must run before RefreshList.
 */
using MudTool;

/// <summary>
/// 公司列表
/// </summary>
public class CommpanyList : BaseGmManage
{
    ItemManage<BarMessageItem> items;
    ButtonExtend firstButton;

    public override void Init()
    {
        items = new ItemManage<BarMessageItem>(transform.Find("Scroll View/Viewport/Content/Item").GetComponent<BarMessageItem>());
    }

    public void RefreshList()
    {
        items.HideAll();
        XmlData xml = new XmlData("Company");
        // Reset before the loop, so with no companies GetFirstItmeButton returns null.
        firstButton = null;
        foreach (Company com in GetObject<PlayerInfo>().myPLine.companies)
        {
            // Staff is the company's own count plus each industry's: 2 of its own with industries
            // of 3 and 4 gives 9.
            int staffs = com.staffs.Num;
            foreach (Industry industry in com.industries)
            {
                staffs += industry.GetData().Staffs.Num;
            }
            // Each row's callback holds its own com, since a foreach variable is fresh on every
            // iteration.
            BarMessageItem item = BarMessageItem.Show(items, GameCenter.Single.LoadIcon(com.industries[0].productId), xml[com.typeid]["name"], "员工:" + staffs, "查看", () =>
            {
                HideView();
                GameCenter.Single.industryInfo.ShowCompany(com);
            });
            if (firstButton == null)
            {
                firstButton = item.transform.Find("Button").GetComponent<ButtonExtend>();
            }
        }
    }

    public ButtonExtend GetFirstItmeButton()
    {
        return firstButton;
    }
}
