/*
 * Exercises the shop panel through the game's own buttons after a new game. The offers listed
 * follow the unlock flags; a purchase pays out only when the test itself calls the payment class's
 * OnResult, since Pay never does. The hourglass switches the day length, and the month card pays
 * out and counts down its days. Each test calls StartGame, which gives it a fresh save folder, so
 * no state passes between tests.
 */
using System.IO;
using MudTool;
using Xunit;

public class BarTests
{
    /// <summary>
    /// Starts a new game with no server answering and returns the PlayerInfo the game registered.
    /// </summary>
    static PlayerInfo StartGame()
    {
        TestGame.Start();
        TestGame.Click("btnStart");
        return TestGame.Player;
    }

    [Fact]
    public void TheListFollowsTheDailyChargeTheFirstChargesAndTheFunds()
    {
        PlayerInfo player = StartGame();
        TestGame.Click("商城");
        Assert.DoesNotContain("天使融资(每日双倍)", TestGame.Texts());
        Assert.Contains("2倍基金", TestGame.Texts());
        // The flags are set straight on the unlock data, so RefreshView is called by hand to
        // rebuild the list before it is read.
        player.unLockManage.Isfrist = true;
        player.unLockManage.Charge1 = true;
        player.unLockManage.fund2 = true;
        GameCenter.Single.barPanel.RefreshView();
        Assert.Contains("天使融资(每日双倍)", TestGame.Texts());
        Assert.Contains("小额融资", TestGame.Texts());
        Assert.Contains("中额融资(首充双倍)", TestGame.Texts());
        Assert.DoesNotContain("2倍基金", TestGame.Texts());
        TestGame.Click("648元");
        Assert.Contains("创办汽车公司后开放购买", TestGame.Texts());
        // The 648 offer shows a hint at first. Adding a type 3 company and closing the hint lets a
        // second click go through without that hint.
        player.myPLine.AddIndustry(new Company(player, "3"));
        TestGame.Click("确定");
        TestGame.Click("648元");
        Assert.DoesNotContain("创办汽车公司后开放购买", TestGame.Texts());
    }

    [Fact]
    public void APurchaseIsGrantedOnlyByThePaymentResultAndDoublesOnce()
    {
        PlayerInfo player = StartGame();
        TestGame.Click("商城");
        // Pay only logs here, so money stays at 100000 and no save file exists until OnResult
        // runs.
        TestGame.Click("6元");
        Assert.Equal(100000, player.flowMoney);
        Assert.False(File.Exists(TestGame.SavePath));
        ObjectManage.GM.GetObject<YIJISDKManage>().OnResult();
        // The first purchase takes 100000 to 300000, a gain of 200000. Buying the same offer again
        // below gains only 100000, so the doubling happens once.
        Assert.Equal(300000, player.flowMoney);
        Assert.Contains("购买成功", TestGame.Texts());
        Assert.Equal(300000, TestGame.ReadSave().FlowMone);
        TestGame.Click("确定");
        TestGame.Click("6元");
        ObjectManage.GM.GetObject<YIJISDKManage>().OnResult();
        Assert.Equal(400000, player.flowMoney);
    }

    [Fact]
    public void AnHourglassBoughtTogglesTheDaySpeed()
    {
        PlayerInfo player = StartGame();
        player.setting.Speed2 = 1;
        TestGame.Click("商城");
        // Starting from Speed2 at 1, each click flips it: at 2 the day lasts 61 seconds, at 1 it
        // lasts 41.
        TestGame.Click("已激活");
        Assert.Equal(2, player.setting.Speed2);
        Assert.Equal(61, GameCenter.Single.AdayTime);
        TestGame.Click("未激活");
        Assert.Equal(1, player.setting.Speed2);
        Assert.Equal(41, GameCenter.Single.AdayTime);
    }

    [Fact]
    public void TheMonthCardPaysItsDayAndSuperVipReadsTheLogin()
    {
        PlayerInfo player = StartGame();
        TestGame.Click("商城");
        player.unLockManage.SupVipDay = 30;
        // Card 8 pays 1000000 on top of the 100000 start, reaching 1100000, and takes SupVipDay
        // from 30 to 29.
        GameCenter.Single.barPanel.GetMonthOver("8");
        Assert.Equal(1100000, player.flowMoney);
        Assert.Equal(29, player.unLockManage.SupVipDay);
        Assert.Contains("领取成功", TestGame.Texts());
        Assert.False(GameCenter.Single.barPanel.IsSuperVip());
        // IsSuperVip reads Unit.loginData: it is false before, true once the data lists card 8,
        // and false for card 7, which the data does not list.
        Unit.loginData = (System.Collections.Generic.Dictionary<string, object>)MiniJSON.Json.Deserialize("{\"month_card\":[{\"id\":\"8\",\"days\":30}]}");
        Assert.True(GameCenter.Single.barPanel.IsSuperVip());
        Assert.False(GameCenter.Single.barPanel.IsSuperVip("7"));
    }
}
