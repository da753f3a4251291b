using UnityEngine;

public class Gold : MonoBehaviour
{
}
