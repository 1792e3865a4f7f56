/*
 * End-to-end checks of the running game: each test loads SampleScene and drives it through
 * Program.Command strings or direct Engine.Step calls. It then reads Data's static fields, objects
 * found by name and printed sound lines. Data and the engine's lists are static and outlive a
 * test, so every test begins with 开始, and the assembly attribute in DataTests stops tests from
 * running in parallel on that state. Figures such as 141.53 or 620.9 hold for the fixed seeds.
 */
using System;
using System.IO;
using System.Linq;
using DigitalRubyShared;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static Transform 玩家 => Data.Player.transform;

    /// <summary>
    /// Register must precede LoadScene, which looks the builder up by name. The reset of counters
    /// and timeScale comes before loading, so a test that left the game paused does not leak into
    /// the next. LoadScene runs at once because no step is in progress.
    /// </summary>
    static void 开始(int seed = 23)
    {
        Scenes.Register();
        Data.restart();
        Time.timeScale = 1;
        UnityEngine.Random.InitState(seed);
        SceneManager.LoadScene("SampleScene");
    }

    /// <summary>
    /// Checks the condition before each 0.02 s step and stops once it holds, so 最多 = 3 allows at
    /// most 150 steps; the final assert fails the test if time ran out.
    /// </summary>
    static void 等到(Func<bool> 条件, float 最多)
    {
        for (int i = 0; i < 最多 / Engine.FixedStep && !条件(); i++)
        {
            Engine.Step();
        }
        Assert.True(条件());
    }

    /// <summary>
    /// Redirects Console.Out so the stub AudioSource's ♪ lines can be inspected, and restores it in
    /// finally even if the action throws.
    /// </summary>
    static string 听(Action 做)
    {
        var 原来 = Console.Out;
        var 声音 = new StringWriter();
        Console.SetOut(声音);
        try
        {
            做();
        }
        finally
        {
            Console.SetOut(原来);
        }
        return 声音.ToString();
    }

    [Fact]
    public void 奔跑_在路口走自己一侧的岔路()
    {
        开始();
        Program.Command("wait 0.5");
        var 路口 = Data.交叉口.Single();
        // Copied with ToList before turning, so the blocks can still be checked once the crossing
        // has left Data.交叉口.
        var 右边 = 路口.GetComponent<blockbase>().Right.ToList();
        Program.Command("left 1.5");
        Assert.Equal(new Vector3(1, 0, 0).ToString(), Data.Player.direction.ToString());
        Assert.DoesNotContain(路口, Data.交叉口);
        Assert.NotEmpty(右边);
        Assert.All(右边, 块 => Assert.True(块 == null));
        Program.Command("wait 3");
        // The commands add up to 0.5 + 1.5 + 3 = 5 seconds.
        Assert.Equal(5, Data.总时);
        Assert.InRange(Data.我的距离, 190, 200);
    }

    [Fact]
    public void 转向_按住左右移到边界()
    {
        开始();
        var 起点 = 玩家.position.x;
        Program.Command("left 0.3");
        // 0.3 s of left already reaches limit.x, 3 to 3.3 units toward +x from the start; 0.5 s of
        // right crosses over to limit.y.
        Assert.Equal(Data.Player.limit.x, Data.Player.nowx);
        Assert.InRange(玩家.position.x - 起点, 3, 3.3f);
        Program.Command("right 0.5");
        Assert.Equal(Data.Player.limit.y, Data.Player.nowx);
        Assert.InRange(玩家.position.x - 起点, -3.3f, -3);
    }

    [Fact]
    public void 路_前方出路块_路口分岔_清掉装饰_走过的路块离开()
    {
        开始();
        Program.Command("wait 0.5");
        var 第一块 = Data.latestroad[0];
        Assert.Contains(Data.latestroad, 块 => Vector3.Distance(块.transform.position, new Vector3(0, 0, -60)) < 1);
        var 路口 = Data.交叉口.Single().GetComponent<blockbase>();
        Assert.NotEmpty(路口.Left);
        Assert.NotEmpty(路口.Right);
        var 石头 = UnityEngine.Object.Instantiate(Data.SeaControl.RocksAndTree[0]);
        石头.transform.position = 路口.transform.position + new Vector3(20, 0, 0);
        // A rock cloned 20 units beside the crossing is gone after two steps.
        Program.Command("wait 0.04");
        Assert.True(石头 == null);
        Program.Command("wait 5");
        Assert.DoesNotContain(第一块, Data.latestroad);
        Assert.True(第一块 == null);

        开始();
        // Just over 2000 distance makes an exit piece appear, and the crossing gets no left
        // branch.
        Data.我的距离 = 2001;
        Program.Command("wait 0.5");
        Assert.NotNull(GameObject.Find("出口(Clone)"));
        Assert.Empty(Data.交叉口.Single().GetComponent<blockbase>().Left);
    }

    [Fact]
    public void 冲锋怪_沿道出怪_感叹号后扑向玩家()
    {
        开始();
        // At 151 kills the spawner lays out 4 to 6 monsters, each at local x 7.61 or 20.35.
        Data.杀怪 = 151;
        Program.Command("wait 0.55");
        var 刷怪 = GameObject.Find("monster").transform;
        Assert.InRange(刷怪.childCount, 4, 6);
        for (int i = 0; i < 刷怪.childCount; i++)
        {
            Assert.Contains(刷怪.GetChild(i).localPosition.x, new[] { 7.61f, 20.35f });
        }

        开始();
        Program.Command("wait 10.1");
        var 怪 = GameObject.Find("monster").transform.GetChild(0);
        var 感叹号 = 怪.GetChild(0).gameObject;
        // The monster's first child is its exclamation mark; it shows before the player dies, and
        // the death follows within 4 s with the monster under 3 units away.
        等到(() => 感叹号.activeSelf, 11);
        Assert.False(Data.Player.die);
        等到(() => Data.Player.die, 4);
        Assert.InRange(Vector3.Distance(怪.position, 玩家.position), 0, 3);
    }

    [Fact]
    public void 飞天怪_三十杀后飞向玩家_路边怪二十秒后消失()
    {
        开始();
        var 路边 = GameObject.Find("路边普通怪物");
        Program.Command("wait 19.9");
        Assert.Contains(路边, Data.AllMonst);
        Program.Command("wait 0.2");
        Assert.False(路边.activeSelf);
        Assert.DoesNotContain(路边, Data.AllMonst);

        开始();
        // At 30 kills the first spawned child has 100 health; after fly() the newest has 500, and
        // the first one closes in by more than 30 units in 0.2 s.
        Data.杀怪 = 30;
        var 天上 = GameObject.Find("飞天怪刷新").transform;
        Program.Command("wait 1.1");
        var 地上的 = 天上.GetChild(0);
        Assert.Equal(100, 地上的.GetComponent<MounsterBase>().health);
        Data.Player.fly();
        Program.Command("wait 1");
        Assert.Equal(500, 天上.GetChild(天上.childCount - 1).GetComponent<MounsterBase>().health);
        Program.Command("wait 1.2");
        var 距离 = Vector3.Distance(地上的.position, 玩家.position);
        Program.Command("wait 0.2");
        Assert.True(Vector3.Distance(地上的.position, 玩家.position) < 距离 - 30);
    }

    [Fact]
    public void 点怪_一级才能打死()
    {
        开始();
        Program.Command("wait 0.1");
        var 路边 = GameObject.Find("路边普通怪物");
        Program.Command("tap");
        // A tap at level 0 leaves the monster alive; at level 1 it kills it for 300 points, one
        // kill and 0.2 of skill bar.
        Assert.True(路边.activeSelf);
        Data.level = 1;
        var 声音 = 听(() => Program.Command("tap"));
        Assert.False(路边.activeSelf);
        Assert.Equal(1, Data.杀怪);
        Assert.Equal(300, Data.我的分数);
        Assert.Equal(1, Data.杀怪的数量显示);
        Assert.Equal(0.2f, Data.SkillBar, 4);
        Assert.Contains("♪ 呼", 声音);
    }

    [Fact]
    public void 攻击键_打死一百以内的怪()
    {
        开始();
        Program.Command("wait 0.1");
        var 路边 = GameObject.Find("路边普通怪物");
        Program.Command("attack");
        Assert.True(路边.activeSelf);
        // The first attack comes while the monster is still far away; the second comes once it is
        // within 100 units.
        等到(() => Vector3.Distance(路边.transform.position, 玩家.position) < 100, 3);
        Program.Command("attack");
        Assert.False(路边.activeSelf);
        Assert.Equal(1, Data.杀怪);
    }

    [Fact]
    public void 飞剑_射出子弹打死前方的怪()
    {
        开始();
        Data.杀怪 = 30;
        for (int i = 0; i < 9; i++)
        {
            玩家.GetChild(0).GetChild(i).gameObject.SetActive(true);
        }
        var 声音 = 听(() => 等到(() => Data.杀怪 > 30, 10));
        Assert.NotNull(GameObject.Find("子弹(Clone)"));
        Assert.NotNull(GameObject.Find("爆炸(Clone)"));
        Assert.Contains("♪ 爆炸 0.2", 声音);
    }

    [Fact]
    public void 大宝剑_二级升级后打一百以内的怪()
    {
        开始();
        Data.level = 2;
        Data.SkillBar = 1;
        // A full bar at level 2 lets levelup add 大宝剑2, whose strikes show 刀光 with a 呼 at volume
        // 0.05.
        Program.Command("levelup");
        Assert.NotNull(GameObject.Find("大宝剑2(Clone)"));
        Data.杀怪 = 30;
        var 声音 = 听(() => 等到(() => Data.杀怪 > 30, 10));
        Assert.NotNull(GameObject.Find("刀光(Clone)"));
        Assert.Contains("♪ 呼 0.05", 声音);
        等到(() => Data.AllMonst.Any(m => m != null && m.GetComponent<MounsterBase>().isbeattack), 10);
        var 目标 = Data.AllMonst.First(m => m != null && m.GetComponent<MounsterBase>().isbeattack);
        var 杀怪 = Data.杀怪;
        目标.SendMessage("OnMouseDown");
        Program.Command("wait 0.3");
        Assert.Equal(杀怪 + 1, Data.杀怪);
    }

    [Fact]
    public void 金币_飞向收集点_技能加零点零五()
    {
        开始();
        Program.Command("wait 1.5");
        var 币 = Data.latestroad.Where(块 => 块.transform.childCount > 0).Select(块 => 块.transform.GetChild(0)).Where(子 => 子.GetComponent<金币>() != null)
            .OrderBy(子 => Vector3.Distance(子.position, 玩家.position)).First();
        var 原处 = 币.position;
        // A change in y marks the start of the coin's flight: it is past halfway to CoingetPoint
        // 0.5 s later, adds 0.05 skill by 0.95 s and is destroyed by 1.05 s.
        等到(() => 币.position.y != 原处.y, 3);
        var 技能 = Data.SkillBar;
        Program.Command("wait 0.5");
        Assert.True(Vector3.Distance(币.position, Data.CoingetPoint) < Vector3.Distance(原处, Data.CoingetPoint) / 2);
        Program.Command("wait 0.45");
        Assert.Equal(技能 + 0.05f, Data.SkillBar, 4);
        Program.Command("wait 0.1");
        Assert.True(币 == null);
    }

    [Fact]
    public void 升级_技能满出按钮_各级的奖励()
    {
        开始();
        var 按钮 = GameObject.Find("技能").transform.GetChild(2).gameObject;
        // While the button is hidden, levelup returns a message instead of acting; five additions
        // of 0.2 fill the bar and show the button.
        Assert.Equal("the level-up button is not showing", Program.Command("levelup"));
        for (int i = 0; i < 5; i++)
        {
            Data.SkillBar += 0.2f;
        }
        Assert.True(按钮.activeSelf);
        Program.Command("levelup");
        Assert.Equal(1, Data.level);
        Assert.Equal(0, Data.SkillBar);
        Assert.False(按钮.activeSelf);
        Assert.True(Data.Player.Weapon.activeSelf);
        int 剑数() => Enumerable.Range(0, 玩家.childCount).Count(i => 玩家.GetChild(i).gameObject.name == "大宝剑2(Clone)");
        // Sets the level one below the target and fills the bar, then waits two steps so the
        // deferred destroys take effect.
        void 升到(int 级)
        {
            Data.level = 级 - 1;
            Data.SkillBar = 1;
            Program.Command("levelup");
            Program.Command("wait 0.04");
        }
        // Level 7 enables the first flying sword and one 大宝剑2, level 3 adds a second, level 20
        // starts flight and clears the road, and level 21 sets the sword speed to 0.9 without
        // adding a third.
        升到(7);
        Assert.True(玩家.GetChild(0).GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, 剑数());
        升到(3);
        Assert.Equal(2, 剑数());
        升到(20);
        Assert.True(Data.Player.flyok);
        Assert.All(Data.latestroad, 块 => Assert.True(块 == null));
        Assert.Empty(Data.交叉口);
        升到(21);
        Assert.Equal(0.9f, Data.飞剑出来速度, 4);
        Assert.Equal(2, 剑数());
    }

    [Fact]
    public void 死亡与复活_最后一条命重新开始()
    {
        // With seed 24 the player dies within 25 s; half a second later the game is paused, with
        // the score panel at y 141.53.
        开始(24);
        等到(() => Data.Player.die, 25);
        Program.Command("wait 0.5");
        Assert.Equal(0, Time.timeScale);
        var 面板 = GameObject.Find("总分面板").GetComponent<RectTransform>();
        Assert.Equal(141.53f, 面板.anchoredPosition.y, 2);
        Assert.Equal(Data.我的分数.ToString(), GameObject.Find("总分").GetComponent<Text>().text);
        var 最近 = Data.MapData.GetNearestNode().transform.position;
        Assert.NotEqual(最近.ToString(), 玩家.position.ToString());
        Program.Command("continue");
        Assert.Equal(2, Data.生命);
        Assert.Equal("三连复活x1", GameObject.Find("三连复活").GetComponent<Text>().text);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Data.Player.die);
        // continue costs a life, unpauses the game and puts the player on the nearest node; a
        // second later the panel sits at 916.74.
        Assert.Equal(最近.ToString(), 玩家.position.ToString());
        Program.Command("wait 1");
        Assert.Equal(916.74f, 面板.anchoredPosition.y, 2);

        var 旧玩家 = Data.Player;
        等到(() => Data.Player.die, 12);
        // Right after the second death, continue is refused; with one life left, a later continue
        // restarts with 3 lives and a new player.
        Assert.Equal("the continue button is not showing", Program.Command("continue"));
        Program.Command("wait 0.4");
        Data.生命 = 1;
        Program.Command("continue");
        Assert.Equal(3, Data.生命);
        Assert.Equal(1, Time.timeScale);
        Assert.True(旧玩家 == null);
        Assert.False(Data.Player.die);
        Assert.Equal("三连复活x2", GameObject.Find("三连复活").GetComponent<Text>().text);
    }

    [Fact]
    public void Boss_飞行中降临_开火_打死后通关()
    {
        开始();
        Data.杀怪 = 201;
        Data.Player.fly();
        for (int i = 0; i < 9; i++)
        {
            玩家.GetChild(0).GetChild(i).gameObject.SetActive(true);
        }
        等到(() => GameObject.Find("Boss(Clone)") != null, 1);
        var boss = GameObject.Find("Boss(Clone)").transform;
        var 血条 = GameObject.Find("血条");
        Assert.True(boss.localPosition.y > 50);
        Program.Command("wait 2.1");
        // The boss enters above y 50, settles at local y -60 within 2.1 s and has a health bar
        // 620.9 wide.
        Assert.Equal(-60, boss.localPosition.y, 2);
        Assert.Equal(620.9f, 血条.GetComponent<RectTransform>().sizeDelta.x, 2);
        等到(() => GameObject.Find("怪物子弹(Clone)") != null, 20);
        // Dropping the boss to 100 health lets the active swords finish it within 20 s.
        boss.GetComponent<MounsterBase>().health = 100;
        等到(() => Data.游戏通关, 20);
        Assert.False(血条.activeSelf);
        Assert.NotNull(GameObject.Find("死亡特效(Clone)"));
        Assert.False(Data.Player.flyok);
        Assert.False(Data.Player.die);
    }

    [Fact]
    public void 最后的分数_通关后显示总分和总时()
    {
        开始();
        Program.Command("wait 2");
        Data.我的分数 = 1234;
        // Landing at 2 s with 1234 points switches to Demo03 within 1.1 s, where DataBase holds
        // (1234, 2).
        Data.Player.FlyDown();
        Program.Command("wait 1.1");
        Assert.Equal("Demo03", SceneManager.GetActiveScene().name);
        var 记录 = GameObject.Find("DataBase").GetComponent<DataBase>();
        Assert.Equal((1234, 2), (记录.总分, 记录.总时));
        var 文字 = GameObject.Find("最后的分数").GetComponent<Text>();
        // The final text stays empty for 16.7 s, is filled 0.4 s later and is fully opaque after 2
        // s more.
        Program.Command("wait 16.7");
        Assert.Equal("", 文字.text);
        Program.Command("wait 0.4");
        Assert.Equal("你的分数:1234 总时长:2", 文字.text);
        Program.Command("wait 2");
        Assert.Equal(1, 文字.color.a);
    }
}
