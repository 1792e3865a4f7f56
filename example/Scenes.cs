// The scenes SampleScene and Demo03, built in code as blank placeholders: the objects the scripts look up or are handed, with no art.
using System.Collections.Generic;
using DigitalRubyShared;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("SampleScene", SampleScene);
        SceneManager.Register("Demo03", Demo03);
    }

    /// <summary>
    /// A null parent leaves the object at the root. Passing false to SetParent keeps the local
    /// values unchanged.
    /// </summary>
    static GameObject 物体(string name, Transform parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Builds a root object with the given tag and returns whatever Engine.Prefab gives back for
    /// it.
    /// </summary>
    static GameObject 预制(string name, string tag = "Untagged") => Engine.Prefab(物体(name, null, tag));

    static GameObject 碰撞(GameObject go, float x, float y, float z)
    {
        go.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
        return go;
    }

    static Text 文字(string name, Transform parent, string text)
    {
        var t = 物体(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The Enemy tag makes contact deadly in Player.OnCollisionEnter. One effect serves as both
    /// HitFx and DieFx, and the collider is 4 units on each side.
    /// </summary>
    static GameObject 怪物(GameObject go, GameObject 特效)
    {
        go.tag = "Enemy";
        var m = go.AddComponent<MounsterBase>();
        m.HitFx = 特效;
        m.DieFx = 特效;
        return 碰撞(go, 4, 4, 4);
    }

    /// <summary>
    /// Road blocks get a flat 60 by 1 by 60 collider and the given RoatType.
    /// </summary>
    static blockbase 路块(GameObject go, int type)
    {
        var b = 碰撞(go, 60, 1, 60).AddComponent<blockbase>();
        b.RoatType = type;
        return b;
    }

    static void SampleScene()
    {
        var canvas = 物体("Canvas");
        var ui = canvas.AddComponent<UI>();
        ui.逐渐变黑 = 物体("逐渐变黑", canvas.transform).AddComponent<Image>();
        ui.逐渐变黑.color = new Color(0, 0, 0, 0);
        ui.总分面板 = 物体("总分面板", canvas.transform);
        ui.总分面板.AddComponent<RectTransform>().anchoredPosition = new Vector2(0, 916.74f);
        文字("总分", ui.总分面板.transform, "0");
        // This text is the one that Program's continue command hands to GameContione.
        文字("三连复活", ui.总分面板.transform, "三连复活x2");
        var 血条 = 物体("血条", canvas.transform);
        血条.AddComponent<Slider>().value = 1;
        血条.AddComponent<RectTransform>();
        var 技能 = 物体("技能", canvas.transform);
        技能.AddComponent<Slider>();
        物体("技能条", 技能.transform);
        物体("技能框", 技能.transform);
        // 升级 starts hidden. Program's levelup refuses to press it until something shows it.
        物体("升级", 技能.transform).SetActive(false);
        文字("分", canvas.transform, "0");
        文字("距离", canvas.transform, "0");
        文字("杀怪数量", canvas.transform, "0");
        物体("coingetpoint", canvas.transform).transform.localPosition = new Vector3(0, 100, 0);
        // Program finds these three buttons by name. Only 左 sets Left and only 攻击 sets attack, so
        // 右 keeps the defaults.
        物体("左", canvas.transform).AddComponent<Press>().Left = true;
        物体("右", canvas.transform).AddComponent<Press>();
        物体("攻击", canvas.transform).AddComponent<Press>().attack = true;

        var 特效 = 预制("特效");
        var player = 碰撞(物体("Player"), 2, 2, 2);
        // A 180-degree turn about y faces the player toward -z, which matches Player.direction's
        // default of (0, 0, -1).
        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        var 玩家 = player.AddComponent<Player>();
        玩家.limit = new Vector2(-10, 10);
        var 飞剑们 = 物体("飞剑", player.transform);
        飞剑们.transform.localRotation = Quaternion.Euler(0, 180, 0);
        var 子弹 = 碰撞(预制("子弹"), 1, 1, 20);
        子弹.AddComponent<子弹>().boom = 预制("爆炸");
        // Nine sword slots sit at x = -8, -6, … 8 (i * 2 - 8) and height 2. They all share one
        // bullet template and start inactive.
        for (int i = 0; i < 9; i++)
        {
            var 剑 = 物体("飞剑" + i, 飞剑们.transform);
            剑.transform.localPosition = new Vector3(i * 2 - 8, 2, 0);
            剑.AddComponent<飞剑>().子弹 = 子弹;
            剑.SetActive(false);
        }
        玩家.Weapon = 物体("Weapon", player.transform);
        玩家.Weapon.SetActive(false);
        var 宝剑 = 预制("大宝剑2");
        宝剑.AddComponent<大宝剑2>().刀光 = 预制("刀光");
        物体("剑身", 宝剑.transform);
        物体("拖尾", 宝剑.transform).AddComponent<TrailRenderer>();
        玩家.weapons = new List<GameObject> { 宝剑 };

        // The spawner is a child of the player, so its offset travels with the player.
        var 刷怪 = 物体("monster", player.transform);
        刷怪.transform.localPosition = new Vector3(13.45f, -16.3f, 0);
        刷怪.transform.localRotation = Quaternion.Euler(0, 180, 0);
        var 冲锋怪 = 怪物(预制("会往前的怪物"), 特效);
        冲锋怪.AddComponent<会往前的怪物>().感叹号 = 物体("感叹号", 冲锋怪.transform);
        // Child 0 is the 感叹号 just added, so the exclamation mark starts hidden.
        冲锋怪.transform.GetChild(0).gameObject.SetActive(false);
        刷怪.AddComponent<monster>().怪物实体 = 冲锋怪;

        var 天上 = 物体("飞天怪刷新", player.transform);
        天上.transform.localPosition = new Vector3(0, 60, 150);
        var 刷新 = 天上.AddComponent<飞天怪刷新>();
        var 飞天怪 = 怪物(预制("飞天怪"), 特效);
        飞天怪.AddComponent<飞天怪>();
        var 飞天怪2 = 怪物(预制("飞天怪2"), 特效);
        飞天怪2.AddComponent<飞天怪2>();
        刷新.怪物实体 = new List<GameObject> { 飞天怪, 飞天怪2 };
        // The Boss gets the 4-unit collider from 怪物 and then a second one of 120 by 40 by 40, plus
        // 200000 health.
        刷新.Boss = 碰撞(怪物(预制("Boss"), 特效), 120, 40, 40);
        刷新.Boss.GetComponent<MounsterBase>().health = 200000;
        var boss = 刷新.Boss.AddComponent<Boss>();
        boss.子弹 = 碰撞(预制("怪物子弹"), 2, 2, 2);
        boss.子弹.AddComponent<怪物子弹>();
        boss.死亡特效 = 预制("死亡特效");

        // The Trap tag makes this fire deadly to the player on contact.
        var 陷阱 = 碰撞(预制("火", "Trap"), 3, 1, 3);
        var 直路 = 路块(预制("直路"), 1);
        // The coin is a child of the 直路 template, so it comes with every straight tile.
        var 币 = 碰撞(物体("金币", 直路.transform), 2, 2, 2);
        币.AddComponent<金币>();
        var 路口 = 路块(预制("路口"), 0);
        var 转弯 = 路块(预制("转弯"), 1);
        var 出口 = 路块(预制("出口"), 2);
        // 起点 is a plain object that is not passed through Engine.Prefab. It counts as a straight
        // piece (type 1) and is marked as the start.
        var 起点 = 路块(物体("起点"), 1);
        起点.是否是起点 = true;
        // All five blocks share the same choices: straight or crossing ahead, the turn piece for
        // turns, and fire as the only trap.
        foreach (var 块 in new[] { 直路, 路口, 转弯, 出口, 起点 })
        {
            块.前possiblecube = new List<GameObject> { 直路.gameObject, 路口.gameObject };
            块.转possiblecube = new List<GameObject> { 转弯.gameObject };
            块.陷阱 = new List<GameObject> { 陷阱 };
        }
        物体("Map").AddComponent<Map>().出口 = 出口.gameObject;
        物体("Sea").AddComponent<GeneralSea>().RocksAndTree = new List<GameObject> { 碰撞(预制("石头", "Decoration"), 10, 10, 10), 碰撞(预制("树", "Decoration"), 4, 20, 4) };
        var 声音 = 物体("AudioCenter");
        声音.AddComponent<AudioSource>();
        // PlaySound matches clips by these names. Player.Attack plays "呼".
        声音.AddComponent<AudioCenter>().音效 = new List<AudioClip> { new AudioClip { name = "爆炸" }, new AudioClip { name = "呼" } };
        物体("DataBase").AddComponent<DataBase>();

        var 路边 = 怪物(物体("路边普通怪物"), 特效);
        路边.AddComponent<路边普通怪物>();
        路边.transform.position = new Vector3(40, 0, -150);
    }

    /// <summary>
    /// Demo03 holds only the final-score text, which starts fully transparent. Status reads it
    /// because this scene has no Canvas.
    /// </summary>
    static void Demo03()
    {
        var 分数 = 物体("最后的分数");
        分数.AddComponent<Text>().color = new Color(1, 1, 1, 0);
        分数.AddComponent<最后的分数>();
    }
}
