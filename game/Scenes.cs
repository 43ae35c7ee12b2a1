/*
 * Fills Engine.scenes with one builder per build index, each creating that scene's objects from
 * code. Indexes 0, 4 and 5 are levels built by Level. Indexes 1 to 3 are menus made of top-level
 * buttons wired to methods of a menu component. Level creates the enemy and bullet prefabs first,
 * then the HUD, ground, player, shop and pause panels, and finally the spawners that receive
 * slices of the enemy prefab array. Register has to run before Engine.Begin, because Begin's Load
 * looks up the index in this dictionary.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The scenes in build order, built as the editor's scenes hold them.
public static class Scenes
{
    public const int PlayerLayer = 8;
    public const int EnemyLayer = 9;
    public const int ShiftedLayer = 10;

    public static void Register()
    {
        // Four desert prefabs make desert1 to desert3 ordinary enemies and desert4 the boss; the
        // moon level at index 4 has three, so moon3 is its boss.
        Engine.scenes[0] = () => Level("desert", 4);
        Engine.scenes[1] = () =>
        {
            var menu = new GameObject("MainMenu").AddComponent<MainMenuButtons>();
            // These buttons get no panel, so their parent is null and they stay active and
            // clickable as soon as the scene loads.
            Button("Start", menu.StartButton);
            Button("Exit", menu.ExitButton);
        };
        Engine.scenes[2] = () =>
        {
            var menu = new GameObject("GameOverMenu").AddComponent<GameOverMenu>();
            Button("Desert", menu.RestartDesertGame);
            Button("Winter", menu.RestartWinterGame);
            Button("Moon", menu.RestartMoonGame);
            Button("Menu", menu.MenuButton);
        };
        Engine.scenes[3] = () =>
        {
            var menu = new GameObject("LevelSelect").AddComponent<MainMenuButtons>();
            Button("Desert", menu.StartDesert);
            Button("Moon", menu.StartMoon);
            Button("Winter", menu.StartWinter);
        };
        Engine.scenes[4] = () => Level("moon", 3);
        Engine.scenes[5] = () => Level("winter", 4);
    }

    /// <summary>
    /// With no panel the ?. gives SetParent a null parent. With a panel, the button is active only
    /// while that panel is, because activeInHierarchy follows the parent chain.
    /// </summary>
    static Button Button(string name, UnityAction onClick, GameObject panel = null)
    {
        var button = new GameObject(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        button.transform.SetParent(panel?.transform);
        return button;
    }

    /// <summary>
    /// The panel starts inactive, so its child buttons are hidden and unclickable until something
    /// calls SetActive(true) on it.
    /// </summary>
    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static BoxCollider2D Box(GameObject obj, float width, float height, bool isTrigger)
    {
        var box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    // The enemies are named desert1, desert2... and the last of a level is its boss.
    static void Level(string level, int enemyCount)
    {
        // The layer names are set on every level load because LayerMask.names is static and
        // outlives scene changes.
        LayerMask.names[PlayerLayer] = "Player";
        LayerMask.names[EnemyLayer] = "Enemy";
        LayerMask.names[ShiftedLayer] = "ShiftedPlayer";
        // Enemy boxes never meet boxes on the shifted layer, so no contact and no enter message
        // arises between them.
        Physics2D.IgnoreLayerCollision(ShiftedLayer, EnemyLayer);

        var enemies = new GameObject[enemyCount];
        for (int i = 0; i < enemyCount; i++)
        {
            // Engine.Prefab takes the object out of Engine.objects, so the templates themselves
            // get no physics, Start or Update; only their clones do.
            enemies[i] = Engine.Prefab(level + (i + 1));
            enemies[i].layer = EnemyLayer;
            // Gravity is off because the trigger boxes would let enemies fall through the ground.
            enemies[i].AddComponent<Rigidbody2D>().gravityScale = 0f;
            var enemy = enemies[i].AddComponent<NNInteraction>();
            // Only the last index takes the boss branch: with enemyCount 4, indexes 0 to 2 are
            // ordinary and index 3 is the boss.
            if (i < enemyCount - 1)
            {
                Box(enemies[i], 1, 1, true);
                var ai = enemies[i].AddComponent<OpenAI>();
                ai.speed = 2f;
                ai.agroDistance = 15f;
                enemy.damage = 0.25f;
                enemy.schet = 1000;
            }
            else
            {
                Box(enemies[i], 2, 2, true);
                var ai = enemies[i].AddComponent<BossOperAI>();
                ai.speed = 1.5f;
                ai.agroDistance = 15f;
                enemy.damage = 0.5f;
                enemy.schet = 5000;
                // health is private, so it is set by reflection; if NNInteraction has no such
                // instance field, GetField returns null and loading the level throws.
                typeof(NNInteraction).GetField("health", System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.NonPublic).SetValue(enemy, 10f);
            }
        }

        var bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0f;
        Box(bullet, 0.5f, 0.5f, true);
        var shot = bullet.AddComponent<shoot>();
        shot.damage = 1f;
        shot.force = 1000f;

        var healthBar = new GameObject("HealthBar").AddComponent<Image>();
        new GameObject("Money").AddComponent<Text>().gameObject.AddComponent<MoneyCount>();

        var ground = new GameObject("Ground");
        // The ground's centre is at y = -2 with height 1, so its top is at y = -1.5. The 2-high
        // player therefore rests with its centre at y = -0.5.
        ground.transform.position = new Vector3(0, -2);
        Box(ground, 200, 1, false);

        var player = new GameObject("Player") { tag = "Player", layer = PlayerLayer };
        player.transform.localScale = new Vector3(3, 3);
        Box(player, 1, 2, false);
        var hero = player.AddComponent<Player>();
        // rb and anim are handed over here rather than looked up, so Player must not be used
        // before these assignments.
        hero.rb = player.AddComponent<Rigidbody2D>();
        hero.anim = player.AddComponent<Animator>();
        hero.speed = 5f;
        hero.jumpForce = 8f;
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<PlayerInteraction>().bar = healthBar;

        var shopPanel = Panel("ShopPanel");
        new GameObject("ShopMenu").AddComponent<ShopMenu>().shopGameMenu = shopPanel;
        var shooting = player.AddComponent<Shooting>();
        shooting.ammo = bullet;
        shooting.startPos = player.transform;
        shooting.sprite1 = new Sprite { name = "shotgun" };
        shooting.sprite2 = new Sprite { name = "AK47" };
        shooting.sprite3 = new Sprite { name = "USP" };
        // The weapon buttons get no listener here and sit under the inactive shop panel.
        shooting.ShotGun = Button("ShotGun", null, shopPanel);
        shooting.AK47 = Button("AK47", null, shopPanel);
        shooting.USP = Button("USP", null, shopPanel);

        var pausePanel = Panel("PausePanel");
        var pause = new GameObject("PauseMenu").AddComponent<PauseMenu>();
        pause.pauseGameMenu = pausePanel;
        Button("Resume", pause.Resume, pausePanel);
        Button("Menu", pause.LoadMenu, pausePanel);

        var spawner = new GameObject("spawner").AddComponent<spawner>();
        // The spawner stands 10 units right of the start and the boss spawner 10 units left, both
        // at the player's resting height of -0.5.
        spawner.transform.position = new Vector3(10, -0.5f);
        spawner.SpawnPos = spawner.transform;
        // The slices split the prefabs: with 4 enemies, [..^1] gives indexes 0 to 2 and [^1..] a
        // one-element array holding index 3.
        spawner.enemies = enemies[..^1];
        var bossSpawner = new GameObject("BossSpawner").AddComponent<BossSpawner>();
        bossSpawner.transform.position = new Vector3(-10, -0.5f);
        bossSpawner.SpawnPos = bossSpawner.transform;
        bossSpawner.enemies = enemies[^1..];

        // The player is switched between layer 8 and layer 10, the layer that enemies ignore.
        var shift = new GameObject("ShiftCollision").AddComponent<ShiftCollision>();
        shift.player = player;
        shift.shiftKey = KeyCode.LeftShift;
        shift.playerLayer = PlayerLayer;
        shift.shiftedPlayerLayer = ShiftedLayer;
    }
}
