using UnityEngine;
using UnityEngine.UI;

public class Quests : MonoBehaviour
{
    public Text questText;

    public void UpdateText()
    {
        questText.text = "Perfect kills: " + PlayerStats.perfectKills.ToString();
    }
}
