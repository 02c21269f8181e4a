/*
 * Holds the player's companies and a flat list of all their industries; AccountOnDay settles that
 * list each day. Loading builds a Company for each saved entry. AddIndustry also appends the
 * company's data to the save, so it is written next time.
 */
using System.Collections.Generic;
using SaveDataPacket;

/// <summary>
/// 玩家的公司和所有产业
/// </summary>
public class MyProductLine
{
    private readonly PlayerInfo player;
    public List<Company> companies = new List<Company>();
    public List<Industry> productLine = new List<Industry>();

    public MyProductLine(PlayerInfo player)
    {
        this.player = player;
        foreach (CompanyData com in player.data.Industry)
        {
            Add(new Company(player, com));
        }
    }

    public void AddIndustry(Company com)
    {
        player.data.Industry.Add(com.data);
        Add(com);
    }

    private void Add(Company com)
    {
        companies.Add(com);
        productLine.AddRange(com.industries);
    }

    public bool isHaveTypeCom(string typeid)
    {
        return companies.Exists(c => c.typeid == typeid);
    }
}
