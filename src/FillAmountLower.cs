using UnityEngine;

/// <summary>
/// Cooldown sprite of one spell. toOne fills it; while refill is set the fill falls to zero over
/// cooldown seconds, and then the spell's slot in guiScript.canCastSpellsArray opens again.
/// </summary>
public class FillAmountLower : MonoBehaviour {

    public bool refill;
    public float cooldown = 20f;
    public int index;//index kouzla v canCastSpellsArray
    public guiScript gui;

    public void toOne()
    {
        GetComponent<UISprite>().fillAmount = 1f;
    }

    void Update () {
        if (!refill)
            return;
        UISprite sprite = GetComponent<UISprite>();
        sprite.fillAmount -= Time.deltaTime / cooldown;
        if (sprite.fillAmount <= 0f)
        {
            sprite.fillAmount = 0f;
            refill = false;
            gui.canCastSpellsArray[index] = true;
        }
    }
}
