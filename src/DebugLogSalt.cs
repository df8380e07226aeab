/*
 * Routes messages to the Unity console and, when enabled, prepends them with a running number to a
 * UI text so the newest shows first; Awake stores the last-woken instance in inst.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.GalleySimulator
{
    public class DebugLogSalt : MonoBehaviour
    {
        public Text debugLogText;

        public bool boolShowSaltLog;
        public bool boolShowUnityLog;

        public static DebugLogSalt inst = null;

        /// <summary>
        /// Static, so numbering continues across every instance.
        /// </summary>
        public static int countLog = 0;


        public void Awake()
        {
            inst = this;
        }

        public void AddToDebugLog(string text)
        {
            if (boolShowUnityLog)
                Debug.Log(text);

            if (!boolShowSaltLog)
                return;

            debugLogText.text = countLog + " ## " + text + "\n \n " + debugLogText.text;

            countLog++;
        }
    }
}
