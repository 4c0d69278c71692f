// Plays Unity's part on the stand-in: builds the shop scene in code, sets fields as the inspector
// would, runs frames with the player's input and prints what the player would see.
using System;
using System.Collections.Generic;
using System.Reflection;
using JALNEDOR.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Deactivates the new GameObject before adding the component, so a component made with active
// false gets no Awake or OnEnable until its object is activated.
T Add<T>(string name, bool active = true) where T : Component, new()
{
    var gameObject = new GameObject(name);
    gameObject.SetActive(active);
    return gameObject.AddComponent<T>();
}

// Runs frames of 0.02 s, about 50 a second, and passes the keys only in the first one, since a key
// counts as going down in a single frame.
void Play(float seconds, params KeyCode[] keys)
{
    for (float t = 0; t < seconds; t += 0.02f)
        StandIn.Frame(0.02f, t == 0 ? keys : new KeyCode[0]);
}

// With a day of 10 s, the game-over falls inside this run; paused frames add no game time, because
// Frame scales deltaTime by timeScale.
Add<GameManager>("GameManager").dayLength = 10f;
var eye = Add<Camera>("Main Camera").gameObject.AddComponent<PlayerItemController>();
var crosshair = Add<UICrosshair>("Crosshair");
crosshair.itemController = eye;
// Adding a RectTransform replaces the object's Transform, so the root is the crosshair's own
// transform.
crosshair.crosshairRoot = crosshair.gameObject.AddComponent<RectTransform>();
crosshair.crosshairBorders = Add<Image>("Borders");
crosshair.crosshairCenter = Add<Image>("Center");
var texts = new[] { crosshair.itemNameText = Add<TextMeshProUGUI>("Name"), crosshair.interactableActionLeftText = Add<TextMeshProUGUI>("Left"), crosshair.interactableActionRightText = Add<TextMeshProUGUI>("Right") };

var shelf = new Vector3(0, 0, 1.5f);
var product = Add<BaseEntity>("Apple on the shelf");
product.transform.position = shelf;
// The collider is a sphere of radius 0.5 at z 1.5, so a ray from the camera at the origin hits it
// 1 unit away, within the reach of 2.
product.gameObject.AddComponent<Collider>();
StandIn.Set(product, "entityName", "Apple");
StandIn.Set(product, "canGetItem", true);
StandIn.Set(product.gameObject.AddComponent<Interactable>(), "interactActionName", "Sell");

var apple = new Item { name = "Apple", price = 30 };
var npc = Add<BuyerNPC>("Buyer");
// The order holds the same apple instance that is sold further down, since List.Remove in BuyItem
// matches items by reference.
StandIn.Set(npc, "currentOrder", new Order { products = { apple, new Item { name = "Bread", price = 50 } } });
var entry = Add<NPCThinkDialogEntry>("Entry prefab");
entry.icon = entry.gameObject.AddComponent<Image>();
// The bubble is made inactive so that its fields are set before any of its messages run.
var bubble = Add<NPCThinkDialog>("Think bubble", false);
bubble.npc = npc;
StandIn.Set(bubble, "remainingTime", Add<Image>("Patience"));
StandIn.Set(bubble, "dialogEntryRoot", bubble.transform);
StandIn.Set(bubble, "dialogEntryPrefab", entry);
bubble.Show();
Add<Billboard>("Price tag");

var pauseMenu = Add<UIPauseMenu>("Pause menu", false);
Add<PauseManager>("PauseManager").pauseMenu = pauseMenu.gameObject;
var gameOver = Add<UIGameOver>("Game over");
gameOver.totalMoney = Add<TextMeshProUGUI>("Money");
gameOver.costMoney = Add<TextMeshProUGUI>("Bonus");
gameOver.gainMoney = Add<TextMeshProUGUI>("Total");
gameOver.animator = gameOver.gameObject.AddComponent<Animator>();
CursorManager.IsCursorVisible = false;

// Towards (0, 3, 1), the ray passes the apple's centre about 1.42 away, beyond its radius of 0.5,
// so nothing is hit.
var away = new Vector3(0, 3, 1);
eye.transform.LookAt(away);
Play(2f);
Console.WriteLine($"Crosshair grown in to {crosshair.crosshairRoot.localScale.x:0.##}");
eye.transform.LookAt(shelf);
Play(2f);
Console.WriteLine($"Looking at the shelf: {string.Join(" | ", Array.ConvertAll(texts, t => t.text))}");
eye.transform.LookAt(away);
Play(2f);
Console.WriteLine($"Looking away: {string.Join(" | ", Array.ConvertAll(texts, t => t.text))}");

Play(0.5f, KeyCode.Escape);
Console.WriteLine($"Escape: pause menu {pauseMenu.gameObject.activeSelf}, time scale {Time.timeScale}, cursor {Cursor.visible}");
pauseMenu.ResumeGame();
Play(2f);
Console.WriteLine($"Resume: pause menu {pauseMenu.gameObject.activeSelf}, time scale {Time.timeScale}, cursor {Cursor.visible}");

npc.BuyItem(apple);
Play(2f);
// The entries list is private, so it is read by reflection.
var entries = (List<NPCThinkDialogEntry>)typeof(NPCThinkDialog).GetField("dialogEntries", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bubble);
Console.WriteLine($"The buyer takes the apple: the bubble shows {string.Join(", ", entries.ConvertAll(e => e.Item.name))}, money {GameManager.Instance.CurrentScore.Money}");

Play(4f);
Console.WriteLine($"The day is over: {gameOver.totalMoney.text}, bonus {gameOver.costMoney.text}, total {gameOver.gainMoney.text}");
gameOver.ToMainMenu();
Console.WriteLine($"Main menu: active scene {SceneManager.GetActiveScene().name}");
