/*
 * Drives a CharacterController from the input axes, with jumping and gravity. Start caches the
 * controller that Update moves, and RequireComponent makes Unity add one when this script is
 * added.
 */
using UnityEngine;

namespace TeldaRio
{
    [RequireComponent(typeof(CharacterController))]
public class oc_CharacterController_Movement : MonoBehaviour
{
    [Header("CharacterController Movement Script")]
    public float speed = 6.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    private Vector3 moveDirection = Vector3.zero;
    private CharacterController characterController;
    void Start()
    {
        characterController = GetComponent<CharacterController>();
    }

    void Update()
    {
        // Input only resets the velocity while grounded, so in the air the last ground velocity
        // carries on and only gravity changes it.
        if (characterController.isGrounded)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection *= speed;
            if (Input.GetButton("Jump"))
            {
                moveDirection.y = jumpSpeed;
            }
        }
        // Gravity is subtracted every frame, so the fall speeds up while in the air.
        moveDirection.y -= gravity * Time.deltaTime;
        characterController.Move(moveDirection * Time.deltaTime);
    }
}
}
