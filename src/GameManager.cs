/*
 * Runs one round of the landing game. Start converts the screen edges to world units and builds
 * spawn points just outside them. Update then handles taps on aircraft and buttons, spawns a
 * random aircraft type on a timer that tightens as more have appeared, shows the game-over panel,
 * and may fly a large aircraft across the view. Spawned aircraft are kept in vliegtuiglijst so
 * pause and game over can hide or show them together, and Geland takes landed ones out and updates
 * the score. GameOver, Geland and LandingsTouch are never called within this class; GameOver only
 * sets state that Update acts on a second later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
    public GameObject water;

    public GameObject clouds;

    public GameObject vliegtuig1;

    public GameObject vliegtuig2;

    public GameObject helicopter;

    public GameObject vliegtuig3;

    public GameObject landingspijl1;

    public GameObject landingspijl1glow;

    public GameObject landingspijl2;

    public GameObject landingspijl2glow;

    public GameObject landingspijl3a;

    public GameObject landingspijl3b;

    public GameObject landingspijl3c;

    public GameObject landingspijl3d;

    public GameObject explosie;

    public GameObject pauzegui;

    public GameObject gameovergui;

    public GameObject pauzeknop;

    public GameObject continueknop;

    public GameObject menuknop;

    public GameObject landedtext;

    public GameObject scoretext;

    public GameObject highscoretext;

    public GameObject obstakel;

    /// <summary>
    /// True once the aircraft for the current interval has been spawned; the spawn timer in Update
    /// sets it back to false to allow the next one.
    /// </summary>
    private bool vliegtuiggeplaatst;

    private Vector3[] startpositiesvliegtuig1;

    private Vector3[] startpositiesvliegtuig2;

    private Vector3[] startpositieshelicopter;

    private Vector3[] startpositiesvliegtuig3;

    /// <summary>
    /// Last used spawn point, kept so two aircraft in a row never appear at the same place.
    /// </summary>
    private Vector3 oudestartpositie;

    private GameObject clone;

    private List<GameObject> vliegtuiglijst;

    /// <summary>
    /// Cumulative limits on Random.value that choose type 1, 2, 3 or 4. Both the aircraft spawner
    /// and the large overfly picker read them.
    /// </summary>
    private float rndgrens1;

    private float rndgrens2;

    private float rndgrens3;

    private int vliegtuigtype;

    /// <summary>
    /// After Start, t points at the landed-count text and t2 at the score text; Geland writes to
    /// both.
    /// </summary>
    private tk2dTextMesh t;

    private tk2dTextMesh t2;

    private VliegTuigScript vliegtuigscript;

    private bool gameover;

    private bool pauze;

    private float gameovertime;

    private float starttime;

    /// <summary>
    /// Elapsed seconds after which the next spawn is allowed; tijdincr is the gap that is added
    /// after each spawn.
    /// </summary>
    private float tijd;

    private float tijdincr;

    private int vliegtuigteller;

    /// <summary>
    /// World x and y of the screen's top-right corner. The spawn tables use ±width and ±height as
    /// the screen edges.
    /// </summary>
    private float width;

    private float height;

    private int aantalgeland;

    private int score;

    private int highscore;

    private Ray ray;

    private RaycastHit hit;

    private RaycastHit hit2;

    /// <summary>
    /// Set by a press in Update and read on release, so one tap only reaches either an aircraft or
    /// a button.
    /// </summary>
    private bool vliegtuigHit;

    private bool knopHit;

    private Vector3 pos;

    public GameObject helicopterGroot;

    public GameObject vliegtuig1Groot;

    public GameObject vliegtuig2Groot;

    public GameObject vliegtuig3Groot;

    private GameObject grootObject;

    private bool beginovervliegen;

    /// <summary>
    /// overvliegen means an overfly is running; beginovervliegen means its path and object have
    /// already been set up.
    /// </summary>
    private bool overvliegen;

    /// <summary>
    /// Read as ten start/end pairs: each even index is a start and the next odd index is its end.
    /// </summary>
    private Vector3[] overvliegposities;

    private Vector3 p2;

    private float snelheidGrootVliegtuig;

    public GameManager()
    {
        oudestartpositie = new Vector3(0, 0, 0);
        vliegtuiglijst = new List<GameObject>();
        // With 0.5, 0.75 and 1 the first spawns are 50% type 1, 25% type 2 and 25% helicopter.
        // Type 4 cannot occur yet because Random.value never exceeds 1.
        rndgrens1 = 0.5f;
        rndgrens2 = 0.75f;
        rndgrens3 = 1;
        // The first aircraft spawns on the first frame because vliegtuiggeplaatst starts false;
        // after that, one spawns every 7 seconds until the counter thresholds change the gap.
        tijd = 7;
        tijdincr = 7;
    }

    public virtual void Start()
    {
        if (!Globals.animatedwater)
            ((tk2dSpriteAnimator) water.GetComponent(typeof(tk2dSpriteAnimator))).Stop();
        // Clears the shared explosion flag so a reloaded scene starts without one.
        Globals.ontploft = false;
        starttime = Time.time;
        UnityEngine.Random.seed = 1;
        // The seed is the current wall-clock second, so spawn order differs between runs.
        UnityEngine.Random.seed = DateTime.Now.Second;
        // PlayerPrefs.GetInt returns 0 when no highscore has been stored yet.
        highscore = PlayerPrefs.GetInt("highscore");
        t = (tk2dTextMesh) highscoretext.GetComponent(typeof(tk2dTextMesh));
        t.text = "HIGHSCORE: " + highscore;
        t.Commit();
        // t is reused here, so it ends up pointing at the landed text that Geland updates.
        t = (tk2dTextMesh) landedtext.GetComponent(typeof(tk2dTextMesh));
        t.text = "AIRCRAFT LANDED: 0";
        t.Commit();
        t2 = (tk2dTextMesh) scoretext.GetComponent(typeof(tk2dTextMesh));
        if (Globals.obstakels == true)
            obstakel.active = true;
        width = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).x;
        height = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).y;

        float radius;
        Vector3 position = pauzeknop.transform.position;
        // Keeps the pause button 0.7 world units inside the right screen edge.
        position.x = width - 0.7f;
        pauzeknop.transform.position = position;
        radius = ((SphereCollider) vliegtuig1.GetComponent(typeof(SphereCollider))).radius;
        // For type 1 the margin is a fixed 1.1 + 0.8 = 1.9. The spawn points then sit past the top
        // and bottom edges at 70% of the half-width, e.g. (-0.7w - 1.9, h + 1.9).
        radius = 1.1f;
        radius += 0.8f;
        startpositiesvliegtuig1 = new Vector3[4];
        startpositiesvliegtuig1[0] = new Vector3(-width*0.7f - radius, height + radius, 0);
        startpositiesvliegtuig1[1] = new Vector3(width*0.7f + radius, height + radius, 0);
        startpositiesvliegtuig1[2] = new Vector3(-width*0.7f - radius, -height - radius, 0);
        startpositiesvliegtuig1[3] = new Vector3(width*0.7f + radius, -height - radius, 0);
        radius = ((SphereCollider) vliegtuig2.GetComponent(typeof(SphereCollider))).radius;
        // The other types use their collider radius plus a type-specific margin, so each shape
        // starts fully off screen.
        radius += 1.3f; // vliegtuig2
        startpositiesvliegtuig2 = new Vector3[4];
        startpositiesvliegtuig2[0] = new Vector3(-width*0.3f - radius, height + radius, 0);
        startpositiesvliegtuig2[1] = new Vector3(width*0.3f + radius, -height - radius, 0);
        startpositiesvliegtuig2[2] = new Vector3(-width - radius, -height*0.3f - radius, 0);
        startpositiesvliegtuig2[3] = new Vector3(width + radius, -height*0.3f - radius, 0);
        radius = ((SphereCollider) helicopter.GetComponent(typeof(SphereCollider))).radius;
        radius += 1.8f; // helicopter
        startpositieshelicopter = new Vector3[4];
        startpositieshelicopter[0] = new Vector3(width*0.3f, height + radius, 0);
        startpositieshelicopter[1] = new Vector3(-width*0.3f, -height - radius, 0);
        startpositieshelicopter[2] = new Vector3(-width - radius, height*0.3f, 0);
        startpositieshelicopter[3] = new Vector3(width + radius, height*0.3f, 0);
        radius = ((SphereCollider) vliegtuig3.GetComponent(typeof(SphereCollider))).radius;
        radius += 2.5f;
        startpositiesvliegtuig3 = new Vector3[4];
        startpositiesvliegtuig3[0] = new Vector3(width + radius, height*0.7f, 0);
        startpositiesvliegtuig3[1] = new Vector3(width + radius, -height*0.7f, 0);
        startpositiesvliegtuig3[2] = new Vector3(-width - radius, height*0.7f, 0);
        startpositiesvliegtuig3[3] = new Vector3(-width - radius, -height*0.7f, 0);
        // The object is switched on for a moment only to read its renderer bounds, then hidden
        // again until an overfly uses it.
        vliegtuig3Groot.SetActive(true);
        float halvebreedte = vliegtuig3Groot.renderer.bounds.size.x/2;
        float halvehoogte = vliegtuig3Groot.renderer.bounds.size.y/2;
        vliegtuig3Groot.SetActive(false);
        // Half the diagonal of the large sprite, so a start or end point pushed out by this amount
        // keeps the whole sprite off screen.
        float radiusGroot = Mathf.Sqrt((halvebreedte*halvebreedte) + (halvehoogte*halvehoogte));
        overvliegposities = new Vector3[20];
        // Every overfly point uses z = 20, while spawned aircraft use z = 40. Each pair crosses
        // the view, e.g. index 0 to 1 runs from top right to bottom centre.
        overvliegposities[0] = new Vector3(width*0.875f, height + radiusGroot, 20);
        overvliegposities[1] = new Vector3(0, -height - radiusGroot, 20);
        overvliegposities[2] = new Vector3(width*0.875f, -height - radiusGroot, 20);
        overvliegposities[3] = new Vector3(0, height + radiusGroot, 20);
        overvliegposities[4] = new Vector3(-width*0.875f, height + radiusGroot, 20);
        overvliegposities[5] = new Vector3(0, -height - radiusGroot, 20);
        overvliegposities[6] = new Vector3(-width*0.875f, -height - radiusGroot, 20);
        overvliegposities[7] = new Vector3(0, height + radiusGroot, 20);
        overvliegposities[8] = new Vector3(-width - radiusGroot, height*0.8f, 20);
        overvliegposities[9] = new Vector3(width + radiusGroot, -height - radiusGroot, 20);
        overvliegposities[10] = new Vector3(-width*0.875f, -height - radiusGroot, 20);
        overvliegposities[11] = new Vector3(width + radiusGroot, height*0.8f, 20);
        overvliegposities[12] = new Vector3(width + radiusGroot, -height*0.8f, 20);
        overvliegposities[13] = new Vector3(-width*0.875f, height + radiusGroot, 20);
        overvliegposities[14] = new Vector3(width*0.875f, height + radiusGroot, 20);
        overvliegposities[15] = new Vector3(-width - radiusGroot, -height*0.8f, 20);
        overvliegposities[16] = new Vector3(-width - radiusGroot, height*0.5f, 20);
        overvliegposities[17] = new Vector3(width + radiusGroot, -height*0.5f, 20);
        overvliegposities[18] = new Vector3(-width*0.5f, -height - radiusGroot, 20);
        overvliegposities[19] = new Vector3(width*0.5f, height + radiusGroot, 20);
    }

    public virtual void Update()
    {
        // Drifts the cloud layer right at 0.1 world units per second.
        clouds.transform.Translate(1 * Time.deltaTime * 0.10f, 0, 0);
        if (Input.GetMouseButtonDown(0))
        {
            pos = Input.mousePosition;
            ray = Camera.main.ScreenPointToRay(pos);
            // A 0.5-radius sphere cast up to 50 units against layer mask 256, which is layer 8
            // alone. The tap also counts when it lands slightly beside an aircraft.
            if (Physics.SphereCast(ray, 0.5f, out hit, 50, 256))
            {
                vliegtuigscript = (VliegTuigScript) hit.transform.GetComponent(typeof(VliegTuigScript));
                // The hit aircraft's script is kept in vliegtuigscript, so later frames send the
                // drag and release to the same aircraft.
                vliegtuigscript.TouchBegan(pos);
                vliegtuigHit = true;
                VliegtuigTouch(hit.transform.name);
            }

            // Buttons are on layer mask 8192, which is layer 13. They are ignored when the same
            // press already hit an aircraft.
            if (Physics.Raycast(ray, out hit2, 100, 8192) && vliegtuigHit == false)
            {
                knopHit = true;
                // Grows the button to 110% as press feedback; the release resets it to 1.
                hit2.transform.localScale = new Vector3(1.1f, 1.1f, 1);
                Debug.Log("kut");
            }
        }

        // Drag positions reach the aircraft only while a press that began on an aircraft is held.
        if (Input.GetMouseButton(0) && vliegtuigHit)
        {
            pos = Input.mousePosition;
            vliegtuigscript.TouchMoved(pos);
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (vliegtuigHit)
            {
                // hit still holds the aircraft from the press frame, so the release uses that
                // aircraft's name even if the pointer has moved away.
                VliegtuigTouchUp(hit.transform.name);
                pos = Input.mousePosition;
                vliegtuigscript.TouchEnded(pos);
                vliegtuigHit = false;
            }

            if (knopHit)
            {
                knopHit = false;
                hit2.transform.localScale = new Vector3(1, 1, 1);
                // The pause button toggles between paused and running. It does nothing after game
                // over.
                if (hit2.transform.name == "pauzeknop" && gameover == false)
                {
                    if (pauze == false)
                    {
                        {
                            Debug.Log("Pause");
                            pauzegui.active = true;
                            pauze = true;
                            foreach (GameObject o in vliegtuiglijst)
                            {
                                ((VliegTuigScript) o.GetComponent(typeof(VliegTuigScript))).HideVliegtuig();
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("Continue");
                        pauzegui.active = false;
                        pauze = false;
                        foreach (GameObject o in vliegtuiglijst)
                        {
                            ((VliegTuigScript) o.GetComponent(typeof(VliegTuigScript))).ShowVliegtuig();
                        }
                    }
                }

                // This button means restart after game over and resume during a pause.
                if (hit2.transform.name == "gadoorknop")
                {
                    Debug.Log("go");
                    if (gameover == true)
                        Application.LoadLevel("carrier2");
                    else
                    {
                        {
                            pauzegui.active = false;
                            pauze = false;
                            foreach (GameObject o in vliegtuiglijst)
                            {
                                ((VliegTuigScript) o.GetComponent(typeof(VliegTuigScript))).ShowVliegtuig();
                            }
                        }
                    }
                }

                if (hit2.transform.name == "menuknop")
                {
                    Debug.Log("menu");
                    Application.LoadLevel("menu2");
                }

                if (hit2.transform.name == "rateknop")
                {
                    Debug.Log("rate");
                    Application.OpenURL(
                        "https://play.google.com/store/apps/details?id=com.galmeren.games.action.flightcontrol&hl=en");
                }

                if (hit2.transform.name == "shareknop")
                {
                    Debug.Log("share");
                    hit2.transform.gameObject.SendMessage("shareImage");
                }
            }
        }

        // Shows the game-over panel once, more than one second after GameOver. Because the panel
        // is then active, this block does not run again.
        if (!gameovergui.active && gameover == true)
            if (Time.time - gameovertime > 1)
            {
                foreach (GameObject o in vliegtuiglijst)
                {
                    ((VliegTuigScript) o.GetComponent(typeof(VliegTuigScript))).HideVliegtuig();
                }

                gameovergui.active = true;
            }

        if (vliegtuiggeplaatst == false)
        {
            // Example with the starting limits: 0.6 is above 0.5 but at most 0.75, so type 2 is
            // chosen.
            float random = UnityEngine.Random.value;
            if (random <= rndgrens1)
                vliegtuigtype = 1;
            else
            {
                if (random <= rndgrens2)
                    vliegtuigtype = 2;
                else
                {
                    if (random <= rndgrens3)
                        vliegtuigtype = 3;
                    else
                        vliegtuigtype = 4;
                }
            }

            Vector3 pos = default(Vector3);
            // Draws corners until one differs from the previous spawn. Each table holds four
            // distinct points, so the loop ends.
            while (true)
            {
                int randint = UnityEngine.Random.Range(0, 4);
                if (vliegtuigtype == 1)
                    pos = startpositiesvliegtuig1[randint];
                if (vliegtuigtype == 2)
                    pos = startpositiesvliegtuig2[randint];
                if (vliegtuigtype == 3)
                    pos = startpositieshelicopter[randint];
                if (vliegtuigtype == 4)
                    pos = startpositiesvliegtuig3[randint];
                if (pos != oudestartpositie)
                {
                    break;
                }
            }

            oudestartpositie = pos;
            // Vector3.Angle only returns 0–180, so points below the x axis are mirrored to 180–360
            // to get a full heading. Example: (0, -5) gives 90, then 270, and a z rotation of 360.
            float hoek = Vector3.Angle(pos, new Vector3(1, 0, 0));
            if (pos.y < 0)
                hoek = 360 - hoek;
            // Moves the spawn to z = 40, in front of the overfly layer at z = 20.
            pos.z = 40;
            Quaternion rotatie = Quaternion.Euler(0, 0, hoek + 90);
            // While paused or after game over nothing spawns. vliegtuiggeplaatst stays false, so
            // the spawn is tried again every frame.
            if (vliegtuiggeplaatst == false && gameover == false && pauze == false)
            {
                if (vliegtuigtype == 1)
                    clone = (GameObject) Instantiate(vliegtuig1, pos, rotatie);
                if (vliegtuigtype == 2)
                    clone = (GameObject) Instantiate(vliegtuig2, pos, rotatie);
                if (vliegtuigtype == 3)
                    clone = (GameObject) Instantiate(helicopter, pos, rotatie);
                if (vliegtuigtype == 4)
                    clone = (GameObject) Instantiate(vliegtuig3, pos, rotatie);
                vliegtuiggeplaatst = true;
                vliegtuiglijst.Add(clone);
                vliegtuigteller += 1;
            }
        }

        if (pauze)
        {
            // While paused the next spawn keeps being pushed to a full interval after now, so play
            // resumes with a fresh gap.
            tijd = Time.time - starttime + tijdincr;
        }

        if (Time.time - starttime > tijd)
        {
            tijd += tijdincr;
            // At set counts the interval shortens and later types become likelier. Example: when
            // the 8th aircraft's gap ends, tijd gains 7 + 5, giving a 12 s pause before the next
            // spawn, then 5 s gaps. The limits become 40/30/20/10 percent.
            if (vliegtuigteller == 8)
            {
                tijd += 5;
                tijdincr = 5;
                rndgrens1 = 0.4f;
                rndgrens2 = 0.7f;
                rndgrens3 = 0.9f;
            }

            if (vliegtuigteller == 18)
            {
                tijd += 7;
                tijdincr = 4;
                rndgrens1 = 0.3f;
                rndgrens2 = 0.55f;
                rndgrens3 = 0.8f;
            }

            if (vliegtuigteller == 32)
            {
                tijd += 7;
                tijdincr = 3.5f;
                rndgrens1 = 0.3f;
                rndgrens2 = 0.6f;
                rndgrens3 = 0.8f;
            }

            if (vliegtuigteller == 50)
            {
                tijd += 7;
                tijdincr = 3;
                rndgrens1 = 0.3f;
                rndgrens2 = 0.55f;
                rndgrens3 = 0.8f;
            }

            // From the 90th and 150th aircraft only the gap shrinks, to 2.5 s and then 2 s; the
            // type mix stays as set at 50.
            if (vliegtuigteller == 90)
            {
                tijd += 8;
                tijdincr = 2.5f;
            }

            if (vliegtuigteller == 150)
            {
                tijd += 8;
                tijdincr = 2;
            }

            // Allows the next spawn in the next Update.
            vliegtuiggeplaatst = false;
        }

        // The large overfly runs only when that option is on.
        if (Globals.grotevliegtuigen == true)
            vliegover();
    }

    public virtual void GameOver(Vector3 explosiePos)
    {
        // Only records the time; Update shows the game-over panel and hides the aircraft a second
        // later.
        gameover = true;
        gameovertime = Time.time;
        explosie.transform.position = explosiePos;
        explosie.active = true;
        // Saves the score only when it beats the highscore read in Start.
        if (score > highscore)
            PlayerPrefs.SetInt("highscore", score);
    }

    public virtual void Geland()
    {
        int index = 0;
        bool found = false;
        // Removes only the first aircraft in the list whose geland flag is true.
        foreach (GameObject o in vliegtuiglijst)
        {
            if (((VliegTuigScript) o.GetComponent(typeof(VliegTuigScript))).geland == true)
            {
                found = true;
                break;
            }

            index++;
        }

        if (found)
            vliegtuiglijst.RemoveAt(index);
        aantalgeland += 1;
        // One point per landing, times 5 with obstacles and times 2 with large aircraft. With both
        // options on, a landing scores 10.
        int incr = 1;
        if (Globals.obstakels == true)
            incr = incr * 5;
        if (Globals.grotevliegtuigen == true)
            incr = incr * 2;
        score += incr;
        t.text = "AIRCRAFT LANDED: " + aantalgeland;
        t.Commit();
        t2.text = "SCORE: " + score;
        t2.Commit();
    }

    public virtual void vliegover()
    {
        // A new overfly starts with chance 1 in floor(tijdincr × 200) per frame. At the starting 7
        // s gap that is 1 in 1400; at 2 s it is 1 in 400.
        int randint = (int) Mathf.Floor(tijdincr*200);
        if (UnityEngine.Random.Range(0, randint) == 0 && overvliegen == false)
            overvliegen = true;
        if (overvliegen == true)
        {
            if (beginovervliegen == false)
            {
                // Picks one of the ten pairs by doubling a random pair index, so start is always
                // even and start + 1 is its end.
                int start = UnityEngine.Random.Range(0, overvliegposities.Length/2);
                start = start*2;
                Vector3 p1 = overvliegposities[start];
                p2 = overvliegposities[start + 1];
                Vector3 richting = p2 - p1;
                float hoek = Vector3.Angle(new Vector3(1, 0, 0), richting);
                // Same full-circle angle rule as for spawning, applied to the travel direction.
                // The sprite is then turned by hoek − 90.
                if (p2.y < p1.y)
                    hoek = 360 - hoek;
                // Reuses the current spawn limits, so the large type mix follows the difficulty.
                // Each type has its own speed in world units per second.
                float random = UnityEngine.Random.value;
                if (random <= rndgrens1)
                {
                    grootObject = vliegtuig1Groot;
                    snelheidGrootVliegtuig = 12;
                }
                else
                {
                    if (random <= rndgrens2)
                    {
                        grootObject = vliegtuig2Groot;
                        snelheidGrootVliegtuig = 9.6f;
                    }
                    else
                    {
                        if (random <= rndgrens3)
                        {
                            grootObject = helicopterGroot;
                            snelheidGrootVliegtuig = 7.2f;
                        }
                        else
                        {
                            grootObject = vliegtuig3Groot;
                            snelheidGrootVliegtuig = 16;
                        }
                    }
                }

                grootObject.active = true;
                grootObject.transform.position = p1;
                grootObject.transform.rotation = Quaternion.Euler(0, 0, hoek - 90);
                beginovervliegen = true;
            }

            // MoveTowards never overshoots and lands exactly on p2, so the equality check below
            // does end the flight.
            grootObject.transform.position = Vector3.MoveTowards(grootObject.transform.position, p2,
                Time.deltaTime*snelheidGrootVliegtuig);
            if (grootObject.transform.position == p2)
            {
                overvliegen = false;
                beginovervliegen = false;
                grootObject.active = false;
            }
        }
    }

    public virtual void VliegtuigTouch(string name)
    {
        // The names are instance names ending in "(Clone)". Each aircraft family shows its own
        // landing arrow while touched.
        if (name == "Vliegtuig1(Clone)" || name == "Vliegtuig3(Clone)")
        {
            landingspijl1.SetActive(true);
        }

        if (name == "Vliegtuig2(Clone)")
        {
            landingspijl2.SetActive(true);
        }

        if (name == "Helicopter(Clone)" || name == "Chinook(Clone)")
        {
            landingspijl3a.SetActive(true);
            landingspijl3b.SetActive(true);
            landingspijl3c.SetActive(true);
            landingspijl3d.SetActive(true);
        }
    }

    public virtual void VliegtuigTouchUp(string name)
    {
        // An arrow is hidden on release only when its Pijlscript is not animating, so arrows
        // started by LandingsTouch stay up. For the helicopter group only landingspijl3a's state
        // decides for all four arrows.
        if (name == "Vliegtuig1(Clone)" || name == "Vliegtuig3(Clone)")
            if (((Pijlscript) landingspijl1.GetComponent(typeof(Pijlscript))).animatie == false)
                landingspijl1.SetActive(false);
        if (name == "Vliegtuig2(Clone)")
            if (((Pijlscript) landingspijl2.GetComponent(typeof(Pijlscript))).animatie == false)
                landingspijl2.SetActive(false);
        if (name == "Helicopter(Clone)" || name == "Chinook(Clone)")
            if (((Pijlscript) landingspijl3a.GetComponent(typeof(Pijlscript))).animatie == false)
            {
                landingspijl3a.SetActive(false);
                landingspijl3b.SetActive(false);
                landingspijl3c.SetActive(false);
                landingspijl3d.SetActive(false);
            }
    }

    public virtual void LandingsTouch(string name)
    {
        // Shows the arrow for this aircraft family and tells each one to start its animation.
        if (name == "Vliegtuig1(Clone)" || name == "Vliegtuig3(Clone)")
        {
            landingspijl1.SetActive(true);
            landingspijl1.SendMessage("StartAnimatie");
        }

        if (name == "Vliegtuig2(Clone)")
        {
            landingspijl2.SetActive(true);
            landingspijl2.SendMessage("StartAnimatie");
        }

        if (name == "Helicopter(Clone)" || name == "Chinook(Clone)")
        {
            landingspijl3a.SetActive(true);
            landingspijl3a.SendMessage("StartAnimatie");
            landingspijl3b.SetActive(true);
            landingspijl3b.SendMessage("StartAnimatie");
            landingspijl3c.SetActive(true);
            landingspijl3c.SendMessage("StartAnimatie");
            landingspijl3d.SetActive(true);
            landingspijl3d.SendMessage("StartAnimatie");
        }
    }
}
