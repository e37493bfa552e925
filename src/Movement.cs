/*
 * Moves an object around four waypoints, A to B to C to D, turning smoothly toward the current one
 * while stepping toward it at a fixed speed. One of the pA to pD flags marks the current waypoint,
 * and reaching it within one unit on x and z hands off to the next. In the menu D leads back to A.
 * In play, reaching D counts the target as escaped in LevelManager and ends the game through
 * GUIManager once enough have escaped.
 */
using UnityEngine;
public class Movement : MonoBehaviour
{


    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    public GameObject pointd;
    /// <summary>
    /// Only the first true flag in A, B, C, D order is steered toward, and when all are false the
    /// object stays put.
    /// </summary>
    public bool pA = true, pB, pC, pD;
    public bool isMoving;
    public bool inMenu;
    public float speed;

    /// <summary>
    /// Used as the Slerp fraction each frame: 2 at 60 frames per second turns about 3 percent of
    /// the remaining angle per frame.
    /// </summary>
    public float smooth = 2.0f;
    void Start()
    {

        if (isMoving)
        {
            pA = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves or switches waypoints while isMoving is false.
        if (isMoving)
        {
            if (pA)
            {
                // Direction to the waypoint, used only for turning; LookRotation keeps the object
                // upright around world up.
                Vector3 targetDir = pointa.transform.position - transform.position;
                Quaternion rotate = Quaternion.LookRotation(targetDir, Vector3.up);

                transform.rotation = Quaternion.Slerp(transform.rotation, rotate, Time.deltaTime * smooth);
                // MoveTowards never overshoots: speed 6 at 60 frames per second gives a 0.1 unit
                // step, clamped to the distance left.
                transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, (Time.deltaTime * speed));
            }

            else if (pB)
            {
                Vector3 targetDir = pointb.transform.position - transform.position;
                Quaternion rotate = Quaternion.LookRotation(targetDir, Vector3.up);

                transform.rotation = Quaternion.Slerp(transform.rotation, rotate, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, (Time.deltaTime * speed));
            }

            else if (pC)
            {
                Vector3 targetDir = pointc.transform.position - transform.position;
                Quaternion rotate = Quaternion.LookRotation(targetDir, Vector3.up);

                transform.rotation = Quaternion.Slerp(transform.rotation, rotate, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, (Time.deltaTime * speed));
            }

            else if (pD)
            {
                Vector3 targetDir = pointd.transform.position - transform.position;
                Quaternion rotate = Quaternion.LookRotation(targetDir, Vector3.up);

                transform.rotation = Quaternion.Slerp(transform.rotation, rotate, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, (Time.deltaTime * speed));
            }


            // Arrival ignores height and accepts a 2 by 2 square around the waypoint: with A at x
            // 10, z 4, a position at x 10.8, z 3.5 counts, but x 11.2 does not. The tests run in
            // A, B, C, D order within one frame, so a flag set by one test can be taken up by the
            // next test in that same frame when waypoints lie close together.
            if (pA)
            {
                if (transform.position.x <= pointa.transform.position.x + 1)
                {
                    if (transform.position.x >= pointa.transform.position.x - 1)
                    {
                        if (transform.position.z <= pointa.transform.position.z + 1)
                        {
                            if (transform.position.z >= pointa.transform.position.z - 1)
                            {
                                if (pA == true)
                                {
                                    pB = true;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                }
                            }
                        }
                    }
                }
            }

            if (transform.position.x <= pointb.transform.position.x + 1)
            {
                if (transform.position.x >= pointb.transform.position.x - 1)
                {
                    if (transform.position.z <= pointb.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointb.transform.position.z - 1)
                        {
                            if (pB == true)
                            {
                                pB = false;
                                pA = false;
                                pC = true;
                                pD = false;
                            }
                        }
                    }
                }
            }

            if (transform.position.x <= pointc.transform.position.x + 1)
            {
                if (transform.position.x >= pointc.transform.position.x - 1)
                {
                    if (transform.position.z <= pointc.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointc.transform.position.z - 1)
                        {
                            if (pC == true)
                            {
                                pB = false;
                                pA = false;
                                pC = false;
                                pD = true;
                            }
                        }
                    }
                }
            }
            if (transform.position.x <= pointd.transform.position.x + 1)
            {
                if (transform.position.x >= pointd.transform.position.x - 1)
                {
                    if (transform.position.z <= pointd.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointd.transform.position.z - 1)
                        {
                            if (pD == true)
                            {
                                // In the menu the path loops by going back to A.
                                if (inMenu)
                                {
                                    pB = false;
                                    pA = true;
                                    pC = false;
                                    pD = false;
                                }
                                else
                                {
                                    // Clearing every flag stops this object, and no later arrival
                                    // test can fire, so each escape is counted once.
                                    LevelManager.Instance.targetRan++;
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    // Game over fires once the escaped count reaches GUIManager's
                                    // remaining targets, with the flags marking escape as the
                                    // cause.
                                    if (LevelManager.Instance.targetRan >= GUIManager.Instance.targetsRemaining)
                                    {
                                        GUIManager.Instance.fishSwam = true;
                                        GUIManager.Instance.spearsEnd = false;
                                        GUIManager.Instance.timeUp = false;
                                        GUIManager.Instance.GameOver();
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
    }
}
