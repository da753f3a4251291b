using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject mainSceneHolder;
    public GameObject deathScreen;

    public void MainToDeath()
    {
        mainSceneHolder.SetActive(false);
        deathScreen.SetActive(true);
    }
}
