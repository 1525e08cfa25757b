using UnityEngine;
using DigitalRuby.BasicTouchGesturePack;

/// <summary>
/// Single taps on the map: casts the picked spell at the tapped point, collects dropped gold and
/// hits the chest.
/// </summary>
public class tapSkript : SampleBase
{
    public guiScript guiScript;
    /// <summary>
    /// One spell object per spell button, in the order of guiScript.spellIndex.
    /// </summary>
    public GameObject[] kouzla;

    void OnTap(TapGesture gesture)
    {
        if (guiScript.screenRay.canCastSpells)
        {
            GameObject kouzlo = kouzla[guiScript.spellIndex];
            kouzlo.transform.position = gesture.Position;
            kouzlo.SetActive(true);
            kouzlo.GetComponent<spellRemoval>().move();
            guiScript.screenRay.canCastSpells = false;
            return;
        }
        if (gesture.Selection == null)
            return;
        if (gesture.Selection.GetComponent<gold>() != null)
        {
            guiScript.pridatPenize(gesture.Selection.GetComponent<gold>().money);
            guiScript.PlayMoneySound();
            Destroy(gesture.Selection);
        }
        else if (gesture.Selection.GetComponent<chestSkript>() != null)
        {
            gesture.Selection.GetComponent<chestSkript>().activateParticles();
        }
    }
}
