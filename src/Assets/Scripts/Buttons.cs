/*
 * Wires the main menu's buttons: Start loads the "Timer" scene, Quit exits the application, and
 * the instruction buttons swap the instruction panel with the menu and background panels. Every
 * listener is attached in Start, so the buttons do nothing before it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    public Button start;
    public Button instruction;
    public GameObject InstructionGameObject;
    public Button BackInstructions;
    public GameObject MainMenuGameObject;
    public GameObject Background;
    public Button QuitButton;

    void Start()
    {
        start.onClick.AddListener(StartGame);

        // The instruction panel starts hidden, so the menu is the first view shown.
        InstructionGameObject.SetActive(false);
        instruction.onClick.AddListener(ShowInstructions);

        BackInstructions.onClick.AddListener(HideInstructions);

        QuitButton.onClick.AddListener(Quit);


    }

    void StartGame()
    {
        SceneManager.LoadScene("Timer");
    }

    void ShowInstructions()
    {
        InstructionGameObject.SetActive(true);
        MainMenuGameObject.SetActive(false);
        Background.SetActive(false);
    }
    /// <summary>
    /// Exact inverse of ShowInstructions, restoring the menu and background.
    /// </summary>
    void HideInstructions()
    {
        InstructionGameObject.SetActive(false);
        MainMenuGameObject.SetActive(true);
        Background.SetActive(true);
    }


    void Quit()
    {
        Application.Quit();
    }
}
