/*
 * Moves the object across the X and Z axes each frame from the horizontal and vertical input axes,
 * scaled by speed.
 */
using UnityEngine;

namespace TeldaRio {
    public class oc_Basic_PlayerMovement_wasd : MonoBehaviour
    {
        [Header("PlayerMovement")]
        public float speed = 6.0F;
        private Vector3 moveDirection = Vector3.zero;
        void Update()
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection *= speed;
            // Scaling by deltaTime makes speed a rate per second.
            transform.position += moveDirection * Time.deltaTime;
        }

    }

}
