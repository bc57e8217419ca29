/*
 * These tests drive the lobby scene through clicks, GUI buttons and host inputs such as join,
 * ready, leave and room, and check the printed shows. They cover hosting a room and reaching the
 * play scene net2d, listing and joining a room offered on the LAN, ready labels and a leaving
 * player's rows, and the on-screen host buttons.
 */
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void AHostedRoomWithTwoReadyPlayersReachesThePlayScene()
    {
        string[] shows = Game.Shows("click no1StartFJ\nclick Addwj\njoin\nshow\nclick no2zb(Clone)\nready 1\nwait 0.1\nshow\nclick retu\nshow\nclick exit1\nshow\n", "lobby");

        // The host's room entry has the form "NetworkManager:address:port", so room[2] is the
        // port, which the lobby must also print.
        string[] room = NetworkDiscovery.lan["localhost"].Split(':');
        Assert.Equal("NetworkManager", room[0]);
        Assert.InRange(int.Parse(room[2]), 1111, 9998);
        Assert.Contains("端口号=" + room[2], shows[0]);
        Assert.Contains("no2bdxx(Clone)", shows[0]);
        Assert.Contains("no2zb(Clone)", shows[0]);
        Assert.Contains("no2qxzb(Clone)", shows[0]);
        Assert.Contains("no2ydxx(Clone) [Untagged] (0.00, 50.00, 0.00) 玩家[1](没有准备)", shows[0]);
        Assert.StartsWith("net2d", shows[1]);
        Assert.Contains("no4 ", shows[1]);
        Assert.DoesNotContain("no2", shows[1]);
        Assert.StartsWith("lobby", shows[2]);
        Assert.Contains("no1 ", shows[2]);
        Assert.Equal(3, shows.Length);
    }

    [Fact]
    public void ARoomOnTheLanIsListedJoinedAndLost()
    {
        string[] shows = Game.Shows("room 5000\nclick xz_startAsClient\nshow\nclick 127.0.0.1,5000\nwait 0.1\nshow\nleave\nshow\n", "lobby");

        Assert.Contains("fangj(Clone) [Fjdz]", shows[0]);
        Assert.Contains("Text [Untagged] (0.00, 50.00, 0.00) 127.0.0.1,5000", shows[0]);
        Assert.Contains("no2-玩家房间大厅", shows[1]);
        Assert.DoesNotContain("no3", shows[1]);
        Assert.Contains("gui label 在服务器上的客户端ip地址=127.0.0.1 端口号=5000", shows[1]);
        Assert.Contains("no1 ", shows[2]);
        Assert.DoesNotContain("no2", shows[2]);
    }

    [Fact]
    public void ReadyStatesAreKeptUpToDateAndALeavingPlayerLosesItsRow()
    {
        // After leave 1 only that slot's row no2ydxx vanishes while no2bdxx stays, and StopAll
        // then clears NetworkServer.active.
        string[] shows = Game.Shows("click no1StartFJ\nclick Addwj\njoin\nready 1\nwait 0.1\nshow\nunready 1\nshow\nleave 1\nshow\nclick no2StopAll\nshow\n", "lobby");

        Assert.Contains("玩家[1](准备了)", shows[0]);
        Assert.Contains("玩家[1](没有准备)", shows[1]);
        Assert.DoesNotContain("no2ydxx", shows[2]);
        Assert.Contains("no2bdxx", shows[2]);
        Assert.DoesNotContain("no2bdxx", shows[3]);
        Assert.Contains("no1 ", shows[3]);
        Assert.False(NetworkServer.active);
    }

    [Fact]
    public void TheOnScreenButtonsHostAddAPlayerAndStart()
    {
        string[] shows = Game.Shows("show\ngui LAN Host(H)-创建房间\ngui 添加玩家\nwait 0.1\nshow\ngui 开始\nwait 0.1\nshow\n", "lobby");

        Assert.Contains("gui button LAN Host(H)-创建房间", shows[0]);
        Assert.Contains("gui button 删除", shows[1]);
        Assert.StartsWith("net2d", shows[2]);
    }
}
