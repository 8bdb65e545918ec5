/*
 * Runs the shop: g.itemcategorycount splits the items into categories, and a row of pre-placed
 * "itembox (n)" objects is reused for whichever category is shown. started gathers the boxes and
 * text objects, then opens category 1 after 0.3 s. inititems works out the category's index range,
 * renames and activates the boxes it needs, and then plays a preview scroll or snaps the row in.
 * Each loop frame selects the box nearest world x 0 and shows its text. itemclick buys items the
 * player can afford and equips characters or backgrounds, and exclamation marks flag categories
 * that have affordable items.
 */
using DG.Tweening;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using tracking;
using UnityEngine;
using UnityEngine.Events;

public class UIshop : foxmovieclip {
    /// <summary>
    /// Frame countdown that blocks itemclick: 20 after a category switch, 10 on each scroll event,
    /// and lowered by one each loop.
    /// </summary>
    private int nopress;
    private int coinnow;
    /// <summary>
    /// Box index relative to startindex that centeritembox last centred; -1 after a switch, so the
    /// selected box is centred again.
    /// </summary>
    private int centerbox;
    private int cheatcount;
    /// <summary>
    /// startindex up to endindex, exclusive, is the range of item indices in the shown category.
    /// </summary>
    private int startindex;
    private int endindex;
    private int itemcount;
    private GameObject content;
    private GameObject exclamation1;
    private GameObject exclamation2;
    private GameObject exclamation3;
    /// <summary>
    /// Set on the first press and never cleared; after it is set, no preview scroll runs and a
    /// release re-centres the selection.
    /// </summary>
    private bool udatouch;
    private float itemspacing;
    private float scrollspeed;
    private float oldx;
    private float nx;

    public GameObject hilite;
    public shopcoins coindisplay;

    private List<GameObject> itemboxes = new List<GameObject>();
    private TextMeshPro itemname;
    private TextMeshPro itemdescription;

    public tk2dUIScrollableArea scrollarea;

    public LocalizedString NotEnoughCoins;
    
    public override void awaken() {
        fox.cekscreenextents();
    }

    public override void started() {
        fox.stoploop("zhelicopter");
        fox.pausegame(false);
        fox.fadescreen(0.02f, "#FFFFFF");

        cheatcount = 0;
        udatouch = false;
        exclamation1 = GameObject.Find("buttonbonus/exclamation");
        exclamation2 = GameObject.Find("buttoncharacter/exclamation");
        exclamation3 = GameObject.Find("buttonscenery/exclamation");
        // Spacing is measured from boxes 0 and 1 before inititems renames any box.
        itemspacing = fox.x(GameObject.Find("itembox (1)")) - fox.x(GameObject.Find("itembox (0)"));
        content = GameObject.Find("Content");
        itemname = GameObject.Find("itemname").GetComponent<TextMeshPro>();
        itemdescription = GameObject.Find("itemdescription").GetComponent<TextMeshPro>();
        itemname.text = itemdescription.text = string.Empty;

        // -999 makes the first loop frame push g.coins to coindisplay, unless g.coins is exactly
        // -999.
        coinnow = -999;
        // Collects boxes by consecutive name from 0 and stops at the first gap or at 100, and the
        // list order stays fixed after inititems renames them.
        for (int i = 0; i < 100; i++) {
            GameObject itembox = GameObject.Find("itembox (" + i + ")");
            if (itembox != null) {
                itemboxes.Add(itembox);
            } else break;
        }

        scrollarea.OnScroll += onscrolling;

        oldx = fox.x(content);

        // -1 matches no category, so the switchcategory(1) call in begin always passes its check.
        g.shopcategory = -1; //make sure that it refreshes

        showexclamation();
        cekhilite();
        StartCoroutine(begin());
    }

