/*
 * On start, spawns lead_obj and spotlights _target with the circle cookie at a 60-degree angle and
 * the default range of 10.
 */
using UnityEngine;

public class SpotLeadUtil : MonoBehaviour
{
    public GameObject _target;

    // Use this for initialization
    void Start()
    {
        GameObject lead = Instantiate(Resources.Load<GameObject>("LeadCommon/lead_obj"));
        lead.name = "lead_obj";

        // Needs a ShadowBake in the scene whose Awake has already run.
        ShadowBake._instance.SpotWhat(_target, ShadowBake.ShadowBakeLigthType.circle, 60f);
    }

    void Update()
    {
    }
}
