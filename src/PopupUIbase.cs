/// <summary>
/// 弹出窗口的基类:加载后隐藏,显示时在最上层
/// </summary>
public class PopupUIbase : BaseGmManage
{
    public override void Init()
    {
        gameObject.SetActive(false);
    }

    public override void ShowView()
    {
        // Becoming the last sibling draws the popup above the others under the same parent.
        transform.SetAsLastSibling();
        base.ShowView();
    }
}