    private void showexclamation() {
        exclamation1.SetActive(false);
        exclamation2.SetActive(false);
        exclamation3.SetActive(false);

        bool b1 = false;
        bool b2 = false;
        bool b3 = false;
        int category = 1;
        int count = g.itemcategorycount[category];
        // Walks every item after category 0's, moving to the next category after its count; e.g.
        // counts 0,4,5,6 put items 0-3 in category 1 and 4-8 in category 2.
        for (int i = g.itemcategorycount[0]; i < g.itemprice.Count; i++) {
            // An item raises its category's flag when it is unpaid and g.coins covers its price.
            if (g.itempaid[i] == 0) {
                if (g.coins >= g.itemprice[i]) {
                    if (category == 1) b1 = true;
                    if (category == 2) b2 = true;
                    if (category == 3) b3 = true;
                }
            }

            count--;
            if (count == 0) {
                category++;
                // After category 3, count stays at 0 and then goes negative, so it never reaches 0
                // again, and later items fall under category 4, which sets no flag.
                if (category <= 3) count = g.itemcategorycount[category];
            }
        }

        if (b1) exclamation1.SetActive(true);
        if (b2) exclamation2.SetActive(true);
        if (b3) exclamation3.SetActive(true);
    }

    private IEnumerator begin() {
        yield return new WaitForSeconds(0.3f);
        switchcategory(1);
    }

    private void switchcategory(int category) {
        // Choosing the category already shown does nothing.
        if (category != g.shopcategory) StartCoroutine(inititems(category));
    }

    private IEnumerator inititems(int category) {
        yield return null;
        g.shopcategory = category;
        centerbox = -1;
        nopress = 20;

        scrollarea.Value = 0;

        startindex = endindex = 0;
        // Example: with counts 0,4,5,6 and category 2, startindex is 4, itemcount 5, endindex 9,
        // and item 4 is selected first.
        for (int i = 0; i < category; i++) startindex += g.itemcategorycount[i];
        itemcount = g.itemcategorycount[category];
        endindex = startindex + itemcount;
        g.selecteditem = startindex;

        // All boxes are hidden first; then list slots 0 to itemcount-1 are renamed after their
        // item indices (slot 0 becomes "itembox (4)" in the example) so that Find calls by name
        // reach them.
        for (int i = 0; i < itemboxes.Count; i++) itemboxes[i].SetActive(false); //first remove all

        yield return null;

        for (int i = 0; i < itemcount; i++) {
            int idx = startindex + i;
            itemboxes[i].name = "itembox (" + idx + ")";
            itemboxes[i].SetActive(true);
            // Ends as the last active box's x plus 4.7, which is the scrollable length.
            scrollarea.ContentLength = fox.x(itemboxes[i]) + 4.7f;
        }

        cekhilite();

        yield return null;

        bool showingall = false;

        // Until the first touch, and while g.menuscrollingcount is below 3, the row scrolls by
        // screenwid - ContentLength + hscreenwid over 2 s and yoyos back once.
        if (!udatouch && g.menuscrollingcount < 3) {
            content.transform.DOKill();
            content.transform.DOMoveX(g.screenwid - scrollarea.ContentLength + g.hscreenwid, 2).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo).SetRelative();
            showingall = true;
        }

        if (!showingall) {
            content.transform.DOKill();
            // Otherwise the row snaps to x -1 and eases to local x 0, then repeats the ease after
            // 0.4 s.
            fox.setx(content, -1);
            content.transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack); //add a bit

            yield return new WaitForSeconds(0.4f);

