/*
 * Drives the GlavnaSkripta scene through its button names, timed waits and key presses, then
 * checks what it leaves behind: textures, played animations and sounds, PlayerPrefs values, files
 * on disk and the calls recorded on AndroidJavaObject. Each test starts one scene in a fresh data
 * folder. PlayerPrefs, AndroidJavaObject.calls and Host.objects are static, so counts such as
 * Count and Bursts cover everything a test did since its own Start. The assembly attribute in
 * SceneTest turns off parallel tests, so these static values are not mixed between tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of GlavnaSkripta ("Make ME a Superhero").</summary>
public class SuperheroTests : SceneTest
{
    /// <summary>
    /// Subfolder of the test's data folder that Start must create and that most captured pictures
    /// are written to.
    /// </summary>
    string Folder => Path.Combine(data, "Make ME a Superhero");

    static bool Active(string name) => Scena.Find(name).activeInHierarchy;

    /// <summary>
    /// A burst is one clone of the named emitter prefab whose ParticleEmitter has emitted exactly
    /// once.
    /// </summary>
    static int Bursts(string emitter) => Host.objects.Count(o => o.name == emitter + "(Clone)" && o.GetComponent<ParticleEmitter>().emitted == 1);

    /// <summary>
    /// Counts exact matches, so "MoreApps()" and "DrugeReklame()" are told apart by their full
    /// text.
    /// </summary>
    static int Count(string call) => AndroidJavaObject.calls.Count(c => c == call);

    [Fact]
    public void StartShowsTheOverlayTexturePlaysAndMakesTheFolder()
    {
        Start("GlavnaSkripta");
        Assert.Equal("LokalizacijaTex[0]", Texture("ZadnjiLok"));
        Assert.Equal("Play", LastSound("soundHolder"));
        Assert.True(Directory.Exists(Folder));
    }

    /// <summary>
    /// The launch counter runs 1, 2, 0, 1 over four loads, with DugmeBack reloading the scene each
    /// time. On the first load the prompt comes after 181 seconds of waiting but not after 179. The
    /// second load shows none. The third shows one at once and no timed one after 181 more seconds.
    /// </summary>
    [Fact]
    public void RatingPromptFollowsTheLaunchCounterAcrossLoads()
    {
        Start("GlavnaSkripta");
        Assert.Equal(1, PlayerPrefs.GetInt("Paljenje"));
        Scena.Wait(179);
        Assert.Equal(0, Count("OceniIgricu()"));
        Scena.Wait(2);
        Assert.Equal(1, Count("OceniIgricu()"));
        Click("DugmeBack");
        Assert.Equal(2, PlayerPrefs.GetInt("Paljenje"));
        Assert.Equal(1, Count("OceniIgricu()"));
        Click("DugmeBack");
        Assert.Equal(0, PlayerPrefs.GetInt("Paljenje"));
        Assert.Equal(2, Count("OceniIgricu()"));
        Scena.Wait(181);
        Assert.Equal(2, Count("OceniIgricu()"));
        Click("DugmeBack");
        Assert.Equal(1, PlayerPrefs.GetInt("Paljenje"));
    }

    /// <summary>
    /// A stored zvuk of 0 means muted, with the On button showing. Each sound button sets the
    /// volume to 0 or 100 and swaps which button is active.
    /// </summary>
    [Fact]
    public void SoundStateIsReadOnTheFirstFrameAndTheButtonsSwitchIt()
    {
        Application.persistentDataPath = Directory.CreateDirectory(data).FullName;
        PlayerPrefs.SetInt("zvuk", 0);
        Start("GlavnaSkripta");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Active("DugmeSoundOn") && !Active("DugmeSoundOff"));
        Click("DugmeSoundOn");
        Assert.Equal(100, AudioListener.volume);
        Assert.True(Active("DugmeSoundOff") && !Active("DugmeSoundOn"));
        Click("DugmeSoundOff");
        Assert.Equal(0, AudioListener.volume);
    }

    /// <summary>
    /// Example for Glava: first is 8 and max is 21, so 13 right clicks. The odd count leaves
    /// glava-021 on glava2. The next right click wraps to glava-01 on glava1, and the two left
    /// clicks then give 21 and 20. That makes 16 clicks in all, which gives clicks + 3 = 16 bursts.
    /// Plast has no emitter.
    /// </summary>
    [Theory]
    [InlineData("Glava", "glava", "glava-0", 21, 8, "glava", "partikliGlava")]
    [InlineData("Plast", "karlica", "plast-0", 15, 11, "krila", null)]
    [InlineData("Ruke", "ruke", "ruke-0", 17, 11, "ruke", "partikliRuka2")]
    [InlineData("Torzo", "torzo", "trup-0", 16, 11, "torzo", "partikliTrup")]
    [InlineData("Noge", "noge", "noge-0", 17, 11, "noge", "partikliNoge")]
    public void ArrowsStepEachPartWithWrapAtBothEnds(string button, string part, string texture, int max, int first, string slide, string emitter)
    {
        Start("GlavnaSkripta");
        int clicks = max - first;
        for (int i = 0; i < clicks; i++)
            Click("Dugme" + button + "Desno");
        // Each part has two sprite objects, and each press puts the new texture on the other one.
        // The first press lands on part2.
        string incoming = part + (clicks % 2 == 1 ? "2" : "1"), other = part + (clicks % 2 == 1 ? "1" : "2");
        Assert.Equal(texture + max, Texture(incoming));
        Click("Dugme" + button + "Desno");
        Assert.Equal(texture + "1", Texture(other));
        Assert.Equal(slide + " od levo", Played(other));
        Assert.Equal(slide + " na desno", Played(incoming));
        Click("Dugme" + button + "Levo");
        Assert.Equal(texture + max, Texture(incoming));
        Assert.Equal(slide + " od desno", Played(incoming));
        Assert.Equal(slide + " na levo", Played(other));
        Click("Dugme" + button + "Levo");
        Assert.Equal(texture + (max - 1), Texture(other));
        if (emitter != null)
            Assert.Equal(clicks + 3, Bursts(emitter));
    }

    /// <summary>
    /// The whole shuffle is one press. It plays clipRandom and sets every part2 to a number from 1
    /// to its max. Both arm emitters fire.
    /// </summary>
    [Fact]
    public void ShuffleChangesAllFiveParts()
    {
        Start("GlavnaSkripta");
        Click("DugmeShuffle");
        Assert.Equal("clipRandom", LastSound("GlavnaSkripta"));
        foreach ((string part, string texture, int max) in new[] { ("glava", "glava-0", 21), ("karlica", "plast-0", 15), ("noge", "noge-0", 17),
            ("ruke", "ruke-0", 17), ("torzo", "trup-0", 16) })
            Assert.InRange(int.Parse(Texture(part + "2").Substring(texture.Length)), 1, max);
        foreach (string emitter in new[] { "partikliGlava", "partikliNoge", "partikliRuka1", "partikliRuka2", "partikliTrup" })
            Assert.Equal(1, Bursts(emitter));
    }

    [Fact]
    public void MoreAppsAsksTheActivity()
    {
        Start("GlavnaSkripta");
        Click("DugmeMoreApps");
        Assert.Equal("MoreApps()", Calls.Last());
    }

    /// <summary>
    /// Four head arrows, the sound button and a fifth head arrow show no ad. The next press shows
    /// it, logged before that press's own MoreApps() call. Later presses in the same scene show no
    /// second one.
    /// </summary>
    [Fact]
    public void FullScreenAdComesAfterFiveCountedPressesOncePerScene()
    {
        Start("GlavnaSkripta");
        for (int i = 0; i < 4; i++)
            Click("DugmeGlavaDesno");
        Click("DugmeSoundOff");
        Click("DugmeGlavaDesno");
        Assert.Equal(0, Count("DrugeReklame()"));
        Click("DugmeMoreApps");
        Assert.Equal(new[] { "DrugeReklame()", "MoreApps()" }, Calls);
        Click("DugmeMoreApps");
        Click("DugmeGlavaDesno");
        Assert.Equal(1, Count("DrugeReklame()"));
    }

    /// <summary>
    /// While the part buttons are hidden, a click by screen position must not step the head. Once
    /// they are shown again, one left press from 8 gives glava-07 on glava2.
    /// </summary>
    [Fact]
    public void HideAndShowThePartButtons()
    {
        Start("GlavnaSkripta");
        Click("DugmeSkloniDugmice");
        Assert.False(Active("DugmeGlavaLevo"));
        Scena.Click(70, 350);
        Assert.Null(Texture("glava2"));
        Click("DugmeSkloniDugmice");
        Click("DugmeGlavaLevo");
        Assert.Equal("glava-07", Texture("glava2"));
    }

    /// <summary>
    /// OK hides DugmeZaSve and DugmeSkloniDugmice while the overlay is open. dugmici2[0] brings
    /// both back. dugmici2[6] closes the overlay but leaves DugmeZaSve hidden.
    /// </summary>
    [Fact]
    public void OkOpensTheOverlayAndBothMenuButtonsReturn()
    {
        Start("GlavnaSkripta");
        Click("DugmeOK");
        Assert.True(Active("ZadnjiLok") && Active("ZadnjiPoz") && Active("dugmici2[0]"));
        Assert.False(Active("DugmeZaSve") || Active("DugmeSkloniDugmice"));
        Click("dugmici2[0]");
        Assert.False(Active("ZadnjiLok") || Active("ZadnjiPoz"));
        Assert.True(Active("DugmeZaSve") && Active("DugmeSkloniDugmice"));
        Click("DugmeOK");
        Click("dugmici2[6]");
        Assert.False(Active("ZadnjiLok") || Active("DugmeZaSve"));
        Assert.True(Active("DugmeSkloniDugmice"));
    }

    /// <summary>
    /// Slots 2, 3, 1 and 5 give facebook, SaveToSD (twice), contact and wallpaper, logged in click
    /// order. Numbered names skip files that already exist: ContactPhoto1 leads to ContactPhoto2
    /// and screenshot0 to screenshot1. Picture starts at 1 because none exists. The wallpaper goes
    /// to the data folder at double size, 1440 by 2560. The existing file is left unchanged and the
    /// overlay stays open.
    /// </summary>
    [Fact]
    public void CapturesWriteTheirPicturesSkippingExistingNumbersAndHandThemOn()
    {
        Start("GlavnaSkripta");
        File.WriteAllText(Path.Combine(Folder, "ContactPhoto1.png"), "kept");
        File.WriteAllText(Path.Combine(data, "screenshot0.png"), "kept");
        Click("DugmeOK");
        Click("dugmici2[2]");
        Click("dugmici2[3]");
        Click("dugmici2[3]");
        Click("dugmici2[1]");
        Click("dugmici2[5]");
        string facebook = Path.Combine(Folder, "Facebook.png"), contact = Path.Combine(Folder, "ContactPhoto2.png");
        string picture1 = Path.Combine(Folder, "Picture1.png"), picture2 = Path.Combine(Folder, "Picture2.png");
        string wallpaper = Path.Combine(data, "screenshot1.png");
        Assert.Equal(new[] { "facebook(" + facebook + ")", "SaveToSD(" + picture1 + ")", "SaveToSD(" + picture2 + ")",
            "contact(" + contact + ")", "wallpaper(" + wallpaper + ")" }, Calls);
        foreach (string picture in new[] { facebook, picture1, picture2, contact })
            Assert.Equal((720, 1280), PngSize(picture));
        Assert.Equal((1440, 2560), PngSize(wallpaper));
        Assert.Equal("kept", File.ReadAllText(Path.Combine(Folder, "ContactPhoto1.png")));
        Assert.True(Active("ZadnjiLok"));
    }

    /// <summary>
    /// Start over (OK, then dugmici2[4]) and Back must both store the muted state and izdruge = 1
    /// before reloading. The new scene object then comes up muted.
    /// </summary>
    [Theory]
    [InlineData("DugmeOK", "dugmici2[4]")]
    [InlineData("DugmeBack")]
    public void StartOverAndTheBackButtonSaveTheSoundStateAndReloadTheScene(params string[] buttons)
    {
        Start("GlavnaSkripta");
        GameObject scene = Scena.Find("GlavnaSkripta");
        Click("DugmeSoundOff");
        foreach (string button in buttons)
            Click(button);
        Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));
        Assert.Equal(1, PlayerPrefs.GetInt("izdruge"));
        Assert.NotSame(scene, Scena.Find("GlavnaSkripta"));
        Assert.True(Active("DugmeSoundOn") && !Active("DugmeSoundOff"));
        Assert.Equal(0, AudioListener.volume);
    }

    /// <summary>
    /// The first Escape only closes the overlay and keeps the same scene object. The second, from
    /// the building menu, stores zvuk as 1 (sound left on) and izdruge, then reloads.
    /// </summary>
    [Fact]
    public void EscapeReturnsFromTheOverlayAndReloadsFromTheBuildingMenu()
    {
        Start("GlavnaSkripta");
        GameObject scene = Scena.Find("GlavnaSkripta");
        Click("DugmeOK");
        Scena.Key(KeyCode.Escape);
        Assert.False(Active("ZadnjiLok"));
        Assert.True(Active("DugmeZaSve"));
        Assert.Same(scene, Scena.Find("GlavnaSkripta"));
        Scena.Key(KeyCode.Escape);
        Assert.Equal(1, PlayerPrefs.GetInt("zvuk"));
        Assert.Equal(1, PlayerPrefs.GetInt("izdruge"));
        Assert.NotSame(scene, Scena.Find("GlavnaSkripta"));
    }
}
