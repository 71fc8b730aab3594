/*
 * Keeps ICall objects in an ordered list that can be searched by index, by reference or by call
 * state. addCall appends only non-null calls. Removing by an out-of-range index or by a null
 * reference does nothing. The state queries walk the list front to back, so getCallOfThisState
 * returns the earliest match. Dispose does no cleanup beyond suppressing finalization.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using ZaldaLin;
using SeldeTo;

[DefaultMemberAttribute(@"Item")]
partial class CCallCollection : System.Collections.CollectionBase, IDisposable
{
	private void releaseManagedResources()
	{
	}

	#region IDisposable Members

	// Dispose(Boolean) is the method in which one can do accurate
	// freeup of managed resources.
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
	{
		if ( f_boDisposing )
		{
			releaseManagedResources();
		}
	}

	public void Dispose()
	{
		Dispose( true );
		GC.SuppressFinalize( this );
	}

	#endregion

	public ICall addCall( ICall f_hSFCall )
	{
		if ( object.ReferenceEquals(null,f_hSFCall) )
		{
			return null;
		}

		InnerList.Add( f_hSFCall );

		return f_hSFCall;
	}

	public void removeCall( int f_nCallIndexToRemove )
	{
		ICall hSFCallToBeRemoved = null;
		// A negative or past-end index returns silently instead of throwing.
		if ( ( 0 > f_nCallIndexToRemove ) || ( getCallCount() <= f_nCallIndexToRemove ) )
		{
			return;
		}

		hSFCallToBeRemoved = (ICall)List[ f_nCallIndexToRemove ];

		List.Remove( hSFCallToBeRemoved );
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool removeCall( ICall f_hSFCall )
	{
		if( object.ReferenceEquals(null,f_hSFCall ) )
		{
			return false;
		}

		// Returns true even when the call was not in the list; only a null argument gives false.
		InnerList.Remove( f_hSFCall );

		return true;
	}

	public int getCallCount()
	{
        int nCallCount = List.Count;
		return nCallCount;
	}

	public ICall getCall( int f_nIndex )
	{
		if ( ( 0 > f_nIndex ) || ( InnerList.Count <= f_nIndex ) )
		{
			return null;
		}

		return InnerList[ f_nIndex ] as ICall;
	}

	public ICall getCall( ICall f_hSFCall )
	{
		int nIndex = 0;
		ICall hTempSFCall = null;
		hTempSFCall = null;

		if ( !object.ReferenceEquals(null,f_hSFCall ) )
		{
			// IndexOf gives -1 when there is no equal entry, and the bounds check below then
			// leaves the result null.
			nIndex = InnerList.IndexOf( f_hSFCall );

			if ( ( 0 <= nIndex ) && ( getCallCount() > nIndex ) )
			{
				hTempSFCall = InnerList[ nIndex ] as ICall;
			}
		}

		return hTempSFCall;
	}

    public CCallCollection()
    {}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool isCallCollectionEmpty()
	{
		if ( 0 < InnerList.Count )
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Counts matching calls rather than testing for one: for states A, B, A, asking for A gives 2,
	/// and 0 means none.
	/// </summary>
	public int isThereACallOfThisState( CallState f_eCallState )
	{
		int nCallCount = 0;
		nCallCount = 0;

		foreach ( ICall hCall in InnerList )
		{
			if ( hCall.getCallState() == f_eCallState )
			{
				++nCallCount;
			}
		}

		return nCallCount;
	}

	public ICall getCallOfThisState( CallState f_eCallState )
	{
		ICall hCallToBeReturned = null;
		foreach ( ICall hCallNode in InnerList )
		{
			if ( hCallNode.getCallState() == f_eCallState )
			{
				hCallToBeReturned = hCallNode;
				break;
			}
		}

		return hCallToBeReturned;
	}
}
