/*
 * Checks that each screen, with the system language set to Arabic, shows labels from
 * Resources/Language.ar.json shaped by RTL.Convert, that English keeps the labels built into the
 * scene, and that a store search sends converted text. It also tests RTL.Convert directly on
 * letter joining, the lam-alef ligature, mixed Latin text and the three digit formats. Screen
 * tests run offline so no cloud answer can change what is shown.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using RTLService;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArabicTests : AppTest
{
    /// <summary>
    /// Read once for the class from the test output's Resources folder: translation key to Arabic
    /// text.
    /// </summary>
    static readonly Dictionary<string, string> ar = JsonSerializer.Deserialize<Dictionary<string, string>>(
        File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Language.ar.json")));

    [Fact]
    public void EachScreenShowsItsArabicLabels()
    {
        Application.systemLanguage = SystemLanguage.Arabic;
        // Offline, so the home screen contacts no server and the labels come only from the
        // translation file.
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Start("Home2");
        Engine.Frame();
        Assert.Equal(RTL.Convert(ar["colorAdvisor"]), Find<Localiztion>().colorAdvisor.text);
        // This value stays the raw translation, not converted; the English test expects null here
        // instead.
        Assert.Equal(ar["loadUpdate"], Find<Localiztion>().loadUpdate);

        Engine.Start("Download");
        var download = Find<LocaliztionDownload>();
        Assert.Equal(RTL.Convert(ar["Download"]), download.DownloadT.text);
        // Font size, minimum and maximum auto-size expected once Arabic is applied to the Download
        // label.
        Assert.Equal((30, 25, 45), (download.DownloadT.fontSize, download.DownloadT.resizeTextMinSize, download.DownloadT.resizeTextMaxSize));
        Assert.Equal(TextAnchor.MiddleRight, download.Interior.alignment);

        Engine.Start("StoreLocator");
        Assert.Equal(RTL.Convert(ar["Satellite"]), Find<LocaliztionStore>().Satellite.text);

        Engine.Start("samples");
        var samples = Find<SamplesLocalization>();
        // The samples screen converts with Eastern digits, unlike the default used on the other
        // screens.
        Assert.Equal(RTL.Convert(ar["MyColors"], RTL.NumberFormat.Eastern), samples.MyColors.text);
        Assert.Equal(40, samples.MyColors.fontSize);
        Assert.Equal(RTL.Convert(ar["ok"], RTL.NumberFormat.Eastern), samples.ok.text);

        Engine.Start("RomeCustomizer");
        var advisor = Find<ColorAdvisorLocalization>();
        Assert.Equal(RTL.Convert(ar["EXTERIOR"], RTL.NumberFormat.VisuallyCorrect, false), advisor.SelectExerior.text);
        Assert.Equal(TextAnchor.MiddleRight, advisor.Disclaimer.alignment);
        Assert.Equal(35, advisor.Back2.fontSize);
        Find<DrawLine>().loadLevelHome();
        // Leaving the customizer logs a dialog built from the unconverted Warning and
        // loseYourProgress translations.
        Assert.True(Logged("Dialog: " + ar["Warning"] + ": " + ar["loseYourProgress"]));

        var field = Find<textToArabic>().transform.parent.GetComponent<InputField>();
        field.text = "لون 2771";
        Engine.Frame();
        // After one frame the Text mirrors the parent InputField, converted with noNumberChange so
        // "2771" keeps its Western digits.
        Assert.Equal(RTL.Convert("لون 2771", RTL.NumberFormat.noNumberChange, false), Find<textToArabic>().GetComponent<Text>().text);

        Engine.Start("tutorial");
        Engine.Frame();
        Assert.Equal(ar["Alert"], Find<playscript>().Alert.text);
    }

    [Fact]
    public void EnglishLabelsKeepTheSceneText()
    {
        Engine.Start("Home2");
        Engine.Frame();
        Assert.Equal("Colour Advisor", Find<Localiztion>().colorAdvisor.text);
        Assert.Null(Find<Localiztion>().loadUpdate);
    }

    [Fact]
    public void StoreSearchSendsTheConvertedText()
    {
        Application.systemLanguage = SystemLanguage.Arabic;
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Start("StoreLocator");
        // Quotes keep the space inside the typed value.
        Program.Run("type nameInputField \"دبي 2\"");
        Program.Run("click submitButton");
        // The logged query is the converted form: the digit turns Eastern and comes before the
        // shaped, reversed word.
        Assert.True(Logged("Place search: ٢ \uFEF2\uFE91\uFEA9"));
    }

    [Fact]
    public void LettersJoinIntoTheirContextualForms()
    {
        // Each expected string is written in reverse letter order, using presentation forms chosen
        // by each letter's joining position.
        Assert.Equal("\uFE96\uFEF4\uFE91", RTL.Convert("بيت"));
        Assert.Equal("\uFEAD\uFE8D\uFEA9", RTL.Convert("دار"));
        Assert.Equal("\uFE80\uFEF2\uFEB7", RTL.Convert("شيء"));
        // With the last argument false, the vowel mark in the input is dropped, so the result
        // equals the unmarked word.
        Assert.Equal("\uFE96\uFEF4\uFE91", RTL.Convert("بَيت", RTL.NumberFormat.VisuallyCorrect, false));
    }

    [Fact]
    public void LamAlefBecomesOneLigature()
    {
        Assert.Equal("\uFEE1\uFEFC\uFEB3", RTL.Convert("سلام"));
        // A lone lam followed by alef becomes a single code point.
        Assert.Equal("\uFEFB", RTL.Convert("لا"));
    }

    [Fact]
    public void LatinWordsAndNumbersStayReadable()
    {
        // The Latin word and number keep their own order and move before the reversed Arabic word.
        Assert.Equal("Blue 2771 \uFEE5\uFEEE\uFEDF", RTL.Convert("لون Blue 2771"));
        Assert.Equal("Dubai 12", RTL.Convert("Dubai 12"));
        // Brackets remain as typed around the shaped word.
        Assert.Equal("(\uFEE5\uFEEE\uFEDF)", RTL.Convert("(لون)"));
    }

    [Fact]
    public void DigitsFollowTheNumberFormat()
    {
        Assert.Equal("١٢ \uFEE2\uFED7\uFEAD", RTL.Convert("رقم 12", RTL.NumberFormat.Eastern));
        // VisuallyCorrect turns Eastern digits into Western ones, while noNumberChange below
        // leaves "١٢" as it is.
        Assert.Equal("12 \uFEE2\uFED7\uFEAD", RTL.Convert("رقم ١٢", RTL.NumberFormat.VisuallyCorrect));
        Assert.Equal("١٢ \uFEE2\uFED7\uFEAD", RTL.Convert("رقم ١٢", RTL.NumberFormat.noNumberChange));
    }
}
