using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The helper scripts, each in a small scene of its own, as a scene designer would attach the script.</summary>
public class HelperScriptTests
{
    /// <summary>
    /// Compares each axis rounded to two decimal places, so float error from the projection and
    /// offsets does not fail the test.
    /// </summary>
    static void Near(Vector2 expected, Vector2 actual)
    {
        Assert.Equal(expected.x, actual.x, 2);
        Assert.Equal(expected.y, actual.y, 2);
    }

    /// <summary>
    /// A bare UI text on its own object, with a RectTransform, for scripts that write a number or
    /// place a label.
    /// </summary>
    static Text Label(string name) => new GameObject(name, typeof(RectTransform), typeof(Text)).GetComponent<Text>();

    [Fact]
    public void SavedNumberCountsSavesAndLoads()
    {
        Play.Empty();
        saveLoadData21 save = new GameObject("save").AddComponent<saveLoadData21>();
        save.teks = Label("teks");
        save.ubahangka();
        save.ubahangka();
        Engine.Frame();
        Assert.Equal("2", save.teks.text);
        save.saveData();
        string file = Path.Combine(Application.persistentDataPath, "level.dat");
        // The saved number takes four bytes in level.dat in the application folder, the size of
        // one 32-bit int.
        Assert.Equal(4, new FileInfo(file).Length);

        saveLoadData21 again = new GameObject("again").AddComponent<saveLoadData21>();
        again.teks = Label("teks2");
        // A second object that never counted loads the file and shows the same 2.
        again.loadData();
        Engine.Frame();
        Assert.Equal("2", again.teks.text);

        // A two-byte file is shorter than the four bytes saved, so loading it ends in
        // EndOfStreamException instead of giving a number.
        File.WriteAllBytes(file, new byte[] { 1, 2 });
        Assert.Throws<EndOfStreamException>(() => again.loadData());
    }

    [Fact]
    public void TextObjectFollowsItsObject()
    {
        Play.Empty();
        Transform thing = new GameObject("thing").transform;
        thing.position = new Vector3(1, 2, 0);
        TextObject follow = Label("label").gameObject.AddComponent<TextObject>();
        follow.worldobject = thing;
        follow.offset = new Vector2(5, -5);
        Engine.Run(2 * Engine.frameTime);
        // With the camera at x = y = 0, (1, 2, 0) projects to (540 + 100, 960 + 200) = (640,
        // 1160), and the offset (5, -5) gives (645, 1155).
        Near(new Vector2(645, 1155), follow.GetComponent<RectTransform>().anchoredPosition);
        thing.position = new Vector3(-1, 0, 0);
        Engine.Frame();
        // After one more frame the label follows the move: (540 - 100 + 5, 960 + 0 - 5) = (445,
        // 955).
        Near(new Vector2(445, 955), follow.GetComponent<RectTransform>().anchoredPosition);
    }

    [Fact]
    public void SpwantextPutsTwentyOneInFrontOfItsObject()
    {
        Play.Empty();
        spwantext spawner = new GameObject("spawner").AddComponent<spwantext>();
        spawner.ft = Engine.Prefab("ft", typeof(Text)).GetComponent<Text>();
        spawner.objek = new GameObject("thing");
        spawner.objek.transform.position = new Vector3(2, 3, 0);
        spawner.paren = new GameObject("Canvas", typeof(Canvas)).transform;
        Engine.Frame();
        Text label = Play.Find("ft(Clone)").GetComponent<Text>();
        Assert.Equal("21", label.text);
        Assert.Equal(spawner.paren, label.transform.parent);
        // The clone sits one unit lower in z than its object; the comparison goes through ToString
        // at one decimal.
        Assert.Equal(new Vector3(2, 3, -1).ToString(), label.transform.position.ToString());
    }

