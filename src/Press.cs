/*
 * Drives one on-screen button. While the pointer is held down, FixedUpdate slides the player
 * sideways: left if Left is set, right otherwise. A full click also attacks the first eligible
 * monster.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace DigitalRubyShared
{
    public class Press : MonoBehaviour , IPointerDownHandler  ,IPointerExitHandler , IPointerUpHandler ,IPointerClickHandler
    {
        public bool attack;
        public bool Left;
        public bool click;
        public GameObject 目标 ;

        public void OnPointerDown(PointerEventData eventData)
        {
            click = true;
        }

        /// <summary>
        /// Exiting the button counts as a release, so sliding a finger off the button stops the
        /// movement.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            click = false;
        }

        public void OnPointerUp(PointerEventData eventData)
        {

            click = false;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            print("1");
            寻找怪物();
        }

        /// <summary>
        /// Takes the first entry in AllMonst order that is within 100 units and not yet marked
        /// isbeattack, which is not necessarily the nearest. If none qualifies, nothing happens.
        /// </summary>
        public void 寻找怪物()
        {
            GameObject getmonster = null;
            foreach (var i in Data.AllMonst)
            {
                if (i != null)
                {
                    if (Vector3.Distance(i.transform.position, Data.Player.transform.position) < 100 && !i.GetComponent<MounsterBase>().isbeattack)
                    {
                        getmonster = i;
                        break;
                    }
                }
            }
            if (getmonster != null)
            {
                print("2");
                目标 = getmonster;
                Data.Player.Attack(目标.transform.position);
                目标.GetComponent<MounsterBase>().GetAttack(100);
            }
        }
        /// <summary>
        /// nowx moves a fixed 2.5 per physics step, whatever the actual speed, and limit.x and
        /// limit.y bound it in those units. The real offset is speed times the physics step: 100
        /// when flying, 40 otherwise.
        /// </summary>
        private void FixedUpdate()
        {
            if (click && !attack)
            {
                if (Left && !Data.Player.die && !Data.游戏通关&& Data.Player.nowx > Data.Player.limit.x)
                {
                    Data.Player.nowx -= 2.5f;
                    var speed = Data.Player.flyok ? 100 : 40;
                    Data.Player.transform.Translate(-Time.deltaTime * speed, 0, 0);
                }
                if (!Left && !Data.Player.die && !Data.游戏通关 && Data.Player.nowx < Data.Player.limit.y)
                {
                    Data.Player.nowx += 2.5f;
                    var speed = Data.Player.flyok ? 100 : 40;
                    Data.Player.transform.Translate(Time.deltaTime * speed, 0, 0);
                }
            }
        }
    }
}
