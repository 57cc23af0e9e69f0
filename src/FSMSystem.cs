/*
 * A string-keyed state machine whose current state gets Update whenever the owner calls the
 * machine's Update. SetIdle has to come first, because ChangeState does nothing while no state is
 * current. Unknown keys are ignored, and a repeated AddState keeps the first state.
 */
using System.Collections.Generic;

public sealed class FSMMachine
{
	private Dictionary<string, FSMState> collections = new Dictionary<string, FSMState>();
	private FSMState m_current;

    public void AddState(string key, FSMState value)
    {
        if (!collections.ContainsKey(key))
        {
            collections.Add(key, value);
        }
    }
    public void SetIdle(string value)
    {
        if (collections.ContainsKey(value))
        {
            m_current = collections[value];
            m_current.Enter();
        }
    }
    public void ChangeState(string value)
    {
        if (collections.ContainsKey(value)&&m_current != null)
        {
            m_current.Exit();
            m_current = collections[value];
            m_current.Enter();
        }
    }
    public void Update()
    {
        if (m_current != null)
        {
            m_current.Update();
        }
    }

    /// <summary>
    /// This is a direct cast: a current state of another type throws InvalidCastException, and no
    /// current state returns null.
    /// </summary>
    public T UnSafeReference<T>() where T : FSMState
    {
        return (T)m_current;
    }
}

public abstract class FSMState
{
    protected FSMMachine m_machine;
    public abstract void Enter();
    public abstract void Exit();
    public abstract void Update();
    public FSMState(FSMMachine machine)
    {
        m_machine = machine;
    }
}
