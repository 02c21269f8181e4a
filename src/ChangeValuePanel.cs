/// <summary>
/// 数值变化弹窗
/// </summary>
public class ChangeValuePanel : PopupUIbase
{
}
