/*
 * Exercises the character and level selection menus through the GameTest harness. Each test loads
 * a scene, seeding PlayerPrefs first where saved state matters. It drives the UI with command
 * strings passed to Run, such as click, set, select, tap, wait and load. Then it checks which
 * named objects are active, component fields, static GameConstants values and the captured Output
 * text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterSelectionTests : GameTest
{
    /// <summary>
    /// Expects character (1 to 3) to be current, and Lock and UnlockButton to show together, with
    /// SelectButton as their opposite.
    /// </summary>
    static void AssertShown(int character, bool locked)
    {
        Assert.Equal(character, Get<CharacterSelection>("CharacterSelection").currentCharacter);
        // Compares per-character flags in order, so AssertShown(2, ...) needs exactly [false,
        // true, false] for Character1..Character3.
        Assert.Equal(new[] { 1, 2, 3 }.Select(i => i == character), new[] { 1, 2, 3 }.Select(i => Active("Character" + i)));
        Assert.Equal(locked, Active("Lock"));
        Assert.Equal(locked, Active("UnlockButton"));
        Assert.Equal(!locked, Active("SelectButton"));
    }

    [Fact]
    public void NextAndPreviousWrapAndShowEachLock()
    {
        // With car2 stored as 1, the sequence below expects character 2 locked and characters 1
        // and 3 unlocked.
        PlayerPrefs.SetInt(GameConstants.car2, 1);
        Load("VehicleSelection");
        AssertShown(1, false);
        Run("click CharacterSelection nextCar");
        AssertShown(2, true);
        Run("click CharacterSelection nextCar");
        AssertShown(3, false);
        // Moving next from 3 wraps round to 1, and moving back from 1 wraps to 3.
        Run("click CharacterSelection nextCar");
        AssertShown(1, false);
        Run("click CharacterSelection prevCar");
        AssertShown(3, false);
        Run("click CharacterSelection prevCar", "click CharacterSelection prevCar");
        AssertShown(1, false);
    }

    [Fact]
    public void UnlockingCharacterTwoSurvivesAReload()
    {
        Load("VehicleSelection");
        // Unlocking first shows ConfirmationPanel and already hides Lock, and the test click then
        // confirms it.
        Run("click CharacterSelection nextCar", "click CharacterSelection unlockCharacter");
        Assert.True(Active("ConfirmationPanel"));
        Assert.False(Active("Lock"));
        Run("click CharacterSelection test");
        AssertShown(2, false);
        Assert.False(Active("ConfirmationPanel"));

        // Reloading the scene and stepping to character 2 must show it unlocked, so the unlock has
        // to outlive the scene.
        Run("load VehicleSelection", "wait 0.02", "click CharacterSelection nextCar");
        AssertShown(2, false);
    }

    [Fact]
    public void UnlockCharacterOpensThePanelOfEachCharacter()
    {
        Load("VehicleSelection");
        // Character 1 opens neither panel, while character 3 (reached by wrapping back) opens
        // CompletionPanel only.
        Run("click CharacterSelection unlockCharacter");
        Assert.False(Active("ConfirmationPanel") || Active("CompletionPanel"));
        Run("click CharacterSelection prevCar", "click CharacterSelection unlockCharacter");
        Assert.True(Active("CompletionPanel"));
        Assert.False(Active("ConfirmationPanel"));
        Run("click CharacterSelection toggleCompletionPanel false");
        Assert.True(Active("Lock"));
        Assert.False(Active("CompletionPanel"));
    }

    [Fact]
    public void SelectPassesTheCharacterToLevelSelection()
    {
        Load("VehicleSelection");
        // Going back from 1 wraps to 3, so selecting must store 3 in activeCharacter.
        Run("click CharacterSelection prevCar", "click CharacterSelection toLevelSelection");
        Assert.Equal(3, GameConstants.activeCharacter);
        Assert.True(Active("LevelSelection"));
    }

    [Fact]
    public void SlidersMakeTheColour()
    {
        Load("VehicleSelection");
        Run("set RedSlider value 0.25", "set GreenSlider value 0.5", "set BlueSlider value 0.75");
        // Alpha stays 1 whatever the sliders give.
        Assert.Equal(new Color(0.25f, 0.5f, 0.75f, 1), Get<ColorPickerBySliders>("ColorPicker").color);
    }
}

public class LevelSelectionTests : GameTest
{
    [Fact]
    public void LocksFollowTheUnlockedLevels()
    {
        PlayerPrefs.SetInt(GameConstants.unlockedLevels, 3);
        Load("LevelSelection");
        // With 3 levels unlocked, Lock1..Lock3 are hidden and Lock4..Lock10 shown, and nothing can
        // be played before a choice.
        Assert.Equal(Enumerable.Range(1, 10).Select(i => i > 3), Enumerable.Range(1, 10).Select(i => Active("Lock" + i)));
        Assert.False(Active("SelectButton"));
    }

    [Fact]
    public void ALockedLevelKeepsTheEarlierChoiceAndPlayLoadsIt()
    {
        PlayerPrefs.SetInt(GameConstants.unlockedLevels, 3);
        Load("LevelSelection");
        Run("click LevelSelection selectLevel 3");
        Assert.Equal(3, GameConstants.activeLevel);
        Assert.True(Active("SelectButton"));
        Assert.False(Active("LevelLockedPanel"));

        // Level 4 is past the 3 unlocked, so the panel opens and activeLevel keeps the earlier 3.
        Run("click LevelSelection selectLevel 4");
        Assert.Equal(3, GameConstants.activeLevel);
        Assert.True(Active("LevelLockedPanel"));
        Assert.False(Active("SelectButton"));

        Run("click LevelSelection toGamePlay");
        Assert.True(Active("GamePlayManager"));
    }

    [Fact]
    public void SelectingAnItemBringsItIntoView()
    {
        Load("LevelSelection");
        ScrollRect list = Get<ScrollRect>("LevelList");
        // The view shows content y from 600 * position - 500 up 400: Level8 spans -300..-200, Level2 300..400.
        Run("select Level8", "wait 1");
        // Level8 is fully visible when 600p - 500 <= -300 and 600p - 100 >= -200, that is 1/6 <= p
        // <= 1/3; the lower bound 0.16 leaves slack.
        Assert.InRange(list.normalizedPosition.y, 0.16f, 1 / 3f);
        Run("select Level2", "wait 1");
        // Level2 needs 600p - 100 >= 400, so p >= 5/6.
        Assert.InRange(list.normalizedPosition.y, 5 / 6f, 1);

        // Selecting something outside the list must leave the scroll position unchanged.
        float before = list.normalizedPosition.y;
        Run("select SelectButton", "wait 0.1");
        Assert.Equal(before, list.normalizedPosition.y);
    }

    [Fact]
    public void ClicksOnTransparentCornersMiss()
    {
        Load("LevelSelection");
        // Offsets are relative to Level1, and only the middle tap may land, so Output must list
        // miss, land, miss in that order.
        Run("tap Level1 -95 405", "tap Level1 0 450", "tap Level1 95 495");
        Assert.Contains("tap misses\ntap lands\ntap misses\n", Output);
        Assert.DoesNotContain("error", Output);
    }

    [Fact]
    public void AnUnreadableTextureIsReportedAtStart()
    {
        // Level1's sprite texture is made unreadable through Load's second argument, and both
        // error lines must then appear in Output in this order.
        Load("LevelSelection", () => Get<Image>("Level1").sprite.texture.isReadable = false);
        Assert.Contains("error: Texture 'Blank' is not readable.\nerror: This script need an Image with a readbale Texture2D to work.", Output);
    }
}
