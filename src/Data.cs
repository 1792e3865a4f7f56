/*
 * Holds the game's global state as static members that the other scripts read and write directly:
 * lives, score and level counters, flags, the lists of live road tiles, crossroads and monsters,
 * and the scene objects and UI widgets they rely on. Each scene object or widget is found by name
 * on first access and cached in a private field. Score, distance and kill values live only in
 * their label's text, so reads parse it and writes format it. Because statics outlive a scene
 * load, restart must run before the scene reloads so stale references and counters are cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace DigitalRubyShared
{
    public class Data
    {
        /// <summary>
        /// UI.GameContione lowers this by one per continue and only lets play continue while the
        /// result is still above zero.
        /// </summary>
        public static int 生命=3;
        public static bool 游戏通关 = false;
        public static int 飞天怪数量 = 0;
        public static bool fly = false;//频繁切换事件障碍物
        public static bool CanControl = true;
        /// <summary>
        /// Levelup lowers this by 0.1 per level above 20, for as long as it is still above 0.1.
        /// </summary>
        public static float 飞剑出来速度 = 1f;
        public static int level = 0;
        public static int 杀怪 = 0;
        private static Text 杀怪数量;
        public static bool 是否有枪 = false;
        public static int 总分 = 0;
        public static int 总时 = 0;
        public static int 出怪时间基础 = 0;
        /// <summary>
        /// Puts the game-state fields back to their initial values and nulls every cached
        /// component, so the next access to each accessor searches the newly loaded scene again.
        /// UI.Restart calls this just before SceneManager.LoadScene.
        /// </summary>
        public static void restart()
        {
            生命 = 3;
            bossbar = null;
            杀怪数量 = null;
            游戏通关 = false;
            飞天怪数量 = 0;
            fly = false;
            CanControl = true;
            飞剑出来速度 = 1;
            level = 0;
            杀怪 = 0;
            分数 = null;
            交叉级数 = 0;
            交叉口.Clear();
            latestroad.Clear();
            AllMonst.Clear();
            isturn = false;
            firetrapcd = 2;
            coingetpoint = null;
            skillbar = null;
            Canvas = null;
            straightroat = 4;
            player = null;
            audiocenter = null;
            mapdata = null;
            seacontrol = null;
            距离 = null;
            是否有枪 = false;
            总分 = 0;
            总时 = 0;
            出怪时间基础 = 0;
        }

        /// <summary>
        /// The on-screen label is the only store for this value. Reads parse its text and throw
        /// FormatException if the text is not an integer. Writes replace the text.
        /// </summary>
        public static int 杀怪的数量显示
        {
            get
            {
                if (杀怪数量 == null)
                {
                    杀怪数量 = GameObject.Find("杀怪数量").GetComponent<Text>();
                    return int.Parse(杀怪数量.text);
                }
                else
                {
                    return int.Parse(杀怪数量.text);
                }
            }
            set
            {
                if (杀怪数量 == null)
                {
                    杀怪数量 = GameObject.Find("杀怪数量").GetComponent<Text>();
                }
                杀怪数量.text = value.ToString();
            }
        }
        /// <summary>
        /// Start values for the two cycling counters below; restart sets them back to these.
        /// </summary>
        private static int firetrapcd=2;
        private static int straightroat = 4;
        /// <summary>
        /// Every read changes the counter. From the start value 2 the reads return 1, 4, 3, 2, 1, 4
        /// and so on, so after the first read a result of 1 comes up once in every four reads.
        /// blockbase only reads it after its own random roll succeeds.
        /// </summary>
        public static int FireTrapcd
        {
            get {
                firetrapcd--;
                if (firetrapcd <= 0)
                {
                    firetrapcd = 4;
                    return firetrapcd;
                }
                else
                {
                    return firetrapcd;
                }
            }

        }

        /// <summary>
        /// Returns the latestroad entry farthest from the player and skips destroyed (null)
        /// entries. If entry 0 is null, the first live entry replaces it. latestroad must hold at
        /// least one element, or the [0] index throws.
        /// </summary>
        public static GameObject GetFarestRoad()
        {
            var a = latestroad[0];
            foreach (var i in latestroad)
            {
                if (i != null)
                {
                    if (a == null || Vector3.Distance(Data.Player.transform.position, a.transform.position) < Vector3.Distance(Data.Player.transform.position, i.transform.position))
                    {
                        a = i;
                    }
                }
            }
            return a;
        }
        /// <summary>
        /// Every blockbase copies this value into its own field when it starts.
        /// </summary>
        public static int 交叉级数 = 0;
        /// <summary>
        /// Crossroad tiles register here. blockbase only builds a new crossroad while this list is
        /// empty, unless fastGenaral forces one.
        /// </summary>
        public static List<GameObject> 交叉口 = new List<GameObject>();
        /// <summary>
        /// Non-start road tiles add themselves in Start and remove themselves when the player has
        /// left them behind or takes off flying.
        /// </summary>
        public static List<GameObject> latestroad = new List<GameObject>();
        /// <summary>
        /// Press scans this list for attack targets. Destroyed entries stay here as nulls until
        /// restart clears the list.
        /// </summary>
        public static List<GameObject> AllMonst = new List<GameObject>();
        public static bool isturn = false;
        /// <summary>
        /// Goes up once per tile spawned by GeneralCube and down once per tile destroyed by its
        /// distance coroutine.
        /// </summary>
        public static int roadlenth = 0;
        private static GameObject coingetpoint;
        public static Vector3 CoingetPoint
        {
            get
            {
                if (coingetpoint == null)
                {
                    coingetpoint = GameObject.Find("coingetpoint");
                    return coingetpoint.transform.position;
                }
                else
                {
                    return coingetpoint.transform.position;
                }
            }
        }
        private static Slider skillbar;
        /// <summary>
        /// Each write checks the slider's value after assignment. Once it reaches 1, the slider's
        /// third child is shown. Writing 0 does not hide that child again.
        /// </summary>
        public static float SkillBar
        {
            get
            {
                if (skillbar == null)
                {
                    skillbar = GameObject.Find("技能").GetComponent<Slider>();
                    return skillbar.value;
                }
                else
                {
                    return skillbar.value;
                }
            }
            set
            {
                if (skillbar == null)
                {
                    skillbar = GameObject.Find("技能").GetComponent<Slider>();
                }
                skillbar.value = value;
                // This reads skillbar.value rather than value, so the test uses the number after
                // the Slider has clamped it to its own range.
                if (skillbar.value == 1)
                {
                    skillbar.transform.GetChild(2).gameObject.SetActive(true);
                }
            }
        }
        private static Slider bossbar;
        /// <summary>
        /// Setting this to 0 hides the whole slider object. A later write still works, because the
        /// cached reference is kept.
        /// </summary>
        public static float BossBar
        {
            get
            {
                if (bossbar == null)
                {
                    bossbar = GameObject.Find("血条").GetComponent<Slider>();
                    return bossbar.value;
                }
                else
                {
                    return bossbar.value;
                }
            }
            set
            {
                if (bossbar == null)
                {
                    bossbar = GameObject.Find("血条").GetComponent<Slider>();
                }
                bossbar.value = value;
                if (bossbar.value == 0)
                {
                    bossbar.gameObject.SetActive(false);
                }

            }
        }
        
        private static UI Canvas;
        /// <summary>
        /// Finds the Canvas object's UI component once and caches it; both paths return the cached
        /// value.
        /// </summary>
        public static UI 菜单 { 
            get {
                if (Canvas == null)
                {
                    Canvas = GameObject.Find("Canvas").GetComponent<UI>();
                }
                else
                {
                    return Canvas;
                }
                return Canvas;
             } 
        }
        /// <summary>
        /// Reads cycle in the same way as FireTrapcd but start from 4: 3, 2, 1, 4, 3, 2, 1.
        /// GeneralCube uses the read that returns 1 to allow a turn tile.
        /// </summary>
        public static int StraightRoat
        {
            get {
                straightroat--;
                if (straightroat <= 0)
                {
                    straightroat = 4;
                    return straightroat;
                }
                else
                {
                    return straightroat;
                }
            }

        }
        private static Player player;
        /// <summary>
        /// Player, MapData, SeaControl and AudioCenter share one lazy pattern. If GameObject.Find
        /// gets no object of that name, it returns null and the GetComponent call throws.
        /// </summary>
        public static Player Player
        {
            get
            {
                if (player == null)
                {
                    player = GameObject.Find("Player").GetComponent<Player>();
                    return player;
                }
                else
                {
                    return player;
                }
            }
        }
        private static Map mapdata;
        public static Map MapData
        {
            get {
                if (mapdata == null)
                {
                    mapdata = GameObject.Find("Map").GetComponent<Map>();
                    return mapdata;
                }
                else
                {
                    return mapdata;
                }
            }
        }
        private static GeneralSea seacontrol;
        public static GeneralSea SeaControl
        {
            get
            {
                if (seacontrol == null)
                {
                    seacontrol = GameObject.Find("Sea").GetComponent<GeneralSea>();
                    return seacontrol;
                }
                else
                {
                    return seacontrol;
                }
            }
        }
        private static AudioCenter audiocenter;
        public static AudioCenter AudioCenter
        {
            get {
                if (audiocenter == null)
                {
                    audiocenter = GameObject.Find("AudioCenter").GetComponent<AudioCenter>();
                    return audiocenter;
                }
                else
                {
                    return audiocenter;
                }
            }
        }
        private static Text 分数;
        /// <summary>
        /// The 分 label holds the score. UI copies it into the total panel and into Data.总分 before
        /// the next level loads.
        /// </summary>
        public static int 我的分数
        {
            get
            {
                if (分数 == null)
                {
                    分数 = GameObject.Find("分").GetComponent<Text>();
                    return int.Parse(分数.text);
                }
                else
                {
                    return int.Parse(分数.text);
                }
            }
            set
            {
                if (分数 == null)
                {
                    分数 = GameObject.Find("分").GetComponent<Text>();
                }
                分数.text = value.ToString();
            }
        }
        private static Text 距离;
        /// <summary>
        /// blockbase compares this with 2000 to choose between a normal fork and the two exit
        /// pieces.
        /// </summary>
        public static int 我的距离
        {
            get
            {
                if (距离 == null)
                {
                    距离 = GameObject.Find("距离").GetComponent<Text>();
                    return int.Parse(距离.text);
                }
                else
                {
                    return int.Parse(距离.text);
                }
            }
            set
            {
                if (距离 == null)
                {
                    距离 = GameObject.Find("距离").GetComponent<Text>();
                }
                距离.text = value.ToString();
            }
        }

        /// <summary>
        /// Rotates direction about the Y axis by angle degrees, then snaps each component to -1, 0
        /// or 1. For (0,0,-1), angle 90 gives (-1,0,0) and angle 270 gives (1,0,0).
        /// </summary>
        public static Vector3 GetDirect(int angle, Vector3 direction)     //使用四元数创建一个正确的方向
        {
            var a = Quaternion.AngleAxis(angle, Vector3.up) * direction;
            // The rotation leaves tiny float leftovers such as 4e-8 in place of 0. Snapping at
            // ±0.5 removes them, so the == 1 checks and the multiples of 60 used for tile
            // placement stay exact.
            if (a.x > .5f)
            {
                a.x = 1;
            }
            else if (a.x < -.5f)
            {
                a.x = -1;
            }
            else
            {
                a.x = 0;
            }

            if (a.y > .5f)
            {
                a.y = 1;
            }
            else if (a.y < -.5f)
            {
                a.y = -1;
            }
            else
            {
                a.y = 0;
            }
            if (a.z > .5f)
            {
                a.z = 1;
            }
            else if (a.z < -.5f)
            {
                a.z = -1;
            }
            else
            {
                a.z = 0;
            }
            return a;
        }

    }
}
