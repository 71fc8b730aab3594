using System;



// under the namespace DorlaVel

namespace DorlaVel
{
  /*
  * DorlaVel.CSoftphoneInfo Class
   * Public Properties :-
   * m_hStrSFID - string [R/W]
   * m_hStrSFName - string [R/W]
   * m_hStrSFIconPath - string [R/W]
   
   * Description :-
   * This is basic class to hold Softphone ID, Name and Icon Path.
  */
  public class CSoftphoneInfo: IComparable, IDisposable {
    /// <summary>
    /// Name and icon path start empty rather than null, so CompareTo works before
    /// setSoftphoneDetails is called. The ID is stored as given and may be null.
    /// </summary>
    public CSoftphoneInfo(string f_hStrSFID) {
      this.m_hStrSFID = f_hStrSFID;
      this.m_hStrSFName = "";
      this.m_hStrSFIconPath = string.Empty;
    }

    public string m_hStrSFID;
    public string m_hStrSFName;
    public string m_hStrSFIconPath;
    /// <summary>
    /// Sorts by name using culture-sensitive string comparison. A null or non-CSoftphoneInfo
    /// argument throws, and so does calling this after Dispose, because the name is then null.
    /// </summary>
    public virtual int CompareTo(object f_hSoftphoneObj) {
      return this.m_hStrSFName.CompareTo(((CSoftphoneInfo)f_hSoftphoneObj).m_hStrSFName);
    }
    private void releaseMembers() {
      if (null != this.m_hStrSFID) {
        this.m_hStrSFID = null;
      }
      if (null != this.m_hStrSFName) {
        this.m_hStrSFName = null;
      }
      if (null != this.m_hStrSFIconPath) {
        this.m_hStrSFIconPath = null;
      }
    }
    /// <summary>
    /// Copies the three string references and returns this so calls can be chained. A null argument
    /// throws.
    /// </summary>
    public CSoftphoneInfo op_Assign(CSoftphoneInfo f_hOtherSF) {
      this.m_hStrSFID = f_hOtherSF.m_hStrSFID;
      this.m_hStrSFName = f_hOtherSF.m_hStrSFName;
      this.m_hStrSFIconPath = f_hOtherSF.m_hStrSFIconPath;
      return this;
    }
    /* --------------------------------------------------
     * This method is used to set the softphone details.
     *
     * Method Name  : setSoftphoneDetails.
     * Method detail: Set Softphone Details.
     * Argument(s)  : f_hStrSFName
     *                f_hStrIconPath
     * Result       : None.
     */
    public void setSoftphoneDetails(string f_hStrSFName, string f_hStrIconPath) {
      // Null or empty arguments leave the current value unchanged, so this method cannot clear a
      // field.
      if (!(string.IsNullOrEmpty(f_hStrSFName))) {
        this.m_hStrSFName = f_hStrSFName;
      }
      if (!(string.IsNullOrEmpty(f_hStrIconPath))) {
        this.m_hStrSFIconPath = f_hStrIconPath;
      }
    }// End of method

    /// <summary>
    /// Members are released only on an explicit Dispose. This class has no finalizer of its own.
    /// </summary>
    protected virtual void Dispose(Boolean f_boDisposing) {
      if (f_boDisposing) {
        releaseMembers();
      }
    }

    public void Dispose() {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }
  /*
   * DorlaVel.CSoftphoneDetails Class
   * Public Properties :-
   * m_hStrSoftphoneID - string [R/W]
   * m_hStrSoftphoneName - string [R/W]
   * m_hboIsInstalled - bool [R/W]
   * m_hboIsLoggedIn - bool [R/W]
   
   * Description :-
   * This is basic class to hold Softphone ID, Name, is Installed and is Logged In.
  */
  public class CSoftphoneDetails : IComparable, IDisposable {
    //Constructor
    public CSoftphoneDetails() {
      // All four strings start empty so CompareTo can run straight away. m_hStrSFIconPath is not
      // set here and stays null.
      string l_hStrTempBlank = "";
      this.m_hStrSoftphoneID = l_hStrTempBlank;
      this.m_hStrSoftphoneName = l_hStrTempBlank;
      this.m_hStrSoftphoneVersion = l_hStrTempBlank;
      this.m_hStrSoftphoneRegKeyName = l_hStrTempBlank;
      this.m_hboIsInstalled = false;
      this.m_hboIsLoggedIn = false;
      this.m_hboIsSupportedSP = false;
      this.m_hnPriority = 0;
    }


    // Public members
    public string m_hStrSoftphoneID;
    public string m_hStrSoftphoneName;
    public string m_hStrSoftphoneRegKeyName;
    public string m_hStrSoftphoneVersion;
    public string m_hStrSFIconPath;
    public bool m_hboIsInstalled;
    public bool m_hboIsLoggedIn;
    public bool m_hboIsSupportedSP;
    public int m_hnPriority;

    // implementation of Interface functions
    // Name: CompareTo
    // compare this.Softphone Name with Object.sftphoneName
    public virtual int CompareTo(object f_hSoftphoneObj) {
      // Same ordering rule as CSoftphoneInfo. The comparison throws once m_hStrSoftphoneName has
      // been nulled by Dispose.
      return this.m_hStrSoftphoneName.CompareTo(((CSoftphoneDetails)f_hSoftphoneObj).m_hStrSoftphoneName);
    }

    /// <summary>
    /// Only the four strings set in the constructor are cleared. The flags and priority keep their
    /// values.
    /// </summary>
    private void releaseMembers() {
      if (null != this.m_hStrSoftphoneID) {
        this.m_hStrSoftphoneID = null;
      }

      if (null != this.m_hStrSoftphoneName) {
        this.m_hStrSoftphoneName = null;
      }

      if (null != this.m_hStrSoftphoneVersion) {
        this.m_hStrSoftphoneVersion = null;
      }

      if (null != this.m_hStrSoftphoneRegKeyName) {
        this.m_hStrSoftphoneRegKeyName = null;
      }
    }

    protected virtual void Dispose(Boolean f_boDisposing) {
      if (f_boDisposing) {
        releaseMembers();
      }
    }

    public void Dispose() {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }
}
