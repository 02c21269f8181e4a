/*
 * Covers the start screen: the config tables as loaded, Continue with and without a save, the
 * overwrite question on Start, the intro animation when isPlay is off, and how stacked hints show
 * and hide. Each test opens on a fresh, empty save folder.
 */
using MudTool;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheConfigLoadAnswersFromEachTextAsset()
    {
        TestGame.Start();
        Assert.Equal("60", new XmlData("DefaultValue")["real_time"]["value"]);
        Assert.Equal("1|2", new XmlData("Item")["101"]["makeneed"]);
        Assert.Equal("101", new XmlData("Company")["1"]["product"]);
        Assert.Equal("0.1;0.3", new XmlData("Event")["1"]["range"]);
        Assert.Equal("makespeed", new XmlData("Tech")["1"]["kind"]);
        Assert.Equal("张经理", new XmlData("Manager")["1"]["name"]);
        Assert.Contains("公司", new XmlData("FirstUse")["7"]["text"]);
        // These tables load with no rows at all.
        foreach (string table in new[] { "DefaultCom", "Stocktech", "Msg", "House", "Auction", "Skill", "Hosevent", "Hosfee", "Hosstatus", "Hostech", "Unlock" })
        {
            Assert.Empty(new XmlData(table));
        }
    }

    [Fact]
    public void ContinueWithoutASaveShowsAHintThatOkCloses()
    {
        TestGame.Start();
        Assert.Contains("当前版本:1.0.0_", TestGame.Texts());
        TestGame.Click("btnContinue");
        Assert.Contains("没有读取到存档", TestGame.Texts());
        TestGame.Click("确定");
        Assert.DoesNotContain("没有读取到存档", TestGame.Texts());
        Assert.Null(TestGame.Player);
    }

    [Fact]
    public void StartWithASaveAsksBeforeOverwriting()
    {
        TestGame.Start();
        TestGame.MakeSave(5);
        TestGame.Restart();
        TestGame.Click("btnStart");
        // With a save present, Start asks before overwriting it. Cancel keeps the start screen,
        // and OK starts a new game with 100000.
        Assert.Contains("当前已有存档，是否覆盖重新开始!!!(将丢失所有游戏进度和充值内容)", TestGame.Texts());
        TestGame.Click("取消");
        Assert.Contains("当前版本:1.0.0_", TestGame.Texts());
        Assert.DoesNotContain("当前已有存档，是否覆盖重新开始!!!(将丢失所有游戏进度和充值内容)", TestGame.Texts());
        TestGame.Click("btnStart");
        TestGame.Click("确定");
        Assert.Contains("现金:100000", TestGame.Texts());
        Assert.DoesNotContain("当前版本:1.0.0_", TestGame.Texts());
    }

    [Fact]
    public void WithoutIsPlayTheIntroRunsItsTweensBeforeTheGame()
    {
        TestGame.Start();
        // With isPlay off, Start runs the intro. Each of five steps needs 0.7 seconds and a click,
        // and no player exists until the last click.
        TestGame.Find<StartScene>().isPlay = false;
        TestGame.Click("btnStart");
        for (int i = 0; i < 5; i++)
        {
            Program.Wait(0.7f);
            Assert.Null(TestGame.Player);
            TestGame.Click("StartAnimation");
        }
        Program.Wait(1.1f);
        // After 1.1 seconds the final tween has reached a scale of 1, and one more click enters
        // the game.
        Assert.Equal(1f, TestGame.Find<StartScene>().TongZhiDan.localScale.x);
        TestGame.Click("StartAnimation");
        Assert.NotNull(TestGame.Player);
    }

    [Fact]
    public void HidingTheSecondHintShowsTheFirstAgain()
    {
        TestGame.Start();
        HintPanel hint = ObjectManage.GM.GetObject<HintPanel>();
        hint.ShowHint("一", "first", new[] { "确定" }, () => hint.HideView());
        // Showing a second hint hides the first. Closing the second brings the first back, and
        // closing that deactivates the panel.
        hint.ShowHint("二", 1, "second", new[] { "好", "不" }, () => hint.HideView(), () => { });
        Assert.Contains("second", TestGame.Texts());
        Assert.DoesNotContain("first", TestGame.Texts());
        TestGame.Click("好");
        Assert.Contains("first", TestGame.Texts());
        Assert.DoesNotContain("好", TestGame.Texts());
        TestGame.Click("确定");
        Assert.False(hint.IsActive());
    }
}
