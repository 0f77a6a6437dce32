/*
 * Sets up a round from the settings object "Prefences1" and then watches for the round to end.
 * Start reads the level and the player count and removes the gunner that is not used. It then
 * hides the result and pause screens, and on level 3 switches on nine different random pages. Each
 * frame while Victory is 0, Update checks the loss or win rule of the current level, and Civil can
 * also set Victory to 1 from outside. Once Victory is 1 or -1, the settings object is destroyed
 * once, time is frozen, and the matching screen stays up until Escape loads "Menu".
 */
using UnityEngine;

[System.Serializable]
public class AllPages : MonoBehaviour
{
    public GameObject[] Pages; //массив инструкций

    public UnityScript.Lang.Array ActivePage = new UnityScript.Lang.Array(); // список найденых инструкций
    
    public int N; // всего страниц
    public int i;
    public int i2;
    
    public int PageCollectide = 0; 
    public int Victory = 0; // 0-нет результата, 1- победа, -1- поражение

    public GameObject BadScreen;
    public GameObject WinScreen;
    public GameObject PauseScreen;
    public GameObject Tochka1;
    public GameObject Tochka2;

    public int Pause = 0; 

    public int P1;

    public Transform Options;
    public int Smena = 0;

    public GameObject[] Civil;
    public int N1;

    public double Lasttime;

    public int Map;

    public void Start ()
	{
        QualitySettings.SetQualityLevel(0, true);

        Lasttime = Time.time;
        
        // The settings component is looked up by root path, so "Prefences1" must exist here and in
        // Update while Victory is 0.
        Prefences script = (Prefences)transform.Find("/" + "Prefences1").GetComponent("Prefences");
        Map = script.Level;
        
        //определяем кол-во игроков(стартовые показатели)
        if (script.Players == 1)
        {
            Transform Gunner2;
            Gunner2 = transform.Find("/" + "Gunner 2");
            Destroy(Gunner2.gameObject);
        }

        if (script.Players == 2)
        {
            Transform GunnerBot;
            GunnerBot = transform.Find("/" + "Gunner Bot");
            Destroy(GunnerBot.gameObject);
        }
        
        WinScreen.active = false;
        BadScreen.active = false;
        PauseScreen.active = false;
        Tochka1.active = false;
        Tochka2.active = false;

        //Начало побеждающих условий
        PageCollectide = 0;

        //определяем сами условия

        //1) сбор записок
        if (script.Level == 3)
        {
            Pages = GameObject.FindGameObjectsWithTag("Page");
            N = Pages.Length;
            // Every page is hidden first, so only the ones drawn below stay visible.
            for (i = 0; i < N; i++)
                Pages[i].active = false;
            for (i = 0; i < 9; i++)
            {
                // Random.Range with int arguments excludes the upper bound, so the pick lies in
                // 0..N-1; on a duplicate pick, i is decremented and the slot is drawn again, and the
                // page stays on for the earlier draw that chose it.
                ActivePage[i] = Random.Range(0, N);
                Pages[(int)ActivePage[i]].active = true;
                for (i2 = 0; i2 < i; i2++)
                if ((int)ActivePage[i] == (int)ActivePage[i2])
                {
                    i--;
                }
            }
            // FindGameObjectsWithTag returns only active objects, so this second search keeps just
            // the pages left switched on, and with nine distinct picks N becomes 9.
            Pages = GameObject.FindGameObjectsWithTag("Page");
            N = Pages.Length;
        }
    }

    public void Update()
	{
        Prefences script = null;
        if (Victory == 0)
        {
            Civil = GameObject.FindGameObjectsWithTag("Civil");
            N1 = Civil.Length;

            script = (Prefences)transform.Find("/" + "Prefences1").GetComponent("Prefences");
            //2) эвакуация
            if ((N1 < 2)&&(script.Level == 2))
               Victory = -1;

            //1) сбор записок
            if ((PageCollectide > 8)&&(script.Level == 3))
                Victory = 1;
        }

            //проверка на победу в условии выживания в открытом мире
            if (Time.time > Lasttime + 300)
        {
            // Level 1 is won by lasting 300 seconds of Time.time from Start, e.g. Lasttime 2.0
            // gives a win once Time.time passes 302.0. script is only read here when Victory is 0,
            // which is the case in which it was fetched above.
            if (Victory == 0)
                if (script.Level == 1)
                    Victory = 1;
        }

            //результат- поражение
            if (Victory == -1)
        {
            // Smena makes the settings object be destroyed on the first result frame only, because
            // later frames would look up an object that is already gone.
            if (Smena == 0)
            {
                Options = transform.Find("/" + "Prefences1");
                Destroy(Options.gameObject);
                Smena = 1;
            }
            if (Input.GetKeyDown(KeyCode.Escape))
                Application.LoadLevel("Menu");
            Tochka1.active = true;
            Tochka2.active = true;
            // With timeScale at 0, Time.time stops but Update keeps running, so the Escape check
            // above still works.
            Time.timeScale = 0;
            BadScreen.active = true;
        }
        //результат- победа
        if (Victory == 1)
        {
            if (Smena == 0)
            {
                Options = transform.Find("/" + "Prefences1");
                Destroy(Options.gameObject);
                Smena = 1;
            }
            if (Input.GetKeyDown(KeyCode.Escape))
                Application.LoadLevel("Menu");
            Tochka1.active = true;
            Tochka2.active = true;
            Time.timeScale = 0;
            WinScreen.active = true;
        }

        //пауза
        if ((Input.GetKeyDown("escape"))&&(Victory == 0)) 
        {
            // P1 records which branch ran, and Pause is flipped only afterwards, so the second
            // test cannot undo the first in the same frame. Pause 0 shows the screen and becomes
            // 1, and Pause 1 hides it and becomes 0.
            if (Pause == 1) 
            {
                PauseScreen.active = false;
                Time.timeScale = 1;
                P1 = 1;
            }
            if (Pause == 0) 
            {
                PauseScreen.active = true;
                Time.timeScale = 0;
                P1 = 0;
            }
            if (P1 == 0) 
                Pause = 1;
            if (P1 == 1) 
                Pause = 0;
        }

        // Space while paused gives up the round: Victory -1 brings up the loss screen from the
        // next frame, and time stays frozen.
        if ((Input.GetKeyDown(KeyCode.Space))&&(Pause == 1))
        {
            Victory = -1;
            Pause = 0;
            PauseScreen.active = false;
        }
    }
}
