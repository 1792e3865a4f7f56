/*
 * Handles the end-of-run panel, continues, restarts, moving to the next scene and level-up
 * rewards. It changes Time.timeScale to pause and resume, and it works on the shared Data state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
namespace DigitalRubyShared
{
    public class UI : MonoBehaviour
    {
        public Image 逐渐变黑;
        public void 出现面板()
        {
            总分面板.GetComponent<RectTransform>().DOAnchorPosY(141.53f, 0.3f);
            GameObject.Find("总分").GetComponent<Text>().text = Data.我的分数.ToString();
            StartCoroutine(stop());
        }
        /// <summary>
        /// WaitForSeconds runs on scaled time, which is still 1 here, so the 0.3 s panel slide
        /// finishes before the game freezes.
        /// </summary>
        IEnumerator stop()
        {
            yield return new WaitForSeconds(0.3f);
            Time.timeScale = 0;
        }
        public GameObject 总分面板;
        /// <summary>
        /// Example: with 3 lives, a continue drops 生命 to 2 and the button text ends in x1. When 生命
        /// reaches 0, the run restarts.
        /// </summary>
        public void GameContione(Text text)
        {
            Data.生命--;
            if (Data.生命 > 0)
            {
                text.text = "三连复活x" + (Data.生命 - 1);
                Time.timeScale = 1;
                总分面板.GetComponent<RectTransform>().DOAnchorPosY(916.74f, 0.3f);
                Data.Player.die = false;
                if (!Data.Player.flyok)
                {
                    var node = Data.MapData.GetNearestNode();
                    var tile = node.transform.position;
                    // The player is only snapped back to the map node when within 30 units of it.
                    // A player who is flying is left where they are.
                    if (Vector3.Distance(tile, Data.Player.transform.position) < 30)
                    {
                        Data.Player.transform.position = tile;
                    }
                }
            }
            else
            {
                text.text = "重新开始";
                Restart();
            }

        }
        public void Restart()
        {
            // Time.timeScale is global and survives the scene load, so it must be reset here, or
            // the reloaded scene would start frozen.
            Time.timeScale = 1;
            Data.restart();
            SceneManager.LoadScene("SampleScene");
        }

        public void next()
        {
            StartCoroutine(下一关());
        }

        IEnumerator 下一关()
        {
            Data.总分 = Data.我的分数;
            逐渐变黑.DOFade(1,1f);
            yield return new WaitForSeconds(1f);
            DataBase db=GameObject.Find("DataBase").GetComponent<DataBase>();
            db.总时 = Data.总时;
            db.总分 = Data.总分;
            // Without this, the DataBase object holding the totals would be destroyed when Demo03
            // loads.
            DontDestroyOnLoad(GameObject.Find("DataBase"));
            SceneManager.LoadScene("Demo03");
        }

        /// <summary>
        /// 升级后获取
        /// </summary>
        public void Levelup(GameObject obj)
        {
            Data.SkillBar = 0;
            Data.level++;
            obj.SetActive(false);
            // Level 1 enables the weapon. Levels 7–15 enable children 0–8 of the player's first
            // child and add a weapon. Level 20 starts flight. Levels above 20 shorten 飞剑出来速度 until
            // it is no longer above 0.1, then fall through to adding a weapon. All other levels
            // add a weapon.
            if (Data.level == 1)
            {
                Data.Player.Weapon.SetActive(true);
            }
            else if (Data.level >= 7 && Data.level <= 15)
            {
                Data.Player.transform.GetChild(0).transform.GetChild(Data.level - 7).gameObject.SetActive(true);
                Instantiate(Data.Player.weapons[0]);
            }
            else if (Data.level == 20)
            {
                Data.Player.fly();
            }
            else if (Data.level >= 20&&Data.飞剑出来速度>0.1)
            {
                Data.飞剑出来速度 -= 0.1f;
            }
            else
            {
                Instantiate(Data.Player.weapons[0]);
            }
        }
    }
}
