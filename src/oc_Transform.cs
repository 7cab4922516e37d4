using UnityEngine;

//This is the base script, and will be inherit by oc_TF_position, oc_TF_rotation etc...
namespace TeldaRio
{
    /// <summary>
    /// Base class for the position and rotation scripts, which read these per-second amounts.
    /// </summary>
    public class oc_Transform : MonoBehaviour
    {
        [Header("Coordinate")]
        public float xAxis = 0, yAxis = 0, zAxis = 0;

    }
}
