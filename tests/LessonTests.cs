/*
 * Plays each arithmetic lesson from the main menu for 60 seconds of frames. It then checks the
 * result text, the step text, every counter's place and number, and how many lines were drawn and
 * where they end. It also checks that nothing was logged as an error.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LessonTests
{
    /// <summary>Each lesson draws its steps, places its counters at the marks, and ends with the result.</summary>
    [Theory]
    [InlineData("Penjumlahan", "3 + 4 = 7", "", "4:1 5:2 6:3 7:4", 7)]
    [InlineData("Pengurangan", "9 - 3 = 6", "", "9:1 8:2 7:3", 6)]
    [InlineData("Perkalian", "2 x 3 = 6", "2 x 3 = 2 + 2 + 2 = 6", "1:1 2:2 3:1 4:2 5:1 6:2", 7)]
    [InlineData("Pembagian", "10 / 2 = 5", "", "9:1 7:2 5:3 3:4 1:5", 10)]
    public void ALessonEndsWithItsResult(string button, string result, string steps, string counters, int lines)
    {
        Play.Open("Main_menu");
        // The lesson button is clicked on the menu, and Play.Click gives the newly loaded lesson
        // scene its first frame.
        Play.Click(button);
        Engine.Run(60);
        Assert.Equal(result, Play.Text("teks1"));
        Assert.Equal(steps, Play.Text("teks2"));
        // Counters are joined as x:text in the order Play.All finds them. For subtraction, "9:1
        // 8:2 7:3" means counters numbered 1 to 3 at x 9, 8 and 7.
        Assert.Equal(counters, string.Join(" ", Play.All<Text>().Where(t => t.name == "muncul(Clone)")
            .Select(t => t.transform.position.x + ":" + t.text)));
        Assert.Equal(lines, Play.All<LineRenderer>().Count);
        // The second point of every line must lie within 0.01 of some object's position, so each
        // line ends on a mark.
        Assert.All(Play.All<LineRenderer>(), line => Assert.Contains(Engine.Objects(), mark => Vector3.Distance(mark.transform.position, line.GetPosition(1)) < 0.01f));
        Assert.DoesNotContain(Engine.log, line => line.StartsWith("Error"));
    }
}
