/*
 * Shows the final score text: Start finds the "DataBase" object, and after 17 seconds the Text
 * fades in over 2 seconds showing its total score and total time.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DigitalRubyShared
{
    public class 最后的分数 : MonoBehaviour
    {
        public DataBase db;
        void Start()
        {
            db = GameObject.Find("DataBase").GetComponent<DataBase>();
            StartCoroutine(显示分数());
        }

        private IEnumerator 显示分数()
        {
            yield return new WaitForSeconds(17);
            GetComponent<Text>().DOFade(1, 2);
            GetComponent<Text>().text = "你的分数:" + db.总分 + " 总时长:" + db.总时;
        }
    }
}
