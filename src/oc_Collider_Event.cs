using UnityEngine;

namespace TeldaRio
{
    //The oc_Collider_Event is go with oc_Col_Collision and oc_Col_Trigger!
    public class oc_Collider_Event : MonoBehaviour
    {
        /// <summary>
        /// Chooses whether the collision and trigger scripts compare the other object's name or its
        /// tag.
        /// </summary>
        public enum enum_TargetObject { name, tag };
    }
}
