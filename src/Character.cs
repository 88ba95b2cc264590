/*
 * Runs one fighting unit. Each frame it steps right until a collision or trigger with an object
 * tagged MainEnemy or SubEnemy sets isHited and hitEnemy. It then trades blows about once a second
 * until that enemy is missing, inactive or dead, or until its own hp falls to zero and it
 * deactivates. While isAlive is false, Update does nothing at all. The Init methods copy a panel's
 * Status and then scale hp and atk by percentages.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    public Status status;
    public Sprite[] imageList;
    [HideInInspector]
    public bool isAlive, isHited;

    // 戦っている敵
    private Enemy hitEnemy;
    private float hitTimer;

    // Update is called once per frame
    void Update()
    {
        if (!isAlive)
        {
            return;
        }

        if (isHited)
        {
            //敵が倒れたらまた進む
            if (hitEnemy == null || !hitEnemy.gameObject.activeInHierarchy || hitEnemy.isDead)
            {
                isHited = false;
                return;
            }

            //約1秒ごとに攻撃
            hitTimer += Time.deltaTime;
            // Setting the timer back to zero drops any time past one second. HitEnemy also zeroes
            // it, so the first blow lands about a second after contact.
            if (hitTimer >= 1f)
            {
                hitTimer = 0f;
                Attack();
            }
        }
        else
        {
            float speed = status.now_moveSpeed;
            if (gameObject.tag == "SubUnit")
            {
                speed += ItemMaster.Item5_SubMoveSpeed;
            }
            // speed is a fixed step per frame and is not scaled by Time.deltaTime.
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
        }
    }

    void Attack()
    {
        hitEnemy.Damage(status.atk);
        // Both sides hit in the same step, so this unit loses the enemy's atk even when Damage has
        // just defeated the enemy.
        status.hp -= hitEnemy.status.atk;

        if (status.hp <= 0)
        {
            isAlive = false;
            gameObject.SetActive(false);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        HitEnemy(col.gameObject);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        HitEnemy(col.gameObject);
    }

    void HitEnemy(GameObject obj)
    {
        // A dead enemy is ignored, and contact with a second enemy replaces the current target.
        if (obj.tag == "MainEnemy" || obj.tag == "SubEnemy")
        {
            Enemy enemy = obj.GetComponent<Enemy>();
            if (!enemy.isDead)
            {
                hitEnemy = enemy;
                hitTimer = 0f;
                isHited = true;
            }
        }
    }

    // 100:メイン世界 0～9:サブステージの段
    public void CharacterStageInit(int stageIndex)
    {
        if (stageIndex == 100)
        {
            ContentUnit.ChangeMainContent(gameObject, transform, GetComponentInChildren<SpriteRenderer>());
        }
        isHited = false;
    }

    // パネルの値を自分のStatusにコピーする
    public void InstanceStatusInit(Status s)
    {
        status.hp = s.hp;
        status.atk = s.atk;
        status.maxHp = s.maxHp;
        status.now_moveSpeed = s.now_moveSpeed;
        status.level = s.level;
        status.unitIndex = s.unitIndex;
        status.unitName = s.unitName;
        status.englishName = s.englishName;

        //スキル1発動中は強くなる
        if (GameMaster.skillTimeBoolList[1])
        {
            int skillLevel = SavableSingleton<SaveData>.Instance.skillDataList[1].skillLevel;
            // The code multiplies first and then divides by 100: hp 50 at skill level 3 gives 50 *
            // 130 / 100 = 65.
            status.hp = status.hp * (100 + skillLevel * 10) / 100;
            status.atk = status.atk * (100 + skillLevel * 10) / 100;
        }
    }

    public void InstanceStatusSpecialInit(Status s, int rate)
    {
        InstanceStatusInit(s);
        // This runs after InstanceStatusInit, so it stacks on any skill 1 boost: a rate of 200
        // doubles the boosted values.
        status.hp = status.hp * rate / 100;
        status.atk = status.atk * rate / 100;
    }

    public void InstanceStatusGODInit(Status s, int rate)
    {
        InstanceStatusSpecialInit(s, rate);
    }

    public Sprite GetSpriteImage()
    {
        return imageList[0];
    }
}
