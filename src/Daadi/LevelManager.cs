using System.Collections.Generic;
using UnityEngine;

namespace Daadi
{
    /// <summary>
    /// The level reached: past the last level the levels loop, and the looped score carries over.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public int currentLevelNum;
        public List<string> _levelDataList;
        public int loopLevelNum;
        public int loopLevelScore;
    }
}
