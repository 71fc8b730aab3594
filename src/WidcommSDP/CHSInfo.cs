/*
 * Holds a six-byte zeroed address and an empty name until callers fill them in; disposing only
 * drops the address array reference.
 */
using System;
using System.Runtime.InteropServices;

namespace WidcommSDP
{
	public class CHSInfo : IDisposable
	{
		public byte[] m_hpBDAddress;
		public string m_hStrHSName;

		public CHSInfo()
		{
			m_hpBDAddress = new byte[6];
			m_hStrHSName = "";
		}

		private void dispose()
		{
			m_hpBDAddress = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_bDisposing)
		{
			if (f_bDisposing)
			{ dispose(); }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


	}//end of class CHSInfo
}
