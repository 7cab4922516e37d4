/*
 * Moves the object in world space by the inherited axis values, read as units per second.
 */
using UnityEngine;

namespace TeldaRio
{
    //m/s
    public class oc_TF_Position_m_per_sec : oc_Transform
    {
        void Update()
        {
            transform.position += new Vector3(xAxis * Time.deltaTime, yAxis * Time.deltaTime, zAxis * Time.deltaTime);
        }
    }

}
