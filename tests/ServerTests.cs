/*
 * Starts GmServer on a free loopback port for each test and stops it in Dispose. The tests cover
 * login on a first and a later start, an error reply, and a charge request made before any login.
 * NoServerTests keeps the default port, which no server answers, and shows that the game carries
 * on without a login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class ServerTests : IDisposable
{
    readonly HttpListener server;
    readonly string port;

    public ServerTests()
    {
        // Binding port 0 lets the system choose a free port. The port is read, then released, and
        // handed to the server.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        port = ((IPEndPoint)free.LocalEndpoint).Port.ToString();
        free.Stop();
        server = GmServer.Server.Start(int.Parse(port));
    }

    public void Dispose()
    {
        server.Stop();
    }

    [Fact]
    public void ANewAccountLogsInWithTheSubsidyOnceAndTheNextStartOnlyLogsIn()
    {
        TestGame.Start(port);
        // Guide step 4 is set on the save before it is loaded, so the login and subsidy hint can
        // show after continuing.
        TestGame.MakeSave(0).data.UnlockData.GuideStep = 4;
        TestGame.Player.SaveData();
        TestGame.Restart();
        TestGame.Click("btnContinue");
        Program.Wait(0.2f);
        string id = PlayerPrefs.GetString("id");
        Assert.NotEqual(string.Empty, id);
        Assert.Contains("政府给予补助资金", TestGame.Texts());
        TestGame.Click("领取");
        Assert.Equal(10000, TestGame.Player.flowMoney);
        Assert.Equal("政府给予补助资金10000", TestGame.Player.data.Message.Last().Content);
        Assert.True((bool)Unit.loginData["can_daily_charge"]);
        TestGame.Player.SaveData();
        TestGame.Restart();
        // The account id kept in PlayerPrefs appears in the version text on the next start. That
        // login does not offer the subsidy again.
        Assert.Contains("当前版本:1.0.0_" + id, TestGame.Texts());
        TestGame.Click("btnContinue");
        Program.Wait(0.2f);
        Assert.NotNull(Unit.loginData);
        Assert.Equal(id, PlayerPrefs.GetString("id"));
        Assert.DoesNotContain("政府给予补助资金", TestGame.Texts());
    }

    [Fact]
    public void AnErrorReplyIsShownAsAHint()
    {
        TestGame.Start(port);
        // An id unknown to the server makes it send an error, which is shown as a hint, and
        // loginData stays null.
        PlayerPrefs.SetString("id", "no-such-account");
        ObjectManage.GM.GetObject<HttpManage>().SendLogin();
        Program.Wait(0.1f);
        Assert.Contains("账号不存在", TestGame.Texts());
        Assert.Null(Unit.loginData);
    }

    [Fact]
    public void AChargeRequestLogsInFirst()
    {
        TestGame.Start(port);
        TestGame.Click("btnStart");
        Dictionary<string, object> order = null;
        ObjectManage.GM.GetObject<HttpManage>().ChargeRequest(2, result => order = result);
        Program.Wait(0.2f);
        Assert.NotNull(Unit.loginData);
        // The order id is the account id plus _1, so the login that created the account ran before
        // the charge.
        Assert.Equal(PlayerPrefs.GetString("id") + "_1", order["order"]);
    }
}

public class NoServerTests
{
    [Fact]
    public void WithNoServerAnsweringTheGameGoesOn()
    {
        TestGame.Start();
        TestGame.MakeSave(100).data.UnlockData.GuideStep = 4;
        TestGame.Player.SaveData();
        TestGame.Restart();
        TestGame.Click("btnContinue");
        // With no login, the day still turns at 61 seconds, no id is stored, and a network failure
        // hint is shown.
        Program.Wait(61f);
        Assert.Null(Unit.loginData);
        Assert.False(PlayerPrefs.HasKey("id"));
        Assert.Contains("2000年1月2日", TestGame.Texts());
        Assert.Contains("网络连接失败", TestGame.Texts());
    }
}
