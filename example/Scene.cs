// The game's scene, built in code as Unity would load it, and the input that plays it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public GameObject mainSceneHolder, player, enemy, wall, deathScreen;
    public AbilityShot abilityShotPrefab;

    public Scene()
    {
        Engine.Reset();
        New("Main Camera", null, "MainCamera").AddComponent<Camera>();

        // Prefabs sit under an inactive holder; blank sprites stand for the art
        var prefabs = New("Prefabs");
        prefabs.SetActive(false);
        var projectile = New("Projectile", prefabs);
        projectile.AddComponent<Projectile>();
        Add<SpriteRenderer>(projectile);
        abilityShotPrefab = New("AbilityShot", prefabs).AddComponent<AbilityShot>();
        Add<SpriteRenderer>(abilityShotPrefab.gameObject).sprite = new Sprite();

        mainSceneHolder = New("MainSceneHolder");
        player = New("Player", mainSceneHolder);
        var hud = New("HUD", mainSceneHolder);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Movement>();

        var shooting = player.AddComponent<Shooting>();
        shooting.mainProjectile = projectile;
        shooting.shotPoint = New("ShotPoint", player).transform;
        shooting.shotPoint.localPosition = new Vector3(1, 0);
        shooting.cooldown = 0.5f;
        shooting.sprite = new Sprite();
        shooting.deflectObject = New("Deflect", prefabs);
        shooting.cooldownIcon = Add<Image>(hud);
        shooting.abilityIcon = Add<Image>(hud);
        shooting.abilityIcon.gameObject.SetActive(false);

        var health = player.AddComponent<PlayerHealth>();
        health.floatingTextPrefab = Add<TextMesh>(prefabs).gameObject;
        health.healthBarSlider = Add<Slider>(hud);
        health.healthText = Add<Text>(hud);
        health.barSprite = Add<SpriteRenderer>(player);
        health.bar = health.barSprite.transform;

        var xp = player.AddComponent<XP>();
        xp.xpBarSlider = Add<Slider>(hud);
        xp.xpText = Add<Text>(hud);
        xp.levelText = Add<Text>(hud);
        player.AddComponent<Gold>();

        var playerScript = player.AddComponent<Player>();
        playerScript.minimapCamera = Add<Camera>(null);
        playerScript.minimapCamera.orthographicSize = 10;
        var statsScreen = playerScript.statsScreen = New("StatsScreen");
        statsScreen.AddComponent<Canvas>().enabled = false;
        var stats = statsScreen.AddComponent<StatManager>();
        stats.damageText = Add<Text>(statsScreen);
        stats.defenceText = Add<Text>(statsScreen);
        stats.speedText = Add<Text>(statsScreen);
        stats.projectileLifetimeText = Add<Text>(statsScreen);

        deathScreen = New("DeathScreen");
        deathScreen.SetActive(false);
        var gameManager = New("GameManager", null, "GameManager").AddComponent<GameManager>();
        gameManager.mainSceneHolder = mainSceneHolder;
        gameManager.deathScreen = deathScreen;
        var guide = New("Guide", null, "Guide");
        guide.AddComponent<Quests>().questText = guide.AddComponent<Text>();
        var inventory = New("Inventory");
        inventory.AddComponent<Canvas>().enabled = false;
        inventory.AddComponent<Inventory>();

        // After the player, so Shooting sets up the template before the pool copies it
        New("Pool").AddComponent<ObjectPoolingManager>().mainProjectile = projectile;

        enemy = New("Enemy", mainSceneHolder, "Enemy");
        enemy.transform.position = new Vector3(5, 0);
        enemy.AddComponent<Collider2D>().isTrigger = true;
        enemy.AddComponent<Enemy>();
        wall = New("Wall", mainSceneHolder, "Wall");
        wall.AddComponent<Collider2D>();

        // The mouse over the enemy
        Input.mousePosition = new Vector3(700, 300);
    }

    private static GameObject New(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        return go;
    }

    private static T Add<T>(GameObject parent) where T : Component, new() => New(typeof(T).Name, parent).AddComponent<T>();

    public static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    public static void Hold(KeyCode key, int frames)
    {
        Input.held.Add(key);
        Play(frames);
        Input.held.Remove(key);
    }

    public static void Press(KeyCode key)
    {
        Input.pressed.Add(key);
        Play(1);
    }

    // Fires once the cooldown is over; returns the shot the pool handed out
    public static GameObject Fire()
    {
        Play(30);
        var shot = ObjectPoolingManager.SharedInstance.GetPooledPlayerShot();
        Hold(KeyCode.Mouse0, 1);
        return shot;
    }

    public static int ShotsInFlight() => Engine.objects.Count(o => o.name == "Projectile" && o.transform.parent == null && o.activeSelf);

    // A contact, reported as the engine's physics would
    public static void Touch(GameObject shot, GameObject other) => shot.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());

    // Copies of a prefab placed under MainSceneHolder
    public GameObject[] Spawned(string name) => Engine.objects.Where(o => o.name == name && o.transform.parent == mainSceneHolder.transform).ToArray();
}
