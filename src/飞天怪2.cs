/*
 * Flies a monster toward where the player was when it started. The direction is captured in 飞向玩家,
 * and after 2 seconds the monster detaches and moves along it at up to 30 units per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class 飞天怪2 : MonoBehaviour
    {
        private bool 开始飞;
        public Vector3 direct;


        // Use this for initialization
        private void Start()
        {
            StartCoroutine(飞向玩家());
        }

        private IEnumerator 飞向玩家()
        {
            direct = (Data.Player.transform.position - this.transform.position);
            direct = direct.normalized;
            // Y is zeroed after normalizing, so the flat direction can be shorter than 1 and slows
            // the flight: (0.6, 0.8, 0) becomes (0.6, 0, 0), which moves 18 units per second.
            direct.y = 0;
            yield return new WaitForSeconds(2);
            transform.parent = null;
            开始飞 = true;
        }

        private void FixedUpdate()
        {
            if (开始飞)
            {
                // Translate uses the object's own axes by default, so direct is applied in local
                // space.
                transform.Translate(direct * 30 * Time.deltaTime);
            }
        }

    }
}
