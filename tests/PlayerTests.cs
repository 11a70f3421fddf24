/*
 * Tests the player's movement and firing in Level1, and pausing. It also tests small scripts
 * placed alone in an empty scene: TouchManager, playermover, a penggerak_Peluru bullet striking a
 * sentuhan object, and Boundari removing what leaves it. Touches are screen points: the left half
 * moves left, the right half moves right, and the low middle fires. Positions are compared to one
 * decimal place.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WorldToScreen;
using Xunit;

public class PlayerTests
{
    static int Bullets() => Engine.Objects().Count(g => g.name == "peluru(Clone)");

    /// <summary>In a level, a touch on a half moves that way; the bottom quarter fires two bullets at the fire rate; Jump fires.</summary>
    [Fact]
    public void ThePlayerMovesAndFires()
    {
        Play.Open("Level1");
        Transform player = Play.Find("Player").transform;
        AudioSource sound = player.GetComponent<AudioSource>();
        // Half a second on the left must bring the player to x -2. Then 0.3 s on the right must
        // bring it to -0.8, a move of 1.2.
        Play.Touch(100, 1000, 0.5f);
        Assert.Equal(-2f, player.position.x, 1);
        Play.Touch(1000, 1000, 0.3f);
        Assert.Equal(-0.8f, player.position.x, 1);

        // Holding the low middle for 0.4 s gives two bullets but only one sound play.
        Play.Touch(540, 100, 0.4f);
        Assert.Equal(2, Bullets());
        Assert.Equal(1, sound.plays);
        Play.Touch(540, 100, 0.2f);
        Assert.Equal(4, Bullets());
        // The two firing touches must leave the player where it was, so the middle of the screen
        // does not steer.
        Assert.Equal(-0.8f, player.position.x, 1);

        // Holding Jump for three frames must bring the totals to 10 bullets and 5 sound plays.
        Engine.buttons.Add("Jump");
        Engine.Run(3 * Engine.frameTime);
        Engine.buttons.Clear();
        Assert.Equal(10, Bullets());
        Assert.Equal(5, sound.plays);
    }

    /// <summary>The Pause button shows the menu and stops time; a second click hides it and play goes on.</summary>
    [Fact]
    public void PauseStopsAndResumesTheFall()
    {
        Play.Open("Level1");
        // The test waits for exactly one target so that one falling object can be followed through
        // the pause.
        Play.Until(() => Play.Targets().Count == 1);
        Transform target = Play.Targets()[0].transform;
        Play.Click("Pause");
        Assert.NotNull(Play.Find("PauseMenu"));
        float y = target.position.y;
        Engine.Run(2);
        // While paused, two seconds leave its height unchanged and spawn no new target.
        Assert.Equal(y, target.position.y);
        Assert.Single(Play.Targets());
        Play.Click("Pause");
        Assert.Null(Play.Find("PauseMenu"));
        Engine.Run(2);
        // After the second click the target falls again and more targets appear.
        Assert.True(target.position.y < y);
        Assert.True(Play.Targets().Count > 1);
    }

    [Fact]
    public void TouchManagerMovesOnlyOffTheMiddle()
    {
        Play.Empty();
        TouchManager car = new GameObject("car").AddComponent<TouchManager>();
        // At carSpeed 3, one second on the left gives x -3. A touch at x 540 then moves nothing,
        // and two seconds at x 700 move 6 units, to x 3.
        car.carSpeed = 3;
        Play.Touch(100, 500, 1);
        Assert.Equal(-3f, car.transform.position.x, 1);
        Play.Touch(540, 500, 1);
        Assert.Equal(-3f, car.transform.position.x, 1);
        Play.Touch(700, 500, 2);
        Assert.Equal(3f, car.transform.position.x, 1);
    }

    [Fact]
    public void PlayermoverTurnsAndMovesForward()
    {
        Play.Empty();
        playermover mover = new GameObject("mover").AddComponent<playermover>();
        // Horizontal input for 0.6 s turns the mover, then Vertical input for 1 s moves it
        // forward. Ending at x 3 with z near 0 means forward then points along x.
        Engine.axes["Horizontal"] = 1;
        Engine.Run(0.6f);
        Engine.axes.Clear();
        Engine.axes["Vertical"] = 1;
        Engine.Run(1);
        Vector3 p = mover.transform.position;
        Assert.Equal(3f, p.x, 1);
        Assert.Equal(0f, p.z, 1);
    }

    /// <summary>A bullet (penggerak_Peluru) flies up into a sentuhan object: both go, with an explosion and a sound.</summary>
    [Fact]
    public void SentuhanDestroysBothOnAHit()
    {
        Play.Empty();
        GameObject explosion = Engine.Prefab("boom");
        GameObject rock = new GameObject("rock", typeof(Collider), typeof(AudioSource));
        rock.transform.position = new Vector3(0, 5, 0);
        rock.AddComponent<sentuhan>().explosion = explosion;
        GameObject bullet = new GameObject("bullet", typeof(Collider));
        // At kecepatan 10 the bullet is 3 units up after 0.3 s. By 0.5 s it has reached the rock
        // at y 5.
        bullet.AddComponent<penggerak_Peluru>().kecepatan = 10;
        Engine.Run(0.3f);
        Assert.Equal(3f, bullet.transform.position.y, 1);
        Engine.Run(0.2f);
        Assert.DoesNotContain(rock, Engine.Objects());
        Assert.DoesNotContain(bullet, Engine.Objects());
        // The hit plays the rock's sound once and leaves a clone of the explosion prefab.
        Assert.Equal(1, rock.GetComponent<AudioSource>().plays);
        Assert.NotNull(Play.Find("boom(Clone)"));
    }

    /// <summary>What leaves the Boundari volume is destroyed; sentuhan ignores the Boundary inside it.</summary>
    [Fact]
    public void BoundariDestroysWhatLeaves()
    {
        Play.Empty();
        GameObject area = new GameObject("Boundary", typeof(Boundari), typeof(Collider));
        area.tag = "Boundary";
        // A 10-unit box centred at the origin reaches 5 units out on each axis.
        area.GetComponent<Collider>().size = new Vector3(10, 10, 10);
        GameObject rock = new GameObject("rock", typeof(Collider), typeof(AudioSource));
        rock.AddComponent<sentuhan>().explosion = Engine.Prefab("boom");
        GameObject bullet = new GameObject("bullet", typeof(Collider));
        // Moving up at 10 from (3, 0, 0), the bullet is at y 4 after 0.4 s and still inside. At y
        // 7 after 0.7 s it is outside and must be gone.
        bullet.transform.position = new Vector3(3, 0, 0);
        bullet.AddComponent<penggerak_Peluru>().kecepatan = 10;
        Engine.Run(0.4f);
        Assert.Contains(bullet, Engine.Objects());
        Engine.Run(0.3f);
        Assert.DoesNotContain(bullet, Engine.Objects());
        Assert.Contains(rock, Engine.Objects());
        // The rock overlaps the Boundary-tagged area, yet it survives with no sound played.
        Assert.Equal(0, rock.GetComponent<AudioSource>().plays);
    }
}
