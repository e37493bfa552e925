/*
 * Moves a projectile straight ahead each frame and destroys it on its first hit in collisionMask,
 * or after three seconds.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{



    public LayerMask collisionMask;
    float speed = 10;
    float damage = 1;

    float lifetime = 3f;
    float skinWidth = .5f;

    public Color trailColor;

    void Start()
    {
        Destroy(gameObject, lifetime);

        // Catches colliders the projectile spawns inside, which a forward ray starting within them
        // would miss.
        Collider[] initialCollisions = Physics.OverlapSphere(transform.position, .1f, collisionMask);
        if (initialCollisions.Length > 0)
        {
            OnHitObject(initialCollisions[0], transform.position);
        }

        GetComponent<TrailRenderer>().material.SetColor("_Tintcolor", trailColor);
    }

    public void SetSpeed(float newSpeed)
    {
        speed = newSpeed;
    }

    void Update()
    {


        float moveDistance = speed * Time.deltaTime;
        CheckCollision(moveDistance);
        transform.Translate(Vector3.forward * moveDistance);
    }

    void CheckCollision(float moveDistance)
    {
        Ray ray = new Ray(transform.position, transform.forward);
        Debug.DrawRay(transform.position, transform.forward);
        RaycastHit hit;

        // Casting before moving covers the coming step plus skinWidth, so thin colliders are not
        // skipped: speed 10 at 60 frames per second gives a 0.17 step and a 0.67 ray. Triggers
        // count as hits.
        if (Physics.Raycast(ray, out hit, moveDistance + skinWidth, collisionMask, QueryTriggerInteraction.Collide))
        {
            print("hit");

            OnHitObject(hit.collider, hit.point);
        }
    }

    void OnHitObject(Collider c, Vector3 hitPoint)
    {
        Destroy(gameObject);
    }
}
