using NorreTro;

namespace FeatureUpdate
{
    /// <summary>
    /// Implement and assign to CFeatureUpdateImpl.m_hListener to receive FEUEvents values.
    /// </summary>
    public interface IFEUEventListener
    {
        /// <summary>
        /// Handle the events from featureupdate class
        /// </summary>
        /// <param name="f_eFEUEvents">FEU events</param>
        void handleFEUEvents(FEUEvents f_eFEUEvents);
    }
}
