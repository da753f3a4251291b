/*
 * Wires the player object into the shared PlayerStats statics and handles global key input each
 * frame. Start looks up sibling components, the GameManager-tagged object and the stats screen's
 * StatManager and stores them in PlayerStats, where other scripts read them, so it has to run
 * before they are used. Update toggles the stats and inventory canvases and zooms the minimap, and
 * LateUpdate undoes any rotation applied during the frame.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Camera minimapCamera;
    private Quaternion defaultRotation;
    public GameObject statsScreen;



    // Start is called before the first frame update
    public void Start()
    {
        // The components (0, 0, 0, 1) form the identity quaternion, so LateUpdate forces the
        // player back to no rotation.
        defaultRotation.Set(0, 0, 0, 1);
        PlayerStats.shooting = gameObject.GetComponent<Shooting>();
        PlayerStats.playerHealth = gameObject.GetComponent<PlayerHealth>();
        PlayerStats.playerXP = gameObject.GetComponent<XP>();
        PlayerStats.playerGold = gameObject.GetComponent<Gold>();
        PlayerStats.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        PlayerStats.statManager = statsScreen.GetComponentInChildren<StatManager>();
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            statsScreen.GetComponent<Canvas>().enabled = !statsScreen.GetComponent<Canvas>().enabled;
            PlayerStats.statManager.UpdateText();
        }

        if (Input.GetKeyDown(PlayerStats.inventoryBind))
        {
            PlayerStats.inventory.GetComponent<Canvas>().enabled = !PlayerStats.inventory.GetComponent<Canvas>().enabled;
        }

        // Held keys change the size by one per frame, and the checks keep it between 5 and 20:
        // Minus zooms out until 20, and Equals zooms in until 5.
        if(Input.GetKey(KeyCode.Minus) && minimapCamera.orthographicSize < 20)
        {
            minimapCamera.orthographicSize += 1;
        }
        if (Input.GetKey(KeyCode.Equals) && minimapCamera.orthographicSize > 5)
        {
            minimapCamera.orthographicSize -= 1;
        }
    }

    public void LateUpdate()
    {
        transform.rotation = defaultRotation;
    }


}
