/*
 * Plays scenes through Engine with frame-script lines and checks the objects, positions, money and
 * scene that result. Play resets the static time scale and money, registers the scenes again and
 * begins a scene, so each test starts from the same state. Engine, Input, Time and MoneyCount keep
 * static state, which is why parallel runs are disabled. Each frame is 0.02 s, so a line of "50"
 * plays one second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene that the start builds, with frame-script lines as a user types them.
public class GameTests
{
    /// <summary>
    /// timeScale and money are static and survive the previous test, so they are reset before the
    /// scene loads.
    /// </summary>
    static void Play(int scene, params string[] lines)
    {
        Time.timeScale = 1f;
        MoneyCount.money = 0;
        Scenes.Register();
        Engine.Begin(scene);
        Run(lines);
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Engine.Run(line);
        }
    }

    /// <summary>
    /// Only live objects are searched: prefabs have left Engine.objects, and clones carry the
    /// "(Clone)" suffix.
    /// </summary>
    static GameObject[] Live(string name) => Engine.objects.Where(g => g.name == name).ToArray();

    static GameObject[] Enemies() => Engine.objects.Where(g => g.GetComponent<NNInteraction>() != null).ToArray();

    /// <summary>
    /// Bullets already on screen are excluded by reference, so only the shots of this line are
    /// counted.
    /// </summary>
    static int Fired(string line)
    {
        var before = Live("Bullet(Clone)");
        Run(line);
        return Live("Bullet(Clone)").Except(before).Count();
    }

    [Fact]
    public void ArrowsMoveAndTurnThePlayerAndSpaceJumpsOnlyFromTheGround()
    {
        Play(0, "50");
        var player = Live("Player")[0].GetComponent<Player>();
        // After one second the player has settled on the ground: its centre is at -0.5, the ground
        // top at -1.5 plus half the player's height of 2.
        Assert.Equal(-0.5f, player.transform.position.y, 2);
        Run("10 LeftArrow");
        Assert.True(player.isLeft);
        // Turning left negates the 3 set as the player's scale.
        Assert.Equal(-3f, player.transform.localScale.x);
        Assert.Equal(-5f, player.rb.velocity.x);
        Run("5");
        Assert.InRange(player.rb.velocity.x, -4f, -1f);
        Run("RightArrow");
        Assert.False(player.isLeft);
        Assert.Equal(3f, player.transform.localScale.x);

        // Space is held for one frame and then released for 5 frames, so the jump is still rising.
        Run("Space", "5");
        float rising = player.rb.velocity.y;
        Assert.True(rising > 5f);
        // Pressing Space in mid-air must not jump again, so the vertical speed keeps dropping.
        Run("Space");
        Assert.True(player.rb.velocity.y < rising);
        Run("100");
        Assert.Equal(-0.5f, player.transform.position.y, 2);
        Assert.Equal(0f, player.rb.velocity.y);
    }

    [Fact]
    public void Mouse0FiresEveryHalfSecondWhereThePlayerFacesAndMissesAreGoneAfter3s()
    {
        Play(0, "50", "LeftArrow");
        // 50 frames are one second, so one shot every half second gives 2 bullets.
        Assert.Equal(2, Fired("50 Mouse0"));
        Assert.All(Live("Bullet(Clone)"), b => Assert.True(b.GetComponent<Rigidbody2D>().velocity.x < 0));
        // 2.4 s later the first shot, fired about half a second before the second, has passed 3 s
        // and the second has not; 10 more frames (0.2 s) end the second too.
        Run("120");
        Assert.Single(Live("Bullet(Clone)"));
        Run("10");
        Assert.Empty(Live("Bullet(Clone)"));
    }

    [Fact]
    public void ABulletKillsASpawnedEnemyAndAddsItsPointsToTheMoney()
    {
        // 260 frames are 5.2 s, just past the first spawn at 5 s.
        Play(0, "260");
        var enemy = Enemies().Single();
        int schet = enemy.GetComponent<NNInteraction>().schet;
        Run("60 Mouse0");
        Assert.DoesNotContain(enemy, Engine.objects);
        Assert.Equal(schet.ToString(), Live("Money")[0].GetComponent<Text>().text);
    }

    [Fact]
    public void AnEnemySpawnsEvery5sAndChasesThePlayerAndOneBossComesAt60s()
    {
        Play(0, "245");
        Assert.Empty(Enemies());
        // 245 frames are 4.9 s, so 10 more frames cross 5 s. The new enemy has moved from the
        // spawner's x = 10 towards the player.
        Run("10");
        var enemy = Enemies().Single();
        Assert.InRange(enemy.transform.position.x, 9f, 9.99f);
        Assert.Equal(-2f, enemy.transform.localScale.x);
        Run("250");
        Assert.Equal(2, Enemies().Length);

        // Frames so far add up to 245 + 10 + 250 + 2500 = 3005, or 60.1 s, so the boss has come
        // from x = -10.
        Run("2500 Mouse0");
        var boss = Enemies().Single(e => e.GetComponent<BossOperAI>() != null);
        Assert.Equal("desert4(Clone)", boss.name);
        Assert.True(boss.transform.position.x > -10f);
        Assert.Equal(4f, boss.transform.localScale.x);
    }

    [Fact]
    public void EnemiesReachingThePlayerLowerTheHealthBarUntilTheGameIsOver()
    {
        Play(0, "490");
        // 0.75 is one hit at the ordinary enemy damage of 0.25 set in Level.
        Assert.Equal(0.75f, Live("HealthBar")[0].GetComponent<Image>().fillAmount, 3);
        Run("800");
        // Scene 2 is the game-over menu.
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void TheShopSellsWeaponsForPointsWhileTimeStandsStill()
    {
        Play(0, "50", "LeftArrow", "B");
        var sprite = Live("Player")[0].GetComponent<SpriteRenderer>();
        Assert.Contains("ShopPanel", Engine.Screen());
        Assert.Equal(0f, Time.timeScale);
        // With no money the purchase leaves the sprite unset.
        Run("click:ShotGun");
        Assert.Null(sprite.sprite);

        MoneyCount.money = 15000;
        Run("click:ShotGun", "B");
        // The shotgun costs 5000: 15000 becomes 10000.
        Assert.Equal(10000, MoneyCount.money);
        Assert.Equal("shotgun", sprite.sprite.name);
        Assert.DoesNotContain("ShopPanel", Engine.Screen());
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, Fired("55 Mouse0"));
        Assert.Equal(3, Fired("10 Mouse0"));

        MoneyCount.money = 10000;
        // The AK47 costs 10000, leaving 0.
        Run("B", "click:AK47", "B");
        Assert.Equal(0, MoneyCount.money);
        Assert.Equal("AK47", sprite.sprite.name);
        Assert.Equal(4, Fired("50 Mouse0"));

        Run("B", "click:USP", "B");
        Assert.Equal("USP", sprite.sprite.name);
        Assert.Equal(2, Fired("50 Mouse0"));
    }

    [Fact]
    public void EscapePausesAndResumesAndTheMenuButtonLoadsTheMainMenu()
    {
        Play(0, "50", "Escape");
        var player = Live("Player")[0].transform;
        Assert.Contains("Resume", Engine.Screen());
        Run("10 RightArrow");
        // While paused, deltaTime is 0, so the held arrow moves nothing.
        Assert.Equal(0f, player.position.x);
        Run("Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("Resume", Engine.Screen());

        Run("Escape", "click:Resume");
        Assert.Equal(1f, Time.timeScale);
        Run("Escape", "click:Menu");
        Assert.Equal(1, Engine.scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheShiftLetsEnemiesPassThroughThePlayerFor3sAndIgnoresASecondPress()
    {
        // Debug.Log writes to the console, so output is captured and restored before the assertion
        // that reads it.
        var stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        Play(0, "400", "LeftShift");
        var player = Live("Player")[0];
        var bar = Live("HealthBar")[0].GetComponent<Image>();
        Assert.Equal(Scenes.ShiftedLayer, player.layer);
        // The second LeftShift falls within the 3 s shift, and the log check at the end proves it
        // is ignored.
        Run("50", "LeftShift", "50");
        Assert.InRange(Enemies().Single().transform.position.x, -1f, 1f);
        Assert.Equal(1f, bar.fillAmount);
        // From the first press 1 + 50 + 1 + 50 + 60 = 162 frames have passed, or 3.24 s, so the
        // layer is back and the enemy's next contact costs 0.25.
        Run("60");
        Assert.Equal(Scenes.PlayerLayer, player.layer);
        Assert.Equal(0.75f, bar.fillAmount, 3);
        Console.SetOut(stdout);
        Assert.Single(log.ToString().Split('\n'), l => l == "Shifting player layer");
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndExitQuits()
    {
        // Each tuple is the scene to start, the button to click and the scene that must load.
        foreach (var (scene, button, loads) in new[] { (1, "Start", 3), (3, "Desert", 0), (3, "Moon", 4), (3, "Winter", 5),
            (2, "Desert", 0), (2, "Winter", 5), (2, "Moon", 4), (2, "Menu", 1) })
        {
            Play(scene, "click:" + button);
            Assert.Equal(loads, Engine.scene);
        }
        Play(1);
        // Exit sets the quit flag, so Run reports false.
        Assert.False(Engine.Run("click:Exit"));
    }
}
