/*
 * Holds an integer and a decimal value for subclasses to read and change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeldaRio
{
    public class oc_Data : MonoBehaviour
    {
        [Header("Data")]
        public int _integer;
        public float _decimal;
    }
}
