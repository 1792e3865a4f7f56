/*
 * Walks a monster to aim over 10 seconds, flashes 感叹号 as a warning, then lunges to a fixed local
 * point. aim must be set before Start runs, as the monster spawner does right after instantiating.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class 会往前的怪物 : MonoBehaviour
    {
        public GameObject 感叹号;
        public Vector3 aim;
        // Use this for initialization
        void Start()
        {
            transform.DOLocalMove(aim, 10);

            StartCoroutine(扑向玩家());
        }


        private IEnumerator 扑向玩家()
        {
            // Matches the 10-second walk, so the warning starts as the monster arrives.
            yield return new WaitForSeconds(10);
            // Five on-off blinks of 0.1 seconds each.
            感叹号.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            感叹号.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            // About 2.1 seconds after the last blink the monster jumps to (13.45, 16.3, -36.7) in
            // 0.3 seconds.
            yield return new WaitForSeconds(2);
            transform.DOLocalMove(new Vector3(13.45f, 16.3f, -36.7f), 0.3f);
        }


    }
}
