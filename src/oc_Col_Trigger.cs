/*
 * When a collider enters a trigger volume, compares that collider's name or tag with
 * trigger_object, chosen by enum_Target. On a match it enables the assigned component and can
 * destroy the entering object. Awake switches that component off first, so it stays off until the
 * first match.
 */
using UnityEngine;

namespace TeldaRio
{
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(Collider))]
    public class oc_Col_Trigger : oc_Collider_Event
    {
        [Header("Trigger Item")]
        [Tooltip("Name/tag of the object which is going to trigger with.")]
        public enum_TargetObject enum_Target;
        [Tooltip("Put in the name/tag of the object which is going to collide with.")]
        public string trigger_object;
        [Tooltip("Destroy this object after trigger.")]
        public bool destroy = false;
        [Header("After trigger")]
        [Tooltip("Enable this component when collide happen.")]
        public MonoBehaviour component;

        private void Awake()
        {
            // Runs before any trigger event, so component starts disabled even if it was enabled
            // in the scene.
            component.enabled = false;
        }


        private void OnTriggerEnter(Collider collider)
        {

            switch (enum_Target)
            {
                case enum_TargetObject.name:
                    if (collider.gameObject.name == trigger_object)
                    {
                        component.enabled = true;
                        if (destroy)
                        {
                            // Destroys the entering object, not the object holding this script.
                            Destroy(collider.gameObject);
                        }
                    }
                    break;
                case enum_TargetObject.tag:
                    // Compares the tag string exactly. Any other tag is ignored, and a repeat
                    // match only enables the component again.
                    if (collider.gameObject.tag == trigger_object)
                    {
                        component.enabled = true;
                        if (destroy)
                        {
                            Destroy(collider.gameObject);
                        }
                    }
                    break;
            }

        }
        


    }
}
