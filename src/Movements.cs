/*
 * Moves the player forward each frame at a speed that keeps rising, and keeps the camera on the
 * player's x. It also handles the jump, fast-fall and quit keys. Jumping works only near the top
 * of the terrain collider.
 */
using UnityEngine;

public partial class Movements : MonoBehaviour
{
    public Rigidbody rb;
    public Transform player;
    public Transform cam;
    public BoxCollider terrainCollider;
    private float preY;
    public float speed = 2f;
    public float increment = 0.0336f;
    public float jumpForce = 8f;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        float dt = Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Space)){
            if(canJump()){
                rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
            }
        }

        // preY holds last frame's height, so falling since then adds extra downward acceleration.
        if(preY > player.position.y){
            rb.AddForce(Vector3.down,ForceMode.Acceleration);
        }

        if(Input.GetKeyDown(KeyCode.LeftShift)){
            if(!canJump()){
                rb.AddForce(Vector3.down*15,ForceMode.Impulse);
            }
        }

        if(Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit();
        }

        player.position = new Vector3(player.transform.position.x+speed*dt,player.transform.position.y,player.position.z);
        cam.position = new Vector3(player.transform.position.x,cam.position.y,cam.position.z);
        player.rotation = new Quaternion(0f,0f,0f,1f);
        // At the default values, speed rises by 0.0336 per second, about 2.02 per minute.
        speed += increment*dt;
        preY = player.position.y;
    }
    bool canJump(){
        return this.transform.position.y  < terrainCollider.size.y + terrainCollider.transform.position.y+0.05f;
    }
}
