/*
 * Holds two public integers, 总时 and 总分, and has no behaviour.
 */
using UnityEngine;

namespace DigitalRubyShared
{
    public class DataBase : MonoBehaviour
    {
        public int 总时;
        public int 总分;
    }
}
