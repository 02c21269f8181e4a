/*
 * Shows the panel and writes the registered PlayerInfo's health into its Hp label; the label
 * changes only when RefreshView runs again.
 */
using UnityEngine.UI;

/// <summary>
/// 医院:玩家的健康
/// </summary>
public class HospitalPanel : BaseGmManage
{
    public void InitShowView()
    {
        ShowView();
        RefreshView();
    }

    public override void RefreshView()
    {
        transform.Find("Hp").GetComponent<Text>().text = "健康:" + GetObject<PlayerInfo>().hospital.hosHp;
    }
}
