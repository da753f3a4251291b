/*
 * Holds the player's state as static fields, so every script reads and writes one shared copy
 * without an instance. It covers component references filled in by Player and Shooting, core
 * stats, weapon stats written by Projectile, settings, ability state, key binds and quest
 * counters.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerStats
{
    // Class references (allows for editing)
    public static Shooting shooting;
    public static Inventory inventory;
    public static PlayerHealth playerHealth;
    public static XP playerXP;
    public static Gold playerGold;
    public static GameManager gameManager;
    public static StatManager statManager;

    // General stats
    public static int gold = 0;
    public static float speed = 5f;
    public static float health = 100f;
    /// <summary>
    /// Static initialisers run in textual order, so this starts equal to health's initial 100.
    /// </summary>
    public static float initialHealth = health;
    public static float defence = 0f;
    public static int xp = 0;
    public static int maxXP = 1000;
    public static int level = 0;

    // Shooting stats
    public static float projectileSpeed;
    public static float lifetime;
    public static int minDamage;
    public static int maxDamage;
    public static string weaponName;

    // Settings
    public static bool damageNumbers = true;
    
    // Abilities
    public static Projectile projectile;
    public static bool abilityActive = false;
    public static AbilityShot abilityShot;

    // Keybinds
    public static KeyCode inventoryBind = KeyCode.I;
    public static KeyCode dodgeBind;
    public static KeyCode ability1Bind;
    public static KeyCode ability2Bind;
    public static List<KeyCode> keysInUse = new List<KeyCode>();

    // Quests
    public static int wolvesKilled = 0;
    /// <summary>
    /// Copies wolvesKilled's starting value of 0 once; later changes to wolvesKilled do not carry
    /// over, since an int is copied by value.
    /// </summary>
    public static int totalKills = wolvesKilled;
    public static int quest1 = 0;
    public static int quest2 = 0;
    public static int quest3 = 0;
    public static string currentQuestEnemy;
    public static int perfectKills = 0;
    public static string currentBossQuest;
}
