/*
 * Callback contract asking a listener to update a named component or show a release-note file; the
 * bool is marshalled as one byte.
 */
using System.Runtime.InteropServices;

public interface IUpdatableComponentEventListener
{
  void updateThisComponent([MarshalAs(UnmanagedType.U1)] bool f_boIsHeadset, string f_hStrComponentName);
  void displayReleaseNote(string f_hStrReleaseNoteFile);
}
