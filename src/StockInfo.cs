/// <summary>
/// 一支股票,股票事件(StackBuff)作用于它们
/// </summary>
public class StockInfo
{
}
