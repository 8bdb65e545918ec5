/*
 * Runs a letter-collecting word game: OnEnable picks a word based on how many words were already
 * cleared, then splits it into single-letter strings in the shared g.theletters, paired index by
 * index with local found flags. cekgot marks letters as they arrive and redraws the text; once
 * every letter is found, wordclear flashes the word, slows time, awards a score and calls hit on
 * each g.en entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class word : foxmovieclip
{
    public TextMeshPro txt;
    string color1;
    List<bool> letterstatus = new List<bool>();
    bool udaclear;
    void OnEnable()
    {
        color1 = "#FF8080";
        g.theletters.Clear();
        letterstatus.Clear();
        initword();
    }
    public bool cekgot(string letter)
    {
        // Set once the word is complete, so letters arriving during or after wordclear are ignored
        // until initword runs again.
        if (udaclear) return false;

        bool yaa = false;
        if(g.theletters.Count > 0)
        {
            // Only the first unfound match is marked: in BOOK the first O marks index 1, and a
            // second O marks index 2.
            for(int i = 0; i < g.theletters.Count; i++)
            {
                if(!letterstatus[i])
                {
                    if(letter == g.theletters[i])
                    {
                        letterstatus[i] = true;
                        fox.playsound("zbonus");
                        printword(color1);
                        yaa = true;
                        break;
                    }
                }
            }

            bool udah = true;
            for(int i = 0; i < letterstatus.Count; i++)
            {
                if(!letterstatus[i])
                {
                    udah = false;
                    break;
                }
            }

            // StartCoroutine runs wordclear up to its first yield at once, so udaclear is set
            // before this returns and the word cannot complete twice.
            if(udah) StartCoroutine(wordclear());
        }
        return yaa;
    }
    IEnumerator wordclear()
    {
        udaclear = true;
        g.wordcount++;
        bool mulai = true;
        // Thirty steps alternate white and red; WaitForSeconds uses scaled time, so once timeScale
        // drops, each wait lasts longer.
        d = 30;
        while (d > 0)
        {
            txt.text = (mulai ? "<#FFFFFF>" : "<#FF0000>") + g.theword;
            mulai = !mulai;
            d--;
            if (d == 22) fox.playsound("zfanfare");
            if (d == 20) Time.timeScale = g.timeska = 0.2f;
            yield return new WaitForSeconds(0.01f);
        }
        Time.timeScale = g.timeska = 1f;
        // Five points per letter, e.g. 30 for six letters, so this must run before g.theletters is
        // cleared.
        commonclass.popscoremessage(5* g.theletters.Count, 3f,0f, -0.3f);
        g.theletters.Clear();
        letterstatus.Clear();
        txt.text = "";

        g.nextperson = g.p.x + 99999;
        while(g.en.Count > 0)
        {
            fox.randomize(g.en);
            g.en[0].hit();
            yield return new WaitForSeconds(0.2f);
        }

    }
    void initword()
    {
        if(g.wordcount == 0) g.theword = fox.getrandom(g.words4,"words4");
        if (g.wordcount == 1) g.theword = fox.getrandom(g.words5,"words5");
        if (g.wordcount == 2) g.theword = fox.getrandom(g.words6,"words6");
        if(g.wordcount >= 3)
        {
            if (fox.random(100) > 50) g.theword = fox.getrandom(g.words5,"words5");
            else g.theword = fox.getrandom(g.words6,"words6");
        }

        for(int i =0; i < g.theword.Length; i++)
        {
            g.theletters.Add(g.theword[i].ToString());
            letterstatus.Add(false);
        }
        printword(color1);
        udaclear = false;
    }
    void printword(string clr)
    {
        string hasil = string.Empty;

        for (int i = 0; i < g.theletters.Count; i++)
        {
            // A found letter gets a color tag, e.g. CAT with A found becomes C<#FF8080>A</color>T.
            if (letterstatus[i]) hasil = hasil + "<" + clr + ">" + g.theletters[i] + "</color>";
            else hasil = hasil + g.theletters[i];
        }

        txt.text = hasil;
    }
}
