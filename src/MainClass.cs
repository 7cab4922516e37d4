using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace TeldaRio
{
    /// <summary>
    /// Holds only an editor menu command, so it can be deleted without affecting any other
    /// component.
    /// </summary>
    public class MainClass : MonoBehaviour
    {
        //You can ignore & delete this script if you don't need it.
        //A MenuItem that executes a debug log ...
        
        public int jjj;

#if UNITY_EDITOR
        /// <summary>
        /// Registers an entry under the editor menu bar, so it runs only in the editor.
        /// </summary>
        [MenuItem("TeldaRio/Welcome")]
        static void DebugTest()
        {
            //When you click the "TeldaRio" addons on the top left corner, a debug log will be executed!
            //Have fun using the plugin ~
            Debug.Log("Welcome to TeldaRio, This is a debug log ...");  
        }
#endif

    }
}
