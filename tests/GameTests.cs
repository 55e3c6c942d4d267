/*
 * Drives Host the way its input loop would, calling Run with command lines and checking the
 * printed state, positions found by name and the static engine fields. The constructor, which
 * xUnit runs before each test, clears saved scores, resets time and timeScale and builds the
 * endless-mode scene through Load, so each test starts from a fresh scene unless it loads the menu
 * itself. X reads an object's world x, and Obstacles counts the spawner's copies by their clone
 * name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the engine's state is static.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.saved.Clear();
        Time.time = 0;
        Time.timeScale = 1;
        Host.Load("EndlessMode");
    }

    static float X(string name) => Host.Find(name).transform.position.x;
    static int Obstacles() => GameObject.Live.Count(o => o.name == "Obstacle(Clone)");

    [Fact]
    public void MenuShowsBestScore()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        Host.Load("Menu");
        Assert.Contains("text 7", Host.Run("step 0"));
    }

    [Fact]
    public void MenuPanelsSwitch()
    {
        Host.Load("Menu");
        // Lines come in creation order (Menu, Main, Settings, HowToPanel, HighScoreText, Slider)
        // with hidden panels left out, so HowToPanel right after Menu means Main was hidden.
        Assert.StartsWith("Menu 0 0\nHowToPanel", Host.Run("HowTo"));
        Assert.Contains("Settings", Host.Run("OptionMenu"));
        Assert.StartsWith("Menu 0 0\nMain 0 0\nHighScoreText", Host.Run("BackToMain"));
    }

    [Fact]
    public void QuitGameEndsTheGame()
    {
        Host.Load("Menu");
        Host.Run("QuitGame");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void PlayGameLoadsEndlessModeUnpaused()
    {
        Host.Load("Menu");
        Time.timeScale = 0;
        Assert.Contains("Player 0 0 velocity 0 0 mass 1", Host.Run("Play_Game"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HoldingLiftsAndReleaseScalesVelocity()
    {
        Assert.Contains("velocity 0 2 ", Host.Run("hold 2"));
        Host.Run("Set_Pause");
        Host.Run("step 1");
        Host.Run("UnSet_Pause");
        Assert.Contains("velocity 0 1 ", Host.Run("step 1"));
    }

    [Fact]
    public void CrashEndsRunAndPanelButtonsLoadScenes()
    {
        Assert.Contains("GameOverPanel", Host.Run("touch Player Border"));
        Assert.Contains("velocity 0 0 ", Host.Run("hold 2"));
        Assert.DoesNotContain("GameOverPanel", Host.Run("Restart"));
        Assert.Contains("Main", Host.Run("BackToMainMenu"));
    }

    [Fact]
    public void CameraScrollsUntilGameOver()
    {
        Host.Run("step 10");
        Host.Run("touch Player Border");
        Host.Run("step 10");
        // The first ten frames are 0.2 s, which at Speed 2 gives 0.4, so the ten frames after the
        // crash must not move the camera.
        Assert.Equal(0.4f, X("Camera"), 3);
    }

    [Fact]
    public void BackgroundTilesLeapfrog()
    {
        Host.Run("step 350");
        Assert.Equal(40, X("Background2"));
        Host.Run("step 500");
        Assert.Equal(40, X("Background1"));
    }

    [Fact]
    public void SpawnerSpawnsNearItselfUntilGameOver()
    {
        // 45 frames are 0.9 s, short of the SpawnTime of 1 set by Host; 55 frames, 1.1 s, are past
        // it.
        Host.Run("step 45");
        Assert.Equal(0, Obstacles());
        Host.Run("step 10");
        // The spawner rides the camera while the copy stays where it was made; 55 frames end 0.1 s
        // after a spawn at 1 s, and 0.1 s at Speed 2 is 0.2, the lower bound.
        Assert.InRange(X("Obstacle(Clone)") - X("Spawner"), -0.2f, 0);
        Host.Run("step 100");
        Assert.Equal(2, Obstacles());
        Host.Run("touch Player Border");
        Host.Run("step 200");
        Assert.Equal(2, Obstacles());
    }

    [Fact]
    public void BorderRemovesAllButBackgroundAndPlayer()
    {
        Host.Run("step 160");
        Collider2D border = Host.Find("Border").GetComponent<Collider2D>();
        border.gameObject.SendMessage("OnTriggerEnter2D", Host.Find("Obstacle(Clone)").GetComponent<Collider2D>());
        Host.Find("Obstacle(Clone)").SendMessage("OnTriggerEnter2D", border);
        Assert.Equal(0, Obstacles());
        Host.Run("touch Border Player");
        Assert.Contains("Background1", Host.Run("touch Border Background1"));
        Assert.NotNull(Host.Find("Player"));
    }

    [Fact]
    public void ExtrasVanishAndOnlyThePlayerChangesMass()
    {
        Assert.Contains("mass 1", Host.Run("touch Extras Border"));
        Host.Run("Restart");
        string state = Host.Run("touch Extras Player");
        Assert.DoesNotContain("Extras", state);
        Assert.DoesNotContain("GameOverPanel", state);
        Assert.Contains("mass 0", state);
    }

    [Fact]
    public void ScoreCountsSecondsAndSavesOnlyABetterBest()
    {
        // 110 frames are 2.2 s, shown as whole seconds.
        Assert.Contains("ScoreText 0 0 text 2", Host.Run("step 110"));
        Host.Run("touch Player Border");
        Assert.Contains("HighScoreText 0 0 text 2", Host.Run("step 1"));
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore", 0));
        PlayerPrefs.SetInt("HighScore", 5);
        Host.Run("step 1");
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore", 0));
    }

    [Fact]
    public void PauseFreezesTimeAndItsButtonsUnpause()
    {
        Host.Run("step 60");
        Assert.Contains("PauseCanvas", Host.Run("Set_Pause"));
        Assert.Contains("velocity 0 0 ", Host.Run("hold 100"));
        // 60 frames of 0.02 s at Speed 2 bring the camera to 2.4, and the 100 paused frames add
        // nothing.
        Assert.Equal(2.4f, X("Camera"), 3);
        Assert.DoesNotContain("PauseCanvas", Host.Run("UnSet_Pause"));
        Host.Run("Set_Pause");
        Assert.Contains("Camera 0 0", Host.Run("Restart"));
        Assert.Equal(1, Time.timeScale);
        Host.Run("Set_Pause");
        Assert.Contains("Main", Host.Run("Go_Home"));
        Assert.Equal(1, Time.timeScale);
    }
}
