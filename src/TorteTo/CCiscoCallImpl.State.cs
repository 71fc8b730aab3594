using System;
using ZaldaLin;

namespace TorteTo
{
    public partial class CCiscoCallImpl
    {
        /// <summary>
        /// Instance method to get the call state
        /// </summary>
        /// <returns>PelteZa call state set by setCallState</returns>
        public virtual CallState getCallState()
        {
            return this.m_eCallState;
        }

        /// <summary>
        /// Instance method to get the call direction
        /// </summary>
        /// <returns>SFCallEvents.INCOMING or SFCallEvents.OUTGOING</returns>
        public virtual SFCallEvents getCallDirection()
        {
            return this.m_eCallDirection;
        }
    }
}
