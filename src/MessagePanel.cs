/*
 * Popup that lists the saved messages and rebuilds them on every ShowView; each row's title is the
 * message's game date and its text is the content.
 */
using SaveDataPacket;

/// <summary>
/// 消息:最新的在前
/// </summary>
public class MessagePanel : PopupUIbase
{
    ItemManage<BarMessageItem> items;

    public override void Init()
    {
        items = new ItemManage<BarMessageItem>(transform.Find("Scroll View/Viewport/Content/Item").GetComponent<BarMessageItem>());
        base.Init();
    }

    public override void ShowView()
    {
        base.ShowView();
        RefreshView();
    }

    public override void RefreshView()
    {
        items.HideAll();
        PlayerData data = GetObject<PlayerInfo>().data;
        // Walks from the end, so the message added last becomes the first row.
        for (int i = data.Message.Count - 1; i >= 0; i--)
        {
            BarMessageItem.Show(items, null, data.Message[i].Time.ToDateTime().ToString("yyyy年M月d日"), data.Message[i].Content);
        }
    }
}
