/*
 * Holds a public list of GameObjects, RocksAndTree, and has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class GeneralSea : MonoBehaviour
    {
        public List<GameObject> RocksAndTree;
    }
}
