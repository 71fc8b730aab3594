using System;
using System.Runtime.InteropServices;
using ZaldaLin;
using HSManager;

/// <summary>
/// Process-wide factory that owns the headset manager; the private constructor means it is reached
/// only through getInstance.
/// </summary>
class CHSFactory : IDisposable
{
	// HS stack conflict between Galdevia and Toshiba
	public byte m_bHSStackConflict = 0;
	// member variable to hold the static reference to the instance of this class
	static private CHSFactory m_hActiveInstance;
	// member variable to store the BT HS manager object
	private CHSManager m_hHSManager;

	private void releaseManagedResources()
	{
	}

	/*****************************************************************************************
	Method      : getInstance
	Description : Creates a CHSFactory object and returns to the caller. Its here the 
				appropriate CHSManager object is created and the HSManager listener object is 
				passed on to the CHSManager object
	Parameters  :
	f_hHSEventListener          :       Reference to the applications HSEventListener object
	f_boBluetoothSupported      :       Whether Bluetooth is supported
	f_lBTStackInitTime          :       BT stack initialisation time
	f_lHSReconnectDuration      :       HS reconnect duration
	Return Value:
	CHSFactory                  :       Reference to the newly created CHSFactory object
	********************************************************************************************/
	static public CHSFactory getInstance(
		object f_hHSEventListener,
		[MarshalAs(UnmanagedType.U1)] bool f_boBluetoothSupported,
		int f_lBTStackInitTime,
        int f_lHSReconnectDuration)
	{
		// Only the first call builds the factory; on later calls the listener, Bluetooth flag and
		// timing arguments are ignored and the existing instance is returned.
		if (null == m_hActiveInstance)
		{
			m_hActiveInstance = new CHSFactory(
				f_hHSEventListener,
				f_boBluetoothSupported,
				f_lBTStackInitTime,
                f_lHSReconnectDuration);
		}
		// return the reference to the new HSFactory object
		return m_hActiveInstance;
	}

	/****************************************************************************************
	Method      : getHSManagerInstance
	Description : Accessor
	Parameters  :
	Return Value:
	CHSManager          :       Handsfree manager.
	******************************************************************************************/
	public CHSManager getHSManagerInstance()
	{
		// return the HS manager object
		return m_hHSManager;
	}

	/******************************************************************************************
	Method      : CHSFactory
	Description : Constructor
	Parameters  :
	f_hHSEventListener  :      Reference to the HSEventListener object
	f_boBluetoothSupported      :       Whether Bluetooth is supported
	f_lBTStackInitTime          :       BT stack initialisation time
	f_lHSReconnectDuration      :       HS reconnect duration
	Return Value:               <None>
	*********************************************************************************************/
	private CHSFactory(
		object f_hHSEventListener,
		[MarshalAs(UnmanagedType.U1)] bool f_boBluetoothSupported,
		int f_lBTStackInitTime,
        int f_lHSReconnectDuration)
	{
		// The conflict flag is copied once after the manager exists, so later changes to the
		// manager's flag are not seen through m_bHSStackConflict.
		m_hHSManager = CHSManager.getInstance(
			f_hHSEventListener,
			f_boBluetoothSupported,
			f_lBTStackInitTime,
            f_lHSReconnectDuration);
		// cache the HS stack conflict info
		// which is set in CHSManager constructor.
		m_bHSStackConflict = m_hHSManager.m_bBTStackConflict;
	}

	#region IDisposable Members

	// Dispose(Boolean) is the method in which one can do accurate
	// freeup of managed resources.
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
	{
		// A false argument releases nothing here, so only the Dispose() path frees managed
		// resources.
		if ( f_boDisposing )
		{
			releaseManagedResources();
		}
	}

	public void Dispose()
	{
		Dispose( true );
		// Dispose already did the cleanup, so the runtime is told not to finalize this object.
		GC.SuppressFinalize( this );
	}

	#endregion
}
