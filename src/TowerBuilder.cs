/*
 * Responds to double-tap and long-press gestures on tower objects. The gesture's selection is
 * matched against the doubleTapObject array, and the matched tower's marker sphere replaces the
 * previously shown one. Its particle emitter fires once, and the tower and its array index are
 * handed to guiScript. Matching stores its result in objectIndex and clickedObj, which the same
 * handler reads and then clears. Both handlers share one cooldown flag, so any processed gesture
 * blocks both kinds of gesture for one second.
 */
using UnityEngine;
using DigitalRuby.BasicTouchGesturePack;

public class TowerBuilder : SampleBase
{
    /// <summary>
    /// The position of each entry matters: the matched index is what guiScript.showButtons
    /// receives, so reordering this array in the inspector changes the index sent for a tower.
    /// </summary>
    public GameObject[] doubleTapObject;//pole pro uložení axe, hook a objektu, které můžou být upgradovány

    /// <summary>
    /// Keeps its last value when a gesture matches nothing; it is only read right after a match has
    /// set it.
    /// </summary>
    private int objectIndex;//kam se má sahnout v poli, když jsme odemkli nové objekty, proto tahle proměnná
    /// <summary>
    /// Non-null only between a successful match and the end of the same handler call. Clearing it
    /// there stops a later gesture that matches nothing from resending the previous tower.
    /// </summary>
    private GameObject clickedObj;

    public guiScript guiScript;

    /// <summary>
    /// The marker sphere currently shown. SpawnParticles hides it before showing the next one, so
    /// this path keeps at most one tower's sphere active.
    /// </summary>
    private GameObject lastSpehere;

    /// <summary>
    /// True while the one-second cooldown runs, and coolDown clears it. Example: a double tap at 0
    /// s sets it, a long press at 0.5 s is dropped, and a tap at 1.2 s is handled.
    /// </summary>
    private bool cd;

