using UnityEngine;

namespace TeldaRio
{
    /// <summary>
    /// Contains no behaviour of its own.
    /// </summary>
    class oc_Nothing : MonoBehaviour
    {
        //You can ignore this script, it's in fact NOTHING...
    }
}
