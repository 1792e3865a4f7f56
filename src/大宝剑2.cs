/*
 * Controls a sword that orbits the player and strikes nearby monsters. Start colours its trail at
 * random, parents it to the player and starts 寻找怪物. Every 0.4 seconds that loop takes the first
 * monster in Data.AllMonst within 100 units that is not marked isbeattack. 打击怪物 flies to the
 * target, deals 100 damage and returns. The attack flag it sets pauses the FixedUpdate orbit,
 * which otherwise circles the player at radius 7 while bobbing.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

namespace DigitalRubyShared
{
    public class 大宝剑2 : MonoBehaviour
    {
        /// <summary>
        /// Vertical step per fixed update. It starts at 0.1, then flips between 0.01 and -0.01 as
        /// hight leaves the range -0.3 to 0.3.
        /// </summary>
        private float add = 0.1f;

        public GameObject 刀光;
        private float hight;
        private float angle;
        /// <summary>
        /// True during a strike. It keeps the search from starting another strike and stops the
        /// orbit from moving the sword.
        /// </summary>
        private bool attack = false;
        private GameObject 目标;

        private IEnumerator 寻找怪物()
        {
            while (Data.游戏通关 == false)
            {
                GameObject getmonster = null;
                foreach (GameObject i in Data.AllMonst)
                {
                    // Null entries are skipped, and the isbeattack check keeps two swords from
                    // striking the same monster at once.
                    if (i != null && Vector3.Distance(i.transform.position, this.transform.position) < 100 && !i.GetComponent<MounsterBase>().isbeattack)
                    {
                        getmonster = i;
                        break;
                    }
                }

                if (getmonster != null && !attack)
                {
                    目标 = getmonster;

                    StartCoroutine(打击怪物(getmonster));

                }

                yield return new WaitForSeconds(0.4f);
            }


        }
        private IEnumerator 打击怪物(GameObject getmonst)
        {
            // Marked first so other swords' searches pass this monster over until the strike ends.
            getmonst.GetComponent<MounsterBase>().isbeattack = true;
            Data.AudioCenter.PlaySound("呼", 0.05f);
            attack = true;
            this.transform.DORotate(new Vector3(0, 0, 720), 0.4f, RotateMode.LocalAxisAdd);
            // Ends 10 units past the monster along the player's facing direction, reached over 0.2
            // seconds.
            transform.DOMove(getmonst.transform.position + Data.Player.direction * 10, 0.2f);
            yield return new WaitForSeconds(0.2f);
            // Spawning as a child and then unparenting places the slash at the sword's position
            // without it following the sword afterwards.
            GameObject go = Instantiate(刀光, this.transform);
            go.transform.localScale = new Vector3(3, 3, 3);
            go.transform.localPosition = Vector3.zero;
            go.transform.parent = null;
            Destroy(go, 1f);
            getmonst.GetComponent<MounsterBase>().GetAttack(100);


            yield return new WaitForSeconds(0.05f);
            this.transform.DOLocalMove(Vector3.zero, 1f);
            attack = false;
            getmonst.GetComponent<MounsterBase>().isbeattack = false;
        }
        private void Start()
        {
            // Uses the second child's TrailRenderer, so the sword needs at least two children.
            transform.GetChild(1).GetComponent<TrailRenderer>().startColor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1);
            transform.GetChild(1).GetComponent<TrailRenderer>().endColor = new Color(UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), UnityEngine.Random.Range(0.0f, 1.0f), 1);

            this.transform.parent = Data.Player.transform;
            this.transform.DORotate(new Vector3(0, 0, 720), 2, RotateMode.LocalAxisAdd);
            this.transform.DOLocalMove(Vector3.zero, 2);
            StartCoroutine(寻找怪物());
        }

        private void FixedUpdate()
        {

            if (!attack)
            {
                // Vector3.Angle is unsigned, so the Y rotation is 0 to 180 degrees between the -Z
                // axis and the player's direction.
                float facing = Vector3.Angle(new Vector3(0, 0, -1), Data.Player.direction);
                transform.rotation = Quaternion.Euler(0, facing, 0);
                // 2 degrees per fixed step makes one orbit every 180 steps.
                angle += 2;

                hight += add;

                transform.localPosition = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad) * 7, hight, Mathf.Sin(angle * Mathf.Deg2Rad) * 7);
                if (hight < -0.3f)
                    add = 0.01f;
                else if (hight > 0.3f)
                {
                    add = -0.01f;
                }
            }

        }
    }
}
