/*
 * Places cactus transforms along the x axis and recycles them as the player moves forward. Start
 * spaces each cactus after the one before it in array order. Update moves any cactus more than
 * 12.5 units behind the player past the furthest cactus. The minimum gap grows with the speed read
 * from Movements. About 15% of placements add up to 0.185 to a cactus's height, and the rest reset
 * its y scale to 1.
 */
using UnityEngine;

public partial class MapGeneration : MonoBehaviour
{
    public Transform[] cactus;
    public Transform player;
    public Movements playerMovements;
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        for (int i=1; i<cactus.Length; i++){
            // cactus[0] keeps its scene position, and each later gap is between 7.8125
            // (5*1.25*1.25) and 21.
            cactus [i].position = new Vector3(cactus [i-1].position.x+Random.Range(5*1.25f*1.25f,21f),cactus [i].position.y,cactus [i].position.z);
            if(Random.Range(0f,1f)>=0.85f){
                cactus [i].localScale = new Vector3(cactus [i].localScale.x,cactus [i].localScale.y+Random.Range(0f,0.185f),cactus [i].localScale.z);
            }
            else{
                cactus [i].localScale = new Vector3(cactus [i].localScale.x,1f,cactus [i].localScale.z);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        speed = playerMovements.speed;
        for (int i=0; i<cactus.Length; i++){
            if(cactus [i].position.x < player.position.x - 12.5f){
                //CHANGE CACTUS POSITION
                Transform lastCactus = getLastCactus();
                // At speed 2 the gap is between 8.75 (6.25+2.5) and 21.
                cactus[i].position = new Vector3(lastCactus.position.x + Random.Range(5f*1.25f+speed*1.25f,21f),cactus [i].position.y,cactus [i].position.z);
                //CHANGE CACTUS SIZE
                if(Random.Range(0f,1f)>=0.85f){
                    cactus [i].localScale = new Vector3(cactus [i].localScale.x,cactus [i].localScale.y+Random.Range(0f,0.185f),cactus [i].localScale.z);
                }
                else{
                    cactus [i].localScale = new Vector3(cactus [i].localScale.x,1f,cactus [i].localScale.z);
                }
            }
        }
    }
    /// <summary>
    /// Returns the cactus with the largest x, and on a tie it keeps the earliest index.
    /// </summary>
    private Transform getLastCactus(){
        Transform lastCactus = cactus[0];
        for(int i=1; i<cactus.Length; i++){
            if(cactus[i].position.x > lastCactus.position.x){
                lastCactus = cactus[i];
            }
        }
        return lastCactus;
    }
}
