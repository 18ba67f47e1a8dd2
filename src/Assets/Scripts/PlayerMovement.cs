/*
 * Drives the player from keyboard input. Shift toggles crouch by halving or doubling scale, E
 * plays an eating animation that refills energy, Escape opens a pause menu, and moving spends
 * energy. Energy scales both horizontal and jump input, so an empty bar stops all input-driven
 * motion. The public AnimationStart and AnimationEnd set and clear the Eating flag that blocks
 * input. Once dead, Q or R reloads a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    public Rigidbody2D body;

    public Slider energyBar;

    public float speed = 10;
    bool IsCrouched;
    private bool IsGrounded = true;

    float energyValue;
    public Animator PlayerAnimation;
    public ParticleSystem juice;
    bool Eating;
    public bool dead;
    public AudioSource crunch;

    public Text YouDied;

    public Transform PauseMenu;

    public bool Paused;

    void Start()
    {
        // Energy is read from the slider once; after this the field is the source and is pushed
        // back to the slider.
        energyValue = energyBar.value;
        PlayerAnimation = GetComponent<Animator>();
        PauseMenu.gameObject.SetActive(false);
        // Relies on child order: child 1 resumes the game and child 2 leaves for the main menu.
        PauseMenu.GetChild(1).GetComponent<Button>().onClick.AddListener(BackToGame);
        PauseMenu.GetChild(2).GetComponent<Button>().onClick.AddListener(BackToMainMenu);
    }


    void Update()
    {
        if (!dead)
        {
            if (!Eating && !Paused)
            {
                // Crouch toggles on key release, one toggle per release.
                if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
                {
                    if (!IsCrouched)
                    {
                        transform.localScale /= 2;
                        IsCrouched = true;
                    }
                    else
                    {
                        transform.localScale *= 2;
                        IsCrouched = false;
                    }

                }
                else if (Input.GetKeyDown(KeyCode.E) && !Eating)
                {
                    PlayerAnimation.Play("Eating");
                    // The refill is capped at 0.2 and never passes 1: at 0.9 it adds 0.1, and at
                    // 0.3 it adds 0.2.
                    float repenishEnergy = 1 - energyValue;
                    if (repenishEnergy > 0.2f)
                    {
                        repenishEnergy = 0.2f;
                    }
                    energyValue += repenishEnergy;
                }
                else if (Input.GetKey(KeyCode.Escape))
                {
                    Paused = true;
                    PauseMenu.gameObject.SetActive(true);
                }



                // Gravity and movement are applied only while some key is held.
                if (Input.anyKey)
                {
                    // Vertical input is 5 only when Space is held while grounded with energy above
                    // 0.
                    Vector2 movevec = new Vector2(Input.GetAxis("Horizontal"), Input.GetKey(KeyCode.Space) && IsGrounded && energyValue > 0 ? 5 : 0);


                    if (movevec != Vector2.zero)
                    {
                        // Drains 1/40 per second of movement, so a full bar lasts 40 seconds,
                        // clamped at 0.
                        energyValue = System.Math.Max(energyValue - Time.deltaTime / 40, 0);
                    }
                    energyBar.value = energyValue;

                    // Gravity times gravityScale is added to the input, which is scaled by speed
                    // and energy; with speed 10, energy 0.5 and full right input, that is 5
                    // units/s horizontally.
                    Vector2 moveSpeed = Physics2D.gravity * body.gravityScale + movevec * speed * energyValue;

                    body.MovePosition(body.position + moveSpeed * Time.deltaTime);
                }
            }


        }
        else
        {
            // Runs every frame while dead, so the message and the Q/R checks stay live.
            YouDied.text = "You Died.Press Q to quit or press R to restart.";
            if (Input.GetKey(KeyCode.Q))
            {
                SceneManager.LoadScene("Main Menu");
            }
            else if (Input.GetKey(KeyCode.R))
            {
                SceneManager.LoadScene("Timer");
            }
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        // IsGrounded follows contact with an object named "floor"; it starts true.
        if (collision.gameObject.name == "floor")
        {
            IsGrounded = true;
        }

    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.name == "floor")
        {
            IsGrounded = false;
        }

    }
    public void AnimationStart()
    {
        juice.Play();
        crunch.Play();
        Eating = true;
    }
    public void AnimationEnd()
    {
        juice.Stop();
        crunch.Stop();
        // Returns the animator to its default state after eating.
        PlayerAnimation.Play("PlayerAnimation");
        Eating = false;
    }

    private void BackToGame()
    {
        PauseMenu.gameObject.SetActive(false);
        Paused = false;
    }

    private void BackToMainMenu()
    {
        SceneManager.LoadScene("Main Menu");
    }
}
