/*
 * Removes a roadside monster 20 seconds after it starts. It leaves Data.AllMonst so swords stop
 * targeting it, is hidden at once and is destroyed 20 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class 路边普通怪物 : MonoBehaviour
    {

        private void Start()
        {
            StartCoroutine(过时消失());
        }
        private IEnumerator 过时消失()
        {
            yield return new WaitForSeconds(20);
            Data.AllMonst.Remove(gameObject);
            this.gameObject.SetActive(false);

            Destroy(gameObject, 20);
        }
    }

}
