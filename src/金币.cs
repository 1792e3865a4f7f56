/*
 * Spins a coin 80 degrees per second around world Y. When iseat becomes true, the coin flies to
 * Data.CoingetPoint while shrinking to 0.4 scale over 0.9 seconds, then adds 0.05 to the skill bar
 * and is destroyed.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class 金币 : MonoBehaviour
    {
        public bool iseat;
        void FixedUpdate()
        {
            transform.Rotate(new Vector3(0, Time.deltaTime * 80, 0), Space.World);
            if (iseat)
            {
                // Clearing the flag first makes each set start the collect coroutine once.
                iseat = false;
                StartCoroutine(吃到了金币());
            }
        }
        private IEnumerator 吃到了金币()
        {
            transform.DOMove(Data.CoingetPoint, 0.9f);
            transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.9f);
            yield return new WaitForSeconds(0.9f);
            Data.SkillBar += 0.05f;
            Destroy(gameObject, 0.1f);
        }
    }
}
