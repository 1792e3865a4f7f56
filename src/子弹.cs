/*
 * Player bullet that detaches from its parent, flies along its local Z at 1000 units per second
 * and expires after 6 seconds. Hitting an object tagged "Enemy" deals 100 damage through
 * MounsterBase, plays an explosion effect and sound, and removes the bullet; other collisions are
 * ignored.
 */
using UnityEngine;

namespace DigitalRubyShared
{
    public class 子弹 : MonoBehaviour
    {
        public GameObject boom;

        // Use this for initialization
        void Start()
        {
            // Detaching stops the spawner's movement from carrying the bullet.
            transform.parent = null;
            Destroy(gameObject, 6);
        }

        void FixedUpdate()
        {
            transform.Translate(0, 0, Time.deltaTime * 1000);
        }
        private void OnCollisionEnter(Collision other)
        {
            if (other.gameObject.tag == "Enemy")
            {
                other.gameObject.GetComponent<MounsterBase>().GetAttack(100);
                Data.MapData.SpawnFx(transform, boom, 1, 3);
                Data.AudioCenter.PlaySound("爆炸", 0.2f);
                Destroy(gameObject);
            }
        }
    }
}
