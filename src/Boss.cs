/*
 * Drives a boss's attack patterns. Start widens the "血条" UI bar, then 选择攻击方式 loops forever. Each
 * round it picks a pattern at random, starts it as its own coroutine and waits roughly as long as
 * that pattern runs before choosing again. Patterns spawn 子弹 copies and steer them through their
 * 怪物子弹 component, either as straight shots or as shots that PlayCurve carries along a curve toward
 * the player. The isshoot and stopmove flags are shared by the patterns, and 左右移动 skips its move
 * while stopmove is set.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace DigitalRubyShared
{
    public class Boss : MonoBehaviour
    {
        public GameObject bossbar;
        public GameObject 死亡特效;
        public GameObject 子弹;
        /// <summary>
        /// Set true while a shooting pattern runs and false when one ends; overlapping patterns
        /// each clear it when they finish.
        /// </summary>
        public bool isshoot = false;
        /// <summary>
        /// Read only by 左右移动, which skips its move while a shooting pattern holds this true.
        /// </summary>
        public bool stopmove = false;
        // Use this for initialization
        void Start()
        {
            // Tweens the bar's size to 620.9 by 77.6 over half a second when the boss appears.
            GameObject.Find("血条").GetComponent<RectTransform>().DOSizeDelta(new Vector2(620.9f, 77.6f), 0.5f);
            StartCoroutine(选择攻击方式());
        }

        /// <summary>
        /// Rotates the point dir about center by angle degrees around axis: the offset from center
        /// is turned by a quaternion and center is added back.
        /// </summary>
        public Vector3 RotateRound(Vector3 dir, Vector3 center, Vector3 axis, float angle)//dir表示物体，也就是要围绕目标旋转的对象
        {
            Vector3 point = Quaternion.AngleAxis(angle, axis) * (dir - center) + center;
            return point;
        }
        private IEnumerator 选择攻击方式()
        {
            while (true)
            {
                // Integer Random.Range excludes the upper bound, so time is 2 to 9 seconds; the
                // float interval is 0.1 to 0.4 seconds inclusive.
                int time = Random.Range(2, 10);
                float interval = Random.Range(0.1f, 0.4f);
                print(time + ":" + interval);

                // Draws 1 to 5. Both 2 and 3 start MoveSShoot, so it is picked two times in five,
                // and 5 falls to the default side-to-side move.
                switch (Random.Range(1, 6))
                {
                    case 1:
                        StartCoroutine(SShoot2(time, interval));
                        break;
                    case 2:
                        StartCoroutine(MoveSShoot(time, interval));
                        break;
                    case 3:
                        StartCoroutine(MoveSShoot(time, interval));
                        break;
                    case 4:
                        // The height offset is 200 to 399 along Y and lifts the curve's middle
                        // point above the straight line to the player.
                        StartCoroutine(AimShoot(time, interval, new Vector3(0, Random.Range(200, 400), 0)));
                        break;
                    default:
                        StartCoroutine(左右移动());
                        // 左右移动 tweens for 5 seconds, so the wait below is set to match instead of
                        // using the random time.
                        time = 5;
                        break;

                }

                // Patterns run as separate coroutines, so only this wait spaces them; a new
                // pattern can begin while tweens or bullets from the last one are still moving.
                yield return new WaitForSeconds(time);
            }
        }
        private IEnumerator 左右移动()
        {
            // The target X is an integer from -100 to 99, reached over 5 seconds.
            if (!stopmove)
                transform.DOMoveX(Random.Range(-100, 100), 5);
            yield return new WaitForSeconds(5);
        }

        private IEnumerator CubeShot(float time, float interval)
        {
            var continuedtime = time;
            isshoot = true;
            stopmove = true;
            while (continuedtime > 0)
            {
                Vector3 d3 = Vector3.forward;
                for (int i = -10; i < 10; i++)
                {
                    var bullet = Instantiate(子弹);
                    bullet.transform.position = transform.position;
                    Vector3 newPos = RotateRound(d3, transform.position, Vector3.up, -180 + i * 15).normalized;
                    bullet.GetComponent<怪物子弹>().direction = -newPos;
                    print(newPos);
                }
                continuedtime -= interval;
                yield return new WaitForSeconds(interval);
            }
            isshoot = false;
            stopmove = false;

        }

        /// <summary>
        /// Fires one curved bullet per interval for about time seconds. Each bullet's target is the
        /// player's position when it is fired, so later player movement does not change that
        /// bullet's path.
        /// </summary>
        private IEnumerator AimShoot(float time, float interval, Vector3 hight)
        {
            var continuedtime = time;
            isshoot = true;
            stopmove = true;
            while (continuedtime > 0)
            {
                var aimbullet = Instantiate(子弹);
                aimbullet.transform.position = transform.position;
                // isTrail stops 怪物子弹's own straight movement, so only PlayCurve positions this
                // bullet.
                aimbullet.GetComponent<怪物子弹>().isTrail = true;
                StartCoroutine(PlayCurve(aimbullet, 3, aimbullet.transform.position, Data.Player.transform.position, hight));

                continuedtime -= interval;
                yield return new WaitForSeconds(interval);
            }
            isshoot = false;
            stopmove = false;

        }
        /// <summary>
        /// Moves bullet to the points MyTools.GetBezierPoint gives for start, a middle point and
        /// aim as dian is tweened from 0 to 1 over time seconds, then destroys it.
        /// </summary>
        private IEnumerator PlayCurve(GameObject bullet, float time, Vector3 start, Vector3 aim, Vector3 hight)
        {
            float dian = 0;
            DOTween.To(() => dian, x => dian = x, 1, time);
            // The middle point is the midpoint of start and aim plus hight: for start (0,0,0), aim
            // (100,0,0) and hight (0,300,0) it is (50,300,0).
            Vector3 center = start + (aim - start) / 2 + hight;
            while (dian < 1)
            {
                bullet.transform.position = MyTools.GetBezierPoint(dian, start, center, aim);
                // Waits time/1000 seconds, which is 0.003 for the 3 seconds AimShoot passes, so in
                // practice the position is updated every frame.
                yield return new WaitForSeconds(time / 1000);
            }
            Destroy(bullet);
        }

        /// <summary>
        /// Runs an SShoot volley at half the firing rate and speed 70 while sweeping the boss to x,
        /// -x, x and -x. Each leg takes a quarter of time, so with time 8 each leg lasts 2 seconds.
        /// </summary>
        private IEnumerator MoveSShoot(float time, float interval)
        {
            isshoot = true;
            StartCoroutine(SShoot(time, interval * 2, 70));
            // Integer range, so x is 10 to 199.
            var x = Random.Range(10, 200);
            transform.DOMoveX(x, time / 4);
            yield return new WaitForSeconds(time / 4);
            transform.DOMoveX(-x, time / 4);
            yield return new WaitForSeconds(time / 4);
            transform.DOMoveX(x, time / 4);
            yield return new WaitForSeconds(time / 4);
            transform.DOMoveX(-x, time / 4);
            yield return new WaitForSeconds(time / 4);
            isshoot = false;
        }

        private IEnumerator SShoot2(float time, float interval)
        {
            // Starts SShoot at speed 100 and returns after one frame; the volley continues on its
            // own coroutine.
            StartCoroutine(SShoot(time, interval, 100));
            yield return new WaitForSeconds(0);

        }
        /// <summary>
        /// Each interval fires 20 bullets, with i from -10 to 9, at rotation angles from -330 to
        /// -45 in 15-degree steps, then subtracts interval from the remaining time. With time 3 and
        /// interval 0.25 it fires 12 rounds.
        /// </summary>
        private IEnumerator SShoot(float time, float interval, int speed)
        {
            var continuedtime = time;
            isshoot = true;
            stopmove = true;
            while (continuedtime > 0)
            {
                Vector3 d3 = Vector3.forward;
                for (int i = -10; i < 10; i++)
                {
                    var bullet = Instantiate(子弹);
                    bullet.transform.position = transform.position;
                    Vector3 newPos = RotateRound(d3, transform.position, Vector3.up, -180 + i * 15).normalized;
                    // The negated, normalized rotated point becomes the bullet's travel direction.
                    bullet.GetComponent<怪物子弹>().direction = -newPos;
                    bullet.GetComponent<怪物子弹>().flyspeed = speed;
                }
                continuedtime -= interval;
                yield return new WaitForSeconds(interval);
            }
            isshoot = false;
            stopmove = false;

        }


        private IEnumerator NormalShoot(float time, float interval)
        {
            var continuedtime = time;
            isshoot = true;
            while (continuedtime > 0)
            {
                for (int i = -3; i < 3; i++)
                {
                    var bullet = Instantiate(子弹);
                    bullet.transform.position = new Vector3(transform.position.x + i * 10, transform.position.y, transform.position.z);
                    continuedtime -= interval;

                }
                yield return new WaitForSeconds(interval);
            }
            isshoot = false;
        }
    }
}
