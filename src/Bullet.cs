/*
 * A projectile that moves right at a fixed speed. When it touches an object tagged MainEnemy, it
 * deals damage worked out once from the saved hero attack and a skill level, then destroys itself.
 */
using UnityEngine;
using System.Numerics;

public class Bullet : MonoBehaviour
{
    BigInteger damage = new BigInteger("0");

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    public void Init()
    {
        // The skill level in slot 2 is capped at 100. The multiplier therefore runs from 13x at
        // level 0 to 23x at level 100. For example, attack 50 at level 20 gives 50 * 150 / 10 =
        // 750.
        int skillLevel = SavableSingleton<SaveData>.Instance.skillDataList[2].skillLevel;
        if (skillLevel > 100) {
            skillLevel = 100;
        }

        damage = SavableSingleton<SaveData>.Instance.nowRealHeroAtk * (skillLevel + 130) / 10;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x + 8.8f * Time.deltaTime, transform.position.y, transform.position.z);
    }

    // エネミーに接触したとき
    void OnTriggerEnter2D(Collider2D col) {
        //タグがMainの時
        if (col.tag == "MainEnemy") {
            col.GetComponent<Enemy>().Damage(damage);
            Destroy(gameObject);
        }
    }
}
