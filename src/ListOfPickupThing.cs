/*
 * Drives one row of PickupThing children. ShowThings grows them one by one, 0.1 seconds apart,
 * linking each to the one before, then enables their triggers and notifies GameController.
 * HideThings shrinks them one per frame.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 一行的拾取对象控制器
/// </summary>
public class ListOfPickupThing : MonoBehaviour
{
    private PickupThing[] m_Things;
    private Vector3 m_Scale;

    public Vector3 Scale
    {
        get { return m_Scale; }
        set { m_Scale = value; }
    }
	
	private void Start()
    {
        m_Things = transform.GetComponentsInChildren<PickupThing>();
    }

    public IEnumerator ShowThings()
    {
        for (int i = 0; i < m_Things.Length; i++)
        {
            m_Things[i].ShowActionTarget = Scale;
            if (i == 0)
            {
                m_Things[i].Show();
            }
            else
            {
                m_Things[i].Show(m_Things[i-1]);
            }
            yield return new WaitForSeconds(0.1f);
        }
        // Triggers are enabled only after the whole row has appeared, so no item can be picked
        // while later ones are still showing.
        for (int i = 0; i < m_Things.Length; i++)
        {
            m_Things[i].IsTriggerEnabledForShow = true;
        }

        GameController._instance.PickupThingsShowOverEvent();
    }

    public IEnumerator HideThings()
    {
        for (int i = 0; i < m_Things.Length; i++)
        {
            m_Things[i].Hide();
            yield return 0;
        }
    }
}