    /// <summary>
    /// kontroluje double tap -> musíme poklepat na tower
    /// </summary>
    void OnDoubleTap(DigitalRuby.BasicTouchGesturePack.TapGesture gesture)
    {
        // An ignored gesture returns before CancelInvoke, so repeated taps during the cooldown do
        // not push its end further back.
        if (cd)
        {
            return;
        }
        cd = true;
        // Cancels any pending coolDown so only one is queued. Invoke finds the method by its name
        // string, so renaming coolDown would leave cd stuck at true.
        CancelInvoke("coolDown");
        Invoke("coolDown", 1f);
        // Entries are tested from index 0 upward and the first equal one wins, so an object placed
        // twice in the array always resolves to its lower index.
        if (gesture.Selection == doubleTapObject[0])
        {
            doubleTapV2(0);
        }
        else if (gesture.Selection == doubleTapObject[1])
        {
            doubleTapV2(1);
        }
        else if (gesture.Selection == doubleTapObject[2])
        {
            doubleTapV2(2);
        }
        else if (gesture.Selection == doubleTapObject[3])
        {
            doubleTapV2(3);
        }
        else if (gesture.Selection == doubleTapObject[4])
        {
            doubleTapV2(4);
        }
        else if (gesture.Selection == doubleTapObject[5])
        {
            doubleTapV2(5);
        }
        else if (gesture.Selection == doubleTapObject[6])
        {
            doubleTapV2(6);
        }
        else if (gesture.Selection == doubleTapObject[7])
        {
            doubleTapV2(7);
        }
        else if (gesture.Selection == doubleTapObject[8])
        {
            doubleTapV2(8);
        }
        else if (gesture.Selection == doubleTapObject[9])
        {
            doubleTapV2(9);
        }
        else if (gesture.Selection == doubleTapObject[10])
        {
            doubleTapV2(10);
        }
        else if (gesture.Selection == doubleTapObject[11])
        {
            doubleTapV2(11);
        }
        else if (gesture.Selection == doubleTapObject[12])
        {
            doubleTapV2(12);
        }
        else if (gesture.Selection == doubleTapObject[13])
        {
            doubleTapV2(13);
        }
        else if (gesture.Selection == doubleTapObject[14])
        {
            doubleTapV2(14);
        }
        else if (gesture.Selection == doubleTapObject[15])
        {
            doubleTapV2(15);
        }
        else if (gesture.Selection == doubleTapObject[16])
        {
            doubleTapV2(16);
        }
        else if (gesture.Selection == doubleTapObject[17])
        {
            doubleTapV2(17);
        }
        else if (gesture.Selection == doubleTapObject[18])
        {
            doubleTapV2(18);
        }
        else if (gesture.Selection == doubleTapObject[19])
        {
            doubleTapV2(19);
        }
        else if (gesture.Selection == doubleTapObject[20])
        {
            doubleTapV2(20);
        }
        else if (gesture.Selection == doubleTapObject[21])
        {
            doubleTapV2(21);
        }
        else if (gesture.Selection == doubleTapObject[22])
        {
            doubleTapV2(22);
        }
        else if (gesture.Selection == doubleTapObject[23])
        {
            doubleTapV2(23);
        }
        else if (gesture.Selection == doubleTapObject[24])
        {
            doubleTapV2(24);
        }
        else if (gesture.Selection == doubleTapObject[25])
        {
            doubleTapV2(25);
        }
        else if (gesture.Selection == doubleTapObject[26])
        {
            doubleTapV2(26);
        }
        else if (gesture.Selection == doubleTapObject[27])
        {
            doubleTapV2(27);
        }
        else if (gesture.Selection == doubleTapObject[28])
        {
            doubleTapV2(28);
        }
        else if (gesture.Selection == doubleTapObject[29])
        {
            doubleTapV2(29);
        }
        else if (gesture.Selection == doubleTapObject[30])
        {
            doubleTapV2(30);
        }
        else if (gesture.Selection == doubleTapObject[31])
        {
            doubleTapV2(31);
        }
        else if (gesture.Selection == doubleTapObject[32])
        {
            doubleTapV2(32);
        }
        else if (gesture.Selection == doubleTapObject[33])
        {
            doubleTapV2(33);
        }
        else if (gesture.Selection == doubleTapObject[34])
        {
            doubleTapV2(34);
        }
        else if (gesture.Selection == doubleTapObject[35])
        {
            doubleTapV2(35);
        }
        else if (gesture.Selection == doubleTapObject[36])
        {
            doubleTapV2(36);
        }
        else if (gesture.Selection == doubleTapObject[37])
        {
            doubleTapV2(37);
        }
        else if (gesture.Selection == doubleTapObject[38])
        {
            doubleTapV2(38);
        }
        else if (gesture.Selection == doubleTapObject[39])
        {
            doubleTapV2(39);
        }
        else if (gesture.Selection == doubleTapObject[40])
        {
            doubleTapV2(40);
        }
        else if (gesture.Selection == doubleTapObject[41])
        {
            doubleTapV2(41);
        }
        else if (gesture.Selection == doubleTapObject[42])
        {
            doubleTapV2(42);
        }
        else if (gesture.Selection == doubleTapObject[43])
        {
            doubleTapV2(43);
        }
        else if (gesture.Selection == doubleTapObject[44])
        {
            doubleTapV2(44);
        }
        else if (gesture.Selection == doubleTapObject[45])
        {
            doubleTapV2(45);
        }
        else if (gesture.Selection == doubleTapObject[46])
        {
            doubleTapV2(46);
        }
        else if (gesture.Selection == doubleTapObject[47])
        {
            doubleTapV2(47);
        }
        else if (gesture.Selection == doubleTapObject[48])
        {
            doubleTapV2(48);
        }
        else if (gesture.Selection == doubleTapObject[49])
        {
            doubleTapV2(49);
        }
        else if (gesture.Selection == doubleTapObject[50])
        {
            doubleTapV2(50);
        }

        // Only true when the matched entry was non-null. A null entry makes SpawnParticles return
        // early and leaves this null, so no GUI call happens.
        if (clickedObj != null)//pokud jsme na nějaký objekt kliknuli
        {
            print(clickedObj.name);
            // Assigned before showButtons runs, so ObjToChange already holds the tapped tower when
            // showButtons(objectIndex) is called.
            this.guiScript.ObjToChange = clickedObj;
            this.guiScript.showButtons(objectIndex);//zavolá skript, který zobrazí kost
            clickedObj = null;
        }
    }

