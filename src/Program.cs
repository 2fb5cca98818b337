/*
 * Builds the game's scenes in code and runs them as a console loop, one frame per line of input.
 * Build with scene 1 creates only a GameOver object. Any other number creates the run: a player
 * with collider, rigidbody and Movements, a camera, a wide terrain collider, and a map holding
 * four trigger cacti. Main installs Build as the scene builder, queues scene 0, then for each line
 * read sets the held keys, steps a frame and prints every object's name and position, until quit
 * or end of input.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does Unity's part: builds the scenes and plays them.
public class Program
{
    public static void Build(int scene)
    {
        if (scene == 1)
        {
            new GameObject("GameOver").AddComponent<GameOver>();
            return;
        }
        var player = new GameObject("Player");
        player.transform.position = new Vector3(0f, 1f, 0f);
        player.AddComponent<BoxCollider>();
        var movements = player.AddComponent<Movements>();
        movements.rb = player.AddComponent<Rigidbody>();
        movements.player = player.transform;
        movements.cam = new GameObject("Camera").transform;
        player.AddComponent<DetectCollision>();
        var terrain = new GameObject("Terrain");
        movements.terrainCollider = terrain.AddComponent<BoxCollider>();
        // The terrain is 100 wide and 1 high at y 0, so the player's unit box comes to rest at 0 +
        // (1 + 1) / 2 = 1.
        movements.terrainCollider.size = new Vector3(100f, 1f, 1f);
        terrain.AddComponent<MapMovements>().player = player.transform;
        var map = new GameObject("Map").AddComponent<MapGeneration>();
        map.player = player.transform;
        map.playerMovements = movements;
        map.cactus = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            var cactus = new GameObject("Cactus");
            cactus.transform.position = new Vector3(15f, 1f, 0f);
            // As triggers, the cacti make the physics step call OnTriggerEnter on the player
            // instead of stopping it.
            cactus.AddComponent<BoxCollider>().isTrigger = true;
            map.cactus[i] = cactus.transform;
        }
    }

    static void Main()
    {
        SceneManager.build = Build;
        // This only queues the scene. Build runs on the first Step, so nothing exists until the
        // first line is read.
        SceneManager.LoadScene(0);
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
        {
            // The line is lowercased and split on spaces, and a key is held if its name matches a
            // word. For example, "space escape" gives Space and Escape, and an empty line gives no
            // keys.
            Input.keys = new(Enum.GetValues<KeyCode>().Where(k => line.ToLower().Split(' ').Contains(k.ToString().ToLower())));
            GameObject.Step();
            Console.WriteLine(string.Join("  ", GameObject.all.Select(o => $"{o.name} {o.transform.position.x:0.00},{o.transform.position.y:0.00}")));
        }
    }
}
