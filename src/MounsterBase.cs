/*
 * Holds a monster's health and score and handles damage and death. Start registers the object in
 * Data.AllMonst, which the swords scan for targets. Both GetAttack overloads subtract damage; at
 * zero health they remove the collider and the list entry, add to the kill counts, score and skill
 * bar, and hide the object before destroying it 30 seconds later. Objects whose names contain
 * "Boss" also spawn the boss death effect and call Player.FlyDown.
 */
using System.Collections.Generic;
using UnityEngine;
namespace DigitalRubyShared
{
    public class MounsterBase : MonoBehaviour
    {
        public GameObject HitFx;
        public GameObject DieFx;
        public int health = 100;
        public int score = 300;
        /// <summary>
        /// Set while a 大宝剑2 is striking this monster, so other swords pass it over.
        /// </summary>
        public bool isbeattack;

        // Use this for initialization
        void Start()
        {
            Data.AllMonst.Add(gameObject);
        }

        public void GetAttack(int damage)
        {
            // Already-dead monsters ignore further hits, so each kill is counted once while the
            // hidden object waits to be destroyed.
            if (health <= 0)
            {
                return;
            }
            health -= damage;
            if (gameObject.name.Contains("Boss"))
            {
                // The boss bar is health as a fraction of 200000, so 150000 health gives 0.75.
                Data.BossBar = (float)health / 200000;
                print(((float)health / 200000).ToString());
            }
            if (health <= 0)
            {
                // Removing the collider stops further collisions with the dying object.
                Destroy(gameObject.GetComponent<BoxCollider>());
                Data.杀怪++;
                Data.我的分数 += score;
                Data.AllMonst.Remove(gameObject);

                if (gameObject.name.Contains("飞"))
                {
                    Data.飞天怪数量++;
                }
                Data.SkillBar += 0.1f;
                if (gameObject.name.Contains("Boss"))
                {
                    Data.MapData.SpawnFx(transform, gameObject.GetComponent<Boss>().死亡特效, 4, 10);
                    Data.Player.FlyDown();
                }
                gameObject.SetActive(false);

                Data.杀怪的数量显示++;
                Destroy(gameObject, 30);
            }
        }

        private void OnMouseDown()
        {
            // Clicks do nothing below level 1.
            if (Data.level < 1)
            {
                return;
            }
            Data.Player.Attack(transform.position);

            // 100 damage equals the default health, so a click kills a monster that still has 100.
            GetAttack(HitFx, DieFx, 100);
        }

        /// <summary>
        /// Follows the damage-only overload but also spawns the hit effect on every hit and the
        /// death effect on death. It adds 0.2 instead of 0.1 to the skill bar and leaves
        /// Data.BossBar unchanged.
        /// </summary>
        public void GetAttack(GameObject HitFx, GameObject diefx, int damage)
        {
            if (health <= 0)
            {
                return;
            }
            GameObject go = Instantiate(HitFx);
            go.transform.position = transform.position;
            health -= damage;
            if (health <= 0)
            {
                Destroy(gameObject.GetComponent<BoxCollider>());
                Data.杀怪++;
                GameObject go1 = Instantiate(diefx);
                go1.transform.position = transform.position;
                Data.我的分数 += score;
                Data.AllMonst.Remove(gameObject);

                // The death effect lives for 1 second.
                Destroy(go1, 1);
                if (gameObject.name.Contains("飞"))
                {
                    Data.飞天怪数量++;
                }
                Data.SkillBar += 0.2f;
                if (gameObject.name.Contains("Boss"))
                {
                    Data.MapData.SpawnFx(transform, gameObject.GetComponent<Boss>().死亡特效, 4, 10);
                    Data.Player.FlyDown();
                }
                gameObject.SetActive(false);
                Data.杀怪的数量显示++;
                Destroy(gameObject, 30);
            }
        }
    }
}