    /// <summary>
    /// Records the matched index, highlights the tower and marks it for the GUI hand-off at the end
    /// of OnDoubleTap; it does the same as OnLongPressV2.
    /// </summary>
    void doubleTapV2(int cislo)
    {
        objectIndex = cislo;
        // Highlighting runs before clickedObj is set. A null entry still updates objectIndex, but
        // it leaves the old sphere shown and sends nothing to the GUI.
        SpawnParticles(doubleTapObject[cislo]);
        clickedObj = doubleTapObject[cislo];
    }

    /// <summary>
    /// Runs the same matching and GUI hand-off as OnDoubleTap and shares its cd flag, so a long
    /// press and a double tap cannot both be processed within one second.
    /// </summary>
    void OnLongPress(DigitalRuby.BasicTouchGesturePack.LongPressGesture gesture)
    {
        if (cd)
        {
            return;
        }
        cd = true;
        CancelInvoke("coolDown");
        Invoke("coolDown", 1f);
        // As in the double-tap chain, matching stops at the first equal entry. If nothing matches,
        // objectIndex keeps its previous value and no GUI call follows.
        if (gesture.Selection == doubleTapObject[0])
        {
            OnLongPressV2(0);
        }
        else if (gesture.Selection == doubleTapObject[1])
        {
            OnLongPressV2(1);
        }
        else if (gesture.Selection == doubleTapObject[2])
        {
            OnLongPressV2(2);
        }
        else if (gesture.Selection == doubleTapObject[3])
        {
            OnLongPressV2(3);
        }
        else if (gesture.Selection == doubleTapObject[4])
        {
            OnLongPressV2(4);
        }
        else if (gesture.Selection == doubleTapObject[5])
        {
            OnLongPressV2(5);
        }
        else if (gesture.Selection == doubleTapObject[6])
        {
            OnLongPressV2(6);
        }
        else if (gesture.Selection == doubleTapObject[7])
        {
            OnLongPressV2(7);
        }
        else if (gesture.Selection == doubleTapObject[8])
        {
            OnLongPressV2(8);
        }
        else if (gesture.Selection == doubleTapObject[9])
        {
            OnLongPressV2(9);
        }
        else if (gesture.Selection == doubleTapObject[10])
        {
            OnLongPressV2(10);
        }
        else if (gesture.Selection == doubleTapObject[11])
        {
            OnLongPressV2(11);
        }
        else if (gesture.Selection == doubleTapObject[12])
        {
            OnLongPressV2(12);
        }
        else if (gesture.Selection == doubleTapObject[13])
        {
            OnLongPressV2(13);
        }
        else if (gesture.Selection == doubleTapObject[14])
        {
            OnLongPressV2(14);
        }
        else if (gesture.Selection == doubleTapObject[15])
        {
            OnLongPressV2(15);
        }
        else if (gesture.Selection == doubleTapObject[16])
        {
            OnLongPressV2(16);
        }
        else if (gesture.Selection == doubleTapObject[17])
        {
            OnLongPressV2(17);
        }
        else if (gesture.Selection == doubleTapObject[18])
        {
            OnLongPressV2(18);
        }
        else if (gesture.Selection == doubleTapObject[19])
        {
            OnLongPressV2(19);
        }
        else if (gesture.Selection == doubleTapObject[20])
        {
            OnLongPressV2(20);
        }
        else if (gesture.Selection == doubleTapObject[21])
        {
            OnLongPressV2(21);
        }
        else if (gesture.Selection == doubleTapObject[22])
        {
            OnLongPressV2(22);
        }
        else if (gesture.Selection == doubleTapObject[23])
        {
            OnLongPressV2(23);
        }
        else if (gesture.Selection == doubleTapObject[24])
        {
            OnLongPressV2(24);
        }
        else if (gesture.Selection == doubleTapObject[25])
        {
            OnLongPressV2(25);
        }
        else if (gesture.Selection == doubleTapObject[26])
        {
            OnLongPressV2(26);
        }
        else if (gesture.Selection == doubleTapObject[27])
        {
            OnLongPressV2(27);
        }
        else if (gesture.Selection == doubleTapObject[28])
        {
            OnLongPressV2(28);
        }
        else if (gesture.Selection == doubleTapObject[29])
        {
            OnLongPressV2(29);
        }
        else if (gesture.Selection == doubleTapObject[30])
        {
            OnLongPressV2(30);
        }
        else if (gesture.Selection == doubleTapObject[31])
        {
            OnLongPressV2(31);
        }
        else if (gesture.Selection == doubleTapObject[32])
        {
            OnLongPressV2(32);
        }
        else if (gesture.Selection == doubleTapObject[33])
        {
            OnLongPressV2(33);
        }
        else if (gesture.Selection == doubleTapObject[34])
        {
            OnLongPressV2(34);
        }
        else if (gesture.Selection == doubleTapObject[35])
        {
            OnLongPressV2(35);
        }
        else if (gesture.Selection == doubleTapObject[36])
        {
            OnLongPressV2(36);
        }
        else if (gesture.Selection == doubleTapObject[37])
        {
            OnLongPressV2(37);
        }
        else if (gesture.Selection == doubleTapObject[38])
        {
            OnLongPressV2(38);
        }
        else if (gesture.Selection == doubleTapObject[39])
        {
            OnLongPressV2(39);
        }
        else if (gesture.Selection == doubleTapObject[40])
        {
            OnLongPressV2(40);
        }
        else if (gesture.Selection == doubleTapObject[41])
        {
            OnLongPressV2(41);
        }
        else if (gesture.Selection == doubleTapObject[42])
        {
            OnLongPressV2(42);
        }
        else if (gesture.Selection == doubleTapObject[43])
        {
            OnLongPressV2(43);
        }
        else if (gesture.Selection == doubleTapObject[44])
        {
            OnLongPressV2(44);
        }
        else if (gesture.Selection == doubleTapObject[45])
        {
            OnLongPressV2(45);
        }
        else if (gesture.Selection == doubleTapObject[46])
        {
            OnLongPressV2(46);
        }
        else if (gesture.Selection == doubleTapObject[47])
        {
            OnLongPressV2(47);
        }
        else if (gesture.Selection == doubleTapObject[48])
        {
            OnLongPressV2(48);
        }
        else if (gesture.Selection == doubleTapObject[49])
        {
            OnLongPressV2(49);
        }
        else if (gesture.Selection == doubleTapObject[50])
        {
            OnLongPressV2(50);
        }

        // Same hand-off as in OnDoubleTap: the matched tower and its index go to guiScript, and
        // clickedObj is cleared for the next gesture.
        if (clickedObj != null)//pokud jsme na nějaký objekt kliknuli
        {
            print(clickedObj.name);
            this.guiScript.ObjToChange = clickedObj;
            this.guiScript.showButtons(objectIndex);//zavolá skript, který zobrazí kost
            clickedObj = null;
        }
    }

