/*
 * Enemy bullet that moves by direction times flyspeed per second in local space, unless isTrail
 * hands its movement to the boss's curve coroutine; it lives 6 seconds.
 */
using UnityEngine;

namespace DigitalRubyShared
{
    public class 怪物子弹 : MonoBehaviour
    {
        public Vector3 direction = Vector3.forward;
        public int flyspeed = 100;
        public bool isTrail;

        void FixedUpdate()
        {
            if (!isTrail)
                transform.Translate(direction * flyspeed * Time.deltaTime);
        }
        private void Start()
        {
            // Snaps the bullet to the player's height, so straight shots travel in the player's
            // plane.
            transform.position = new Vector3(transform.position.x, Data.Player.transform.position.y, transform.position.z);
            Destroy(gameObject, 6);
        }
    }
}
