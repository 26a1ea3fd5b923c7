using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This runs a coroutine and hands an exception that it throws to the registered catch blocks,
/// which ends it.
/// </summary>
public class InterceptableEnumerator : IEnumerator
{
    private IEnumerator m_inner;
    private List<Action<Exception>> m_catchBlocks = new List<Action<Exception>>();

    public InterceptableEnumerator(IEnumerator inner)
    {
        m_inner = inner;
    }

    public object Current { get { return m_inner.Current; } }

    public void RegisterCatchBlock(Action<Exception> catchBlock)
    {
        m_catchBlocks.Add(catchBlock);
    }

    public bool MoveNext()
    {
        try
        {
            return m_inner.MoveNext();
        }
        catch (Exception e)
        {
            foreach (Action<Exception> catchBlock in m_catchBlocks)
            {
                catchBlock(e);
            }
            return false;
        }
    }

    public void Reset()
    {
        m_inner.Reset();
    }
}
