/*
 * Tests three view and sound scripts, each driven by Run. CameraFollow is checked for the camera's
 * position after a frame, CursorScript for the cursor's texture and lock mode, and PlayerSwitch
 * for alternating two clips as each one ends.
 */
using UnityEngine;
using Xunit;

public class ViewTests : SceneTest
{
    [Fact]
    public void Camera_StaysWithinReachOfThePlayer_AtZMinus10()
    {
        var player = Make("Player", 0, 0, "Player");
        var camera = Make("Camera", 50, 10).AddComponent<CameraFollow>();
        camera.Player = player;

        Run(1 / 60f);
        // One frame moves the camera from (50, 10) to (10, 3) and sets z to -10.
        Assert.Equal(new Vector3(10, 3, -10), camera.transform.position);
        camera.transform.position = new Vector2(-40, -8);
        Run(1 / 60f);
        // From (-40, -8) the same frame gives (-30, -5).
        Assert.Equal(new Vector3(-30, -5, -10), camera.transform.position);
    }

    [Fact]
    public void Cursor_TakesItsTexture_ConfinedToTheWindow_UntilTheMouseLeaves()
    {
        var cursor = new GameObject("Cursor").AddComponent<CursorScript>();
        cursor.cursorTexture = new Texture2D();
        // Unlocking first shows that the script sets Confined itself.
        Cursor.lockState = CursorLockMode.None;

        Run(1 / 60f);
        Assert.Same(cursor.cursorTexture, Cursor.texture);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
        // SendMessage calls OnMouseExit by name, which clears the texture.
        cursor.SendMessage("OnMouseExit");
        Assert.Null(Cursor.texture);
    }

    [Fact]
    public void MusicSwitch_PlaysClip1ToItsEnd_ThenSwapsTheClip()
    {
        Spawner(waitToWave: 1000);
        var music = new GameObject("Music").AddComponent<PlayerSwitch>();
        music._AudioSource = music.gameObject.AddComponent<AudioSource>();
        music._AudioClip1 = new AudioClip { length = 1 };
        music._AudioClip2 = new AudioClip { length = 2 };

        Run(0.5f);
        Assert.Same(music._AudioClip1, music._AudioSource.clip);
        Assert.True(music._AudioSource.isPlaying);
        // Clip1 lasts 1 second, so by 1.1 seconds it has ended and Clip2 plays.
        Run(0.6f);
        Assert.Same(music._AudioClip2, music._AudioSource.clip);
        Assert.True(music._AudioSource.isPlaying);
        Run(1.5f);
        Assert.Same(music._AudioClip2, music._AudioSource.clip);
        // Clip2 lasts 2 seconds, so it is still playing at 2.6 seconds and has given way to Clip1
        // by 3.1.
        Run(0.5f);
        Assert.Same(music._AudioClip1, music._AudioSource.clip);
    }
}