    [Fact]
    public void Textikut2anLabelsEachSpawnFromTheCamera()
    {
        Play.Empty();
        Camera.main.transform.position = new Vector3(0, 0, -10);
        textikut2an spawner = new GameObject("spawner").AddComponent<textikut2an>();
        spawner.ft = Engine.Prefab("ft", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        spawner.objek = new[] { Engine.Prefab("rock"), Engine.Prefab("star") };
        // Three spawn points at x = 0, 2 and 4, all at y = 1.
        spawner.posisi = Enumerable.Range(0, 3).Select(k => new GameObject("p" + k).transform).ToArray();
        for (int k = 0; k < 3; k++) spawner.posisi[k].position = new Vector3(k * 2, 1, 0);
        spawner.offset = new Vector2(0.5f, 0.5f);
        spawner.delay = 1;
        spawner.jumlah = 12;
        Transform[] spawned() => Play.All<Transform>().Where(t => t.name == "rock(Clone)" || t.name == "star(Clone)").ToArray();
        Engine.Frame();
        // The first spawn comes on the first frame and the next one after the one-second delay.
        Assert.Single(spawned());
        Engine.Run(1);
        Assert.Equal(2, spawned().Length);
        for (int k = 0; k < 2; k++)
        {
            // simpan holds, in order, the index into posisi chosen for each spawn.
            Vector3 at = spawner.posisi[spawner.simpan[k]].position;
            Assert.Contains(spawned(), t => t.position.ToString() == at.ToString());
        }
        Assert.InRange(int.Parse(spawner.ft.text), 1, 8);
        // Unlike the other label tests, the expected anchoredPosition is in world units, the
        // latest spawn point plus the (0.5, 0.5) offset: for x = 2 it is (2.5, 1.5).
        Near(new Vector2(spawner.posisi[spawner.simpan[1]].position.x + 0.5f, 1.5f), spawner.ft.GetComponent<RectTransform>().anchoredPosition);
        // Twelve more seconds use up the count of 12, the first spawn included, so exactly 12
        // clones exist.
        Engine.Run(12);
        Assert.Equal(0, spawner.jumlah);
        // Either prefab spawns, the last one too.
        Assert.Equal(12, spawned().Length);
        Assert.Contains(spawned(), t => t.name == "star(Clone)");
    }

    [Fact]
    public void TestdebugAndAngakadanObjekPlaceTheBlankResource()
    {
        Play.Empty();
        testdebug debug = new GameObject("debug").AddComponent<testdebug>();
        debug.posisi = new GameObject("spot");
        debug.posisi.transform.position = new Vector3(1, 1, 0);
        debug.offset = new Vector2(10, 0);
        angakadanObjek numbers = Label("numbers").gameObject.AddComponent<angakadanObjek>();
        numbers.posisi = new[] { new GameObject("spot2").transform };
        numbers.posisi[0].position = new Vector3(3, 0, 0);
        numbers.delay = 1;
        numbers.jumlah = 2;
        Engine.Frame();
        RectTransform[] placed = Play.All<RectTransform>().Where(r => r.name == "bangke(Clone)").ToArray();
        Assert.Equal(2, placed.Length);
        // (1, 1, 0) projects to (640, 1060); the x offset of 10 gives (650, 1060).
        Near(new Vector2(650, 1060), placed[0].anchoredPosition);
        // The other clone takes the world position of angakadanObjek's spot, with no projection.
        Assert.Equal(new Vector3(3, 0, 0).ToString(), placed[1].position.ToString());
        Engine.Run(1);
        // jumlah drops by one for each one-second delay, from 2 to 0.
        Assert.Equal(1, numbers.jumlah);
        Engine.Run(1);
        Assert.Equal(0, numbers.jumlah);
    }

    [Fact]
    public void TouchTestLogsTheTouch()
    {
        Play.Empty();
        new GameObject("touch").AddComponent<TouchTest>();
        Play.Touch(100, 250);
        // The logged touch is Vector2's ToString at one decimal.
        Assert.Equal("(100.0, 250.0)", Engine.log.Last());
    }

    [Fact]
    public void TestingcodeLogsAgainAfterThreeSeconds()
    {
        Play.Empty();
        new GameObject("test").AddComponent<testingcode>();
        Engine.Frame();
        Assert.Equal(new[] { "haiiii" }, Engine.log);
        // Run(2.9) stays short of the three-second wait and Run(0.2) then passes it, bracketing
        // the delay.
        Engine.Run(2.9f);
        Assert.Single(Engine.log);
        Engine.Run(0.2f);
        Assert.Equal("haiiii juga", Engine.log.Last());
    }

    [Fact]
    public void WebCamStreamerStartsAndStopsByName()
    {
        Play.Empty();
        WebCamTexture.devices = new[] { new WebCamDevice("Front"), new WebCamDevice("Back") };
        WebCamStreamer streamer = new WebCamStreamer();
        Assert.Equal(new[] { "Front", "Back" }, streamer.Devices.Select(d => d.name));
        // A known device name starts one playing texture with the requested size and rate; an
        // unknown name returns false.
        Assert.True(streamer.StartStream("Front", 640, 480, 30));
        WebCamTexture texture = WebCamTexture.playing.Single();
        Assert.Equal(("Front", 640, 480, 30f), (texture.deviceName, texture.requestedWidth, texture.requestedHeight, texture.requestedFPS));
        Assert.False(streamer.StartStream("Side", 640, 480, 30));
        streamer.StopStream("Front");
        Assert.Empty(WebCamTexture.playing);
        streamer.StartStream("Front", 320, 240, 15);
        streamer.StartStream("Back", 320, 240, 15);
        // OnDisconnect stops both streams started just above.
        streamer.OnDisconnect();
        Assert.Empty(WebCamTexture.playing);
    }
}
