// The start: builds the scene, plays each feature with set input and prints what came back.
using System;
using UnityEngine;

var scene = new Scene();
Scene.Play(1);
Scene.Hold(KeyCode.D, 25);
Console.WriteLine($"1. Move: D held 0.5 s: player at {scene.player.transform.position}");

var shot = Scene.Fire();
Scene.Hold(KeyCode.Mouse0, 10);
Console.Write($"2. Aim and fire: shot turned {shot.transform.rotation.eulerAngles.z}°, at {shot.transform.position} 0.2 s after firing; in flight: {Scene.ShotsInFlight()}");
Scene.Play(250);
Console.WriteLine($", 5 s later: {Scene.ShotsInFlight()}");

var enemy = scene.enemy.GetComponent<Enemy>();
shot = Scene.Fire();
Scene.Touch(shot, scene.enemy);
Console.Write($"3. Hit: enemy health 10 -> {enemy.health}, shot ended: {!shot.activeSelf}");
while (Engine.objects.Contains(scene.enemy))
{
    Scene.Touch(Scene.Fire(), scene.enemy);
}
Console.WriteLine($"; destroyed at health {enemy.health}");

var shooting = scene.player.GetComponent<Shooting>();
Scene.Press(KeyCode.LeftShift);
Console.Write($"4. Deflect: shield at {scene.Spawned("Deflect")[0].transform.position}, icon shown: {shooting.cooldownIcon.gameObject.activeSelf}");
Scene.Play(500);
Console.WriteLine($", 10 s later: {shooting.cooldownIcon.gameObject.activeSelf}");

Scene.Press(KeyCode.Space);
Console.Write($"5. Ability: shots while locked: {scene.Spawned("AbilityShot").Length}");
PlayerStats.abilityShot = scene.abilityShotPrefab;
PlayerStats.abilityActive = true;
Scene.Press(KeyCode.Space);
Scene.Play(5);
Console.WriteLine($"; unlocked, at {scene.Spawned("AbilityShot")[0].transform.position} 0.1 s after Space, icon shown: {shooting.abilityIcon.gameObject.activeSelf}");

var health = scene.player.GetComponent<PlayerHealth>();
PlayerStats.defence = 2;
PlayerStats.perfectKills = 3;
health.UpdateHealth(10);
Console.WriteLine($"6. Take a hit: 10 damage, defence 2: {health.healthText.text}, bar {health.bar.localScale} {health.barSprite.color}, "
    + $"floating {scene.Spawned("TextMesh")[0].GetComponent<TextMesh>().text}, {GameObject.FindGameObjectWithTag("Guide").GetComponent<Quests>().questText.text}");

var xp = scene.player.GetComponent<XP>();
xp.UpdateXP(2500);
Console.WriteLine($"7. XP: 2500 gained: {xp.levelText.text}, {xp.xpText.text}");

var stats = PlayerStats.statManager;
Scene.Press(KeyCode.B);
Console.Write($"8. Stats screen: B shows it: {stats.GetComponent<Canvas>().enabled}");
PlayerStats.projectile.UpdateMinDamage(1);
PlayerStats.projectile.UpdateMaxDamage(2);
PlayerStats.projectile.UpdateLifetime(1.5f);
PlayerStats.projectile.UpdateSpeed(5);
PlayerStats.projectile.UpdateSprite(new Sprite());
Scene.Press(KeyCode.B);
Console.WriteLine($"; upgraded, B again: {stats.damageText.text}, {stats.defenceText.text}, {stats.speedText.text}, {stats.projectileLifetimeText.text}, shot speed {PlayerStats.projectileSpeed}");

var inventory = PlayerStats.inventory.GetComponent<Canvas>();
Scene.Press(KeyCode.I);
Console.Write($"9. Inventory: I shows it: {inventory.enabled}");
Scene.Press(KeyCode.I);
Console.WriteLine($", I again: {inventory.enabled}");

var minimap = scene.player.GetComponent<Player>().minimapCamera;
Scene.Hold(KeyCode.Minus, 15);
Console.Write($"10. Minimap: - held: size 10 -> {minimap.orthographicSize}");
Scene.Hold(KeyCode.Equals, 20);
Console.WriteLine($"; = held: {minimap.orthographicSize}");

health.UpdateHealth(200);
Console.WriteLine($"6. Take a fatal hit: {health.healthText.text}, bar {health.barSprite.color}, death screen: {scene.deathScreen.activeSelf}, main scene: {scene.mainSceneHolder.activeSelf}");
