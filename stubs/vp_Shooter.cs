// Stand-in for the outside package's weapon component, which the goal only disables.
using UnityEngine;

public class vp_Shooter : MonoBehaviour { }
