/*
 * Moves this object to its local origin whenever the assigned EffectSettings raises
 * EffectDeactivated; the handler is attached once, in Start.
 */
using UnityEngine;

public class ResetPositionOnDiactivated : MonoBehaviour 
{
    public EffectSettings EffectSettings;

	private void Start () 
	{
        this.EffectSettings.EffectDeactivated += new System.EventHandler(EffectSettings_EffectDeactivated);
	}

    private void EffectSettings_EffectDeactivated(object sender, System.EventArgs e)
    {
        this.transform.localPosition = Vector3.zero;
    }
}
