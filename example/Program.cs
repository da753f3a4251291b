// The start: builds the scene, plays each job with set input and prints what came back.
using System;
using UnityEngine;

var scene = new Scene();
Scene.Play(1);
Scene.Hold(KeyCode.D, 25);
Console.WriteLine($"1. Move: D held 0.5 s: player at {scene.player.transform.position}");

var shot = Scene.Fire();
var from = shot.transform.position;
Scene.Hold(KeyCode.Mouse0, 10);
var flying = Scene.ShotsInFlight();
Console.Write($"2. Aim and fire: shot from {from} turned {shot.transform.rotation.eulerAngles.z}°, at {shot.transform.position} 0.2 s later; in flight: {flying}");
Scene.Play(250);
Console.WriteLine($", {PlayerStats.lifetime} s later: {Scene.ShotsInFlight()}");

var enemy = scene.enemy.GetComponent<Enemy>();
shot = Scene.Fire();
Scene.Touch(shot, scene.enemy);
Console.Write($"3. Hit: enemy health 10 -> {enemy.health}, shot ended: {!shot.activeSelf}");
var hits = 1;
for (; Engine.objects.Contains(scene.enemy); hits++)
{
    Scene.Touch(Scene.Fire(), scene.enemy);
}
shot = Scene.Fire();
Scene.Touch(shot, scene.wall);
Console.WriteLine($"; destroyed after {hits} hits at health {enemy.health}; a wall ended a shot: {!shot.activeSelf}");

var shooting = scene.player.GetComponent<Shooting>();
Scene.Press(KeyCode.LeftShift);
var shield = scene.Spawned("Deflect")[0];
Console.Write($"4. Deflect: shield at {shield.transform.position}, icon shown: {shooting.cooldownIcon.gameObject.activeSelf}");
Scene.Play(500);
Console.WriteLine($", 10 s later: {shooting.cooldownIcon.gameObject.activeSelf}");

Scene.Press(KeyCode.Space);
var locked = scene.Spawned("AbilityShot").Length;
PlayerStats.abilityShot = scene.abilityShotPrefab;
PlayerStats.abilityActive = true;
Scene.Press(KeyCode.Space);
Scene.Play(5);
var ability = scene.Spawned("AbilityShot")[0];
Console.WriteLine($"5. Ability: shots while locked: {locked}; unlocked, Space fired one, at {ability.transform.position} 0.1 s later; icon shown: {shooting.abilityIcon.gameObject.activeSelf}");

var health = scene.player.GetComponent<PlayerHealth>();
var quests = GameObject.FindGameObjectWithTag("Guide").GetComponent<Quests>();
PlayerStats.defence = 2;
PlayerStats.perfectKills = 3;
health.UpdateHealth(10);
var floating = scene.Spawned("TextMesh")[0].GetComponent<TextMesh>();
Console.WriteLine($"6. Take a hit: 10 damage, defence 2: {health.healthText.text}, slider {health.healthBarSlider.value}, bar {health.bar.localScale} {health.barSprite.color}, "
    + $"floating {floating.text} {floating.color}, {quests.questText.text}");

var xp = scene.player.GetComponent<XP>();
xp.UpdateXP(2500);
Console.WriteLine($"7. XP: 2500 gained: {xp.levelText.text}, {xp.xpText.text}, slider {xp.xpBarSlider.value}");

var statsCanvas = PlayerStats.statManager.GetComponent<Canvas>();
Scene.Press(KeyCode.B);
var statsShown = statsCanvas.enabled;
PlayerStats.projectile.UpdateMinDamage(1);
PlayerStats.projectile.UpdateMaxDamage(2);
PlayerStats.projectile.UpdateLifetime(1.5f);
PlayerStats.projectile.UpdateSpeed(5);
var upgraded = new Sprite();
PlayerStats.projectile.UpdateSprite(upgraded);
Scene.Press(KeyCode.B);
Scene.Press(KeyCode.B);
var stats = PlayerStats.statManager;
Console.WriteLine($"8. Stats screen: B shows it: {statsShown}; upgraded: {stats.damageText.text}, {stats.defenceText.text}, {stats.speedText.text}, "
    + $"{stats.projectileLifetimeText.text}, shot speed {PlayerStats.projectileSpeed}, new sprite: {PlayerStats.projectile.spriteRenderer.sprite == upgraded}");

var inventory = PlayerStats.inventory.GetComponent<Canvas>();
Scene.Press(KeyCode.I);
var inventoryShown = inventory.enabled;
Scene.Press(KeyCode.I);
Console.WriteLine($"9. Inventory: I shows it: {inventoryShown}, I again: {inventory.enabled}");

var minimap = scene.player.GetComponent<Player>().minimapCamera;
Scene.Hold(KeyCode.Minus, 15);
var zoomedOut = minimap.orthographicSize;
Scene.Hold(KeyCode.Equals, 20);
Console.WriteLine($"10. Minimap: - held: size 10 -> {zoomedOut}; = held: {minimap.orthographicSize}");

health.UpdateHealth(200);
Console.WriteLine($"6. Take a fatal hit: {health.healthText.text}, bar {health.barSprite.color}, death screen: {scene.deathScreen.activeSelf}, main scene: {scene.mainSceneHolder.activeSelf}");
