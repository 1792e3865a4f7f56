/*
 * Fires 子弹 from this object until Data.游戏通关 is set, spawning each as a child turned 180 degrees at
 * a fixed local offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace DigitalRubyShared
{
    public class 飞剑 : MonoBehaviour
    {
        public GameObject 子弹;
        // Use this for initialization
        void Start()
        {
            StartCoroutine(出鞘());
        }

        private IEnumerator 出鞘()
        {
            while (!Data.游戏通关)
            {
                GameObject go = Instantiate(子弹, transform);
                go.transform.localRotation = Quaternion.Euler(0, 180, 0);
                go.transform.localPosition = new Vector3(-2.18f, 0, -7.19f);
                // The delay is read on every shot, so a change to Data.飞剑出来速度 takes effect from
                // the next one.
                yield return new WaitForSeconds(Data.飞剑出来速度);
            }
        }
    }
}
