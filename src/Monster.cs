/*
 * Fires a burst of bullets. AttackStart calls Init on the bullet prefab's Bullet and starts the
 * attack; Update then spawns a copy every seventh frame at childObject and, after more than limit
 * shots, resets its counters and deactivates itself.
 */
using UnityEngine;

public class Monster : MonoBehaviour
{
    public Transform childObject;
    public GameObject bullet;
    private int count;
    private int bulletCount;
    private bool isAtacking;

    int limit = 100;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (isAtacking)
        {
            count++;

            if (count % 7 == 0)
            {
                bulletCount++;

                var beam = GameObject.Instantiate(bullet);
                beam.transform.position = childObject.position;
            }
        }

        // With limit 100, the 101st shot ends the burst, which is reached at frame 707.
        if (bulletCount > limit)
        {
            bulletCount = 0;
            count = 0;
            isAtacking = false;
            gameObject.SetActive(false);
        }

    }

    public void AttackStart()
    {
        bullet.GetComponent<Bullet>().Init();
        isAtacking = true;
    }
}
