/*
 * Holds a flying monster in place for 2 seconds, then detaches it from its parent and flies it
 * along its local Z at 100 units per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class 飞天怪 : MonoBehaviour
    {
        private bool 开始飞;


        // Use this for initialization
        private void Start()
        {
            StartCoroutine(飞向玩家());
        }

        private IEnumerator 飞向玩家()
        {
            yield return new WaitForSeconds(2);
            // Unparenting stops the spawner's tweens from carrying the monster.
            transform.parent = null;
            开始飞 = true;
        }

        private void FixedUpdate()
        {
            if (开始飞)
            {
                transform.Translate(0, 0, Time.deltaTime * 100);
            }
        }

    }
}
