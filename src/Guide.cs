/*
 * Popup that registers itself by type and points its finger at a button by copying that button's
 * local position. It also shows the button's label in its prompt and hides when the button is
 * clicked.
 */
using UnityEngine.UI;

/// <summary>
/// 新手引导:指向一个按钮,点击该按钮后隐藏
/// </summary>
public class Guide : PopupUIbase
{
    public override void Init()
    {
        base.Init();
        AddObject(this);
    }

    public void ShowGuide(ButtonExtend button)
    {
        transform.Find("Finger").localPosition = button.transform.localPosition;
        transform.Find("Text").GetComponent<Text>().text = "点击「" + button.transform.Find("Text").GetComponent<Text>().text + "」";
        ShowView();
        // Each call adds another HideView listener, and the listener stays on the button after the
        // guide hides.
        button.onClick_AddListener(HideView);
    }
}
