/*
 * Applies incoming damage to the shared health value in PlayerStats and redraws what shows it. The
 * slider, the "current/initial HP" text and a scaled bar sprite are updated, the sprite's colour
 * blends from red through orange and yellow to green, and an optional floating damage number
 * appears. After the display is updated, health at or below zero hands control to the
 * GameManager's death transition. Start only seeds the slider and text from PlayerStats.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    // UI and Materials
    public GameObject floatingTextPrefab;
    public Slider healthBarSlider;
    public Text healthText;
    public Image fill;
    public SpriteRenderer barSprite;
    public Transform bar;
    public Camera mainCamera;

    // Start is called before the first frame update
    void Start()
    {
        healthBarSlider.maxValue = PlayerStats.health;
        healthBarSlider.value = PlayerStats.health;
        healthText.text = PlayerStats.health.ToString() + "/" + PlayerStats.initialHealth.ToString() + " HP";
    }

    public void UpdateHealth(int damageAmount)
    {

        // If damage is the same or lower than 25%, apply 25% as player health loss
        // Else apply the remaining damage

        if ((damageAmount - PlayerStats.defence) <= damageAmount * 0.25f)
        {
            // Defence can cut a hit to no less than a quarter of it, rounded up. With damage 10
            // and defence 8, 2 is left, which is below 2.5, so 3 is lost; with defence 2 the full
            // 8 is lost. A zero hit loses nothing.
            PlayerStats.health -= Mathf.CeilToInt(damageAmount * 0.25f);
        }
        else
        {
            PlayerStats.health -= damageAmount - PlayerStats.defence;
        }

        // Reset perfect kills
        if(damageAmount > 0)
        {
            // A zero hit leaves the perfect kill streak intact; any positive hit clears it and
            // refreshes the quest text on the Guide-tagged object.
            PlayerStats.perfectKills = 0;
            GameObject.FindGameObjectWithTag("Guide").GetComponent<Quests>().UpdateText();
        }

        healthBarSlider.value = PlayerStats.health;
        healthText.text = PlayerStats.health.ToString() + "/" + PlayerStats.initialHealth.ToString() + " HP";

        // The bar's x scale is the remaining fraction of health, e.g. 45 of 100 gives 0.45.
        bar.localScale = new Vector3(PlayerStats.health / PlayerStats.initialHealth, 1f);

        healthBarSlider.maxValue = PlayerStats.initialHealth;
        // The value is set again after maxValue so the slider clamps it against the current
        // maximum, not the previous one. The colour below then blends within each band: 45 of 100
        // sits in the 30–60% band at (45 − 30) / 30 = 0.5, halfway from orange to yellow, and its
        // floating text is yellow.
        healthBarSlider.value = PlayerStats.health;

        // 30% red, 60% orange, higher than 60% green

        if (PlayerStats.health <= PlayerStats.initialHealth * 0.3)
        {
            // Red -> Orange
            barSprite.color = Color.Lerp(new Color32(255, 0, 0, 255), new Color32(255, 124, 0, 255), (PlayerStats.health / PlayerStats.initialHealth) / 0.3f);

            // Floating text
            ShowFloatingText(damageAmount, Color.red);
        }
        else if (PlayerStats.health <= PlayerStats.initialHealth * 0.6)
        {
            // Orange -> Yellow
            barSprite.color = Color.Lerp(new Color32(255, 124, 0, 255), new Color32(255, 255, 0, 255), (PlayerStats.health - (PlayerStats.initialHealth * 0.3f)) / (PlayerStats.initialHealth * 0.3f));

            // Floating text
            ShowFloatingText(damageAmount, Color.yellow);
        }
        else if (PlayerStats.health > PlayerStats.initialHealth * 0.6)
        {
            // Yellow -> Green
            barSprite.color = Color.Lerp(new Color32(255, 255, 0, 255), new Color32(0, 255, 0, 255), (PlayerStats.health - (PlayerStats.initialHealth * 0.6f)) / (PlayerStats.initialHealth * 0.4f));

            // Floating text
            ShowFloatingText(damageAmount, Color.green);
        }


        // This check comes after the display update, so the bar and text reflect the final hit
        // before MainToDeath runs.
        if (PlayerStats.health <= 0)
        {
            PlayerStats.gameManager.MainToDeath();
        }
    }

    /// <summary>
    /// Does nothing when damage numbers are turned off. Otherwise it spawns the prefab at the
    /// player, parents it under MainSceneHolder and shows health after the hit with the raw damage
    /// before defence in brackets, e.g. "45(-10)".
    /// </summary>
    private void ShowFloatingText(int damage, Color color)
    {
        if (PlayerStats.damageNumbers)
        {
            var go = Instantiate(floatingTextPrefab, transform.position, Quaternion.identity);
            go.transform.parent = GameObject.Find("MainSceneHolder").transform;
            go.GetComponent<TextMesh>().text = PlayerStats.health.ToString() + "(-" + damage.ToString() + ")";
            go.GetComponent<TextMesh>().color = color;
        }
    }


}
