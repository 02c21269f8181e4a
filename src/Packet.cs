/*
 * Keeps item counts in the save's warehouse list. A missing item counts as 0, and AddItem creates
 * its entry on first use. UseItem subtracts only when enough is held: with 3 held, UseItem of 5
 * returns false and leaves 3, while UseItem of 2 leaves 1.
 */
using System.Linq;
using SaveDataPacket;

/// <summary>
/// 仓库
/// </summary>
public class Packet
{
    private readonly PlayerData data;

    public Packet(PlayerData data)
    {
        this.data = data;
    }

    public float getNum(string id)
    {
        Warehouse item = data.Warehouses.FirstOrDefault(w => w.Itemid == id);
        return item == null ? 0 : item.Num;
    }

    public void AddItem(string id, float num)
    {
        Warehouse item = data.Warehouses.FirstOrDefault(w => w.Itemid == id);
        if (item == null)
        {
            item = new Warehouse { Itemid = id };
            data.Warehouses.Add(item);
        }
        item.Num += num;
    }

    /// <summary>
    /// 使用物品,数量不足时不扣除并返回false
    /// </summary>
    public bool UseItem(string id, float num)
    {
        if (getNum(id) < num)
        {
            return false;
        }
        AddItem(id, -num);
        return true;
    }
}
