/*
 * Writes the current damage range, defence, speed and projectile lifetime from PlayerStats into
 * four text fields; Player calls UpdateText each time the stats screen is toggled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatManager : MonoBehaviour
{
    public Text damageText;
    public Text defenceText;
    public Text speedText;
    public Text projectileLifetimeText;

    public void UpdateText()
    {
        damageText.text = "Damage: " + PlayerStats.minDamage + " - " + PlayerStats.maxDamage;
        defenceText.text = "Defence: " + PlayerStats.defence.ToString();
        speedText.text = "Speed: " + PlayerStats.speed.ToString();
        projectileLifetimeText.text = "Range: " + PlayerStats.lifetime.ToString();
    }
}
