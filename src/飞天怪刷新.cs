/*
 * Spawns flying monsters and, once, the boss. 刷怪 loops forever, waiting a delay chosen from
 * Data.杀怪. It spawns the boss when the player can fly and kills pass 200, and from 30 kills on it
 * spawns one monster per loop. Each monster is a child turned 180 degrees, given health by whether
 * Data.fly is set, and lowered to local Y -60 over 2 seconds.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class 飞天怪刷新 : MonoBehaviour
    {
        /// <summary>
        /// Guards SpawnBoss, so each spawner makes at most one boss.
        /// </summary>
        public bool isspawnboss;
        public GameObject Boss;

        public List<GameObject> 怪物实体;


        // Use this for initialization
        private void Start()
        {
            StartCoroutine(刷怪());
        }


        /// <summary>
        /// Places the boss as a child at (53.6, 60, 166) and lowers it to local Y -60 over 2
        /// seconds.
        /// </summary>
        public void SpawnBoss()
        {

            GameObject go = Instantiate(Boss, transform);
            go.transform.localRotation = Quaternion.Euler(0, 180, 0);
            go.transform.localPosition = new Vector3(53.6f, 60, 166);
            go.transform.DOLocalMoveY(-60, 2);
        }

        private IEnumerator 刷怪()
        {
            float[] monstaim_x1 = new float[] { 7.61f, 20.35f };
            float[] monstaim_x2 = new float[] { 7.61f, 13.45301f, 20.35f };
            while (true)
            {
                float time = 1;
                // The first threshold passed wins: 35 kills waits 6 seconds, 160 waits 0.1, 250
                // waits 0.5, and 30 or fewer waits 1.
                if (Data.杀怪 > 200)
                    time = 0.5f;
                else if (Data.杀怪 > 150)
                    time = 0.1f;

                else if (Data.杀怪 > 100)
                    time = 0.2f;

                else if (Data.杀怪 > 70)
                    time = 0.5f;

                else if (Data.杀怪 > 50)
                    time = 1;

                else if (Data.杀怪 > 40)
                    time = 3;
                else if (Data.杀怪 > 30)
                    time = 6;

                var random_x = monstaim_x1[Random.Range(0, 2)];
                if (Data.是否有枪)
                {
                    random_x = monstaim_x2[Random.Range(0, 3)];
                }
                yield return new WaitForSeconds(time);

                if (Data.Player.flyok && !isspawnboss && Data.杀怪 > 200)
                {
                    SpawnBoss();
                    isspawnboss = true;
                }
                // Below 30 kills the loop only waits, so no monsters appear.
                if (Data.杀怪 >= 30)
                {
                    GameObject newmonster = null;
                    // The other prefabs in the list are used only when flying above level 25;
                    // otherwise the first prefab is always used.
                    if (Data.fly && Data.level > 25)
                    {
                        newmonster = Instantiate(怪物实体[Random.Range(0, 怪物实体.Count)], transform);
                    }
                    else
                    {
                        newmonster = Instantiate(怪物实体[0], transform);
                    }
                    newmonster.transform.localRotation = Quaternion.Euler(0, 180, 0);
                    newmonster.transform.localPosition = new Vector3(Random.Range(-30, 30), 0, 0);
                    if (Data.fly)
                    {
                        // Health is set before the new monster's Start. Flying monsters get 500,
                        // which takes five hits of the default 100 damage, and they spread across
                        // X from -400 to 399.
                        newmonster.GetComponent<MounsterBase>().health = 500;
                        newmonster.transform.localPosition = new Vector3(Random.Range(-400, 400), 0, 0);
                    }
                    else
                    {
                        newmonster.GetComponent<MounsterBase>().health = 100;
                    }
                    newmonster.transform.DOLocalMoveY(-60, 2);
                }
            }
        }

    }
}