            content.transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.OutBack);
        }
    }

    public override void loop() {
        fox.cekinput();

        nopress = Mathf.Max(0, nopress - 1);

        // With the pointer up after a touch, the selected box is centred once nopress counts down
        // to 1, that is, after scroll events stop, and only if it is not already centred.
        if (g.mousepress == 0 && udatouch) {
            if (nopress == 1 && centerbox != g.selecteditem - startindex) centeritembox(g.selecteditem - startindex);
        }
        if (g.mousepress > 0 && !udatouch) {
            // The first press kills any preview tween so the player takes over the row.
            udatouch = true;
            content.transform.DOKill();
        }

        if (coinnow != g.coins) {
            coindisplay.setvalue(g.coins);
            coinnow = g.coins;
        }

        for (int i = 0; i < itemcount; i++) {
            GameObject go = itemboxes[i];
            // The first box within 0.5 of world x 0 that is not already selected becomes the
            // selection, and the break ensures one update per frame.
            if (Mathf.Abs(fox.wx(go)) < 0.5f && g.selecteditem != startindex + i) {
                g.selecteditem = startindex + i;
                updateinfo(g.selecteditem);
                break;
            }
        }

    }

    private void updateinfo(int idx) {
        itemname.text = LocalizationManager.GetTermTranslation(g.itemname[idx]);
        itemdescription.text = LocalizationManager.GetTermTranslation(g.itemdescription[idx]);
    }

    public void showcategory1() {
        switchcategory(1);
        fox.playbuttonsfx();
    }
    public void showcategory2() {
        switchcategory(2);
        fox.playbuttonsfx();
    }
    public void showcategory3() {
        switchcategory(3);
        fox.playbuttonsfx();
    }

    public void home() {
        fox.disableallbuttons(1); //settings
        fox.playbuttonsfx();
        commonclass.loadscene("titlescreen");
    }

    public void playagain() {
        fox.disableallbuttons(1); //settings
        fox.playbuttonsfx();
        commonclass.loadscene("start");
    }

    private void onscrolling(tk2dUIScrollableArea obj) {
        // Blocks item clicks for 10 loop frames after any scroll movement, so a drag is not taken
        // as a purchase.
        nopress = 10;
        scrollspeed = fox.x(content) - oldx;
        oldx = fox.x(content);
    }

    public void cheat() {
        if (!g.usecheats) return;
        cheatcount++;
        // Only runs when g.usecheats; every fifth call adds 250000 coins and resets the counter.
        if (cheatcount == 5) {
            g.coins += 250000;
            cheatcount = 0;
            fox.playsound("zbonus");
            showexclamation();
        }
    }

    public void itemclick(int idx) {
        if (nopress > 0) return;

        // A click on an unselected item selects and centres it, then goes on to the purchase check
        // in the same click.
        if (g.selecteditem != idx) {
            g.selecteditem = idx;
            updateinfo(idx);
            centeritembox(g.selecteditem - startindex);
        }

        if (g.itempaid[idx] == 0) {
            if (g.coins >= g.itemprice[idx]) {
                g.coins -= g.itemprice[idx];
                g.itempaid[idx] = 1;
                g.newbuy = idx;
                fox.playsound("zbuy");

                // Category 1 items are only bought, while categories 2 and 3 are equipped right
                // away.
                if (g.shopcategory > 1) equipt(idx);

                commonclass.savehighscore();
                commonclass.addpaiditem(idx);

                if (idx == 0) commonclass.achievement(1);
                if (idx == 3) commonclass.achievement(4);
                if (idx == 12) commonclass.achievement(8);

                int t = 0;
                // Adds the itempaid flags and compares the total with the number of items in
                // categories 1 to 3.
                for (int i = 0; i < g.itempaid.Length; i++) t += g.itempaid[i];
                if (t == g.itemcategorycount[1] + g.itemcategorycount[2] + g.itemcategorycount[3]) commonclass.achievement(10);

            } else fox.popmessage(NotEnoughCoins, 0, 0, null, "all", 100, 0, 2);
        } else {
            if (g.shopcategory > 1) {
                equipt(idx);
                commonclass.savehighscore();
            }
        }
        fox.playbuttonsfx();
        showexclamation();
    }

    private void equipt(int idx) {
        // Changing character also calls fox.resetrandom; re-equipping the current one changes
        // nothing.
        if (g.shopcategory == 2 && g.chosencharacter != idx) {
            g.chosencharacter = idx;
            fox.resetrandom();
        }

        if (g.shopcategory == 3 && g.chosenbackground != idx) {
            g.chosenbackground = idx;
        }

        cekhilite();
    }

    private void cekhilite() {
        if (g.shopcategory > 1) {
            hilite.SetActive(true);
            // GameObject.Find returns only active objects, so the chosen item's box must be among
            // the boxes shown for this category.
            if (g.shopcategory == 2) hilite.transform.SetParent(GameObject.Find("itembox (" + g.chosencharacter + ")").transform);
            if (g.shopcategory == 3) hilite.transform.SetParent(GameObject.Find("itembox (" + g.chosenbackground + ")").transform);
            fox.setpos(hilite, 0, 0);
            fox.setscale(hilite, 1, 1);
        } else hilite.SetActive(false);
    }

    private void centeritembox(int index) {
        content.transform.DOKill();
        // Target x is -0.56 minus index times itemspacing; for example, index 2 with spacing 3
        // gives -6.56.
        content.transform.DOMoveX(-0.56f - index * itemspacing, 0.5f);
        centerbox = index;
    }
}
