/*
 * Checks older question-and-target scripts. In the SpwanObject scene the right answer scores and
 * four mistakes end the game. KomboSoal mixes sums and differences and varies where the answer
 * falls. KombinasiSoal and acakSoal are added alone to an empty scene and driven directly or by
 * frames. Controller fields are read by name through dynamic.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OlderControllerTests
{
    /// <summary>SpwanObject with SentuhanText scores the right answer, and four mistakes in one wave end the game.</summary>
    [Fact]
    public void SpwanObjectEndsTheGameOnMoreThanThreeMistakes()
    {
        Play.Open("SpwanObject");
        dynamic game = Play.Controller();
        Play.Until(() => Play.Targets().Count == 5);
        Assert.StartsWith("soal :", Play.Text("soal"));
        string answer = game.Trueopsi.ToString();
        // The right answer is shot first, then the wrong ones lowest first, so the score of 10 is
        // earned before the four mistakes in the same wave.
        List<GameObject> wave = Play.Targets().OrderBy(t => Play.Number(t) == answer ? 0 : 1).ThenBy(t => t.transform.position.y).ToList();
        Assert.Equal(4, wave.Count(t => Play.Number(t) != answer));
        foreach (GameObject target in wave) Play.Shoot(target);
        Assert.Equal(10, (int)game.score);
        Assert.Equal(4, (int)game.kesalahan);
        Play.Until(() => Engine.log.Contains("GAME OVER"), 30);
        int spawned = Engine.Objects().Count(g => g.name == "label(Clone)");
        // After GAME OVER is logged, 30 more seconds must add no label(Clone), showing that
        // spawning has stopped.
        Engine.Run(30);
        Assert.Equal(spawned, Engine.Objects().Count(g => g.name == "label(Clone)"));
    }

    /// <summary>KomboSoal mixes sums and differences, and the right answer drops in more than one column.</summary>
    [Fact]
    public void KomboSoalMixesOperationsAndPlaces()
    {
        Play.Open("KomboSoal");
        dynamic game = Play.Controller();
        HashSet<string> operations = new HashSet<string>();
        HashSet<float> columns = new HashSet<float>();
        HashSet<Text> seen = new HashSet<Text>();
        for (int round = 0; round < 8; round++)
        {
            // Only labels not seen in earlier rounds are counted, so each round waits for five new
            // ones.
            List<Text> labels() => Play.All<Text>().Where(t => t.name == "label(Clone)" && !seen.Contains(t)).ToList();
            Play.Until(() => labels().Count == 5);
            operations.Add(Play.Text("soal").Contains(" + ") ? "+" : "-");
            int answer = game.hasilHitung;
            // The first new label in Play.All order must show hasilHitung.
            Assert.Equal(answer.ToString(), labels()[0].text);
            columns.Add(labels()[0].transform.position.x);
            seen.UnionWith(labels());
        }
        Assert.Equal(2, operations.Count);
        // Its x is recorded each round; more than one distinct x over eight rounds means the
        // answer does not always fall in the same column.
        Assert.True(columns.Count > 1);
    }

    [Fact]
    public void KombinasiSoalDealsSumsOfOneToFour()
    {
        // The empty scene holds only a camera, so acakSoalLevel1 is called directly rather than by
        // a controller.
        Play.Empty();
        KombinasiSoal soal = new GameObject("soal").AddComponent<KombinasiSoal>();
        for (int i = 0; i < 200; i++)
        {
            soal.acakSoalLevel1();
            // Across 200 draws both numbers stay within 1 to 4 and hasilHitung is their sum, so it
            // ranges from 2 to 8.
            Assert.InRange(soal.bil1, 1, 4);
            Assert.InRange(soal.bil2, 1, 4);
            Assert.Equal(soal.bil1 + soal.bil2, soal.hasilHitung);
        }
    }

    [Fact]
    public void AcakSoalFillsTheQuestionAndFiveAnswersOnce()
    {
        Play.Empty();
        GameObject g = new GameObject("acak");
        acakSoal soal = g.AddComponent<acakSoal>();
        // Six bare Text objects are wired in as the question and the five answers before the first
        // frame runs.
        Text[] fields = Enumerable.Range(0, 6).Select(i => new GameObject("t" + i).AddComponent<Text>()).ToArray();
        soal.soal = fields[0];
        soal.jwb1 = fields[1]; soal.jwb2 = fields[2]; soal.jwb3 = fields[3]; soal.jwb4 = fields[4]; soal.jwb5 = fields[5];
        Engine.Frame();
        Assert.Equal("soal :" + soal.angka1 + " + " + soal.angka2, soal.soal.text);
        Assert.Equal((soal.angka1 + soal.angka2).ToString(), soal.jwb1.text);
        // jwb1 must hold the sum, while jwb2 to jwb5 are only checked to be numbers from 1 to 8.
        Assert.All(fields.Skip(2), f => Assert.InRange(int.Parse(f.text), 1, 8));
        string[] before = fields.Select(f => f.text).ToArray();
        // Three more seconds must leave every text unchanged, so the fill happens only once.
        Engine.Run(3);
        Assert.Equal(before, fields.Select(f => f.text).ToArray());
    }
}
