/*
 * Spawns effect copies that remove themselves after a while, and finds the road tile in
 * Data.latestroad that lies nearest the player.
 */
using UnityEngine;

namespace DigitalRubyShared
{
    public class Map : MonoBehaviour
    {
        public GameObject 出口;

        /// <summary>
        /// The copy is placed at the transform's position, scaled evenly on all three axes, and
        /// destroyed after life seconds.
        /// </summary>
        public void SpawnFx(Transform at, GameObject fx, float scale, float life)
        {
            GameObject go = Instantiate(fx);
            go.transform.position = at.position;
            go.transform.localScale = new Vector3(scale, scale, scale);
            Destroy(go, life);
        }

        public GameObject GetNearestNode()
        {
            GameObject 最近 = null;
            foreach (var i in Data.latestroad)
            {
                // Destroyed tiles are skipped. The result is null if no tile is left, and on equal
                // distances the earlier tile is kept.
                if (i != null && (最近 == null || Vector3.Distance(i.transform.position, Data.Player.transform.position) < Vector3.Distance(最近.transform.position, Data.Player.transform.position)))
                {
                    最近 = i;
                }
            }
            return 最近;
        }
    }
}
