/*
 * Shared static state for the whole game: the runner, camera and live enemies, settings, screen
 * size, the counters of one run, the name lists a run picks from, the word game, the shop tables
 * and the assets loaded at boot. gamecontrol.begin resets the run counters, clears en and enfly
 * and copies chosenbackground into bgnow. gamecontrol.loop then reads nextperson, nextbonus, bgnow
 * and the type lists to make things. player sets p in awaken, writes xnow, jumpcount and
 * landingspot as it runs, and adds got to coins at game over. The shop lists run in parallel,
 * fifteen entries each, one per item.
 */
using System.Collections.Generic;
using UnityEngine;

// Globals and the game's data.
public static class g {
	// objects
	public static player p;
	public static Camera camera;
	/// <summary>
	/// Set by gamecontrol.awaken from the object named stats, or null when the scene has none.
	/// </summary>
	public static Transform stats;
	/// <summary>
	/// gamecontrol.begin sets this back to null at the start of each run.
	/// </summary>
	public static bonus5run tina;
	public static enemy targeted;
	/// <summary>
	/// Cleared by gamecontrol.begin. player.cekhit walks it from the end, skips null entries and
	/// those with uda set, and hits each enemy once per continuous touch.
	/// </summary>
	public static List<enemy> en = new List<enemy>();
	/// <summary>
	/// Cleared by gamecontrol.begin. Any flyer that overlaps the runner puts it in state 80 and
	/// makes adreward.
	/// </summary>
	public static List<flyingenemy> enfly = new List<flyingenemy>();

	// settings
	public static string resourcesdir = "";
	public static string playername = "alan";
	public static string lastscene = "start";
	public static bool mute, skipTitle, usecheats, isphone = true, WebGL, usepreloader, landscapemode;
	public static int targetFPS = 60;
	/// <summary>
	/// nopress counts frames in which the runner ignores presses; player.loop takes one off on each
	/// running frame until it reaches zero.
	/// </summary>
	public static int paused, nopress, mousepress;

	// screen
	public static float screenwid = 3.2f, screenhei = 5.68f, hscreenwid = 1.6f, hscreenhei = 2.84f;
	/// <summary>
	/// loop makes the next person once nextperson is at most camxmax + 1, which is one unit past
	/// the right edge. A flyer is made at camxmax + 3, and the invader row starts at camxmin.
	/// </summary>
	public static float camxmin = -1.6f, camxmax = 1.6f;

	// the run
	public static int got, coins, endgame, jumpcount, enemycount, thingcount, wordcount, housecount, avoidcount;
	/// <summary>
	/// gamecontrol.begin copies chosenbackground into bgnow. Above 10, bgthingtype[(bgnow - 11) %
	/// 3] replaces the usual people; for example 13 gives movinginvader, and loop then only keeps a
	/// row of invaders alive.
	/// </summary>
	public static int bgnow, multiplier = 1, spaceclearbonus, nextmovingenemy = 10;
	/// <summary>
	/// begin sets these to 0 and 5. Each person made adds one to linetotal, and when it equals
	/// nextline a flyer is made as well, so the fifth person of a run brings one.
	/// </summary>
	public static int linetotal, nextline = 5;
	/// <summary>
	/// The ground height: the runner lands and stays on yland, and loop makes each thing on it.
	/// player.jump sets landingspot to x + xs*2*ys/grav; with the defaults that is
	/// 0.08*2*0.22/0.011 = 3.2 units ahead.
	/// </summary>
	public static float yland = -1.5f, ylandnormal = -1.5f, landingspot = 4;
	/// <summary>
	/// begin sets nextperson to xnow + 6. loop sets it to infinity after each make, so one thing is
	/// made for each value it is given. timeska scales the runner's motion and gravity, and begin
	/// sets it back to 1.
	/// </summary>
	public static float xnow, nextperson = 6, nextbonus = 30, pencily = -1.5f, timeska = 1;
	public static bool uphigh, pflip;
	/// <summary>
	/// begin puts nextbonus this far past the start, and loop this far past each bonus it makes: a
	/// bonus made at 36 moves the next one to 66.
	/// </summary>
	public static float bonusspacing = 30;
	public static int movingenemyspacing = 10;
	// roar of the dinosaur, frames of the flying helper
	public static int tinaroarframes = 40;
	public static int boberttime = 600;

	// what the run makes: people, bonuses and flyers on the ground; the thing of each background above 10, from 11 on
	public static List<string> persontype = new List<string> { "en9", "en11", "en29", "en31", "en35", "en36", "en37", "en58", "en59" };
	public static List<string> bonustype = new List<string> { "bonus1", "bonus2", "bonus3", "bonus4", "bonus5", "bonus6", "bonus7", "bonus8", "bonus9" };
	public static List<string> flyertype = new List<string> { "helicopter", "witch" };
	/// <summary>
	/// Picked by bgnow - 11 modulo the count, so backgrounds 11, 12 and 13 map to these three in
	/// order, and 14 wraps back to the first.
	/// </summary>
	public static List<string> bgthingtype = new List<string> { "pencil2", "alphabet", "movinginvader" };

	// word game
	public static string theword = "";
	public static List<string> theletters = new List<string>();
	public static List<string> words4 = new List<string> { "GAME", "JUMP", "STAR", "COIN" };
	public static List<string> words5 = new List<string> { "HAPPY", "SPACE", "RIDER", "PLANE" };
	public static List<string> words6 = new List<string> { "ROCKET", "PLANET", "JUNGLE", "LETTER" };
	public static List<string> alphabets = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
	public static List<string> alphabetcolors = new List<string> { "#FF0000", "#00C000", "#0080FF", "#FF8000", "#C000FF" };

