// One test per feature, through the example's scene; PlayerStats is static, so the tests run one at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    private readonly Scene scene = new Scene();
    private PlayerHealth health => scene.player.GetComponent<PlayerHealth>();
    private Shooting shooting => scene.player.GetComponent<Shooting>();

    // A new game: the statics the features change start over
    public PlayerTests()
    {
        PlayerStats.health = PlayerStats.initialHealth = 100;
        PlayerStats.defence = PlayerStats.xp = PlayerStats.level = 0;
        PlayerStats.damageNumbers = true;
        PlayerStats.abilityActive = false;
        Scene.Play(1);
    }

    [Fact]
    public void Move()
    {
        Scene.Hold(KeyCode.D, 25);
        Scene.Hold(KeyCode.W, 10);
        Assert.Equal(2.5f, scene.player.transform.position.x, 3);
        Assert.Equal(1f, scene.player.transform.position.y, 3);
    }

    [Fact]
    public void AimAndFire()
    {
        var shot = Scene.Fire();
        Assert.Equal(1f, shot.transform.position.x, 3);
        Assert.Equal(270f, shot.transform.rotation.eulerAngles.z, 3);
        Scene.Play(5);
        Assert.Equal(2f, shot.transform.position.x, 3);
    }

    [Fact]
    public void Hit()
    {
        var enemy = scene.enemy.GetComponent<Enemy>();
        var shot = Scene.Fire();
        Scene.Touch(shot, scene.enemy);
        Assert.InRange(enemy.health, 6, 9);
        Assert.False(shot.activeSelf);
        enemy.health = 1;
        Scene.Touch(Scene.Fire(), scene.enemy);
        Assert.DoesNotContain(scene.enemy, Engine.objects);
    }

    [Fact]
    public void Deflect()
    {
        Scene.Press(KeyCode.LeftShift);
        Assert.Equal(1f, Assert.Single(scene.Spawned("Deflect")).transform.position.x, 3);
        Assert.False(shooting.cooldownIcon.gameObject.activeSelf);
        Scene.Play(500);
        Assert.True(shooting.cooldownIcon.gameObject.activeSelf);
    }

    [Fact]
    public void Ability()
    {
        Scene.Press(KeyCode.Space);
        Assert.Empty(scene.Spawned("AbilityShot"));
        PlayerStats.abilityShot = scene.abilityShotPrefab;
        PlayerStats.abilityActive = true;
        Scene.Press(KeyCode.Space);
        Scene.Play(5);
        Assert.Equal(2f, Assert.Single(scene.Spawned("AbilityShot")).transform.position.x, 3);
        Assert.False(shooting.abilityIcon.gameObject.activeSelf);
    }

    [Fact]
    public void TakeAHit()
    {
        PlayerStats.defence = 2;
        PlayerStats.perfectKills = 3;
        health.UpdateHealth(10);
        Assert.Equal("92/100 HP", health.healthText.text);
        Assert.Equal(0.92f, health.bar.localScale.x, 3);
        Assert.Equal("92(-10)", Assert.Single(scene.Spawned("TextMesh")).GetComponent<TextMesh>().text);
        Assert.Equal("Perfect kills: 0", GameObject.FindGameObjectWithTag("Guide").GetComponent<Quests>().questText.text);
        health.UpdateHealth(200);
        Assert.True(scene.deathScreen.activeSelf);
        Assert.False(scene.mainSceneHolder.activeSelf);
    }

    // Several levels in one call
    [Fact]
    public void GainXP()
    {
        var xp = scene.player.GetComponent<XP>();
        xp.UpdateXP(2500);
        Assert.Equal("Level 2", xp.levelText.text);
        Assert.Equal("500/1000 XP", xp.xpText.text);
    }

    [Fact]
    public void StatsScreen()
    {
        Scene.Press(KeyCode.B);
        Assert.True(PlayerStats.statManager.GetComponent<Canvas>().enabled);
        Assert.Equal("Damage: 1 - 5", PlayerStats.statManager.damageText.text);
        PlayerStats.projectile.UpdateMinDamage(1);
        PlayerStats.projectile.UpdateMaxDamage(2);
        PlayerStats.projectile.UpdateLifetime(1.5f);
        Scene.Press(KeyCode.B);
        Assert.Equal("Damage: 2 - 7", PlayerStats.statManager.damageText.text);
        Assert.Equal("Range: 6.5", PlayerStats.statManager.projectileLifetimeText.text);
    }

    [Fact]
    public void Inventory()
    {
        Scene.Press(KeyCode.I);
        Assert.True(PlayerStats.inventory.GetComponent<Canvas>().enabled);
        Scene.Press(KeyCode.I);
        Assert.False(PlayerStats.inventory.GetComponent<Canvas>().enabled);
    }

    // Zoom stops at 20 and at 5
    [Fact]
    public void Minimap()
    {
        var minimap = scene.player.GetComponent<Player>().minimapCamera;
        Scene.Hold(KeyCode.Minus, 15);
        Assert.Equal(20, minimap.orthographicSize);
        Scene.Hold(KeyCode.Equals, 20);
        Assert.Equal(5, minimap.orthographicSize);
    }

    // The rules the features rest on

    [Fact]
    public void Firing()
    {
        var shot = Scene.Fire();
        Scene.Hold(KeyCode.Mouse0, 10);
        Assert.Equal(1, Scene.ShotsInFlight());
        Scene.Play(250);
        Assert.False(shot.activeSelf);
        Engine.objects.FindAll(o => o.name == "Projectile").ForEach(o => o.SetActive(true));
        Assert.Null(Scene.Fire());
    }

    [Fact]
    public void Contacts()
    {
        scene.enemy.GetComponent<Collider2D>().isTrigger = false;
        var shot = Scene.Fire();
        Scene.Touch(shot, scene.enemy);
        Assert.Equal(10, scene.enemy.GetComponent<Enemy>().health);
        Scene.Touch(shot, scene.wall);
        Assert.False(shot.activeSelf);
    }

    [Fact]
    public void Damage()
    {
        PlayerStats.defence = 9;
        PlayerStats.perfectKills = 3;
        health.UpdateHealth(0);
        Assert.Equal(3, PlayerStats.perfectKills);
        Assert.Equal(0f, health.barSprite.color.r, 3);
        health.UpdateHealth(10);
        Assert.Equal(97, PlayerStats.health);
        PlayerStats.damageNumbers = false;
        PlayerStats.health = 63;
        health.UpdateHealth(10);
        Assert.Equal(1f, health.barSprite.color.g, 3);
        health.UpdateHealth(39);
        Assert.Equal(124 / 255f, health.barSprite.color.g, 3);
        Assert.Equal(2, scene.Spawned("TextMesh").Length);
    }
}
