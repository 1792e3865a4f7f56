/*
 * Spawns forward-walking ground monsters. Start slides the spawner to local Z -35.3 and starts a
 * loop. The loop waits a delay that shrinks as Data.杀怪 grows, then instantiates 怪物实体 as a child in
 * one of two lanes, or one of three when Data.是否有枪 is set, and gives its 会往前的怪物 component a target
 * 80 units toward negative local Z.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class monster : MonoBehaviour
    {
        public GameObject 怪物实体;
        // Use this for initialization
        void Start()
        {
            this.transform.DOLocalMoveZ(-35.3f, 2);

            StartCoroutine(猎杀());
        }


        private IEnumerator 猎杀()
        {
            float[] monstaim_x1 = new float[] { 7.61f, 20.35f };
            float[] monstaim_x2 = new float[] { 7.61f, 13.45301f, 20.35f };
            while (true)
            {
                float time = 10;
                // Thresholds are checked from the top, so the highest one passed wins: 45 kills
                // waits 3 seconds, 120 waits 0.3, and 10 or fewer waits 10.
                if (Data.杀怪 > 150)
                    time = 0.1f;
                else if (Data.杀怪 > 100)
                    time = 0.3f;
                else if (Data.杀怪 > 50)
                    time = 1;

                else if (Data.杀怪 > 40)
                    time = 3;
                else if (Data.杀怪 > 30)
                    time = 4;
                else if (Data.杀怪 > 20)
                    time = 5;
                else if (Data.杀怪 > 10)
                    time = 7;
                // The lane is chosen before the wait, so 是否有枪 is read at the start of each delay.
                var random_x = monstaim_x1[Random.Range(0, 2)];
                if (Data.是否有枪)
                {
                    random_x = monstaim_x2[Random.Range(0, 3)];
                }
                yield return new WaitForSeconds(time);
                GameObject newmonster = Instantiate(怪物实体, this.transform);
                newmonster.transform.localPosition = new Vector3(random_x, 16.3f, 0);
                // Set right after Instantiate, before the new monster's Start runs and reads aim
                // for its tween.
                newmonster.transform.GetComponent<会往前的怪物>().aim = new Vector3(random_x, 16.3f, -80);
            }
        }

    }

}
