// Stand-in for the Vnml visual-novel player: the player with its user data (each level's saved
// star) and the locale. Plain: no story is played and nothing is saved to disk.
using System.Collections.Generic;
using UnityEngine;

namespace Vnml
{
    public class VnmlPlayer : MonoBehaviour
    {
        private static VnmlPlayer inst;
        public bool isBattleing;
        private UserExtData userExtData = new UserExtData();

        public static VnmlPlayer GetInst()
        {
            return inst;
        }

        void Awake()
        {
            inst = this;
        }

        void OnDestroy()
        {
            if (inst == this)
            {
                inst = null;
            }
        }

        public UserExtData GetUserExtData()
        {
            return userExtData;
        }
    }

    public class UserExtData
    {
        /// <summary>
        /// Level to saved star, as a loaded save fills it.
        /// </summary>
        public Dictionary<int, int> levelStars = new Dictionary<int, int>();

        /// <summary>
        /// The saved star, or -1 for a locked level.
        /// </summary>
        public int GetLevelStar(int level)
        {
            return levelStars.TryGetValue(level, out int star) ? star : -1;
        }

        public void UnlockLevel(int level)
        {
            if (GetLevelStar(level) < 0)
            {
                levelStars[level] = 0;
            }
        }
    }

    public class VnmlLocale
    {
        public enum Language
        {
            Japanese,
            English
        }

        public static Language currentLanguage = Language.Japanese;
    }
}
