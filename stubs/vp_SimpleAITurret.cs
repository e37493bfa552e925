// Stand-in for the outside package's turret component, which the goal only disables.
using UnityEngine;

public class vp_SimpleAITurret : MonoBehaviour { }
