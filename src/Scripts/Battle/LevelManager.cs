using UnityEngine;

// the raid's "LevelManager" object; FinishRaidSystem sits beside it
public class LevelManager : MonoBehaviour
{
}