	// shop: categories 0-3 back to back
	public static int shopcategory = -1, selecteditem = -1, menuscrollingcount, newbuy = -1;
	/// <summary>
	/// The counts sum to 15, the length of each item list, and the categories sit back to back:
	/// category 1 holds items 0-3, category 2 holds 4-8 and category 3 holds 9-14; category 0 has
	/// none.
	/// </summary>
	public static int[] itemcategorycount = { 0, 4, 5, 6 };
	/// <summary>
	/// Fifteen keys built by terms: item0name through item14name.
	/// </summary>
	public static List<string> itemname = terms("name");
	public static List<string> itemdescription = terms("desc");
	/// <summary>
	/// An empty kind gives the keys item0 through item14.
	/// </summary>
	public static List<string> itempic = terms("");
	public static List<int> itemprice = new List<int> { 100, 500, 800, 1200, 300, 600, 900, 1500, 2500, 300, 400, 700, 1000, 1800, 3000 };
	/// <summary>
	/// Fifteen zero vectors, one for each item, so the list can be indexed like the other shop
	/// lists.
	/// </summary>
	public static List<Vector3> itempos = new List<Vector3>(new Vector3[15]);
	/// <summary>
	/// A 1 marks an item as owned. Items 4 and 9, the first ones of categories 2 and 3, start out
	/// owned.
	/// </summary>
	public static int[] itempaid = { 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0 };
	/// <summary>
	/// chosenbackground is copied into bgnow by begin. At 9 it stays at or below 10, so a first run
	/// makes people and bonuses rather than a background thing.
	/// </summary>
	public static int chosencharacter = 4, chosenbackground = 9;
	public static int[] achievements = new int[12];

	// pictures
	public static List<string> housetype = new List<string> { "house1", "house2", "house3", "house4", "house5", "house6", "house7", "house8" };
	public static List<string> planettype = new List<string> { "planet1", "planet2", "planet3" };
	public static List<string> bgslicedeserthills = new List<string> { "deserthills1", "deserthills2" };
	public static List<string> bgslicedesertland1 = new List<string> { "desertland1a", "desertland1b", "desertland1c", "desertland1d" };
	public static List<string> bgslicedesertland2 = new List<string> { "desertland2a", "desertland2b" };
	public static List<string> bgslicedesertland2item = new List<string> { "cactus1", "cactus2" };
	public static List<string> bgslicedesertroad = new List<string> { "desertroad1", "desertroad2" };
	public static List<string> bgslicedrawing = new List<string> { "drawing1", "drawing2" };
	public static List<string> bgslicefair1 = new List<string> { "fair1a", "fair1b" };
	public static List<string> bgslicefair2 = new List<string> { "fair2a", "fair2b" };
	public static List<string> bgslicefence = new List<string> { "fence1", "fence2" };
	public static List<string> bgsliceparkgrass1 = new List<string> { "parkgrass1a", "parkgrass1b" };
	public static List<string> parkgrass1item = new List<string> { "bush1", "flower1" };
	public static List<string> bgsliceparkgrass2 = new List<string> { "parkgrass2a", "parkgrass2b" };
	public static List<string> bgsliceparkpath = new List<string> { "parkpath1", "parkpath2" };
	public static List<string> bgsliceparktrees1 = new List<string> { "parktrees1a", "parktrees1b" };
	public static List<string> bgsliceparktrees2 = new List<string> { "parktrees2a", "parktrees2b" };
	public static List<string> bgslicespace = new List<string> { "space1", "space2" };
	public static List<string> bgslicestreet = new List<string> { "street1", "street2" };
	public static List<string> bgslicevoid = new List<string> { "void1", "void2" };
	public static List<string> bgslicewhitewall = new List<string> { "whitewall1", "whitewall2" };
	public static int bgslicedeserthillsindex, bgslicedesertland1index, bgslicedesertland2index, bgslicedesertroadindex, bgslicedrawingindex;
	public static int bgslicefair1index, bgslicefair2index, bgslicefenceindex, bgsliceparkgrass1index, bgsliceparkgrass2index, bgsliceparkpathindex;
	public static int bgsliceparktrees1index, bgsliceparktrees2index, bgslicespaceindex, bgslicestreetindex, bgslicevoidindex, bgslicewhitewallindex;

	// loaded at boot
	public static List<string> sfxnames = new List<string> { "zaim", "zbobert", "zbonus", "zbonus4", "zbonus4end", "zbonuscoins", "zbus", "zbuy", "zbutton", "zdinostep", "zfanfare", "zhelicopter", "zhit", "zinvader", "zpopup1", "zscooter", "zwitch", "zwitchfly" };
	public static List<string> foxaninames = new List<string> { "instruction1", "instruction2" };
	public static Dictionary<string, tk2dSpriteCollectionData> allatlas = new Dictionary<string, tk2dSpriteCollectionData>();
	public static Dictionary<string, string> foxpic = new Dictionary<string, string>();
	public static Dictionary<string, tk2dSpriteAnimation> foxclips = new Dictionary<string, tk2dSpriteAnimation>();
	public static Dictionary<string, object> foxani = new Dictionary<string, object>();
	public static Dictionary<string, AudioClip> foxsfx = new Dictionary<string, AudioClip>();

	/// <summary>
	/// Builds fifteen strings of the form "item" + index + kind; for example terms("desc") gives
	/// item0desc through item14desc. The count matches itemprice and itempaid.
	/// </summary>
	static List<string> terms(string kind) {
		List<string> l = new List<string>();
		for (int i = 0; i < 15; i++) l.Add("item" + i + kind);
		return l;
	}
}
