/*
 * Drives a timed bite attack. Kiss records the unit's current target and starts DoKiss, which
 * waits half a second and then makes bite attempts spaced rate seconds apart. Each attempt that
 * finds the attacker's head within dist of the chosen point on the target deals damage, adds
 * ChangeTeam to the target, fires dmgEvent and starts a colour fade on it.
 */
using System.Collections;
using AddonExpansionary;
using Landfall.TABS;
using UnityEngine;
using UnityEngine.Events;

public class Kissy : MonoBehaviour
{
    public float damage = 10f;
    public float rate = 0.2f;
    public float bites = 10f;
    public float dist = 0.75f;
    public AnimationCurve colorCurve;
    public UnitColorInstance color;
    public TargetPoint targetPoint = TargetPoint.Head;
    private DataHandler data;
    private DataHandler targetData;
    public UnityEvent dmgEvent;
    private Vector3 tp;
    public enum TargetPoint { Neck, Head }

    /// <summary>
    /// data must be set before Kiss is called, because Kiss reads it directly.
    /// </summary>
    private void Start() => data = transform.root.GetComponentInChildren<DataHandler>();


    public void Kiss()
    {
        // Without a current target, no attack starts.
        if (data.targetData == null) return;
        targetData = data.targetData;
        StartCoroutine(DoKiss());
    }

    private IEnumerator DoKiss()
    {
        yield return new WaitForSeconds(0.5f);
        // bites is a float, so a fractional value rounds the number of attempts up: 2.5 gives
        // attempts at 0, 1 and 2.
        for (int si = 0; si < bites; si++)
        {
            if (!data.Dead && targetData)
            {
                // The neck point sits 0.15 units above the main rig along the rig's up axis.
                if (targetPoint == TargetPoint.Neck) tp = targetData.mainRig.position + targetData.mainRig.transform.up * 0.15f;
                if (targetPoint == TargetPoint.Head) tp = targetData.head.position;
                if (Vector3.Distance(data.head.position, tp) < dist) { StartCoroutine(DoColor()); DoAttack(); }
            }
            yield return new WaitForSeconds(rate);
        }
    }

    private IEnumerator DoColor()
    {
        UnitColorHandler component = targetData.GetComponentInParent<UnitColorHandler>();
        if (component)
        {
            float currentTime = 0f;
            // The fade runs until the time of the curve's last key, stepping by frame time. Each
            // hit starts another overlapping fade.
            float finishTime = colorCurve.keys[colorCurve.keys.Length - 1].time;
            while (currentTime < finishTime)
            {
                component.SetColor(color, colorCurve.Evaluate(currentTime));
                currentTime += Time.deltaTime;
                yield return null;
            }
        }
    }

    private void DoAttack()
    {
        if (targetData)
        {
            targetData.healthHandler.TakeDamage(damage, Vector3.down);
            // A new ChangeTeam component is added on every successful hit.
            targetData.gameObject.AddComponent<ChangeTeam>();
            dmgEvent.Invoke();
        }
    }
}
