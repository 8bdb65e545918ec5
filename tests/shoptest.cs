using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using TMPro;
using UnityEngine;
using Xunit;

public class shoptest : host {
	UIshop shop;
	GameObject content;
	GameObject[] tabs;

	void build() {
		pics(g.itempic.Concat(new[] { "buttongreen", "buttongrey", "button_equipt", "button_equipt2" }).ToArray());
		shop = add<UIshop>("UIshop");
		shop.hilite = obj("hilite");
		shop.coindisplay = add<shopcoins>("coins");
		add<TextMeshPro>("text", shop.coindisplay.gameObject);
		shop.scrollarea = add<tk2dUIScrollableArea>("scroll");
		shop.NotEnoughCoins = "notenoughcoins";
		tabs = new[] { "buttonbonus", "buttoncharacter", "buttonscenery" }.Select(s => obj("exclamation", obj(s))).ToArray();
		content = obj("Content", shop.scrollarea.gameObject);
		shop.scrollarea.transform.position = new Vector3(-0.56f, 0, 0);
		for (int i = 0; i < 6; i++) {
			GameObject b = obj("itembox (" + i + ")", content);
			b.transform.localPosition = new Vector3(0.56f + i * 1.5f, 0, 0);
			add<tk2dSprite>("pic", b);
			GameObject p = add<tk2dSlicedSprite>("buttonprice", b).gameObject;
			p.AddComponent<tk2dUIItem>();
			add<TextMeshPro>("text", p);
			add<tk2dSprite>("buttonequipt", b).gameObject.AddComponent<tk2dUIItem>();
			obj("exclamation", b);
			b.AddComponent<itembox>();
		}
		add<TextMeshPro>("itemname");
		add<TextMeshPro>("itemdescription");
	}

	GameObject box(int i) {
		return content.transform.GetChild(i).gameObject;
	}

	void tap(int i, string button) {
		box(i).transform.Find(button).GetComponent<tk2dUIItem>().Click();
	}

	string text(string name) {
		return GameObject.Find(name).GetComponent<TextMeshPro>().text;
	}

	// the title cheat sets 8500 coins; five shop taps give 250000 (and flag the tabs) only with cheats on.
	[Fact]
	public void cheatsgivecoins() {
		build();
		Engine.Frame();
		Assert.False(tabs[2].activeSelf);
		add<UIstart>("title").cheat();
		Assert.Equal(8500, g.coins);
		for (int i = 0; i < 5; i++) shop.cheat();
		g.usecheats = true;
		for (int i = 0; i < 4; i++) shop.cheat();
		Assert.Equal(8500, g.coins);
		shop.cheat();
		Assert.Equal(258500, g.coins);
		Assert.True(tabs[2].activeSelf);
	}

	// the shop opens on category 1 after 0.3 s, flags tabs with affordable items, shows the
	// coins and scrolls to the last item on a first visit.
	[Fact]
	public void shopopensoncategoryoneandshowsallitems() {
		g.coins = 450;
		build();
		Engine.Frames(15);
		Assert.Equal(-1, g.shopcategory);
		Assert.Equal(new[] { true, false, true }, tabs.Select(t => t.activeSelf));
		Assert.Equal("450", text("coins/text"));
		Engine.Frames(140);
		Assert.Equal(1, g.shopcategory);
		Assert.Equal(new[] { true, true, true, true, false, false }, Enumerable.Range(0, 6).Select(i => box(i).activeSelf));
		Assert.Equal(3, g.selecteditem);
		Assert.Equal(1, g.menuscrollingcount);
		Assert.Equal("Item 3", text("itemname"));
		Engine.Frames(130);
		Assert.Equal(0, g.selecteditem);
		Assert.Equal(0, content.transform.localPosition.x, 2);
		Assert.False(shop.hilite.activeSelf);
	}

