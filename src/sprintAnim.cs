/*
 * Keeps the animator's "isDashing" flag set while left Shift is held, starting with it cleared.
 */
using UnityEngine;

public class sprintAnim : MonoBehaviour
{
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        // The inspector value is replaced by the Animator on this same object.
        animator = gameObject.GetComponent<Animator>();
        animator.SetBool("isDashing", false);
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.LeftShift)){
            animator.SetBool("isDashing", true);
        }
        if(Input.GetKeyUp(KeyCode.LeftShift)){
            animator.SetBool("isDashing", false);

        }
        
    }
}
