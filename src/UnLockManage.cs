using MudTool;
using SaveDataPacket;
using UnityEngine.Events;

/// <summary>
/// 解锁、首充、基金、会员和首次提示
/// </summary>
public class UnLockManage
{
    private readonly UnLockData data;

    public UnLockManage(UnLockData data)
    {
        this.data = data;
    }

    public bool Isfrist
    {
        get { return data.IsFirst; }
        set { data.IsFirst = value; }
    }

    public bool Charge1
    {
        get { return data.Chrage1; }
        set { data.Chrage1 = value; }
    }

    public bool Charge2
    {
        get { return data.Chrage2; }
        set { data.Chrage2 = value; }
    }

    public bool Charge3
    {
        get { return data.Chrage3; }
        set { data.Chrage3 = value; }
    }

    public bool fund2
    {
        get { return data.Fund2; }
        set { data.Fund2 = value; }
    }

    public bool fund4
    {
        get { return data.Fund4; }
        set { data.Fund4 = value; }
    }

    public int VipDay
    {
        get { return data.Vip; }
        set { data.Vip = value; }
    }

    public int SupVipDay
    {
        get { return data.SuperVip; }
        set { data.SuperVip = value; }
    }

    public int GetGuideStep()
    {
        return data.GuideStep;
    }

    /// <summary>
    /// 第一次使用时显示提示,点击后记录并执行action
    /// </summary>
    public void SetShowFirstTips(string id, UnityAction action)
    {
        if (data.FirstData.Contains(id))
        {
            return;
        }
        HintPanel hint = ObjectManage.GM.GetObject<HintPanel>();
        hint.ShowHint("提示", new XmlData("FirstUse")[id]["text"], new string[] { "确定" }, () =>
        {
            hint.HideView();
            data.FirstData.Add(id);
            action();
        });
    }
}
