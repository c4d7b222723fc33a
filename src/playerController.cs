using UnityEngine;
using TMPro;


/// <summary>
/// Moves sideways by translating the transform, jumps through the rigidbody, and faces left or
/// right by the sign of the x scale.
/// </summary>
public class playerController : MonoBehaviour
{
    public float moveSpeed = 9f;
    public float horizontalInput;
    public float JUMP_AMOUNT = 6f;
    private Rigidbody2D rb2d;

    public float jumpHeightReference;

    public Animator animator;
    public AudioClip flapSound;


    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        // Set here so the flap clip plays only when Jump is pressed.
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = flapSound;
    }

    // Update is called once per frame
    void Update()
    {
        //below updates jump height according to float value 
        jumpHeightReference = JUMP_AMOUNT * 0.305f;
        //reads the horizontal input axis
        horizontalInput = Input.GetAxis("Horizontal");
        //using transform modifies x position based on key press
        transform.Translate(Vector2.right * Time.deltaTime * moveSpeed * horizontalInput);

        if (Input.GetButtonDown ("Jump")) {
            // There is no ground check here, so Jump is pressed and handled the same in the air.
            Jump();
				GetComponent<AudioSource>().Play();
        }
        //stores scale in the vector scale
        Vector3 scale = transform.localScale;
        //for checking if the left key is pressed-left
        if (Input.GetAxis("Horizontal") < 0)
        {
            // Only the sign changes between left and right. Zero input leaves the last facing as
            // it was.
            scale.x = -5.092755f;
        }
        //for checking if the right key is pressed-right
        if (Input.GetAxis("Horizontal") > 0)
        {
            scale.x = 5.092755f;
        }
        //applies the scale to the localscale X axis
        transform.localScale = scale;

    }
    void Jump() {
        //sets the upward velocity of the 2d rigidbody to the jump value
        rb2d.velocity = Vector2.up * JUMP_AMOUNT;
        //sets animator anim called isJumping as false or true, here it is set true.
        animator.SetBool("isJumping",true);
 


    }
    //on collision with the ground, clears the animator variable isJumping
    public void OnCollisionEnter2D(Collision2D collisionInfo)
    {
        // Only a collider tagged "Ground" clears isJumping.
        if(collisionInfo.collider.tag=="Ground"){
            animator.SetBool("isJumping",false);
        }
    }
    

}
