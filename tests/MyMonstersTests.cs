using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of GlavnaSuperHero ("My monsters").</summary>
public class MyMonstersTests : SceneTest
{
    /// <summary>
    /// This is the highest shape number of each part, with shapes counted from 1. The random and
    /// start-over tests read the number after the part name in texture names such as "karlica 17".
    /// </summary>
    static readonly (string part, int max)[] parts = { ("glava", 9), ("karlica", 22), ("kosa", 22), ("krila", 32), ("noge", 30),
        ("oci", 14), ("rep", 20), ("ruke", 33), ("torzo", 30), ("usi", 27), ("usta", 18) };

    string Folder => Path.Combine(data, "My monsters");

    public MyMonstersTests() => Start("GlavnaSuperHero");

    [Fact]
    public void StartAsksForTheBannerPlaysTheMusicAndMakesTheFolder()
    {
        // Starting the scene alone makes exactly one activity call, for the banner.
        Assert.Equal(new[] { "Reklame()" }, Calls);
        Assert.Equal("Play", LastSound("soundHolder"));
        Assert.True(Directory.Exists(Folder));
    }

    [Fact]
    public void MuteAndUnmuteOnTheMainAndPartMenus()
    {
        // mute sets the listener volume to 0. unmute, clicked on a part menu, restores 1, after
        // which the mute button is drawn again.
        Click("mute");
        Assert.Equal(0, AudioListener.volume);
        Click("ruke desno");
        Click("unmute");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Drawn("mute"));
    }

    [Fact]
    public void MoreAppsAsksTheActivity()
    {
        Click("loadgame");
        Assert.Equal("MoreApps()", Calls.Last());
    }

    [Fact]
    public void HeadButtonStepsBackFromOneToNineThenEight()
    {
        // From shape 1 the head steps back to 9, wrapping at the low end. glava1 and glava2 take
        // turns: the newly shown one plays "od desno" and the old one "na levo".
        Click("glava desno");
        Assert.Equal("glava 9", Texture("glava2"));
        Assert.Equal("glava od desno", Played("glava2"));
        Assert.Equal("glava na levo", Played("glava1"));
        Click("glava desno");
        Assert.Equal("glava 8", Texture("glava1"));
        Assert.Equal("glava od desno", Played("glava1"));
        Assert.Equal("glava na levo", Played("glava2"));
    }

    [Theory]
    [InlineData("ruke desno", "karlica", 22)]
    [InlineData("torzo desno", "kosa", 22)]
    [InlineData("usi desno", "krila", 32)]
    [InlineData("usta desno", "noge", 30)]
    [InlineData("rep desno", "oci", 14)]
    [InlineData("krila desno", "rep", 20)]
    [InlineData("noge desno", "ruke", 33)]
    [InlineData("oci desno", "torzo", 30)]
    [InlineData("kosa desno", "usi", 27)]
    [InlineData("ramena desno", "usta", 18)]
    public void PartMenuStepsItsPartWithWrapAtBothEndsAndOkReturns(string button, string part, int max)
    {
        // Each part button opens the menu of a different part; for example, ruke desno edits
        // karlica. From shape 1 the trace is forward to 2, back to 1, back to max (wrap), then
        // forward to 1 (wrap), with the two objects alternating.
        Click(button);
        Click("desnodugme");
        Assert.Equal(part + " 2", Texture(part + "2"));
        Assert.Equal(part + " od levo", Played(part + "2"));
        Click("levodugme");
        Assert.Equal(part + " 1", Texture(part + "1"));
        Click("levodugme");
        Assert.Equal(part + " " + max, Texture(part + "2"));
        Assert.Equal(part + " od desno", Played(part + "2"));
        Assert.Equal(part + " na levo", Played(part + "1"));
        Click("desnodugme");
        Assert.Equal(part + " 1", Texture(part + "1"));
        Assert.Equal(part + " na desno", Played(part + "2"));
        Click("okdugme");
        Assert.True(Drawn("glava desno"));
        Assert.False(Drawn("okdugme"));
    }

    [Fact]
    public void BackgroundArrowsWrapOverPozadine()
    {
        // karlica desno opens the background menu, where stepping back from background 0 wraps to
        // the last of the ten Pozadine.
        Click("karlica desno");
        Click("levodugme");
        Assert.Equal("pozadina od desno", Played("Pozadine[9]"));
        Assert.Equal("pozadina na levo", Played("Pozadine[0]"));
        Click("desnodugme");
        Assert.Equal("pozadina od levo", Played("Pozadine[0]"));
        Assert.Equal("pozadina na desno", Played("Pozadine[9]"));
    }

    [Fact]
    public void RandomChangesEveryPartWithinItsRangeAndTheBackground()
    {
        // suknja desno is the random button: it plays clipRandom, and each part lands within its
        // range.
        Click("suknja desno");
        Assert.Equal("clipRandom", LastSound("GlavnaSuperHero"));
        foreach ((string part, int max) in parts)
        {
            int shape = int.Parse(Texture(part + "2").Substring(part.Length + 1));
            Assert.InRange(shape, 1, max);
            Assert.StartsWith(part + " od", Played(part + "2"));
        }
        // Exactly one background plays its entering animation.
        Assert.Single(Enumerable.Range(0, 10), i => Played("Pozadine[" + i + "]") == "pozadina od desno");
    }

    [Fact]
    public void ShareMenuOpensAndCancelReturns()
    {
        Click("duga");
        Assert.True(Drawn("facebookdugme"));
        Click("canceldugme");
        Assert.True(Drawn("glava desno"));
    }

    [Fact]
    public void FacebookOverwritesItsPictureAndTheAdIsAskedOnce()
    {
        Click("duga");
        Click("facebookdugme");
        string path = Path.Combine(Folder, "Facebook.png");
        // The picture has the screen size, 720 by 1280, so it was captured at super size 1.
        Assert.Equal((720, 1280), PngSize(path));
        Click("facebookdugme");
        // The second click writes the same file again but makes no second DrugeReklame call.
        Assert.Equal(new[] { "Reklame()", "DrugeReklame()", "facebook(" + path + ")", "facebook(" + path + ")" }, Calls);
        Assert.Single(Directory.GetFiles(Folder));
        Assert.True(Drawn("facebookdugme"));
    }

    [Theory]
    [InlineData("wallpaperdugme", "Wallpaper", "wallpaper")]
    [InlineData("contactdugme", "ContactPhoto", "setcontact")]
    public void WallpaperAndContactWriteTheirPictureAndHandItOn(string button, string picture, string method)
    {
        Click("duga");
        Click(button);
        string path = Path.Combine(Folder, picture + ".png");
        Assert.Equal((720, 1280), PngSize(path));
        Assert.Equal(method + "(" + path + ")", Calls.Last());
    }

    [Fact]
    public void SaveNumbersItsPicturesSkippingExistingOnes()
    {
        Click("duga");
        Click("savedugme");
        // Picture2.png is written by hand between the two saves, so the second save must skip it
        // and take Picture3.
        File.WriteAllText(Path.Combine(Folder, "Picture2.png"), "kept");
        Click("savedugme");
        Assert.Equal("kept", File.ReadAllText(Path.Combine(Folder, "Picture2.png")));
        Assert.Equal((720, 1280), PngSize(Path.Combine(Folder, "Picture3.png")));
        Assert.Equal(new[] { "SaveToSD(" + Path.Combine(Folder, "Picture1.png") + ")", "SaveToSD(" + Path.Combine(Folder, "Picture3.png") + ")" },
            Calls.Where(c => c.StartsWith("SaveToSD")));
    }

    [Fact]
    public void StartOverPutsEveryPartToShapeOneAndTheFirstBackground()
    {
        // Moves karlica and the background off their first shapes so that start over has something
        // to reset.
        Click("ruke desno");
        Click("levodugme");
        Click("okdugme");
        Click("karlica desno");
        Click("levodugme");
        Click("okdugme");
        Click("duga");
        Click("startoverdugme");
        foreach ((string part, int _) in parts)
            Assert.True(Texture(part + "1") == part + " 1" && Texture(part + "2") == part + " 1", part);
        Assert.True(Drawn("glava desno"));
        // After start over, steps count from 1 again: karlica goes to 2 and the background to
        // index 1.
        Click("ruke desno");
        Click("desnodugme");
        Assert.Equal("karlica 2", Texture("karlica1"));
        Click("okdugme");
        Click("karlica desno");
        Click("desnodugme");
        Assert.Equal("pozadina od levo", Played("Pozadine[1]"));
    }

    [Fact]
    public void BackKeyReturnsFromEachMenuAndQuitsFromTheMain()
    {
        Click("ruke desno");
        // Escape goes through Scena.Key; on the main menu it calls SmartWall and quits, which
        // Host.quit shows once that frame ends.
        Scena.Key(KeyCode.Escape);
        Assert.True(Drawn("glava desno"));
        Click("duga");
        Scena.Key(KeyCode.Escape);
        Assert.True(Drawn("glava desno"));
        Assert.False(Host.quit);
        Scena.Key(KeyCode.Escape);
        Assert.Equal("SmartWall()", Calls.Last());
        Assert.True(Host.quit);
    }

    [Fact]
    public void AClickIsTakenByOneButtonOnly()
    {
        // (600, 950) lies on the "noge desno" button and on the part menu's next arrow, which is
        // drawn in the same pass once that button opens the menu.
        Scena.Click(600, 950);
        // The menu opened, but the arrow drawn under the same click neither stepped ruke nor
        // played a sound.
        Assert.True(Drawn("desnodugme"));
        Assert.Null(Texture("ruke2"));
        Assert.Empty(Scena.Find("GlavnaSuperHero").audio.played);
    }
}
