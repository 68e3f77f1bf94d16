using UnityEngine;

namespace TalroDor.Ads {
    /// <summary>
    /// instance is the scene's T, found on first use and found again once the scene is reloaded.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
        static T found;

        public static T instance {
            get {
                if (found == null) found = FindObjectOfType<T>();
                return found;
            }
        }
    }
}
