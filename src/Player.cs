/*
 * Moves the player along direction on each physics step, converts the travelled length into whole
 * units of Data.我的距离, and counts whole seconds into Data.总时. On the ground, the player turns at a
 * nearby crossing and drops some of that crossing's road tiles. A coin collision collects the
 * coin. A first hit by an Enemy, a Trap or a monster bullet sets die and opens the menu panel. fly
 * and FlyDown switch the faster flight mode, and FlyDown also ends the level, which stops both
 * movement and the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class Player : MonoBehaviour
    {
        public bool flyok;
        public bool die;
        public float nowx;
        public Vector2 limit;
        public Vector3 direction = new Vector3(0, 0, -1);
        public GameObject Weapon;
        public List<GameObject> weapons;
        private float 零头;

        private void Start()
        {
            StartCoroutine(计时());
        }

        /// <summary>
        /// Each second adds one to Data.总时. Once Data.游戏通关 is set, the coroutine ends for good.
        /// </summary>
        private IEnumerator 计时()
        {
            while (true)
            {
                yield return new WaitForSeconds(1);
                if (Data.游戏通关)
                {
                    yield break;
                }
                Data.总时++;
            }
        }

        private void FixedUpdate()
        {
            if (die || Data.游戏通关)
            {
                return;
            }
            // The speed is 40 units per second on foot and 100 when flying. For example, a
            // deltaTime of 0.02 moves the player 0.8 units.
            float 路程 = (flyok ? 100 : 40) * Time.deltaTime;
            transform.position += direction * 路程;
            // 零头 carries the fraction between steps. Two steps of 0.8 add 0, then 1 (1.6 becomes 1
            // with 0.6 left over).
            零头 += 路程;
            Data.我的距离 += (int)零头;
            零头 -= (int)零头;
            if (!flyok)
            {
                走岔路();
            }
        }

        private void 走岔路()
        {
            // The loop runs over a copy because a crossing that is reached is removed from
            // Data.交叉口 inside it. A crossing counts as reached within 5 units.
            foreach (var 路口 in Data.交叉口.ToArray())
            {
                if (Vector3.Distance(路口.transform.position, transform.position) < 5)
                {
                    // A negative nowx turns to 270; zero or positive turns to 90.
                    bool 向左 = nowx < 0;
                    direction = Data.GetDirect(向左 ? 270 : 90, direction);
                    // The player snaps to the crossing's x and z while keeping its own height,
                    // faces the new direction, and nowx is reset to 0.
                    transform.position = new Vector3(路口.transform.position.x, transform.position.y, 路口.transform.position.z);
                    transform.LookAt(transform.position + direction);
                    nowx = 0;
                    foreach (var 路 in Data.latestroad.ToArray())
                    {
                        var 块 = 路.GetComponent<blockbase>();
                        // Only tiles bound to this crossing whose 路的方向 is 2 after a left turn, or
                        // 1 after a right turn, are unlisted, hidden and destroyed.
                        if (块.Node == 路口 && 块.路的方向 == (向左 ? 2 : 1))
                        {
                            Data.latestroad.Remove(路);
                            路.SetActive(false);
                            Destroy(路);
                        }
                    }
                    Data.交叉口.Remove(路口);
                }
            }
        }

        private void OnCollisionEnter(Collision other)
        {
            // A coin is detached from its road tile and marked iseat, and it does no harm.
            var 币 = other.gameObject.GetComponent<金币>();
            if (币 != null)
            {
                币.transform.parent = null;
                币.iseat = true;
            }
            else if (!die && (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Trap" || other.gameObject.GetComponent<怪物子弹>() != null))
            {
                // The !die check lets only the first deadly contact count. Setting die also halts
                // FixedUpdate movement.
                die = true;
                Data.菜单.出现面板();
            }
        }

        public void Attack(Vector3 target)
        {
            Weapon.transform.LookAt(target);
            Data.AudioCenter.PlaySound("呼", 0.05f);
        }

        public void fly()
        {
            Data.fly = true;
            flyok = true;
        }

        public void FlyDown()
        {
            flyok = false;
            Data.游戏通关 = true;
            Data.菜单.next();
        }
    }
}
