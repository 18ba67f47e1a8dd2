/*
 * Moves the enemy toward the player and counts survival time while the player is neither paused
 * nor dead; touching the player kills it. The timer only advances in frames where the enemy moves,
 * so pausing freezes both. Obstacles are matched by name and excluded from colliding with the
 * enemy.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyMovement : MonoBehaviour
{
    public Transform player;
    public float speed;
    public Text timer;
    private float timeNum;
    private int Min;
    private int Sec;
    // Update is called once per frame
    
    void Update()
    {
        if (player && !player.gameObject.GetComponent<PlayerMovement>().Paused && !player.GetComponent<PlayerMovement>().dead)
        {
            // MoveTowards never overshoots, moving at most speed*deltaTime per frame.
            Vector3 newpos = Vector3.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
            transform.position = newpos;
            timeNum += Time.deltaTime;
            // For example, timeNum 125.7 gives Min 2 and Sec 5, shown as 02:05.
            Min = Mathf.FloorToInt(timeNum / 60);
            Sec = Mathf.FloorToInt(timeNum % 60);
            timer.text = "Time Survived: "+Min.ToString("00")+":"+Sec.ToString("00");
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "Player") {
            //kill player 
            Destroy(player.GetChild(0).gameObject);
            // Setting dead stops PlayerMovement's input handling and this enemy's chase and timer.
            player.GetComponent<BoxCollider2D>().enabled = false;
            player.gameObject.GetComponent<PlayerMovement>().dead = true;

        }
        else if (collision.gameObject.name == "obstacle")
        {
            // Ignores this pair from now on, so the enemy passes through obstacles.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
        }
    }
}
