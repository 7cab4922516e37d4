/*
 * Rotates the object each frame by the inherited axis values, read as degrees per second. The enum
 * chooses the object's own axes or the world axes.
 */
using UnityEngine;

namespace TeldaRio
{
    public class oc_TF_Rotation_angle_per_sec : oc_Transform
    {

        [Header("Local/world coordinate system")]
        [Tooltip("Applies rotation relative to the local/world coordinate system.")]
        public enum_Local_World_Coordinate enum_lw_Coordinate;
        public enum enum_Local_World_Coordinate { local, world };


        void Update()
        {

            switch (enum_lw_Coordinate)
            {
                case enum_Local_World_Coordinate.local:
                    OnLocalRotate();
                    break;
                case enum_Local_World_Coordinate.world:
                    OnWorldRotate();
                    break;
            }
        }

        void OnLocalRotate()
        {
            // Space.Self turns about the object's own axes, so a tilted object spins around its
            // tilted axes. Space.World uses the fixed scene axes instead.
            transform.Rotate(xAxis * Time.deltaTime, yAxis * Time.deltaTime, zAxis * Time.deltaTime, Space.Self);
        }
        void OnWorldRotate()
        {
            transform.Rotate(xAxis * Time.deltaTime, yAxis * Time.deltaTime, zAxis * Time.deltaTime, Space.World);
        }
    }

}
