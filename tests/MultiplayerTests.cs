/*
 * Drives the Bluetooth multiplayer scenes through the test engine. A client joins, plays a round,
 * leaves and rejoins, answer slots are filled by RPC, a server is created, the Bluetooth-missing
 * notice is shown, and Escape leaves. Answers are found by their SentuhanTextBluto component and
 * matched by name to the controller's numbers, which are read through dynamic.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
    /// <summary>
    /// Any live object that carries SentuhanTextBluto counts, whatever its name. The tests then
    /// expect that name to be the number followed by "(Clone)".
    /// </summary>
    static GameObject[] Answers() => Engine.Objects().Where(g => g.GetComponent<SentuhanTextBluto>() != null).ToArray();

    /// <summary>A client's match: a round with the sum among five answers, a peluru2 hit scores, Disconnect removes the players.</summary>
    [Fact]
    public void AClientPlaysARoundAndLeaves()
    {
        Play.Open("Main_menu");
        Play.Click("Multiplayer");
        Play.Click("Bluetooth");
        Engine.Frame();
        Play.Click("Connect to server");
        Assert.Equal(NetworkPeerType.Client, Network.peerType);

        Play.Until(() => Answers().Length == 5, 3);
        dynamic match = Play.Controller();
        Assert.Equal(match.angka1 + " + " + match.angka2, Play.Text("soal"));
        // The sum must be among the answer names, such as "7(Clone)" for a sum of 7.
        Assert.Contains(Answers(), a => a.name == (int)match.hasilHitung + "(Clone)");
        // The waktu text is expected to be digits, a colon and digits.
        Assert.Matches(@"^\d+:\d+$", Play.Text("waktu"));

        GameObject right = Answers().First(a => a.name == (int)match.Trueopsi + "(Clone)");
        Transform player = Play.Find("player2(Clone)").transform;
        // Play.Shoot moves the object named Player, so player2 is steered here instead. Touches
        // high on the screen at x 100 or 1000 move it left or right until it is within 10 units of
        // the right answer. The low, middle touch then fires.
        while (Math.Abs(player.position.x - right.transform.position.x) > 10)
            Play.Touch(player.position.x > right.transform.position.x ? 100 : 1000, 1000);
        Play.Touch(540, 100);
        Play.Until(() => !Engine.Objects().Contains(right), 3);
        // The leading space and the spaces around the colon are part of the expected score text.
        Assert.Equal(" P2 : 10", Play.Text("score2"));

        Play.Click("Disconnect");
        Assert.Null(Play.Find("player2(Clone)"));
        Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
        Assert.Equal(BluetoothMultiplayerMode.Idle, BluetoothMultiplayerAndroid.CurrentMode());
    }

    /// <summary>Leaving ends the round loop (answers last 19 s), and connecting again starts one: five answers a round.</summary>
    [Fact]
    public void AClientThatConnectsAgainGetsOneRoundAtATime()
    {
        Play.Open("Multiplayer");
        Play.Click("Connect to server");
        Play.Until(() => Answers().Length == 5, 3);
        Play.Click("Disconnect");
        // Twenty seconds is longer than an answer's 19-second life, so any answers still present
        // must have been spawned after Disconnect.
        Engine.Run(20);
        Assert.Empty(Answers());
        Play.Click("Connect to server");
        Engine.Run(1);
        // One second after reconnecting there must be exactly five answers. A second round loop
        // still running would raise the count.
        Assert.Equal(5, Answers().Length);
    }

    /// <summary>Each simpanJawaban RPC fills its own slot and keeps the ones before it.</summary>
    [Fact]
    public void TheAnswerSlotsFillOneByOne()
    {
        Play.Open("Multiplayer");
        NetworkView view = Play.Find("GameController").GetComponent<NetworkView>();
        // No call targets slot 0, yet the expected array begins with 5, which is the first
        // argument of every call.
        for (int slot = 1; slot < 5; slot++) view.RPC("simpanJawaban", RPCMode.All, 5, slot + 5, slot);
        Assert.Equal(new[] { 5, 6, 7, 8, 9 }, (int[])Play.Controller().dbJwb);
    }

    [Fact]
    public void CreateServerTurnsBluetoothOnAndSpawnsPlayerOne()
    {
        Play.Open("Multiplayer");
        // A fresh run starts with Bluetooth off, so the Create server click is what must turn it
        // on.
        Assert.False(BluetoothMultiplayerAndroid.IsBluetoothEnabled());
        Play.Click("Create server");
        Assert.True(BluetoothMultiplayerAndroid.IsBluetoothEnabled());
        Assert.True(Network.isServer);
        Assert.Contains("OnServerInitialized", Engine.log);
        Assert.NotNull(Play.Find("player1(Clone)"));
        Engine.Frame();
        // One more frame is run before the drawn GUI buttons are checked for Disconnect.
        Assert.Contains("Disconnect", Engine.guiButtons);
    }

    [Fact]
    public void WithoutBluetoothOnlyTheNoticeAndBackShow()
    {
        Play.Open("MultiplayerModeMenu");
        // Availability is switched off after the menu scene is open but before the Bluetooth
        // click, so only that click's path sees it.
        BluetoothMultiplayerAndroid.available = false;
        Play.Click("Bluetooth");
        // Exactly one GUI label is drawn, and it begins with the notice.
        Assert.StartsWith("Bluetooth not available.", Engine.guiLabels.Single());
        Assert.Equal(new[] { "Back" }, Engine.guiButtons);
        Play.Click("Back");
        Assert.Equal("Main_menu", Engine.sceneName);
    }

    [Fact]
    public void EscapeLeavesTheMatch()
    {
        Play.Open("Multiplayer");
        Play.Click("Connect to server");
        // Escape is added to the engine's pressed keys, and the frame that follows must both leave
        // the scene and return Bluetooth to idle.
        Engine.keysDown.Add(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("MultiplayerModeMenu", Engine.sceneName);
        Assert.Equal(BluetoothMultiplayerMode.Idle, BluetoothMultiplayerAndroid.CurrentMode());
    }
}