    /// <summary>
    /// Same three steps as doubleTapV2, feeding the hand-off at the end of OnLongPress.
    /// </summary>
    void OnLongPressV2(int cislo)
    {
        objectIndex = cislo;
        SpawnParticles(doubleTapObject[cislo]);
        clickedObj = doubleTapObject[cislo];
    }

    /// <summary>
    /// Scheduled by Invoke one second after a processed gesture; it is the only place cd returns to
    /// false.
    /// </summary>
    void coolDown()
    {
        cd = false;
    }

    /// <summary>
    /// Shows the tower's marker sphere and emits from a ParticleEmitter on the tower or its
    /// children. A null tower changes nothing, and the previously shown sphere stays as it is.
    /// </summary>
    void SpawnParticles(GameObject obj)
    {
        if (obj == null)
            return;
        // Hiding first also covers choosing the same tower again: its sphere is turned off and
        // straight back on, so it stays visible.
        if(lastSpehere != null)
            lastSpehere.SetActive(false);
        // Reads the sphere from the tower's modifyTower component, so every array entry that can
        // be matched needs that component for this step.
        lastSpehere = obj.GetComponent<modifyTower>().sphere;
        obj.GetComponent<modifyTower>().sphere.SetActive(true);
        // GetComponentInChildren checks the tower itself before its children. When no emitter is
        // found, em is null and nothing is emitted.
        ParticleEmitter em = obj.GetComponentInChildren<ParticleEmitter>();
        // Emit the particle manually. You could also have the particle system auto emit
        if (em)
        {
            em.Emit();
        }
    }
}
