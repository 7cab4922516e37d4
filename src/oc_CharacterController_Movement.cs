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
        moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        moveDirection *= speed;

        if (characterController.isGrounded)
        {
            if (Input.GetButton("Jump"))
            {
                moveDirection.y = jumpSpeed;
            }
        }
        // Gravity is subtracted every frame, but moveDirection is rebuilt with y = 0 at the start
        // of each Update, so it does not build up over time.
        moveDirection.y -= gravity * Time.deltaTime;
        // The position is set on the transform rather than through the CharacterController, so
        // isGrounded depends on whatever else moves the controller.
        transform.position += moveDirection * Time.deltaTime;
    }
}
}
