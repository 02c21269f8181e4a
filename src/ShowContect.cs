/*
 * Plain field holder with no logic; other code fills and reads it.
 */
using UnityEngine.Events;

/// <summary>
/// 提示窗口的一条内容
/// </summary>
public class ShowContect
{
    public string title;
    public int index;
    public string contect;
    public string[] button;
    public UnityAction[] callBack;
}
