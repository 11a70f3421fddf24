using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>A level of each difficulty, played through its first round.</summary>
    [Theory]
    [InlineData("Level1")]
    [InlineData("Level1mod")]
    [InlineData("Level1Adv")]
    public void TheRightAnswerScoresAndThreeMistakesEndTheRound(string scene)
    {
        Play.Open(scene);
        dynamic level = Play.Controller();
        Assert.NotEqual("", Play.Text("soal"));
        Play.Until(() => Play.Targets().Count == 5);
        string answer = level.Trueopsi.ToString();
        Assert.Single(Play.Targets(), t => Play.Number(t) == answer);

        Play.Shoot(Play.Targets().First(t => Play.Number(t) == answer));
        Assert.Equal("Score: 10", Play.Text("scoreText"));
        foreach (GameObject wrong in Play.Targets().Where(t => Play.Number(t) != answer).Take(3).ToList()) Play.Shoot(wrong);
        Assert.Equal(3, (int)level.kesalahan);
        Assert.Null(Play.Find("panelNextLevel"));

        Play.Until(() => Time.timeScale == 0, 30);
        Assert.Equal("Score : 10", Play.Text("scoremuncul"));
        Assert.NotNull(Play.Find("Next"));
        Assert.DoesNotContain(Engine.log, line => line.StartsWith("Error"));
    }
}

public class LevelRuleTests
{
    /// <summary>The label over each target is the number its hit handler scores for (Level4's handler, Level9's and Level10Adv's labels).</summary>
    [Theory]
    [InlineData("Level4")]
    [InlineData("Level9")]
    [InlineData("Level10Adv")]
    public void EachTargetCarriesItsOwnLabel(string scene)
    {
        Play.Open(scene);
        Play.Until(() => Play.Targets().Count == 5);
        foreach (GameObject target in Play.Targets())
        {
            Vector3 t = target.transform.position;
            Text label = Play.All<Text>().Single(l => l.name == "label(Clone)" && System.Math.Abs(l.transform.position.x - t.x) < 0.6f && System.Math.Abs(l.transform.position.y - t.y - 0.8f) < 0.1f);
            Assert.Equal(Play.Number(target), label.text);
        }
    }

    /// <summary>Deals a round as waktu does: the question, the places, the answers, the check for repeats.</summary>
    static int[] Deal(MonoBehaviour level)
    {
        System.Type type = level.GetType();
        System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
        type.GetMethod("acaksoal").Invoke(level, null);
        type.GetMethod("acakposisi").Invoke(level, null);
        type.GetMethod("simpanJawaban", any).Invoke(level, new[] { type.GetField("hasilHitung", any).GetValue(level) });
        type.GetMethod("cekJawabanSama", any).Invoke(level, null);
        return ((int[])type.GetField("dbJwb").GetValue(level)).ToArray();
    }

    /// <summary>No two options of a round show the same number or fall at the same place, so one target alone carries the answer.</summary>
    [Theory]
    [InlineData("Level4")]
    [InlineData("Level7")]
    [InlineData("Level8")]
    [InlineData("Level9")]
    [InlineData("Level10mod")]
    [InlineData("KomboSoal")]
    public void EveryOptionOfARoundIsDifferent(string scene)
    {
        Play.Open(scene);
        MonoBehaviour level = Play.Controller();
        for (int round = 0; round < 2000; round++)
        {
            int[] options = Deal(level);
            Assert.Equal(options.Length, options.Distinct().Count());
            Assert.Equal(options.Length, ((int[])((dynamic)level).dbpos).Distinct().Count());
        }
    }

    /// <summary>The wrong answers span the right answer's range, so the largest option is seldom the answer.</summary>
    [Theory]
    [InlineData("Level3Adv")]
    [InlineData("Level7Adv")]
    [InlineData("Level8Adv")]
    [InlineData("Level9Adv")]
    [InlineData("Level10Adv")]
    public void TheAnswerIsNotGivenAwayByItsSize(string scene)
    {
        Play.Open(scene);
        MonoBehaviour level = Play.Controller();
        int largest = 0;
        for (int round = 0; round < 1000; round++)
        {
            int[] options = Deal(level);
            if (options[0] == options.Max()) largest++;
        }
        Assert.InRange(largest, 0, 300);
    }

    /// <summary>Level1mod shortens the wait between rounds by 1.5 s a round, as its siblings do.</summary>
    [Fact]
    public void TheWaitBetweenRoundsShrinksOnceARound()
    {
        Play.Open("Level1mod");
        dynamic level = Play.Controller();
        Play.Until(() => level.delay != 10f, 30);
        Assert.Equal(8.5f, (float)level.delay);
    }

    [Fact]
    public void AWrongHitCountsAMistakeAndScoresNothing()
    {
        Play.Open("Level2");
        dynamic level = Play.Controller();
        Play.Until(() => Play.Targets().Count == 5);
        Play.Shoot(Play.Targets().First(t => Play.Number(t) != level.Trueopsi.ToString()));
        Assert.Equal(1, (int)level.kesalahan);
        Assert.Equal("Score: 0", Play.Text("scoreText"));
        Assert.NotNull(Play.Find("explosion(Clone)"));
    }
}
