using UnityEngine;

public class sunMovement : MonoBehaviour
{
    private Rigidbody2D rb2d;  
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// A collision with anything at all destroys this object.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision){
        Destroy(gameObject);
    }
}
