/*
 * Drives the crosshair, the buyer's think bubble and the game-over panel through stepped frames
 * and checks what their UI shows. The tests build objects with Add from SceneTest, set private
 * fields by name through StandIn.Set, step time with StandIn.Frame, and then assert on texts,
 * scales, fill amounts and animator triggers. Each assert pins what must already hold after a
 * given number of seconds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JALNEDOR.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
    [Fact]
    public void CrosshairShowsWhatIsLookedAtAndClearsAfter()
    {
        var crosshair = Crosshair(out var eye);
        // After 0.1 s, the product at (0,0,1) is straight ahead of the player at the origin and is
        // expected under the crosshair; Apple and Buy match the names set in Crosshair.
        StandIn.Frame(0.1f);
        Assert.Equal("Apple", crosshair.itemNameText.text);
        Assert.Equal("PickUp", crosshair.interactableActionLeftText.text);
        Assert.Equal("Buy", crosshair.interactableActionRightText.text);

        // Looking toward (0,1,0) turns the eye straight up, off the product.
        eye.transform.LookAt(Vector3.up);
        // Two frames pass, 0.15 s in all, before the texts are expected to be empty;
        // LookingAwayAndBackKeepsTheName shows that a 0.05 s glance away does not clear the name.
        StandIn.Frame(0.05f);
        StandIn.Frame(0.1f);
        Assert.Equal("", crosshair.itemNameText.text + crosshair.interactableActionLeftText.text + crosshair.interactableActionRightText.text);
    }

    [Fact]
    public void ThinkBubbleShowsTheOrderAndHidesWhatIsBought()
    {
        var apple = new Item { price = 5 };
        Add<GameManager>("Game");
        var npc = Add<BuyerNPC>("Buyer");
        npc.patience = 10f;
        // The order holds the same apple three times, which gives three bubble entries.
        StandIn.Set(npc, "currentOrder", new Order { products = { apple, apple, apple } });
        var entry = Add<NPCThinkDialogEntry>("Entry");
        entry.icon = entry.gameObject.AddComponent<Image>();
        var dialog = Add<NPCThinkDialog>("Bubble", false);
        dialog.npc = npc;
        var patience = Add<Image>("Patience");
        StandIn.Set(dialog, "remainingTime", patience);
        StandIn.Set(dialog, "dialogEntryRoot", dialog.transform);
        StandIn.Set(dialog, "dialogEntryPrefab", entry);
        dialog.Show();
        StandIn.Frame(1.5f);

        // dialogEntries is private, so it is read by reflection; the array copy keeps the three
        // entries after the list is emptied later.
        var dialogEntries = (List<NPCThinkDialogEntry>)typeof(NPCThinkDialog).GetField("dialogEntries", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
        var entries = dialogEntries.ToArray();
        Assert.Equal(3, entries.Length);
        Assert.All(entries, e => Assert.Equal(1f, e.transform.localScale.x));
        // 0.85 equals 1 − 1.5 / 10, because 1.5 s of the 10 s patience have run; it is checked to
        // three decimals.
        Assert.Equal(0.85f, patience.fillAmount, 3);

        // An item not in the order adds no money; only the two apples count (2 × 5 = 10), and only
        // the first two entries shrink to 0.
        npc.BuyItem(new Item());
        npc.BuyItem(apple);
        npc.BuyItem(apple);
        StandIn.Frame(0.3f);
        Assert.Equal(new[] { 0f, 0f, 1f }, Array.ConvertAll(entries, e => e.transform.localScale.x));
        Assert.Equal(10, GameManager.Instance.CurrentScore.Money);

        dialog.Hide();
        StandIn.Frame(0.3f);
        // After 0.3 s hidden, the bubble is expected at scale 0 and deactivated.
        Assert.Equal(0f, dialog.transform.localScale.x);
        Assert.False(dialog.gameObject.activeSelf);
        // Buying the last apple while the bubble is hidden leaves that entry's scale at 1.
        npc.BuyItem(apple);
        StandIn.Frame(0.3f);
        Assert.Equal(1f, entries[2].transform.localScale.x);

        // Shown again: grown back to full size, and the entry bought meanwhile is gone.
        dialog.Show();
        StandIn.Frame(1f);
        Assert.Equal(1f, dialog.transform.localScale.x);
        // All three products are now bought, so the list is empty and the third entry is inactive.
        Assert.Empty(dialogEntries);
        Assert.False(entries[2].gameObject.activeSelf);
    }

    [Fact]
    public void GameOverShowsTheDaysMoneyWithBonus()
    {
        // With a 5 s day, the panel has no trigger after 4 s and has Show after 5 s.
        Add<GameManager>("Game").dayLength = 5f;
        var npc = Add<BuyerNPC>("Buyer");
        var item = new Item { price = 1234 };
        StandIn.Set(npc, "currentOrder", new Order { products = { item } });
        var panel = Add<UIGameOver>("Game over");
        panel.totalMoney = Add<TextMeshProUGUI>("Money");
        panel.costMoney = Add<TextMeshProUGUI>("Bonus");
        panel.gainMoney = Add<TextMeshProUGUI>("Total");
        panel.animator = panel.gameObject.AddComponent<Animator>();
        var disabled = Add<UIGameOver>("Disabled", false);
        disabled.animator = disabled.gameObject.AddComponent<Animator>();
        CursorManager.IsCursorVisible = false;

        npc.BuyItem(item);
        StandIn.Frame(4f);
        Assert.Empty(panel.animator.Triggers);
        StandIn.Frame(1f);
        // The bonus 123 is 1234 / 10 with the fraction dropped, and 1357 is 1234 + 123.
        Assert.Equal("1234 D", panel.totalMoney.text);
        Assert.Equal("+ 123 D", panel.costMoney.text);
        Assert.Equal("1357 D", panel.gainMoney.text);
        Assert.Equal(new[] { "Show" }, panel.animator.Triggers);
        // The cursor was hidden before the day ended, so its visibility here comes from the
        // game-over.
        Assert.True(Cursor.visible);
        // The inactive panel gets no trigger.
        Assert.Empty(disabled.animator.Triggers);

        panel.PlayAnotherDay();
        // PlayAnotherDay is expected to load the Game scene.
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }
}