	// a tab shows its category's items under their own indices; the box dragged to the centre
	// is selected with its translated name and description; the open tab again changes nothing.
	[Fact]
	public void categoryswitchselectsthecentreditem() {
		g.menuscrollingcount = 3;
		LocalizationManager.CurrentLanguage = "Spanish";
		build();
		Engine.Frames(60);
		shop.showcategory2();
		Engine.Frames(60);
		Assert.Equal(new[] { "itembox (4)", "itembox (8)" }, new[] { box(0).name, box(4).name });
		Assert.False(box(5).activeSelf);
		Assert.Equal(4, g.selecteditem);
		Input.pressed = true;
		Engine.Frame();
		fox.setx(content, -3);
		Engine.Frame();
		Assert.Equal(6, g.selecteditem);
		Assert.Equal("Objeto 6", text("itemname"));
		Assert.Equal("Sobre el objeto 6", text("itemdescription"));
		shop.showcategory2();
		Engine.Frames(5);
		Assert.Equal(6, g.selecteditem);
	}

	// an affordable item is bought and saved (a tap in the cooldown is ignored), a too dear
	// one pops the message, a character is equipped, the last item gives achievement 10.
	[Fact]
	public void buyingpaysandsaves() {
		g.menuscrollingcount = 3;
		g.coins = 700;
		for (int i = 0; i < 15; i++) g.itempaid[i] = i == 0 || i == 3 || i == 5 ? 0 : 1;
		build();
		Engine.Frames(25);
		tap(0, "buttonprice");
		Assert.Equal(700, g.coins);
		Engine.Frames(30);
		tap(0, "buttonprice");
		Assert.Equal(new[] { 600, 1, 1, 4 }, new[] { g.coins, g.itempaid[0], g.achievements[1], g.chosencharacter });
		Assert.Equal(new[] { 600, 1 }, new[] { PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("item0") });
		tap(3, "buttonprice");
		Assert.Equal(600, g.coins);
		Assert.Equal("Not enough coins", text("popmessage"));
		shop.showcategory2();
		Engine.Frames(40);
		tap(1, "buttonprice");
		Assert.Equal(new[] { 0, 5, 5, 0 }, new[] { g.coins, g.chosencharacter, PlayerPrefs.GetInt("character"), g.achievements[10] });
		g.coins = 1200;
		shop.showcategory1();
		Engine.Frames(40);
		tap(3, "buttonprice");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { g.achievements[4], g.achievements[10], PlayerPrefs.GetInt("achievement10") });
	}

	// equipping an owned character moves the highlight under its box and resets the random
	// decks once; the equipped one again does not; backgrounds likewise.
	[Fact]
	public void equippingmovesthehighlight() {
		g.menuscrollingcount = 3;
		g.itempaid[6] = 1;
		build();
		Engine.Frames(60);
		shop.showcategory2();
		Engine.Frames(60);
		Assert.True(shop.hilite.activeInHierarchy);
		Assert.Same(box(0).transform, shop.hilite.transform.parent);
		List<int> l = Enumerable.Range(0, 100).ToList();
		fox.getrandom(l, "k");
		tap(2, "buttonequipt");
		Assert.Equal(new[] { 6, 6 }, new[] { g.chosencharacter, PlayerPrefs.GetInt("character") });
		Assert.Same(box(2).transform, shop.hilite.transform.parent);
		List<int> d = new List<int> { fox.getrandom(l, "k") };
		tap(2, "buttonequipt");
		for (int i = 0; i < 99; i++) d.Add(fox.getrandom(l, "k"));
		Assert.Equal(100, d.Distinct().Count());
		Engine.Frame();
		Assert.Equal(new[] { "button_equipt2", "button_equipt" }, new[] { 0, 2 }.Select(i => box(i).transform.Find("buttonequipt").GetComponent<tk2dSprite>().spritename));
		shop.showcategory3();
		Engine.Frames(60);
		Assert.Same(box(0).transform, shop.hilite.transform.parent);
	}

	// a card shows its price, grey and without exclamation when too dear, jiggles and glows
	// when bought, and grows when selected.
	[Fact]
	public void itemcardfollowstheshop() {
		g.menuscrollingcount = 3;
		g.coins = 500;
		prefab("fxglow");
		build();
		Engine.Frames(60);
		Transform b0 = box(0).transform, b1 = box(1).transform;
		Assert.Equal("<sprite=3>100", b0.Find("buttonprice/text").GetComponent<TextMeshPro>().text);
		Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 3 }.Select(i => box(i).transform.Find("exclamation").gameObject.activeSelf));
		Assert.Equal("buttongrey", box(3).transform.Find("buttonprice").GetComponent<tk2dSlicedSprite>().spritename);
		Assert.Equal(1.1f, b0.localScale.x, 3);
		tap(0, "buttonprice");
		Engine.Frames(2);
		Assert.NotNull(b0.Find("fxglow(Clone)"));
		Assert.NotEqual(1.1f, b0.localScale.x, 3);
		Assert.False(b0.Find("buttonprice").gameObject.activeSelf);
		Assert.False(b0.Find("exclamation").gameObject.activeSelf);
		Assert.False(b1.Find("exclamation").gameObject.activeSelf);
		Assert.Equal("buttongrey", b1.Find("buttonprice").GetComponent<tk2dSlicedSprite>().spritename);
		Engine.Frames(60);
		tap(1, "buttonprice");
		Engine.Frames(40);
		Assert.Equal(new[] { 0.85f, 1.1f }, new[] { b0.localScale.x, b1.localScale.x });
	}

	// the item screen shows the selected item, yes/no while unpaid and back once paid, holds
	// the shop's buttons (a tap on a card does nothing) and clears the selection when it goes.
	[Fact]
	public void itemscreenshowstheselecteditem() {
		g.menuscrollingcount = 3;
		g.coins = 1000;
		build();
		Engine.Frames(60);
		GameObject o = null;
		for (int k = 0; k < 2; k++) {
			Object.Destroy(o);
			Engine.Frame();
			g.itempaid[0] = k;
			itemscreen s = add<itemscreen>("itemscreen");
			o = s.gameObject;
			s.pic = add<tk2dSprite>("pic", o).gameObject;
			s.name = add<TextMeshPro>("name", o);
			s.description = add<TextMeshPro>("description", o);
			s.price = add<TextMeshPro>("price", o);
			s.buttonyes = obj("yes", o);
			s.buttonno = obj("no", o);
			s.buttonback = obj("back", o);
			Engine.Frame();
			Assert.Equal(new[] { k == 0, k == 0, k == 1 }, new[] { s.buttonyes, s.buttonno, s.buttonback }.Select(b => b.activeSelf));
			Assert.Equal(new[] { "item0", "Item 0", "About item 0", "100" }, new[] { s.sprite.spritename, s.name.text, s.description.text, s.price.text });
		}
		g.itempaid[1] = 0;
		tap(1, "buttonprice");
		Assert.Equal(1000, g.coins);
		Input.pressed = true;
		fox.setx(content, -0.75f);
		Object.Destroy(o);
		Engine.Frame();
		Assert.Equal(-1, g.selecteditem);
	}

	// Rule: the counts cover the items, the tab exclamation walks them category by category, and a
	// category starts at the sum of the counts before it.
	[Fact]
	public void categoriesfollowthecountsbeforethem() {
		Assert.Equal(new[] { 15, 15, 15, 15 }, new[] { g.itemcategorycount.Sum(), g.itempaid.Length, g.itemname.Count, g.itempos.Count });
		g.menuscrollingcount = 3;
		g.coins = 5000;
		build();
		Engine.Frames(60);
		foreach (int k in new[] { 3, 4, 8, 9, 14 }) {
			for (int i = 0; i < 15; i++) g.itempaid[i] = i == k ? 0 : 1;
			shop.itemclick(0);
			Assert.Equal(new[] { k < 4, k >= 4 && k < 9, k >= 9 }, tabs.Select(t => t.activeSelf));
		}
		int[] first = { 0, 4, 9 };
		for (int c = 1; c <= 3; c++) {
			shop.SendMessage("showcategory" + c);
			Engine.Frames(40);
			Assert.Equal(new[] { first[c - 1], g.itemcategorycount[c] }, new[] { g.selecteditem, Enumerable.Range(0, 6).Count(i => box(i).activeSelf) });
			Assert.Equal("itembox (" + first[c - 1] + ")", box(0).name);
		}
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
