using UnityEngine;

namespace Elsavio
{
    public class Logger
    {
        public void Debug(object content)
        {
            #if UNITY_EDITOR
            UnityEngine.Debug.Log(content);
            #endif
        }

        public void Error(object content)
        {
            UnityEngine.Debug.LogError(content);
        }
    }
}
