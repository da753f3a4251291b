/*
 * Adds experience to PlayerStats and rolls any excess over maxXP into levels, keeping the slider,
 * the XP text and the level label in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class XP : MonoBehaviour
{
    public Slider xpBarSlider;
    public Text xpText;
    public Text levelText;


    // Start is called before the first frame update
    void Start()
    {
        xpBarSlider.maxValue = PlayerStats.maxXP;
        xpBarSlider.value = PlayerStats.xp;
        xpText.text = PlayerStats.xp.ToString() + "/" + PlayerStats.maxXP.ToString() + " XP";
        levelText.text = "Level " + PlayerStats.level.ToString();
    }

    public void UpdateXP(int xpAmount)
    {
        PlayerStats.xp += xpAmount;

        // Update level
        while(PlayerStats.xp > PlayerStats.maxXP)
        {
            // The loop lets one large gain raise several levels. With a cap of 1000, 2500 XP gives
            // two levels and leaves 500. An exact 1000 does not level up, because the test is
            // strict.
            PlayerStats.level++;
            PlayerStats.xp -= PlayerStats.maxXP;
            levelText.text = "Level " + PlayerStats.level.ToString();
        }

        xpBarSlider.value = PlayerStats.xp;
        xpText.text = PlayerStats.xp.ToString() + "/" + PlayerStats.maxXP.ToString() + " XP";
    }


}
