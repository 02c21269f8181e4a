/*
 * Exposes the player's health, read from the held HospitalData on every access.
 */
using SaveDataPacket;

/// <summary>
/// 玩家的健康
/// </summary>
public class HospitalManage
{
    private readonly HospitalData data;

    public HospitalManage(HospitalData data)
    {
        this.data = data;
    }

    public int hosHp
    {
        get { return data.HpValue; }
    }
}
