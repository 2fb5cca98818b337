using UnityEngine;

public partial class MapMovements : MonoBehaviour
{
    public Transform player;
    private float initX;
    // Start is called before the first frame update
    void Start()
    {
        initX = this.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the map at its starting offset from the player, less 10 units.
        this.transform.position = new Vector3(player.position.x+initX-10,this.transform.position.y,this.transform.position.z);
    }
}
