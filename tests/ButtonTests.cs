// Jobs 8 to 10: the menu buttons, played from the start's scene.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

/// <summary>
/// Plays the button scripts from Scene.Build's scene and checks, frame by frame, which labels and
/// loading bars are shown, which scene is asked for, and which PlayerPrefs values are saved. Image
/// buttons load "normal" two seconds after a click or a Target gaze. CommonButton and
/// VRCommonButton need two clicks, or a gaze held past three seconds that loads "vr" at five.
/// </summary>
public class ButtonTests
{
    private static bool Shown(string name) => Find(name).activeSelf;

    /// <summary>
    /// A load to "normal" saves ImageSwap as the button's image and sets FadeAnimation and
    /// MotionTrue to 1, with HoleOnAnimation left at 0.
    /// </summary>
    private static void AskedForNormalWithImage(int image)
    {
        Assert.Equal("normal", SceneManager.requestedScene);
        Assert.Equal((image, 1, 1, 0), (PlayerPrefs.GetInt("ImageSwap"), PlayerPrefs.GetInt("FadeAnimation"), PlayerPrefs.GetInt("MotionTrue"), PlayerPrefs.GetInt("HoleOnAnimation")));
    }

    [Fact]
    public void EachImageButtonClickedLoadsNormalWithItsImageTwoSecondsLater()
    {
        // Maps each button to the ImageSwap value it saves, so the same image can belong to
        // several buttons, such as 3 for Button4, Button6 and Button12.
        var images = new (string, int)[]
        {
            ("Button2", 0), ("Button3", 2), ("Button4", 3), ("Button5", 4), ("Button5_1", 1), ("Button6", 3),
            ("Button7", 0), ("Button8", 2), ("Button9", 4), ("Button11_1", 6), ("Button11_2", 7), ("Button12", 3),
        };
        Assert.Equal(Scene.imageButtons.Length, images.Length);
        foreach ((string button, int image) in images)
        {
            // 1.98 s is 99 frames: the bar is shown but nothing is asked for yet. The 100th frame,
            // at 2 s, asks for the load.
            Start(true, "click " + button, "wait 1.98");
            Assert.True(Shown(button + " bar"), button);
            Assert.Null(SceneManager.requestedScene);
            Lines("wait 0.02");
            AskedForNormalWithImage(image);
        }
    }

    [Fact]
    public void ImageButtonHoverShowsTheLabelAndLeaveHidesIt()
    {
        Start(true, "hover Button8");
        Assert.True(Shown("Button8 label"));
        Lines("leave Button8");
        Assert.False(Shown("Button8 label"));
    }

    [Fact]
    public void ImageButtonLoadsOnTheReticleUnlessItLeavesWithinTwoSeconds()
    {
        // Three cases are checked. Staying two seconds loads image 4. Leaving after one second
        // logs "Stopped!" and loads nothing. Hand has no Target tag, so it loads nothing and saves
        // no values.
        Start(true, "enter Button9 Reticle", "wait 2");
        AskedForNormalWithImage(4);

        string output = Start(true, "enter Button9 Reticle", "wait 1", "exit Button9 Reticle", "wait 2");
        Assert.Contains("Stopped!", output);
        Assert.Null(SceneManager.requestedScene);

        Start(true, "enter Button9 Hand", "wait 3");
        Assert.Null(SceneManager.requestedScene);
        Assert.Empty(PlayerPrefs.keys);
    }

    [Theory]
    [InlineData("CommonButton")]
    [InlineData("VRCommonButton")]
    public void OneClickShowsTheLabelAndTwoLoadNormal(string button)
    {
        // After one click the label stays for at least 3.2 s and is hidden by 3.3 s. A second
        // click shows the bar and loads two seconds later.
        Start(true, "click " + button);
        Assert.True(Shown(button + " label"));
        Lines("wait 3.2");
        Assert.True(Shown(button + " label"));
        Lines("wait 0.1");
        Assert.False(Shown(button + " label"));
        Assert.Null(SceneManager.requestedScene);

        Start(true, "click " + button, "click " + button);
        Assert.True(Shown(button + " bar"));
        Lines("wait 2");
        AskedForNormalWithImage(button == "CommonButton" ? 5 : 8);
    }

    [Theory]
    [InlineData("CommonButton", "CommonButton")]
    [InlineData("VRCommonButton", "MainAnimation")]
    public void GazeLocksAtThreeSecondsAndLoadsVrAtFive(string button, string animated)
    {
        bool vr = button == "VRCommonButton";
        // Gives null when ResetVR was never saved. Only the VR button saves it: 0 on enter and 1
        // on an early exit.
        int? ResetVR() => PlayerPrefs.keys.Contains("ResetVR") ? PlayerPrefs.GetInt("ResetVR") : null;

        Start(true, "enter " + button + " Reticle");
        Assert.True(Find(animated).GetComponent<Animator>().enabled);
        Assert.True(Shown(button + " label"));
        Assert.Equal(vr ? 0 : (int?) null, ResetVR());
        // Leaving at 2.9 s, before the three-second lock, switches the animator off, and nothing
        // loads even five seconds later.
        Lines("wait 2.9", "exit " + button + " Reticle", "wait 5");
        Assert.False(Find(animated).GetComponent<Animator>().enabled);
        Assert.False(Shown(button + " bar"));
        Assert.Null(SceneManager.requestedScene);
        Assert.Equal(vr ? 1 : (int?) null, ResetVR());

        // Entering again starts the count over.
        Lines("enter " + button + " Reticle", "wait 2.9");
        Assert.False(Shown(button + " bar"));
        // 3.1 s is past the lock, so the bar shows and leaving no longer stops the load. It lands
        // between 4.9 s and 5.1 s after entering.
        Lines("wait 0.2", "exit " + button + " Reticle");
        Assert.True(Shown(button + " bar"));
        Lines("wait 1.8");
        Assert.Null(SceneManager.requestedScene);
        Lines("wait 0.2");
        Assert.Equal("vr", SceneManager.requestedScene);
        Assert.Equal(vr ? 8 : 5, PlayerPrefs.GetInt("ImageSwap"));

        // The load is asked for once, however long the frames run on.
        Lines("wait 1");
        Assert.Single(SceneManager.requestedScenes);
    }
}
