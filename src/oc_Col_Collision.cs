/*
 * On a physics collision, compares the other object's name or tag with collision_object, chosen by
 * enum_Target. On a match it enables the assigned component and can destroy the other object.
 * Awake switches that component off first, so it stays off until the first match.
 */
using UnityEngine;

namespace TeldaRio
{
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(Collider))]
    public class oc_Col_Collision : oc_Collider_Event
    {
        [Header("Collision Item")]
        [Tooltip("Name/tag of the object which is going to collide with.")]
        public enum_TargetObject enum_Target;
        [Tooltip("Put in the name/tag of the object which is going to collide with.")]
        public string collision_object;
        [Tooltip("Destroy this object when collide happen.")]
        public bool destroy = false;
        [Header("After collision")]
        [Tooltip("Enable this component when collide happen.")]
        public MonoBehaviour component;

        private void Awake()
        {
            // Runs before any collision, so component starts disabled even if it was enabled in
            // the scene.
            component.enabled = false;
        }


        private void OnCollisionEnter(Collision collision)
        {

            switch (enum_Target)
            {
                case enum_TargetObject.name:
                    if (collision.gameObject.name == collision_object) 
                    {
                        component.enabled = true;
                        if (destroy) 
                        {
                            // Destroys the colliding object, not the object holding this script;
                            // Unity removes it at the end of the frame.
                            Destroy(collision.gameObject);
                        }
                    }
                    break;
                case enum_TargetObject.tag:
                    // Compares the tag string exactly. A non-matching tag is ignored, and a repeat
                    // match just enables the component again.
                    if (collision.gameObject.tag == collision_object) 
                    {
                        component.enabled = true;
                        if (destroy) 
                        {
                            Destroy(collision.gameObject);
                        }
                    }
                    break;
            }

        }
        


    }
}
