using UnityEngine;

public class CheckHeartBeat : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs a HeartBeat already in place, or Instance is null; 0 marks changing or resetting
        // levels.
        HeartBeat.Instance.CallHeartbeatUpdate(0);
    }
}
