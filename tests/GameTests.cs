/*
 * Drives the game one input line at a time through Program.Run and checks the text dump of active
 * objects that it returns. The engine state is static and carries over between tests, so each test
 * calls Program.Load first, which rebuilds the main menu and clears Application.quit.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Every line runs, in order, but only the dump from the last line is returned.
    /// </summary>
    static string Run(params string[] lines) => lines.Aggregate("", (_, line) => Program.Run(line));

    static Transform Find(string name) => GameObject.Find(name).transform;

    [Fact]
    public void Menu()
    {
        Program.Load();
        // The dump lists only active objects, so after Help the Background is no longer shown.
        Assert.DoesNotContain("Background", Run("Help"));
        Assert.Contains("Background", Run("Back"));
        Run("Quit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void PlayerWalksJumpsCrouchesAndEats()
    {
        Program.Load();
        Assert.Contains("Player (1.99, 0.00)", Run("10 Play D"));
        Assert.Contains("Player (1.99, 0.60)", Run("Space", "Space"));
        Run("LeftShift", "6");
        Assert.Equal(0.5f, Find("Player").localScale.x);
        // The empty line runs one frame with no key held, which releases RightShift.
        Run("RightShift", "");
        Assert.Equal(1, Find("Player").localScale.x);
        Assert.Contains("Energy (0.00, 0.00) 0.9945\n", Run("400 D", "E", "D"));
        Assert.True(GameObject.Find("juice").GetComponent<ParticleSystem>().isPlaying);
        Assert.Contains("Energy (0.00, 0.00) 0.994\n", Run("50", "D"));
        Assert.Contains("Energy (0.00, 0.00) 0.2\n", Run("2100 D", "E"));
    }

    [Fact]
    public void EnemyChasesTillPausedOrTheKill()
    {
        Program.Load();
        Assert.Contains("Time Survived: 00:01", Run("51 Play"));
        string paused = Run("Escape");
        Assert.Contains("Enemy (-2.98, 0.00)", paused);
        // While paused, fifty more frames leave the dump unchanged.
        Assert.Equal(paused, Run("50"));
        Assert.NotEqual(paused, Run("Resume"));
        Assert.Contains("obstacle (10.00", Run("60 D", "200"));
        // Compares the two x positions to two decimal places.
        Assert.Equal(Find("Player").position.x, Find("Camera").position.x, 2);
        Assert.Contains("Player (11.00", Run("50 A"));
        // (.|\n)* lets the match span lines, since . alone stops at a newline.
        Assert.Matches("You Died.(.|\n)*00:14", Run("1000"));
        Assert.Matches("Sprite(.|\n)*00:00", Run("R", ""));
        Assert.Contains("Play (", Run("200", "Q"));
        Assert.Contains("Play (", Run("Play", "Escape", "Menu"));
    }
}
