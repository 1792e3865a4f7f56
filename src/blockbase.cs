/*
 * Each road tile builds the road ahead of the player one tile at a time. A straight tile spawns a
 * single successor 60 units along its direction. A crossroad tile spawns two branch tiles, or two
 * exit pieces once the distance passes 2000, and new branch tiles register with it through Node.
 * Tiles add themselves to Data.latestroad, scatter decorations, sometimes place a trap, and
 * destroy themselves once the player has moved away. When the player starts flying, every tile
 * removes itself from the shared lists and is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace DigitalRubyShared
{
    public class blockbase : MonoBehaviour
    {
        public int RoatType=1;//0为无方向的路，1为有方向的路，2为结束，3为岔路
        public Vector3 direction=new Vector3(0,0,-1);
        public int 交叉级数;
        public bool 是否是起点;
        public bool fastGenaral;
        public GameObject Node;
        public List<GameObject>[] TileCollect = new List<GameObject>[3];     //用于储存无方向的路的类型
        /// <summary>
        /// Filled by child tiles in their own Start, using 路的方向 1 or 2.
        /// </summary>
        public List<GameObject> Left;
        public List<GameObject> Right;
        public int 路的方向;//0无方向，1左，2右
        public bool 是否在接近 = false;
        public float 之前距离 = 0f;
        public float 远离时间 = 0f;
        public float 与玩家的角度 = 0f;
        public bool iswalk = false;
        public bool isSpawn=false;
        public List<GameObject> 前possiblecube = new List<GameObject>();
        public List<GameObject> 转possiblecube = new List<GameObject>();
        public List<GameObject> 陷阱;
        public List<GameObject> 烂路;

        /// <summary>
        /// Spawns at most one successor per tile; isSpawn blocks repeats. The chosen prefab must
        /// carry a blockbase, and 前possiblecube must not be empty.
        /// </summary>
        public void GeneralCube()
        {
            if (!isSpawn)
            {
                // Random.Range(1,3) yields 1 or 2, so StraightRoat is only read on about half the
                // calls. A turn tile is chosen only when that read also returns 1.
                if (UnityEngine.Random.Range(1, 3) == 1&&Data.StraightRoat==1 && 转possiblecube.Count > 0)
                {
                    GameObject spawn;
                    int ran2 = UnityEngine.Random.Range(0, 转possiblecube.Count);
                    ran2 = UnityEngine.Random.Range(0, 转possiblecube.Count);
                    spawn = Instantiate(转possiblecube[ran2]);
                    // The successor sits one 60-unit tile further along direction, which GetDirect
                    // keeps as whole units.
                    spawn.transform.position = transform.position+new Vector3(60*direction.x, 60*direction.y, 60*direction.z);
                    // The yaw offset is -90 times direction.x: x = 1 gives -90, x = -1 gives +90,
                    // and travel along z gives 0.
                    spawn.transform.rotation = Quaternion.Euler(spawn.transform.rotation.x, spawn.transform.rotation.y - direction.x*90, spawn.transform.rotation.z);
                    // Tiles heading toward +z are mirrored on z instead of being turned 180
                    // degrees.
                    if (direction.z == 1)
                    {
                        spawn.transform.localScale=new Vector3(1,1,-1);
                    }
                    // Direction, Node and 路的方向 are passed on, so a tile further down a branch
                    // still belongs to the same crossroad.
                    spawn.GetComponent<blockbase>().direction = direction;
                    if (Node != null)
                    {
                        spawn.GetComponent<blockbase>().Node = Node;
                    }
                    spawn.GetComponent<blockbase>().路的方向 = 路的方向;
                }
                else
                {
                    GameObject spawn;
                    int ran2 = UnityEngine.Random.Range(0, 前possiblecube.Count);
                    ran2 = UnityEngine.Random.Range(0, 前possiblecube.Count);
                    spawn = Instantiate(前possiblecube[ran2]);
                    spawn.transform.position = transform.position + new Vector3(60 * direction.x, 60 * direction.y, 60 * direction.z);
                    spawn.transform.rotation = Quaternion.Euler(spawn.transform.rotation.x, spawn.transform.rotation.y - direction.x * 90, spawn.transform.rotation.z);
                    if (direction.z == 1)
                    {
                        spawn.transform.localScale = new Vector3(1, 1, -1);
                    }
                    spawn.GetComponent<blockbase>().direction = direction;
                    if (Node != null)
                    {
                        spawn.GetComponent<blockbase>().Node = Node;
                    }
                    spawn.GetComponent<blockbase>().路的方向 = 路的方向;
                }
                isSpawn = true;
                Data.roadlenth++;
            }
        }
        /// <summary>
        /// Samples the player distance every 0.1 s. Each sample that is larger than the last adds
        /// 0.3, and approaching samples do not undo it, so the fourth such sample (total 1.2) ends
        /// the loop. The first sample always counts, because 之前距离 starts at 0.
        /// </summary>
        private IEnumerator 计算是否远离玩家()
        {
            while(远离时间<1)
            {
                float 距离 = Vector3.Distance(Data.Player.transform.position, transform.position);
                if (距离-之前距离 > 0)
                {
                    远离时间 += 0.3f;
                    是否在接近 = false;
                }
                else
                {
                    是否在接近 = true;
                }
                之前距离 = 距离;
                yield return new WaitForSeconds(0.1f);
            }
            Data.latestroad.Remove(gameObject);
            Data.roadlenth--;
            Destroy(gameObject);
        }
        /// <summary>
        /// Random.Range(5,8) gives 5 to 7 objects, placed on the ground plane at random integer
        /// offsets from -300 to 299 on x and z.
        /// </summary>
        private void 生成周围装饰物()
        {
            int ran = UnityEngine.Random.Range(5,8);
            for (int i = 0; i < ran; i++)
            {
                GameObject obj = Instantiate(Data.SeaControl.RocksAndTree[UnityEngine.Random.Range(0, Data.SeaControl.RocksAndTree.Count)]);
                obj.transform.position = new Vector3(transform.position.x, 0, transform.position.z)+new Vector3(UnityEngine.Random.Range(-300,300),0,UnityEngine.Random.Range(-300,300));
            }
        }

        /// <summary>
        /// 交叉级数 is copied at start time, so a later change to the global value does not affect
        /// existing tiles.
        /// </summary>
        private void Start()
        {
            交叉级数 = Data.交叉级数;
            if (RoatType == 1)
            {
                if (路的方向 == 1)
                {
                    // Node must already be set for a tile with a direction. 生成岔路 and GeneralCube
                    // set it before this Start runs.
                    Node.GetComponent<blockbase>().Left.Add(gameObject);
                }
                else if(路的方向==2)
                {
                    Node.GetComponent<blockbase>().Right.Add(gameObject);

                }
            }
            if (!是否是起点)
            {
                Data.latestroad.Add(gameObject);
            }

            生成周围装饰物();
            // A trap needs a 1-in-15 roll (0 to 14), a non-empty 陷阱 list and a FireTrapcd read of
            // 1. Parenting the trap to this tile destroys it together with the tile.
            int ran = UnityEngine.Random.Range(0, 15);
            if (ran == 0 && 陷阱.Count > 0&&Data.FireTrapcd==1)
            {
                GameObject spawn=Instantiate(陷阱[UnityEngine.Random.Range(0,陷阱.Count)]);
                spawn.transform.rotation = Quaternion.Euler(spawn.transform.rotation.x, spawn.transform.rotation.y - direction.x * 90, spawn.transform.rotation.z);
                spawn.transform.position = transform.position;
                spawn.transform.parent = transform;
                return;
            }
        }
        /// <summary>
        /// Coming within 10 units starts the distance coroutine once, because iswalk latches it.
        /// </summary>
        private void FixedUpdate()
        {
            if (Vector3.Distance(Data.Player.transform.position,transform.position)<10&&!iswalk)
            {
                iswalk = true;
                StartCoroutine(计算是否远离玩家());
            }
            if (RoatType==1&&!Data.Player.flyok)
            {
                GeneralCube();
            }
            else if (!isSpawn&&Data.交叉口.Count < 1|| fastGenaral)
            {
                // Reached when the tile is not a straight tile, has not spawned and no crossroad
                // is registered. Because && binds tighter than ||, fastGenaral on its own also
                // leads here.
                if (!Data.Player.flyok)
                {
                    Data.交叉口.Add(this.gameObject);
                    生成岔路();
                    fastGenaral = false;
                }
            }
            // Flight clears the whole road: crossroad tiles leave 交叉口, straight tiles leave
            // latestroad, and every tile is destroyed.
            if(Data.Player.flyok)
            {
                if (RoatType != 1)
                {
                    Data.交叉口.Remove(gameObject);
                }
                else
                {
                    Data.latestroad.Remove(gameObject);
                }
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Branches go left (270°) and right (90°) of direction. For (0,0,-1), left is (1,0,0) at
        /// +60 x and right is (-1,0,0) at -60 x.
        /// </summary>
        public void 生成岔路()
        {
            // Past 2000 distance, on tiles whose name lacks 木, two exit pieces replace the
            // branches. They receive no Node or direction.
            if (Data.我的距离>2000&&!gameObject.name.Contains("木"))
            {
                isSpawn = true;
                GameObject spawn = Instantiate(Data.MapData.出口);
                Vector3 左方向 = Data.GetDirect(270, direction);
                spawn.transform.position = transform.position + new Vector3(60 * 左方向.x, 60 * 左方向.y, 60 * 左方向.z);
                spawn.transform.rotation = Quaternion.Euler(spawn.transform.rotation.x, spawn.transform.rotation.y - 左方向.x * 90, spawn.transform.rotation.z);
                if (左方向.z == 1)
                {
                    spawn.transform.localScale= new Vector3(1, 1, -1);
                }
                GameObject spawn2 = Instantiate(Data.MapData.出口);
                Vector3 右方向 = Data.GetDirect(90, direction);
                spawn2.transform.position = transform.position + new Vector3(60 * 右方向.x, 60 * 右方向.y, 60 * 右方向.z);
                spawn2.transform.rotation = Quaternion.Euler(spawn2.transform.rotation.x, spawn2.transform.rotation.y - 右方向.x * 90, spawn2.transform.rotation.z);
                if (右方向.z == 1)
                {
                    spawn2.transform.localScale = new Vector3(1, 1, -1);
                }
                return;
            }
            isSpawn = true;

            GameObject spawn3;
            spawn3 = Instantiate(前possiblecube[UnityEngine.Random.Range(0,前possiblecube.Count)]);
            Vector3 direction2 = Data.GetDirect(270, direction);
            spawn3.transform.position = transform.position + new Vector3(60 * direction2.x, 60* direction2.y, 60 * direction2.z);
            spawn3.transform.rotation = Quaternion.Euler(spawn3.transform.rotation.x, spawn3.transform.rotation.y - direction2.x * 90, spawn3.transform.rotation.z);
            if (direction2.z == 1)
            {
                spawn3.transform.localScale = new Vector3(1, 1, -1);
            }
            spawn3.GetComponent<blockbase>().direction = direction2;
            // Setting Node to this tile makes each branch add itself to this tile's Left or Right
            // list when it starts.
            spawn3.GetComponent<blockbase>().Node = gameObject;
            spawn3.GetComponent<blockbase>().路的方向 = 1;
            GameObject spawn4;
            spawn4 = Instantiate(前possiblecube[UnityEngine.Random.Range(0,前possiblecube.Count)]);
            Vector3 direction3 = Data.GetDirect(90, direction);
            spawn4.transform.position = transform.position + new Vector3(60 * direction3.x, 60* direction3.y, 60 * direction3.z);
            spawn4.transform.rotation = Quaternion.Euler(spawn4.transform.rotation.x, spawn4.transform.rotation.y - direction3.x * 90, spawn4.transform.rotation.z);
            if (direction3.z == 1)
            {
                spawn4.transform.localScale = new Vector3(1, 1, -1);
            }

            spawn4.GetComponent<blockbase>().direction = direction3;
            spawn4.GetComponent<blockbase>().Node = gameObject;
            spawn4.GetComponent<blockbase>().路的方向 = 2;

        }
        /// <summary>
        /// Destroys any object that collides with the tile and whose tag contains Decoration.
        /// </summary>
        private void OnCollisionEnter(Collision other)
        {
            if (other.gameObject.tag.Contains("Decoration"))
            {
                Destroy(other.gameObject);
            }
        }
    }
}
