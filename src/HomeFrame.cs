/*
 * Main screen. Init looks up the date, fixed-money and cash labels, the day bar and five tab
 * buttons, names the tabs, and loads the Guide popup beside the frame. The Set methods only write
 * labels or the bar, so callers push new values; SetDayChange takes the cash from the registered
 * PlayerInfo. AddDeglet wires the tabs to GameCenter: tabs 3 and 4 open their own panels, and the
 * rest switch the shown panel and the tab mark.
 */
using System;
using UnityEngine.UI;

/// <summary>
/// 主界面:日期、资金、一天的进度条和底部页签
/// </summary>
public class HomeFrame : BaseGmManage
{
    private static readonly string[] TabNames = { "公司", "医院", "科技", "商城", "投资" };

    Text labDate;
    Text labFixedMoney;
    Text labFlowMoney;
    Image imgDay;
    ButtonExtend[] tabs;

    public override void Init()
    {
        labDate = transform.Find("Top/Date").GetComponent<Text>();
        labFixedMoney = transform.Find("Top/FixedMoney").GetComponent<Text>();
        labFlowMoney = transform.Find("Top/FlowMoney").GetComponent<Text>();
        imgDay = transform.Find("Top/DayBar").GetComponent<Image>();
        tabs = new ButtonExtend[TabNames.Length];
        for (int i = 0; i < tabs.Length; i++)
        {
            // Tab i is the i-th child under Tabs, so Tabs needs at least five children, or
            // GetChild throws.
            tabs[i] = transform.Find("Tabs").GetChild(i).GetComponent<ButtonExtend>();
            tabs[i].transform.Find("Text").GetComponent<Text>().text = TabNames[i];
        }
        // Loads Prefab/UI/Popup/Guide under this frame's parent, so the guide is a sibling of the
        // frame; its Init hides it and registers it.
        MudTool.LoadResource.LoadResourceByPath<Guide>("Prefab/UI/Popup", transform.parent.gameObject);
    }

    public void SetYearMonthDay(DateTime time)
    {
        labDate.text = time.ToString("yyyy年M月d日");
    }

    public void SetDayChange(DateTime time)
    {
        SetYearMonthDay(time);
        SetFlowMoney(GetObject<PlayerInfo>().flowMoney);
    }

    public void SetFixedMoney(double money)
    {
        // '0.##' keeps at most two decimals and no group separators: 12.345 shows as 12.35, and 3
        // shows as 3.
        labFixedMoney.text = "资产:" + money.ToString("0.##");
    }

    public void SetFlowMoney(double money)
    {
        labFlowMoney.text = "现金:" + money.ToString("0.##");
    }

    public void SetImageFillAmount(float value)
    {
        imgDay.fillAmount = value;
    }

    /// <summary>
    /// 标记选中的页签
    /// </summary>
    public void InitButtons(int index)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            // An index outside 0 to 4 clears every mark.
            tabs[i].transform.Find("Select").gameObject.SetActive(i == index);
        }
    }

    public void SetButton(bool show)
    {
        transform.Find("Tabs").gameObject.SetActive(show);
    }

    public void AddDeglet()
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            // A copy per iteration is needed, since every closure would otherwise see the single
            // loop variable i after the loop ends, at 5.
            int index = i;
            // Clearing first keeps repeated AddDeglet calls from stacking listeners.
            tabs[i].onClick_RemoveAllListener();
            tabs[i].onClick_AddListener(() =>
            {
                // Tabs 3 and 4 leave the other panels and the tab mark as they are.
                if (index == 3)
                {
                    GameCenter.Single.ShowBarPanel();
                }
                else if (index == 4)
                {
                    GameCenter.Single.ShowTalentPanel();
                }
                else
                {
                    GameCenter.Single.HideAllPanel();
                    GameCenter.Single.ShowPanel(index);
                    InitButtons(index);
                }
            });
        }
    }
}
