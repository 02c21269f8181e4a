/*
 * Wraps one saved CompanyData together with an Industry object for each of its industry entries,
 * and each of those objects points back to this company. Money is not kept per company: money,
 * UseMoney and GetMoney all go to the owning player's cash, so every company draws from the same
 * flowMoney. The typeid constructor makes a new company with a production line and a market. The
 * data constructor rebuilds the industries from a save.
 */
using System.Collections.Generic;
using SaveDataPacket;

/// <summary>
/// 公司:一条生产线和一个市场,用的是玩家的现金
/// </summary>
public class Company
{
    public CompanyData data;
    public List<Industry> industries = new List<Industry>();
    private readonly PlayerInfo player;

    /// <summary>
    /// Chains to the data constructor first, whose loop finds the fresh Industry list empty; the
    /// body then creates both industries and appends their data, production line first. An empty
    /// manager Id means no manager.
    /// </summary>
    public Company(PlayerInfo player, string typeid) : this(player, new CompanyData
    {
        Typeid = typeid,
        Staffs = new StaffInfo(),
        Manager = new ManagerData { Id = string.Empty },
        Time = player.GameTime().toSaveTime()
    })
    {
        industries.Add(new ProductLine(typeid, player) { com = this });
        industries.Add(new Market(typeid, player) { com = this });
        foreach (Industry industry in industries)
        {
            data.Industry.Add(industry.GetData());
        }
    }

    public Company(PlayerInfo player, CompanyData data)
    {
        this.player = player;
        this.data = data;
        foreach (IndustryData industry in data.Industry)
        {
            // Any type other than Productline is rebuilt as a Market.
            Industry one = industry.IndutyType == IndustryType.Productline ? new ProductLine(industry, player) : (Industry)new Market(industry, player);
            one.com = this;
            industries.Add(one);
        }
    }

    public string typeid
    {
        get { return data.Typeid; }
    }

    public StaffInfo staffs
    {
        get { return data.Staffs; }
    }

    public ManagerData manager
    {
        get { return data.Manager; }
    }

    public double money
    {
        get { return player.flowMoney; }
    }

    public void UseMoney(float value)
    {
        player.GetMoney(-value);
    }

    public void GetMoney(float value)
    {
        player.GetMoney(value);
    }
}
