// The start: loads SampleScene and turns typed commands into the clicks and presses a player makes, one status line after each.
using System;
using System.Globalization;
using System.Linq;
using DigitalRubyShared;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// An optional first argument seeds Random so a run can be repeated. int.Parse throws if that
    /// argument is not a whole number. After loading, one status line is printed, then one reply
    /// for each input line until the input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            UnityEngine.Random.InitState(int.Parse(args[0]));
        }
        Scenes.Register();
        SceneManager.LoadScene("SampleScene");
        Console.WriteLine(Status());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Command(line));
        }
    }

    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        float seconds = 0;
        // The seconds are parsed with the invariant culture, so "0.5" reads the same in every
        // locale. A missing or unreadable number returns the message before anything is pressed.
        if ((command == "wait" || command == "left" || command == "right") && (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)))
        {
            return $"{command} needs a number of seconds";
        }
        // Every command but wait needs the Canvas of SampleScene. In Demo03, which has none, the
        // command is refused and the scene is named.
        if (command != "wait" && GameObject.Find("Canvas") == null)
        {
            return $"nothing to press in {SceneManager.GetActiveScene().name}";
        }
        var data = new PointerEventData();
        switch (command)
        {
            case "wait":
                Engine.Run(seconds);
                break;
            case "left":
            case "right":
                // The button is held for the given seconds of game time and then released. Even
                // zero seconds sends both a down and an up.
                var press = GameObject.Find(command == "left" ? "左" : "右").GetComponent<Press>();
                press.OnPointerDown(data);
                Engine.Run(seconds);
                press.OnPointerUp(data);
                break;
            case "attack":
                GameObject.Find("攻击").GetComponent<Press>().OnPointerClick(data);
                break;
            case "tap":
                // Null entries and inactive monsters are skipped, and the one closest to the
                // player gets OnMouseDown, as a click would send.
                var monster = Data.AllMonst.Where(m => m != null && m.activeInHierarchy).OrderBy(m => Vector3.Distance(m.transform.position, Data.Player.transform.position)).FirstOrDefault();
                if (monster == null)
                {
                    return "no monster to tap";
                }
                monster.SendMessage("OnMouseDown");
                break;
            case "levelup":
                // Child 2 of 技能 is 升级, after 技能条 and 技能框 in the order Scenes builds them.
                var button = GameObject.Find("技能").transform.GetChild(2).gameObject;
                if (!button.activeSelf)
                {
                    return "the level-up button is not showing";
                }
                Data.菜单.Levelup(button);
                break;
            case "continue":
                // This is accepted only while Player.die is set and Time.timeScale is exactly 0.
                if (!Data.Player.die || Time.timeScale != 0)
                {
                    return "the continue button is not showing";
                }
                Data.菜单.GameContione(GameObject.Find("三连复活").GetComponent<Text>());
                break;
            case "restart":
                Data.菜单.Restart();
                break;
            default:
                // An empty line gives a null command, so it ends up here as an unknown command.
                return $"unknown command: {line}";
        }
        return Status();
    }

    public static string Status()
    {
        var status = $"t={Time.time:F2} {SceneManager.GetActiveScene().name}";
        if (GameObject.Find("Canvas") == null)
        {
            // The ?. leaves the score empty when no 最后的分数 object exists.
            return $"{status} {GameObject.Find("最后的分数")?.GetComponent<Text>().text}";
        }
        // Tiles counts the non-null entries in latestroad, and monsters counts only active ones.
        return $"{status} 分={Data.我的分数} 距离={Data.我的距离} 杀怪数量={Data.杀怪的数量显示} 生命={Data.生命} level={Data.level} 技能={Data.SkillBar:F2} flyok={Data.Player.flyok} die={Data.Player.die} 通关={Data.游戏通关} tiles={Data.latestroad.Count(t => t != null)} monsters={Data.AllMonst.Count(m => m != null && m.activeInHierarchy)}";
    }
}
