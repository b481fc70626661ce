/*
 * Each test boots the program, acts through the handlers its buttons call or through
 * BillingService.RecordPurchase, advances frames with Host.Run or Host.RunUntil, then checks
 * screen fields, the saved purchase state and the save folder. ShownDLC waits for the new-content
 * panel to reach an expansion. Popup reads the generic popup that purchases and failed buys raise,
 * and that popup is dismissed with OnOkClick before the menu is used. The last test loads the boot
 * scene by hand to check the company screen before booting normally.
 */
using System;
using System.IO;
using System.Linq;
using allalor.screenmanager;
using Billing;
using RentaBex.CrossPromo.Plugin.View;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The store and new-content screens, cross-promotion, credits and company screens, from the start.
public class StoreTests : ProgramTest
{
    public StoreTests()
        : base(true, true)
    {
    }

    /// <summary>
    /// Waits, with a limit of 300, until the new-content screen exists with the given expansion
    /// selected; the lambda stores the screen in tScreen, so the returned value is the instance
    /// that met the condition.
    /// </summary>
    private static NewDLCScreen ShownDLC(EGameVersion aVersion)
    {
        NewDLCScreen tScreen = null;
        Assert.True(Host.RunUntil(() => (tScreen = ScreenManager.Instance.GetScreen(EScreen.NewDLCScreen) as NewDLCScreen) != null && tScreen.m_ExpansionSelected == aVersion, 300));
        return tScreen;
    }

    private static GenericPopup Popup()
    {
        return (GenericPopup)ScreenManager.Instance.GetScreen(EScreen.GenericPopup);
    }

    [Fact]
    public void NewDLCScreenListsTheExpansionsWithTheirOwnedState()
    {
        Boot(300);
        // Recording the purchase raises a popup, and dismissing it leaves the main menu in front.
        BillingService.RecordPurchase("Winter");
        Popup().OnOkClick();
        MainMenuScreen tMenu = (MainMenuScreen)ScreenManager.Instance.GetScreen(EScreen.MainMenuScreen);
        Host.Run(1);

        // The menu loops through the expansions in the store's item order.
        Assert.Equal(CarcaStoreDataManager.Instance.m_StoreItems.Select(t => t.GameVersion), tMenu.m_newDLCToLoopList);
        foreach (EGameVersion tVersion in tMenu.m_newDLCToLoopList)
        {
            NewDLCScreen tScreen = ShownDLC(tVersion);
            // Only Winter, the one recorded purchase, has its buy button disabled; the tutorial
            // button shows only for the two expansions named.
            Assert.Equal(tVersion != EGameVersion.Winter, tScreen.m_BuyBtn.interactable);
            Assert.Equal(tVersion == EGameVersion.InnsAndCathedrals || tVersion == EGameVersion.TradersAndBuilders, tScreen.m_TutoBtn.gameObject.activeSelf);
        }
        // After the full pass, this waits for Closed Garden to come round again.
        NewDLCScreen tLast = ShownDLC(EGameVersion.ClosedGarden);
        Assert.Equal("Closed Garden", tLast.m_ExpTitleText.text);

        // Its rules close to the main menu, which shows the panel again.
        tLast.OnRulesClick();
        Shown<RulesScreen>(EScreen.RulesScreen).OnCloseClick();
        Assert.NotNull(Shown<MainMenuScreen>(EScreen.MainMenuScreen));
        // Passes only if the panel's loop reaches the first listed expansion again after the rules
        // screen closes.
        ShownDLC(tMenu.m_newDLCToLoopList[0]);
    }

    [Fact]
    public void ABuyEndsUnpaidWithTheFailPopup()
    {
        Boot(300);
        ShownDLC(EGameVersion.Abbot).OnBuyClick();

        // With no payment made, the buy opens the store screen and ends with the fail popup, whose
        // text carries the expansion's title key as it stands.
        Assert.IsType<StoreScreen>(ScreenManager.Instance.GetScreen(EScreen.StoreScreen));
        Assert.Equal("CARC_UI_STORE_ABBOT_TITLE could not be downloaded.", Popup().m_Message.text);
        Popup().OnOkClick();
        // Confirming closes the store without marking Abbot bought or writing IAPStore.bin, the
        // file that a recorded purchase does write.
        Assert.NotNull(Shown<MainMenuScreen>(EScreen.MainMenuScreen));
        Assert.False(ScreenManager.Instance.ScreenExist(EScreen.StoreScreen));
        Assert.False(IglooSaveGameManager.Instance.DataIAPStore.IsBuy(EGameVersion.Abbot));
        Assert.False(File.Exists(Path.Combine(m_SaveFolder, "IAPStore.bin")));
    }

    [Fact]
    public void ARecordedPurchaseUnlocksTheExpansionInTheSetupScreens()
    {
        Boot(300);
        BillingService.RecordPurchase("Winter");
        Assert.Equal("Winter is now available", Popup().m_Message.text);
        Popup().OnOkClick();

        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnLocalGameClick();
        Shown<PlayerSelectionScreen>(EScreen.PlayerSelectionScreen).OnNextClick();
        BaseScreen tScreen = Shown<ExpansionSelectionScreen>(EScreen.ExpansionSelectionScreen);
        // Base rows are dropped; each of the eight other expansions has a slider, and only the
        // bought one is usable.
        CreateGameExpansion[] tRows = tScreen.GetComponentsInChildren<CreateGameExpansion>().Where(t => t.Expansion != EGameVersion.Base).ToArray();
        Assert.Equal(8, tRows.Select(t => t.Expansion).Distinct().Count());
        foreach (CreateGameExpansion tRow in tRows)
        {
            Assert.Equal(tRow.Expansion == EGameVersion.Winter, tRow.GetComponentInChildren<Slider>().interactable);
        }
        Assert.True(File.Exists(Path.Combine(m_SaveFolder, "IAPStore.bin")));
    }

    [Fact]
    public void TheCrossPromoScreenShowsItsPopupAndEnds()
    {
        Boot(300);
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnCrossPromoClick();
        CrossPromoScreen tScreen = (CrossPromoScreen)ScreenManager.Instance.GetScreen(EScreen.CrossPromoScreen);

        Assert.True(Host.RunUntil(() => tScreen.m_CrossPromoView.IsMoreGamesPopupShown, 10));
    }

    [Fact]
    public void CreditsAndCompanyScreensOpen()
    {
        Host.Reset();
        Program.RegisterScenes();
        SceneManager.LoadScene(Program.BOOT_SCENE);
        CompanyScreen tCompany = UnityEngine.Object.FindObjectOfType<CompanyScreen>();
        // The depth is set before any frame runs, so after one frame the camera must already carry
        // the value set on m_DepthScreen.
        tCompany.m_DepthScreen = 5;
        Host.Run(1);
        Assert.Equal(5, tCompany.m_Camera.depth);

        Boot(300);
        Shown<MainMenuScreen>(EScreen.MainMenuScreen).OnOptionClick();
        Shown<OptionScreen>(EScreen.OptionScreen).OnLegalClick();
        LegalScreen tLegal = Shown<LegalScreen>(EScreen.LegalScreen);
        // The credits must be exactly these four texts, in this order.
        Assert.Equal(new[] { "Development", "The development team", "Thanks", "Our players" }, tLegal.m_CreditsParent.GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text));
        tLegal.OnBackClick();
        Assert.NotNull(Shown<OptionScreen>(EScreen.OptionScreen));
    }
}
