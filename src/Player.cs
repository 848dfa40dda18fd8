/*
 * Moves a CharacterController from the Horizontal and Vertical axes relative to its facing, with
 * jumping and gravity.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float speed = 3f;
    public float jumpSpeed = 8;
    public float gravity = 20.0f;
    public float rotateSpeed = 9f;
    Vector3 moveDirection = Vector3.zero;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        CharacterController controller = GetComponent<CharacterController>();
        // Input and jumping are read only on the ground, so in the air the last velocity carries
        // on while gravity adds up.
        if (controller.isGrounded)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"),0 , Input.GetAxis("Vertical")); 
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton("Jump"))
                moveDirection.y = jumpSpeed;
        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
        // Horizontal also turns the body, by rotateSpeed degrees per physics step at full input.
        transform.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);
    }
}
